/*
 * Shows a paged tutorial on the first launch, once per app run; otherwise it shows the promo and
 * ads objects directly. ClickNext and ClickPrevious pick a target offset for the page strip and
 * for the ring over the page dots. Update then slides both toward that target until the strip
 * arrives. Clicks are ignored while a slide is running, and Next on the last page closes the
 * tutorial.
 */
using UnityEngine;
using SongsActivity;
using ZaltaRel.Ads.Manager;
using ZaltaRel.Ads.Relations.Shared;

public class TutorialScript : MonoBehaviour
{
    public GameObject tutorialPanel, ads, previousButton, promo;
    public RectTransform parentPanel, circlesPanel, ring;

    public float speed = 1.0f;
    public int totalScreens = 3;
    public int currentScreen = 1;
    private float width, circlesPanelWidth;
    private Vector2 target, ringTarget;
    private bool move;
    /// <summary>
    /// Static, so loading the scene again in the same run skips the tutorial.
    /// </summary>
    private static bool firstAfterStartup = true;

    // Use this for initialization
    void Start()
    {
        width = parentPanel.sizeDelta.x;
        circlesPanelWidth = circlesPanel.sizeDelta.x;
        if (firstAfterStartup && AppConstants.IS_FIRST_TIME)
        {
            ShowTutorial();
        }
        else
        {
            HideTutorial();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (move)
        {
            // Each frame moves a fraction speed·deltaTime of the remaining gap, so the slide eases
            // out. Only the strip is checked, and snapped once it is within 0.1 units.
            parentPanel.anchoredPosition = Vector2.Lerp(parentPanel.anchoredPosition, target, speed * Time.deltaTime);
            ring.anchoredPosition = Vector2.Lerp(ring.anchoredPosition, ringTarget, speed * Time.deltaTime);

            if (Vector2.Distance(parentPanel.anchoredPosition, target) < 0.1f)
            {
                parentPanel.anchoredPosition = target;
                move = false;
            }
        }
    }

    public void ShowTutorial()
    {
        promo.SetActive(false);
        currentScreen = 1;
        ring.anchoredPosition = parentPanel.anchoredPosition = Vector2.zero;
        tutorialPanel.gameObject.SetActive(true);
        previousButton.SetActive(false);
        firstAfterStartup = false;
    }

    public void HideTutorial()
    {
        promo.SetActive(true);
        tutorialPanel.gameObject.SetActive(false);
        ads.SetActive(true);
    }

    public void ClickNext()
    {
        if (!move)
        {

            if (currentScreen == totalScreens)
            {
                HideTutorial();
            }
            else
            {
                currentScreen++;
                // Each page shifts the strip by width/totalScreens: with a width of 3000 and 3
                // screens, page 2 sits at -1000 and page 3 at -2000. The ring spreads across the
                // dots panel: with a 200-wide panel it moves to 100, then 200.
                target = new Vector2(-1 * width * (currentScreen - 1) / totalScreens, 0);
                ringTarget = new Vector2((currentScreen - 1) * circlesPanelWidth / (totalScreens - 1), 0);
                move = true;
                if (currentScreen == 2)
                {
                    previousButton.SetActive(true);
                }
            }

        }
    }

    public void ClickPrevious()
    {
        if (!move && currentScreen > 1)
        {
            currentScreen--;
            target = new Vector2(-1 * width * (currentScreen - 1) / totalScreens, 0);
            ringTarget = new Vector2((currentScreen - 1) * circlesPanelWidth / (totalScreens - 1), 0);
            move = true;
            if (currentScreen == 1)
            {
                previousButton.SetActive(false);
            }
        }
    }
}
