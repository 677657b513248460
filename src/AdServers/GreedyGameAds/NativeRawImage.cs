/*
 * Shows a native ad texture in a RawImage, hiding the image whenever no texture is available. Each
 * enable requests a fresh texture. Results from that request or from MyGreedyGame's broadcasts
 * arrive through ReceiveTexture, which records readiness and applies the texture at end of frame.
 */
using System.Collections;
using AdServers.GreedyGameAds;
using GreedyGame.Runtime;
using UnityEngine;
using UnityEngine.UI;

namespace AdServers.GreedyGameAds
{
	[RequireComponent(typeof(RawImage))]
	public class NativeRawImage : MonoBehaviour, IRefreshListener
	{
		public AdConstants.Ads ad;
		
		private string _unit_id = string.Empty;
		public string unit_id => _unit_id;

		private RawImage _raw_image;
		private bool _isReady;
		private Texture _default;
		
		
		private void Awake()
		{
			_unit_id = AdConstants.ad_ids[(int) ad];
			
			_raw_image = GetComponent<RawImage>();
			
			if (_raw_image != null)
				_default = _raw_image.texture;
			else LogToGUI.Log("NativeRawImage::Awake::Raw Image is null");
			
			// OnDestroy unregisters it, so MyGreedyGame keeps no destroyed unit.
			MyGreedyGame.RegisterNative(this);
		}

		private void OnDestroy()
		{
			MyGreedyGame.UnRegisterNative(this);
		}

		private void OnEnable()
		{
			// Unity calls OnEnable after Awake, so _unit_id and _raw_image are set before the
			// first request.
			RequestAd();
		}
		IEnumerator UpdateTexture(Texture2D texture)
		{
			yield return new WaitForEndOfFrame();

			
			if (texture != null)
			{
				LogToGUI.Log("[GreedyGame]NativeRawImage::found texture");
				if (_raw_image != null)
				{
					_raw_image.texture = texture;
					_raw_image.enabled = true;
				}
				else LogToGUI.Log("NativeRawImage::Awake::Raw Image is null");
			}
			else
			{
				LogToGUI.Log("[GreedyGame]NativeRawImage::texture null :(");
				if (_raw_image != null)
				{
					// A null texture, including the null MyGreedyGame sends when ads become
					// unavailable, hides the image.
					_raw_image.enabled = false;
				}
				else LogToGUI.Log("NativeRawImage::Awake::Raw Image is null");
			}
		}
		
		public void ReceiveTexture(string unit_id, Texture2D texture)
		{
			_isReady = texture != null;
			StartCoroutine(UpdateTexture(texture));
		}
		
		
		void RequestAd()
		{
			if (_raw_image != null)
				_raw_image.enabled = false;
			else LogToGUI.Log("NativeRawImage::Awake::Raw Image is null");
			
			// The image stays hidden while a request is pending; with show_ads false no request is
			// made, so it stays hidden.
			if (MyGreedyGame.show_ads)
			{
				GreedyGameAgent.Instance.getNativeUnitTexture(_unit_id, ReceiveTexture);
			}
		}
	}
}
