/*
 * Slide-in store popup that collects every PurchaseButton under purchaseButtonsParent in Awake.
 * Start fills the no-ads button from the item already bought and hides the extra remove-ads
 * button; with no purchase it uses MyAssets.NO_ADS instead. Start then refreshes prices and
 * purchased state. OpenPanel either opens at once or waits for ButtonAnimatorHandler to report
 * completion.
 */
using UnityEngine;

public class PurchasePanel : SlidePopup
{
    public static PurchasePanel Instance;
    private PurchaseButton[] purchaseButtons;
    public PurchaseButton noads;
    public GameObject extraRemoveAdsButton;
    public RectTransform purchaseButtonsParent;

    public override void Awake()
    {
        base.Awake();
        Instance = this;
        // The true argument includes inactive buttons, so hidden items still get their prices
        // updated.
        purchaseButtons = purchaseButtonsParent.GetComponentsInChildren<PurchaseButton>(true);
    }
    void Start()
    {
        var purchased = SoomlaHandler.Instance.GetIfAnyItemPurchased();

        if (purchased != null)
        {

            noads.UpdateProperties(purchased);
            extraRemoveAdsButton.SetActive(false);
        }
        else
        {
            noads.UpdateProperties(MyAssets.NO_ADS);

        }
        UpdateCurrency();
        UpdateButtons();
    }

    /// <summary>
    /// With parentalContols the panel opens only if the callback reports completion; the Talker
    /// line plays at once, before that result arrives.
    /// </summary>
    public void OpenPanel(bool parentalContols = true)
    {
        if (parentalContols)
        {
            ButtonAnimatorHandler.Instance.OpenButtonHandler((isCompleted) =>
            {
                if (isCompleted)
                {
                    Open();
                }
            });

            Talker.Instance.PlayOnPurchasePanelOpened();
        }
        else
        {
            Open();
        }
    }

    public void ShowOfferDialogBox()
    {
        DialogBoxCreator.Instance.CreateNewDialogBox
            (
            "We have great offer for you only today"
            , "Check"
            , "Later"
            , result =>
             {
                 if (result == ButtonClickType.OPTION1)
                 {
                     Instance.OpenPanel();

                 }
             }
             , DialogBoxType.Info
            );
    }


    public void UpdateCurrency()
    {
        foreach (var item in purchaseButtons)
        {
            // Buttons without an itemId are skipped, since UpdateCurrency looks the price up by
            // id.
            if (!string.IsNullOrEmpty(item.itemId))
            {
                item.UpdateCurrency();
            }
        }
    }

    public void UpdateButtons()
    {
        if (SoomlaHandler.Instance.IfAnyItemPurchased())
        {
            noads.OnPurchase();
            extraRemoveAdsButton.SetActive(false);
        }
    }


}
