/*
 * A promo button that hides itself at Start when its promo has no URL, and on click opens that URL
 * through MarketURLHelper without the base click sound.
 */
using UnityEngine;

public class GoToMarketUrl : CustomButton
{
    public PromotionType type;
    public PromoID promoId;

    void Start()
    {
        if (string.IsNullOrEmpty(promoId.GetUrl()))
        {
            gameObject.SetActive(false);
        }
    }
    public override void OnClickHandle()
    {
        MarketURLHelper.OpenMarketUrl(promoId.GetUrl(), type);
    }
}
