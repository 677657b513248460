/*
 * Chooses banner and interstitial placement ids by screen size and sets up the SuperAwesome video
 * and interstitial SDKs. Other classes read the static ids, so this Awake must run before they
 * load ads.
 */
using tv.superawesome.sdk.publisher;
using UnityEngine;

public class MySuperawesome : MonoBehaviour
{	
	public static int bannerPlacementId;
	public static int interstitalPlacementId = 34308;
	public static int videoPlacementId = 34312;

	void Awake()
	{
		SetAdPlacementValues();

		SAVideoAd.disableSmallClickButton();
		
		SAVideoAd.setConfigurationProduction();
		SAInterstitialAd.setConfigurationProduction();
		
		SAInterstitialAd.disableTestMode ();
		SAVideoAd.disableTestMode ();
		
		SAVideoAd.disableParentalGate();
		SAInterstitialAd.disableParentalGate ();
		
		SAVideoAd.setOrientationLandscape();
		SAInterstitialAd.setOrientationLandscape ();
		
		SAVideoAd.disableBackButton();
		SAInterstitialAd.disableBackButton();
		
		SAVideoAd.disableCloseButton();
		SAVideoAd.enableCloseAtEnd ();
	}

	bool IsTabletOrNot()
	{
		// Dividing pixels by dpi gives inches: 2048×1536 at 264 dpi is about 7.76 by 5.82, a
		// 9.7-inch diagonal, so a tablet; 1920×1080 at 440 dpi gives about 5.0, so not one.
		var width = Screen.width / Screen.dpi;
		var height = Screen.height / Screen.dpi;
		var diag = Mathf.Sqrt (Mathf.Pow (width, 2) + Mathf.Pow (height, 2));

		if (diag > 6.5f) {
			return true;
		} else {
			return false;
		}
	}

	void SetAdPlacementValues()
	{		
		if (IsTabletOrNot ()) {
			interstitalPlacementId = 34308;
			bannerPlacementId = 34310;
		}
		else 
		{
			interstitalPlacementId = 34309;
			bannerPlacementId = 34311;
		}
		
	}
}
