/*
 * Gates an action behind a press-and-hold. Show stores the callback and reveals thing, holding
 * fills timer, and a full fill hides thing and runs the callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class PromoParental : MonoBehaviour
{
    public Image timer;
    public float speed;

    public GameObject thing;

    System.Action callback;
    bool pressed;

    void OnEnable()
    {
        timer.fillAmount = 0;
        Hide();            
    }

    void Update()
    {
        if (pressed)
        {
            // Snaps to full at 0.99 and clears pressed before the callback, so the callback fires
            // once; with speed 0.5 the hold lasts about two seconds.
            if (timer.fillAmount >= 0.99)
            {
                timer.fillAmount = 1;
                pressed = false;
                ParentSaysYes();
            }
            else
            {
                timer.fillAmount += speed * Time.deltaTime;
            }
        }
    }

    public void Press()
    {
        pressed = true;
    }

    public void Release()
    {
        pressed = false;
        timer.fillAmount = 0;
    }

    public void Show(System.Action callback) {
        this.callback = callback;
        timer.fillAmount = 0;
        thing.SetActive(true);
    }

    public void Hide()
    {
        thing.SetActive(false);
    }

    public void ParentSaysYes()
    {
        Hide();
        callback.Invoke();
    }
}
