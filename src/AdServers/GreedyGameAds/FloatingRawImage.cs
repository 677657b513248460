/*
 * Shows a float ad texture in a RawImage and opens the ad's engagement window when the image is
 * tapped. The image stays hidden until a texture arrives while showing is wanted. It registers
 * with MyGreedyGame for broadcast textures and pushes itself onto GreedyPartial while enabled.
 * Textures come either from its own RequestAd or from those broadcasts, and both reach it through
 * ReceiveTexture.
 */
using System.Collections;
using AdServers.GreedyGameAds;
using GreedyGame.Runtime;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RENBEVIO.Ads;
using ZaltaRel.Ads.Relations.Shared;

namespace AdServers.GreedyGameAds
{
	[RequireComponent(typeof(RawImage))]
	public class FloatingRawImage : MonoBehaviour, IAdUnit, IRefreshListener, IPointerClickHandler
	{
		public AdConstants.Ads ad;
		
		private string _unit_id = string.Empty;
		public string unit_id => _unit_id;

		private RawImage _raw_image;
		private bool _isReady;
		private bool _showAd;

		private void Awake()
		{
			// The enum value indexes AdConstants.ad_ids, so each Ads member needs a matching
			// entry.
			_unit_id = AdConstants.ad_ids[(int) ad];
			
			// Registration reads MyGreedyGame's instance, so MyGreedyGame must have woken first.
			MyGreedyGame.RegisterFloat(this);
			_raw_image = GetComponent<RawImage>();
			if (_raw_image != null) _raw_image.enabled = false;
		}

		private void OnEnable()
		{
			if (_raw_image != null)
				GreedyPartial.instance.Push(this);
		}

		private void OnDisable()
		{
			GreedyPartial.instance.Pop(this);
		}

		private void OnDestroy()
		{
			MyGreedyGame.UnRegisterFloat(this);
		}

		IEnumerator UpdateTexture(Texture2D texture)
		{
			yield return new WaitForEndOfFrame();
			if (texture != null)
			{
				if (_raw_image != null)
				{
					_raw_image.texture = texture;
					// This only turns the image on; with _showAd false the image stays as
					// RequestAd left it, disabled.
					if (_showAd)
						_raw_image.enabled = _showAd;
				}
			}
			else
			{
				RefreshAd();
			}
		}
		
		public void ReceiveTexture(string unit_id, Texture2D texture)
		{
			_isReady = texture != null;
			// An inactive object starts no coroutine, so there the texture is stored at once.
			if (gameObject.activeInHierarchy)
				StartCoroutine(UpdateTexture(texture));
			else if (_isReady && _raw_image != null)
				_raw_image.texture = texture;
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			GreedyGameAgent.Instance.showEngagementWindow(_unit_id);
		}

		/// <summary>
		/// A null texture lands here, clearing readiness and hiding the image until the next
		/// successful texture.
		/// </summary>
		void RefreshAd()
		{
			_isReady = false;
			if (_raw_image != null)
				_raw_image.enabled = false;
		}
		
		public void Show()
		{
			_showAd = true;

			// The image stays off until UpdateTexture gets a non-null texture while this flag is
			// set.
			RequestAd();
		}
		public void Hide()
		{
			_showAd = false;
			if (_raw_image != null)
				_raw_image.enabled = false;
		}
		public bool IsAdReady()
		{
			return _isReady;
		}
		public void RequestAd()
		{
			if (_raw_image != null)
				_raw_image.enabled = false;
			if (MyGreedyGame.show_ads)
			{
				GreedyGameAgent.Instance.getFloatUnitTexture(_unit_id, ReceiveTexture);
			}
		}
	}
}
