/*
 * Shows a native ad texture as a sprite on a SpriteRenderer, requesting a new texture each time it
 * is enabled. It also accepts MyGreedyGame's broadcasts, and on failure it shows defaultSprite if
 * one is set.
 */
using System.Collections;
using AdServers.GreedyGameAds;
using GreedyGame.Runtime;
using UnityEngine;
using UnityEngine.UI;

namespace AdServers.GreedyGameAds
{
	public class NativeSprite : MonoBehaviour, IRefreshListener
	{
		public AdConstants.Ads ad;
		
		private string _unit_id = string.Empty;
		public string unit_id => _unit_id;

		public SpriteRenderer adSprite;
		public bool texture_applied = false;
		private Vector3 _localScale;
		public Sprite defaultSprite;
		
		protected bool _ad_received;
		
		private void Awake()
		{
			_unit_id = AdConstants.ad_ids[(int) ad];
			
			MyGreedyGame.RegisterNative(this);
			
			// Without an assigned renderer, one on this object is used; UpdateTexture needs it to
			// be non-null.
			if (adSprite == null)
				adSprite = GetComponent<SpriteRenderer>();
			_localScale = transform.localScale;
		}

		private void OnEnable()
		{
			RequestAd();
		}
		private void OnDestroy()
		{
			MyGreedyGame.UnRegisterNative(this);
		}
		IEnumerator UpdateTexture(Texture2D texture)
		{
			yield return new WaitForEndOfFrame();
			if (texture != null)
			{
				// The sprite spans the whole texture with a centred pivot at the default 100
				// pixels per unit, so a 512×256 texture becomes 5.12 by 2.56 world units.
				Sprite sprite = Sprite.Create(texture, new Rect(0.0f, 0.0f, texture.width, texture.height), Vector2.one * 0.5f);
				adSprite.sprite = sprite;
				texture_applied = true;
				
				adSprite.enabled = true;
				
				_ad_received = true;
			}
			else
			{
				_ad_received = false;
				
				if (defaultSprite != null)
				{
					LogToGUI.Log("Default sprite is null");
					adSprite.sprite = defaultSprite;
				}
				
				LogToGUI.Log("GreedyGameAds::NativeSprite::Failed to load native texture " + unit_id);
			}
		}
		
		public void ReceiveTexture(string unit_id, Texture2D texture)
		{
			StartCoroutine(UpdateTexture(texture));
		}

		void RequestAd()
		{
			// Cleared so it is true only once a non-null texture has arrived since the latest
			// request.
			_ad_received = false;
			
			if (MyGreedyGame.show_ads)
			{
				GreedyGameAgent.Instance.getNativeUnitTexture(_unit_id, ReceiveTexture);
			}
		}
	}
}
