/*
 * Scene component that shows one banner or partial-screen ad chosen by adtype, and registers
 * itself as the static instance and as AdManager.ad while it exists. Show first hides any ad it
 * put up, then shows the new one only when this is not the first run and ads are enabled.
 * OnDestroy clears both references and hides the ads.
 */
using UnityEngine;
using RENBEVIO.Ads;
using ZaltaRel.Ads.Manager;
using ZaltaRel.Ads.Properties;
using ZaltaRel.Ads.Relations.Shared;

public class ShowAds : MonoBehaviour, IAd
{
    public AdType adtype;

    public static bool show_ads = true;

    public static ShowAds instance = null;

    protected bool adshown = false;

    protected virtual void Awake()
    {
        instance = this;
        AdManager.ad = this;
    }

    protected virtual void Start()
    {
       if (!AppConstants.IS_FIRST_TIME && AppConstants.SHOW_ADS)
        {
            Show();
        }
    }

    public virtual void Show()
    {
        try
        {
            // Hiding the earlier ad first keeps repeated Show calls from stacking ads; adshown
            // records whether this component put one up.
            if (adshown)
            {
                AdManager.HideAd();
                adshown = false;
            }

            if (!AppConstants.IS_FIRST_TIME && AppConstants.SHOW_ADS)
            {
                // Any AdType not listed here shows nothing and leaves adshown false.
                switch (adtype)
                {
                    case AdType.Banner_Bottom:
                        AdManager.ShowAd<IBannerTag, BannerPos>(BannerPos.Bottom);
                        adshown = true;
                        break;
                    case AdType.Banner_Top:
                        AdManager.ShowAd<IBannerTag, BannerPos>(BannerPos.Top);
                        adshown = true;
                        break;
                    case AdType.PartialScreen_Bottom:
                        AdManager.ShowAd<IPartialScreenTag, BannerPos>(BannerPos.Bottom);
                        adshown = true;
                        break;
                    case AdType.PartialScreen_Top:
                        AdManager.ShowAd<IPartialScreenTag, BannerPos>(BannerPos.Top);
                        adshown = true;
                        break;
                }
            }
        } catch (System.Exception e)
        {
            LogToGUI.Log("Error::ShowAds::Show::"+e.Message);
        }
    }

    public virtual void Hide()
    {
        // AdManager.HideAd hides every ad component, not only the one this component showed.
        adshown = false;
        AdManager.HideAd();
    }

    protected virtual void OnDestroy()
    {
        instance = null;
        Hide();
        AdManager.ad = null;
    }
}
