/*
 * Keeps one persistent GreedyGame agent listener that starts the SDK when remote settings allow
 * it. It relays SDK availability to every registered float and native unit, which add themselves
 * through the static Register methods. When the SDK reports available, each unit's texture is
 * fetched and passed to its ReceiveTexture. When it reports unavailable, each unit receives null
 * and takes its failure path. show_ads is the gate other classes check before asking the SDK for
 * textures.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AdServers.GreedyGameAds;
using GreedyGame.Commons;
using GreedyGame.Runtime;
using UnityEngine;
using RENBEVIO.Ads;

namespace AdServers.GreedyGameAds
{
	public class MyGreedyGame : MonoBehaviour, IAgentListener
	{
		/// <summary>
		/// This is false until the first Awake reads the remote flag, since _greedy_enabled starts
		/// false.
		/// </summary>
		public static bool show_ads => !AppConstants.IS_FIRST_TIME && AppConstants.SHOW_ADS && _greedy_enabled;
		static bool _greedy_enabled = false;
		
		const string KEY = "greedy_game_enable";

		private static MyGreedyGame _instance;
		
		List<IRefreshListener> _floatListeners = new List<IRefreshListener>();
		List<IRefreshListener> _nativeListeners = new List<IRefreshListener>();

		void Awake()
		{
			// The first instance is kept across scene loads; later ones remove only this
			// component, leaving their GameObject in place.
			if (_instance == null)
			{
				_instance = this;
				
				DontDestroyOnLoad(gameObject);

				_greedy_enabled = RemoteSettings.GetBool(KEY);

				// The SDK is initialised only here, once, and only if show_ads already holds; if
				// it is false now, nothing later in this class starts it.
				if (show_ads)
				{
					GreedyGameAgent.Instance.enableAdmobMediation(true);
					GreedyGameAgent.Instance.init(this);
				}
				
				LogToGUI.Log("Greedy Game enabled: " + _greedy_enabled);
			}
			else
			{
				Destroy(this);
			}
		}

		/// <summary>
		/// Register and UnRegister read _instance without a check, so MyGreedyGame's Awake must run
		/// before any unit registers; a listener already in the list is not added twice.
		/// </summary>
		public static void RegisterFloat(IRefreshListener listener)
		{
			if (!_instance._floatListeners.Contains(listener))
			{
				_instance._floatListeners.Add(listener);
			}
		}
		public static void UnRegisterFloat(IRefreshListener listener)
		{
			if (_instance._floatListeners.Contains(listener))
			{
				_instance._floatListeners.Remove(listener);
			}
		}
		
		public static void RegisterNative(IRefreshListener listener)
		{
			if (!_instance._nativeListeners.Contains(listener))
			{
				_instance._nativeListeners.Add(listener);
			}
		}
		public static void UnRegisterNative(IRefreshListener listener)
		{
			if (_instance._nativeListeners.Contains(listener))
			{
				_instance._nativeListeners.Remove(listener);
			}
		}

		IEnumerator Available()
		{
			yield return new WaitForEndOfFrame();
			
			LogToGUI.Log("[GreedyGame]MyGreedyGame::Total " + _floatListeners.Count);
			foreach (var v in _floatListeners)
			{
				// Each iteration's lambda captures its own v, so every callback delivers to the
				// unit whose id was requested. An exception thrown by that unit is logged instead
				// of reaching the SDK.
				GreedyGameAgent.Instance.getFloatUnitTexture(v.unit_id,
					((unitId, texture) =>
					{
						try
						{
							LogToGUI.Log("[GreedyGame]MyGreedyGame _o_");
							v.ReceiveTexture(unitId, texture);
						}
						catch (Exception e)
						{
							LogToGUI.Log("[Exception][GreedyGame]MyGreedyGame::Floating" + e.Message);
						}
						
						
					}));
			}
			LogToGUI.Log("[GreedyGame]MyGreedyGame::Total " + _nativeListeners.Count);
			foreach (var v in _nativeListeners)
			{
				GreedyGameAgent.Instance.getNativeUnitTexture(v.unit_id,
					((unitId, texture) =>
					{
						try
						{
							LogToGUI.Log("[GreedyGame]MyGreedyGame ~o~");
							v.ReceiveTexture(unitId, texture);
						}
						catch (Exception e)
						{
							LogToGUI.Log("[Exception][GreedyGame]MyGreedyGame::Native::" + e.Message);
						}
						
						
					}));
			}
		}
		IEnumerator UnAvailable()
		{
			yield return new WaitForEndOfFrame();

			foreach (var v in _floatListeners)
			{
				GreedyGameAgent.Instance.getFloatUnitTexture(v.unit_id,
					((unitId, texture) =>
					{
						try
						{
							LogToGUI.Log("[GreedyGame]MyGreedyGame _o_");
							// The fetched texture is dropped and null is passed, so every unit
							// hides or falls back.
							v.ReceiveTexture(unitId, null);
						}
						catch (Exception e)
						{
							LogToGUI.Log("[Exception][GreedyGame]MyGreedyGame::Floating" + e.Message);
						}
						
						
					}));
			}
			foreach (var v in _nativeListeners)
			{
				GreedyGameAgent.Instance.getNativeUnitTexture(v.unit_id,
					((unitId, texture) =>
					{
						try
						{
							LogToGUI.Log("[GreedyGame]MyGreedyGame ~o~");
							v.ReceiveTexture(unitId, null);
						}
						catch (Exception e)
						{
							LogToGUI.Log("[Exception][GreedyGame]MyGreedyGame::Native::" + e.Message);
						}
						
						
					}));
			}
		}

		public void onAvailable(string message)
		{
			StartCoroutine(Available());
		}
        
		public void onError(string message)
		{
			LogToGUI.Log("MyGreedyGame::onError");
		}
        
		public void onFound()
		{
			LogToGUI.Log("MyGreedyGame::onFound");
		}

		public void onProceed()
		{
		}
        
		public void onProgress(int progress)
		{
			LogToGUI.Log("MyGreedyGame::onProgress" + progress);
		}
        
		public void onUnavailable()
		{
			StartCoroutine(UnAvailable());
		}

	}
}
