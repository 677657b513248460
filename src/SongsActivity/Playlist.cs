/*
 * Coordinates the songs screen: it gathers the ISong children and the IPlayer, starts the songs
 * that tiles ask for, advances to the next downloaded song, and shows error panels and ad
 * placements. Every third play may be preceded by a full-screen ad; when one is shown, the song
 * starts only from the ad's callback. As IPlayerListener it reacts to a song ending and to
 * fullscreen changes by toggling the navigation bar and the playlist animator, and by rewriting
 * ActivitySong's Back action. As IPlayerView it shows the top banner with the player, or the
 * default ad without it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using ZaltaRel.Ads.Manager;
using ZaltaRel.Ads.Properties;
using ZaltaRel.Ads.Relations.Shared;

namespace SongsActivity
{
    public class Playlist : MonoBehaviour, IPlaylist, IPlayerListener, IPlayerView
    {
        public GameObject navigationButtons;
        public Animator bottomPlaylistView;
        public Transform panelParent;

        List<ISong> _songs = new List<ISong>();
        ISong _currentSong;
        /// <summary>
        /// Autoplay for next-song and post-ad playback, read once in Awake; SongComplete reads the
        /// setting afresh instead.
        /// </summary>
        bool _autoplay = true;
        IPlayer _player;
        ActivitySong _activity;

        /// <summary>
        /// Counts plays toward the next interstitial ad; reaching 3 allows one.
        /// </summary>
        Counter _interstitialCounter;

        UI.IPanel _downloadError;
        UI.IPanel _copyError;
        UI.IPanel _unexpectedError;

        void Awake()
        {
            _songs.AddRange(GetComponentsInChildren<ISong>());
            _player = GetComponentInChildren<IPlayer>();
            _activity = GetComponentInParent<ActivitySong>();
            _interstitialCounter = new Counter(3);
            _autoplay = UserSettings.Instance.GetAutoPlayVal();
        }

        void Update()
        {
            // Keys C, U and D show the three error panels.
            if (Input.GetKeyDown(KeyCode.C))
            {
                CopyFailed();
            }

            if (Input.GetKeyDown(KeyCode.U))
            {
                UnExpectedError();
            }

            if (Input.GetKeyDown(KeyCode.D))
            {
                DownloadFailed();
            }
        }

		void OnDestroy()
		{
			//Hide Bottom Ad
			ZaltaRel.Ads.Manager.AdManager.HideAd();
		}

        /// <summary>
        /// Runs from the ad's callback. It waits for the end of the frame, switches to the player
        /// view if needed, counts one more play and loads the current song.
        /// </summary>
        IEnumerator Play() {
            yield return new WaitForEndOfFrame();
            if (!_activity.isPlayerView)
            {
                _activity.PlayerView();
            }

            _interstitialCounter.IncrementCounter();
            _player.SetPath(_currentSong.GetPath(), _autoplay);
        }


        void LeaveFullscreen()
        {
            _player.ExitFullscreen();
        }

        /// <summary>
        /// Needs the counter at or above 3 and an interstitial ready. If both hold, it resets the
        /// counter, shows the ad and returns true, leaving playback to the callback. If no ad is
        /// ready, the counter stays reached, so the next play checks again.
        /// </summary>
        bool AdAvailable()
        {
            if (_interstitialCounter.IsCounterReached() && AdManager.IsAdReady<IInterstitialTag>())
            {
                LogToGUI.Log("SongsActivity::Playlist::AdAvailable true");
                _interstitialCounter.ResetCounter();

				AdManager.ShowAd<IFullScreenTag, System.Action>(() =>
				{
                    StartCoroutine(Play());
				});
                return true;
            }
            else
            {
                LogToGUI.Log("SongsActivity::Playlist::AdAvailable false");
                return false;
            }
        }

        #region IPlaylist implementation

        /// <summary>
        /// Each error panel is built on first use and reused after that.
        /// </summary>
        public void UnExpectedError()
        {
            LogToGUI.Log("[Debug]UnExpectedError");
            if (_unexpectedError == null)
            {
                UI.PanelCreator creator = new UI.PanelCreator();
                creator.SetParent(panelParent);
                creator.SetHead("Error");
                creator.SetBody("We encountered an unexpected error, sorry for the inconvinence.");
                creator.SetCornerClose(false);
                creator.AddCloseButton("OK");
                _unexpectedError = creator.Create();
            }
            _unexpectedError.Show();
        }

        public void CopyFailed()
        {
            LogToGUI.Log("[Debug]CopyFailed");
            if (_copyError == null)
            {
                UI.PanelCreator creator = new UI.PanelCreator();
                creator.SetParent(panelParent);
                creator.SetHead("Error");
                creator.SetBody("Sorry, not enough memory to download the video.");
                creator.SetCornerClose(false);
                creator.AddCloseButton("OK");
                _copyError = creator.Create();
            }
            _copyError.Show();
        }

        public void DownloadFailed()
        {
            LogToGUI.Log("[Debug]DownloadFailed");
            if (_downloadError == null)
            {
                UI.PanelCreator creator = new UI.PanelCreator();
                creator.SetParent(panelParent);
                creator.SetHead("Error");
                creator.SetBody("No internet connection");
                creator.SetCornerClose(false);
                creator.AddCloseButton("OK");
                _downloadError = creator.Create();
            }
            _downloadError.Show();
        }
		
        public void NoInternet()
        {
            PopUp.PopIn("Please check your internet connection.");
        }

        /// <summary>
        /// Tracing from a fresh counter: plays 1 and 2 bring it to 1 and 2, and play 3 brings it to
        /// 3. With an ad ready at that point, the counter resets, the ad shows, and Play() then
        /// sets the counter to 1. Without an ad, the song starts at once with autoplay on, whatever
        /// the setting.
        /// </summary>
        public void PlaySong(ISong song)
        {
            _player.Stop();
            _currentSong = song;
            _interstitialCounter.IncrementCounter();
            if (!AdAvailable())
            {
                if (!_activity.isPlayerView)
                {
                    _activity.PlayerView();
                }
                _player.SetPath(song.GetPath(), true);
                AnalyticsScript.Instance.SendEvent("Videos", "Played", _currentSong.name);
            }
        }


        public void Stop()
        {
            _player.Stop();
        }
        /// <summary>
        /// Searches forward, wrapping, for the next song whose file is ready. With 4 songs and the
        /// current one at index 3, it tries 0, 1 and 2; if none is ready, it comes back to 3 and
        /// replays it. It needs a current song, and uses that song's sibling index as its position
        /// in _songs.
        /// </summary>
        public void Next()
        {
            int index = _currentSong.index;
            int idx = (index + 1) % _songs.Count;
            while (idx != index)
            {
                if (_songs[idx].IsReady())
                {
                    break;
                }
                else
                {
                    idx = (idx + 1) % _songs.Count;
                }
            }
            _player.Stop();
            _currentSong = _songs[idx];
            _interstitialCounter.IncrementCounter();
            if (!AdAvailable())
            {
                _player.SetPath(_currentSong.GetPath(), _autoplay);
                AnalyticsScript.Instance.SendEvent("Videos", "Played", _currentSong.name);
            }
        }
        #endregion

        #region IPlayerView implementation

        /// <summary>
        /// Swaps the default ad for a top banner while the player is visible; Hide does the
        /// reverse.
        /// </summary>
        public void Show()
        {
			ZaltaRel.Ads.Manager.AdManager.HideAd();
			ZaltaRel.Ads.Manager.AdManager.ShowAd<IPartialScreenTag,BannerPos>(BannerPos.Top);
            
            navigationButtons.SetActive(true);
            bottomPlaylistView.SetBool("ShowVideos", true);
            _player.Show();
        }

        public void Hide()
        {
			ZaltaRel.Ads.Manager.AdManager.HideAd();
			ZaltaRel.Ads.Manager.AdManager.ad.Show();
            
            navigationButtons.SetActive(false);
            bottomPlaylistView.SetBool("ShowVideos", false);
            _player.Hide();
        }

        #endregion

        #region IPlayerListener implementation

        /// <summary>
        /// Reads the autoplay setting now, so a change made during playback applies at the next
        /// song end.
        /// </summary>
        public void SongComplete()
        {

            if (UserSettings.Instance.GetAutoPlayVal())
            {
                Next();
            }
            else
            {
                _player.Stop();
            }
        }

        public void FullScreenEnter()
        {
            navigationButtons.SetActive(false);
            bottomPlaylistView.SetBool("ShowVideos", false);
            // Escape now leaves fullscreen instead of the player view; FullScreenExit points it
            // back to the playlist view.
            _activity.Back = LeaveFullscreen;
        }

        public void FullScreenExit()
        {
            navigationButtons.SetActive(true);
            bottomPlaylistView.SetBool("ShowVideos", true);
            _activity.Back = _activity.PlaylistView;

        }

        #endregion
    }
}
