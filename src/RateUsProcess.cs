/*
 * Runs the rating flow as a chain of dialogs. "Yes" leads to the rate panel, "No" to a feedback
 * prompt that offers mail, and closing counts as a decline. Every path ends in OnComplete, which
 * allows quitting again, then runs and clears the stored callback. The first instance keeps
 * Instance. At start LocalStorage decides whether the button shows and whether quitting waits for
 * a flow to finish.
 */
using System;
using UnityEngine;

public class RateUsProcess : MonoBehaviour
{
    public static RateUsProcess Instance;
    /// <summary>
    /// Callback for the running flow; IsRatingInProgress reports whether it is non-null.
    /// </summary>
    System.Action<bool> IsCompleted;

    public bool showRateUs = true;
    bool allowQuitting = true;

    public void Awake()
    {
        if (Instance == null)
        {
            Initialize();
            Instance = this;
        }
        else
        {
            // Destroys only this component, not its GameObject.
            Destroy(this);
        }
    }

    void Initialize()
    {
        if (LocalStorage.IsRateUsApplicable())
        {
            showRateUs = true;
            // While a rating applies, AllowQuitting returns false until OnComplete runs.
            allowQuitting = false;
        }
        else
        {
            showRateUs = false;
            allowQuitting = true;
        }
    }

    public void RateUs()
    {
        OnStartRatingProcess();
    }
    public void RateUsParental()
    {
        ButtonAnimatorHandler.Instance.OpenButtonHandler((success) =>
        {
            if (success)
            {
                OnStartRatingProcess();
            }
        });
    }

    /// <summary>
    /// The callback is stored before the dialog opens; a new call replaces a pending one without
    /// invoking it.
    /// </summary>
    public void OnStartRatingProcess(System.Action<bool> IsCompleted = null)
    {
        this.IsCompleted = IsCompleted;

        DialogBoxCreator.Instance.CreateNewDialogBox
            (
            "Do you like our app?"
            , "Yes"
            , "No"
             , true
            , result =>
            {
                if (result == ButtonClickType.OPTION1)
                {
                    OnRatingApp();
                }
                else if (result == ButtonClickType.OPTION2)
                {
                    OnMailingApp();
                }
                else if (result == ButtonClickType.CLOSE)
                {
                    OnDecline();
                }
            }
            , DialogBoxType.Feedback
            );

    }

    public void OnRatingApp()
    {
        AnalyticsScript.Instance.SendEvent("Feedback", "OnRateUsDialog", "RatingApp");

        RateUsPanel.Instance.Open();
    }
    public void OnMailingApp()
    {
        DialogBoxCreator.Instance.CreateNewDialogBox
           (
           "Please help us improve?"
           , "Sure"
           , "Later"
            , true
           , result =>
           {
               if (result == ButtonClickType.OPTION1)
               {
                   MailUsPanel.Instance.Open();
               }
               else if (result == ButtonClickType.OPTION2)
               {
                   OnLater();
               }
               else if (result == ButtonClickType.CLOSE)
               {
                   OnDecline();
               }
           }
           , DialogBoxType.Feedback
           );

    }

    public void OnMailSent()
    {
        MainButton.Instance.ShowRateUs(false);
        // Stores 30 as the next-ask count after mail, against 20 after a decline or "Later".
        LocalStorage.SetNextRateUsCount(30);
        OnComplete(true);
    }

    public void OnRatedUs()
    {
        LocalStorage.SetIsAppRated(true);
        showRateUs = false;
        MainButton.Instance.ShowRateUs(showRateUs);
        OnComplete(true);
        // The store page opens after the callback runs, so listeners see completion first.
        MarketURLHelper.OpenMarketUrl("evvinor.rhymes");
    }

    public bool AllowQuitting()
    {
        return allowQuitting;
    }

    /// <summary>
    /// With no callback passed, this stays false even while a dialog is open.
    /// </summary>
    public bool IsRatingInProgress()
    {
        return !(IsCompleted == null);
    }
    public void OnDecline()
    {
        LocalStorage.SetNextRateUsCount(20);
        OnComplete(true);
    }

    public void OnLater()
    {
        LocalStorage.SetNextRateUsCount(20);
        MainButton.Instance.ShowRateUs(false);
        OnComplete(true);
    }

    public void OnComplete(bool IsCompleted)
    {
        allowQuitting = true;

        if (this.IsCompleted != null)
        {
            this.IsCompleted(IsCompleted);
        }
        this.IsCompleted = null;

    }
}
