/*
 * Wraps one SuperAwesome banner that is loaded on Start and reloaded each time it is hidden, and
 * placed at the top or bottom when shown.
 */
using tv.superawesome.sdk.publisher;
using UnityEngine;
using UnityEngine.UI;
using ZaltaRel.Ads.Manager;

namespace AdServers.SuperAwesomeAds
{
	public class SuperawesomeBanner : MonoBehaviour, ISuperawesomeBanner
	{
		private SABannerAd banner;

	    private void Start()
	    {
	        RequestAd();
		}

		public void RequestAd()
		{
			// Every request replaces the banner with a new object, loading the placement id chosen
			// by MySuperawesome.
			banner = SABannerAd.createInstance ();
			banner.disableTestMode ();
			banner.disableParentalGate();

			banner.load (MySuperawesome.bannerPlacementId);
		}

		public bool IsAdReady()
		{
			if (banner != null) 
			{
				return banner.hasAdAvailable ();
			} else {
				return false;
			}
		}

		public void ShowAd(ZaltaRel.Ads.Properties.BannerPos pos)
		{
	        LogToGUI.Log("SuperawesomeBanner::ShowAd::in ShowadSA banner");
			if (pos == ZaltaRel.Ads.Properties.BannerPos.Bottom) 
			{
				banner.setPositionBottom ();
			} 
			else 
			{
				// Any position other than Bottom puts the banner at the top.
				banner.setPositionTop ();
			}
	        banner.play();
		}

		public void HideAd()
		{
			if (banner != null) 
			{
				banner.close();
				RequestAd();
			}
		}
	}
}
