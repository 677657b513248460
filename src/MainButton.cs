/*
 * Controls the main menu's buttons, each driven by its own Animator and shown or hidden through
 * ToggleButton. ToggleButton resets the animator, then either activates the object and plays
 * "Enter" or deactivates it. Start picks the first set of buttons from the rate-us state, the ads
 * flag and the purchase state. Other scripts reach the static Instance to hide the no-ads and
 * promo buttons after a purchase or to toggle rate-us. Start reads RateUsProcess.Instance, so that
 * object must be set up by then.
 */
using UnityEngine;

using UnityEngine.UI;

public class MainButton : MonoBehaviour
{
    public Animator backButton;
    public Animator rateUs;
    public Animator options;
    public Animator restore;
    public Animator panel;
    public Animator noAds;
    public Animator roundPromo;
    public Animator town;
    public Animator reward;
    public Animator sticker;
    public Animator gift;

    public Sprite quit, home, back;
    public Image backButtonImage;

    /// <summary>
    /// Set in Awake; whichever copy wakes last is the one other scripts reach.
    /// </summary>
    public static MainButton Instance;

    private bool showRateus;

    private void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    public void Start()
    {

        panel.SetTrigger("PopIn");

        ToggleButton(reward, true);
     
        // Shown only if RateUsProcess decided in its Awake that asking for a rating applies.
        ToggleButton(rateUs, RateUsProcess.Instance.showRateUs);


        ToggleButton(options, true);

        ToggleButton(town, true);

        ToggleRoundPromo(true);

        if (AppConstants.SHOW_ADS)
        {
            LogToGUI.Log("Ads are enabled");
            ToggleButton(noAds, true);
        }
        else
        {
            LogToGUI.Log("Ads are disabled");

            ToggleButton(noAds, false);
        }

        // The back button starts with the quit sprite; OnAppsStarted swaps in the back sprite.
        ToggleButton(backButton, true, quit);

    }

    /// <summary>
    /// A null animator is ignored. Any sprite passed is written to backButtonImage whatever
    /// animator is given. Rebind resets the animator first, so a button shown again replays "Enter"
    /// from its start.
    /// </summary>
    public void ToggleButton(Animator anim, bool shouldShow, Sprite sprite = null)
    {
        if (anim != null)
        {
            if (sprite != null)
            {
                backButtonImage.sprite = sprite;
            }
            anim.Rebind();
            if (shouldShow)
            {
                anim.gameObject.SetActive(true);
                anim.Play("Enter");
            }
            else if (!shouldShow)
            {
                anim.gameObject.SetActive(false);
            }
        }
    }



    public void ToggleRoundPromo(bool show)
    {

        // Once anything has been bought, the promo stays hidden whatever show says.
        if (SoomlaHandler.Instance.IfAnyItemPurchased())
        {
            ToggleButton(roundPromo, false);
        }
        else
        {
            ToggleButton(roundPromo, show);
        }
    }

    public void OnItemPurchase()
    {
        LogToGUI.Log("Purchase made");
        ToggleButton(noAds, false);
        ToggleButton(roundPromo, false);
    }
    public void HideAllButtons()
    {

        ToggleButton(backButton, false);
    }

    void OnAppsStarted()
    {
        ToggleButton(backButton, true, back);
    }

    public void ShowRateUs(bool shouldShow = true)
    {
        ToggleButton(rateUs, shouldShow);
    }

    public void ShowRestore(bool shouldShow = true)
    {
    }



    public void ChangeScene(string sceneName)
    {
        GameSceneChanger.Instance.ChangeScene(sceneName, true);
    }
    public void OnBackButtonClick()
    {
        OtherAudioSources.Instance.PlayButtonClick();
        UserInput.Instance.OnEscapePress();
    }

    public void OnNoAdsButtonClick()
    {
        PurchasePanel.Instance.OpenPanel();
    }
}
