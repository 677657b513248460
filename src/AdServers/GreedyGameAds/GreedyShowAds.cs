/*
 * Puts a float ad from GreedyGame in place of the ShowAds base ad while greedy ads are on. It
 * falls back to the base Show when they are off, or when a texture fails to load while showing.
 * Start hides the image, wires its Button to the engagement window, requests a texture and pushes
 * onto GreedyPartial. ReceiveTexture applies each result a frame later, and _showAd decides
 * whether an arrived texture is made visible.
 */
using System.Collections;
using AdServers.GreedyGameAds;
using GreedyGame.Runtime;
using UnityEngine;
using UnityEngine.UI;
using RENBEVIO.Ads;

namespace AdServers.GreedyGameAds
{
	public class GreedyShowAds : ShowAds, IAdUnit, IRefreshListener
	{
		public RawImage rawImage;

		public AdConstants.Ads ad;
		
		private string _unit_id;
		public string unit_id => _unit_id;

		private bool _isReady;
		private bool _showAd;

		protected override void Awake()
		{
			base.Awake();

			_unit_id = AdConstants.ad_ids[(int) ad];
			// Registration happens only when greedy ads are on, so broadcasts from MyGreedyGame
			// reach this unit only then.
			if (MyGreedyGame.show_ads)
			{
				MyGreedyGame.RegisterFloat(this);
			}
		}

		protected override void Start()
		{
			base.Start();

			if (rawImage != null) rawImage.gameObject.SetActive(false);
			else LogToGUI.Log("GreedyShowAds::Start::Raw image is null");
			
			if (MyGreedyGame.show_ads)
			{
				// The raw image's object is expected to carry a Button.
				if (rawImage != null)
					rawImage.GetComponent<Button>().onClick.AddListener(ShowEngagement);
				else LogToGUI.Log("GreedyShowAds::RequestAd::Raw image is null");
				RequestAd();
				GreedyPartial.instance.Push(this);
			}
		}

		protected override void OnDestroy()
		{
			ZaltaRel.Ads.Manager.AdManager.HideAd();
			ShowAds.instance = null;
			ZaltaRel.Ads.Manager.AdManager.ad = null;
			
			// Unregistering when never registered has no effect, because UnRegisterFloat checks
			// Contains first; popping a unit that is not on top of the partial stack does nothing.
			MyGreedyGame.UnRegisterFloat(this);
			GreedyPartial.instance.Pop(this);
		}

		void ShowEngagement()
		{
			GreedyGameAgent.Instance.showEngagementWindow(_unit_id);
		}

		IEnumerator UpdateTexture(Texture2D texture)
		{
			yield return new WaitForEndOfFrame();
			
			LogToGUI.Log("FloatingRawImage::Received " + unit_id);
			if (texture != null)
			{
				if (rawImage != null) rawImage.texture = texture;
				else LogToGUI.Log("GreedyShowAds::UpdateTexture::Raw image is null");
				_isReady = true;
				if (_showAd)
				{
					if (rawImage != null) rawImage.gameObject.SetActive(true);
					else LogToGUI.Log("GreedyShowAds::UpdateTexture::Raw image is null");
					// Sets the adshown flag inherited from ShowAds.
					adshown = true;
				}
			}
			else
			{
				LogToGUI.Log("GreedyGameAds::FloatingRawImage::Failed to load floating texture");
				RefreshAd();
			}
		}
		
		public void ReceiveTexture(string unit_id, Texture2D texture)
		{
			StartCoroutine(UpdateTexture(texture));
		}

		void RefreshAd()
		{
			_isReady = false;
			// Hide clears _showAd before base.Show runs, so a texture arriving later stays hidden
			// behind the fallback ad.
			if (_showAd)
			{
				Hide();
				base.Show();
			}
		}
		
		public override void Show()
		{
			// These are two of the three conditions in show_ads; when greedy ads are off,
			// RequestAd falls through to base.Show.
			if (!AppConstants.IS_FIRST_TIME && AppConstants.SHOW_ADS)
			{
				_showAd = true;
				RequestAd();
			}
		}
		
		public override void Hide()
		{
			_showAd = false;
			if (rawImage != null) rawImage.gameObject.SetActive(false);
			else LogToGUI.Log("GreedyShowAds::Hide::Raw image is null");
		}
		public bool IsAdReady()
		{
			return _isReady;
		}
		
		
		public void RequestAd()
		{
			if (rawImage != null) rawImage.gameObject.SetActive(false);
			else LogToGUI.Log("GreedyShowAds::RequestAd::Raw image is null");
			
			if (MyGreedyGame.show_ads)
			{
				GreedyGameAgent.Instance.getFloatUnitTexture(_unit_id, ReceiveTexture);
			}
			else
			{
				base.Show();
			}
		}
	}
}
