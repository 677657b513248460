/*
 * Drives the songs screen. On start it loads the CDN prefix, hides the player and shows the
 * default ad. It then switches between a playlist layout and a player layout by moving the same
 * song items between two parents. It also holds the current Back action that the escape key runs:
 * this starts as going home, and Playlist swaps it for leaving fullscreen or returning to the
 * playlist.
 */
using UnityEngine;
using System;
using ZaltaRel.Ads.Manager;

namespace SongsActivity
{
    public class ActivitySong : MonoBehaviour, IConnectivity
    {
        public GameObject home;
        public GameObject player;

        public Transform playlistViewParent;
        public Transform playerViewParent;

        /// <summary>
        /// Captured once in Start from the playlist parent; both views reparent the items in this
        /// captured order.
        /// </summary>
        Transform[] songItems;

        IPlayerView _playerView;

        Action _back;

        bool _isPlayerView;

        #region IConnectivity implementation
        public System.Action Back
        {
            get
            {
                return _back;
            }
            set
            {
                _back = value;
            }
        }
        public bool isPlayerView
        {
            get
            {
                return _isPlayerView;
            }
        }

        public bool connectivity
        {
            get
            {
                // True only while the reachability verifier reports a verified connection.
                return InternetReachabilityVerifier.Instance.status == InternetReachabilityVerifier.Status.NetVerified;
            }
        }
        #endregion

        void Start()
        {
            Constants.Initialize();

            if (GameSceneChanger.Instance != null)
            {
                GameSceneChanger.Instance.SetHome();
            }

            // The IPlayerView must be on this same object, since Start hides it right away.
            _playerView = GetComponent<IPlayerView>();
            FetchSongItems();
            _back = HomeScreen;

            _playerView.Hide();

            //Show Ads
            ZaltaRel.Ads.Manager.AdManager.HideAd();
            ZaltaRel.Ads.Manager.AdManager.ad.Show();
            
        }

        void FetchSongItems()
        {
            songItems = new Transform[playlistViewParent.childCount];
            for (int i = 0; i < songItems.Length; i++)
            {
                songItems[i] = playlistViewParent.GetChild(i);
            }
        }

        public void HomeScreen()
        {
            GameSceneChanger.Instance.Home();    
        }

        /// <summary>
        /// Moves every item back under the playlist parent, hides the player, and makes escape go
        /// home again.
        /// </summary>
        public void PlaylistView()
        {
            for (int i = 0; i < songItems.Length; i++)
            {
                songItems[i].SetParent(playlistViewParent);
            }
            _playerView.Hide();
            _back = HomeScreen;
            _isPlayerView = false;

			if (GameSceneChanger.Instance != null)
			{
				GameSceneChanger.Instance.SetHome();
			}
        }

        public void PlayerView()
        {
            for (int i = 0; i < songItems.Length; i++)
            {
                songItems[i].SetParent(playerViewParent);
            }
            if (GameSceneChanger.Instance != null)
            {
                GameSceneChanger.Instance.SetNone();
            }
            _playerView.Show();
            _isPlayerView = true;
        }
    }
}
