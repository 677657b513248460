/*
 * Shows a promotional popup with a random image and opens a market link when tapped. Callers check
 * CanShowPromo, pick an entry with GetPromo, then pass it to ShowPromo, which sets the image and
 * url before opening; Close then calls the main scene talker.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PromoHandler : SlidePopup
{
    public static PromoHandler Instance;
    public Image image;

    public PromoInfo[] promos;

    public string url;

    public PromoHandler()
    {
    }

    public override void Awake()
    {
        base.Awake();
        // The most recently awakened instance becomes Instance.
        Instance = this;
    }

    public void OnClickHandle()
    {
        MarketURLHelper.OpenMarketUrl(url, PromotionType.Promo);
    }

    public override IEnumerator RunPopupDestroy()
    {
        yield return StartCoroutine(base.RunPopupDestroy());
    }

    public bool CanShowPromo()
    {
        // Example: session count 4, no purchases and two promos gives true; any odd count gives
        // false.
        return LocalStorage.GetSessionCount() % 2 ==0 &&!SoomlaHandler.Instance.IfAnyItemPurchased() && promos!=null &&promos.Length>0;

    }

    public void ShowPromo(PromoInfo promoInfo)
    {

        // The integer Random.Range excludes its upper bound, so the index runs 0 to Count-1;
        // images must be non-empty.
        image.sprite = promoInfo.images[Random.Range(0,promoInfo.images.Count)];

        // Set before Open so OnClickHandle opens this promo's link.
        url = promoInfo.promoId.GetUrl();
        Open(null);
    }

    public PromoInfo GetPromo()
    {
        // Needs a non-empty promos array, which CanShowPromo checks.
        return promos[Random.Range(0,promos.Length)];
    }

    public override void Close()
    {
        base.Close();
        Talker.Instance.PlayOnMainSceneOpened();
    }
}

[System.Serializable]
public class PromoInfo
{
    public PromoID promoId;
    public List<Sprite> images;
}

[System.Serializable]
public class Promo
{
    public string marketID;
    public string iosMarketID;
    public Sprite icon;
    public Texture image;
}
