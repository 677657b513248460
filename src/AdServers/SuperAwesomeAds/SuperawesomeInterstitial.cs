/*
 * Plays SuperAwesome interstitials and, after each close, shows the partial ads, runs the stored
 * completion action and loads the next ad. Start installs the close callback and makes the first
 * load; ShowAd stores the action and plays.
 */
using System.Collections;
using tv.superawesome.sdk.publisher;
using UnityEngine;
using RENBEVIO.Ads;

namespace AdServers.SuperAwesomeAds
{
	public class SuperawesomeInterstitial : MonoBehaviour, ISuperawesomeInterstitial
	{

		private System.Action onAdComplete;

		void Start()
		{
			// The callback is set on the static interstitial class, and only the adClosed event is
			// acted on.
			SAInterstitialAd.setCallback((interstitalPlacementId, evt) => 
			{
				if (evt == SAEvent.adClosed) {
	                OnAdFinished();
				}
			});
			RequestAd();
		}

		IEnumerator PostAd()
	    {
	        yield return new WaitForEndOfFrame();
			LogToGUI.Log("SuperAwesome::Interstitial::Ad finished");
			ZaltaRel.Ads.Manager.AdManager.ShowPartials ();
			// The action stays stored after it runs, so it fires again on the next close unless
			// ShowAd replaces it.
			if (OnAdComplete != null) {
				OnAdComplete (); 
			}
			
			RequestAd();
	    }

		public virtual void ShowAd(System.Action OnAdComplete)
		{
			this.OnAdComplete = OnAdComplete;
			
			bool isAvailable = SAInterstitialAd.hasAdAvailable (MySuperawesome.interstitalPlacementId);
			
			LogToGUI.Log("Superawesome::interstitial::showing: " + isAvailable);
	        // Play is called whether or not an ad is available; the check above only feeds the
	        // log.
	        SAInterstitialAd.play (MySuperawesome.interstitalPlacementId);
		}

		public virtual void RequestAd() 
		{
			SAInterstitialAd.load (MySuperawesome.interstitalPlacementId);
		}
			
		public System.Action OnAdComplete
		{
			get {
				return onAdComplete;
			}
			set {
				onAdComplete = value;
			}
		}
			
		public virtual bool IsAdReady()
		{

			return SAInterstitialAd.hasAdAvailable (MySuperawesome.interstitalPlacementId);
		}

		public void OnAdFinished()
		{
	        StartCoroutine(PostAd());
		}
			
		void OnSuperAwesomeInterstitialClosed()
		{
			SAInterstitialAd.setCallback((interstitalPlacementId, evt) => 
			{
				if (evt == SAEvent.adClosed) {
					OnAdFinished();
				}
			});
		}

	}
}
