/*
 * Shows a promo's image on a RawImage and makes a button open that promo's market page, then runs
 * the completion callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowPromo
{
    Button button;
    RawImage image;
    PromoParental parental;

    Promo promo;

    System.Action complete;

    public ShowPromo(Button button, RawImage image, Promo promo, PromoParental parental, System.Action complete)
    {
        this.button = button;
        this.image = image;
        this.parental = parental;

        this.promo = promo;
        LogToGUI.Log("button name "+ button.name);
        // Clears earlier listeners so that reusing the same button for a new promo does not open
        // several pages per click.
        this.button.onClick.RemoveAllListeners();
        this.button.onClick.AddListener(ClickButton);
        this.complete = complete;

        ActivatePromo();
    }

    private void ActivatePromo()
    {
        image.texture = promo.image;
        image.gameObject.SetActive(true);
    }

    public void ClickButton()
    {
        GoToMarket();
    }

    void GoToMarket()
    {
        MarketURLHelper.OpenMarketUrl(promo.marketID, PromotionType.None);    
        complete.Invoke();
    }

    ~ShowPromo()
    {
        // Runs when the garbage collector finalizes the object.
        LogToGUI.Log("Show promo is dying");
    }
}
