/*
 * Wraps a media player component as the video player for the songs screen, with a seek slider, a
 * play/pause icon and an on-screen control bar that fades. Play, Pause, Stop, Seek and SetPath
 * drive the media player and keep the icon and controls in step. End and error events go to the
 * parent IPlayerListener, which is also told about fullscreen changes. Taps, inherited from
 * GestureReceiver, toggle the controls, and double taps toggle fullscreen. Show and Hide let the
 * owning view switch the screen and controls on and off.
 */
using UnityEngine;
using System.Collections;
using Gesture;
using UnityEngine.UI;

namespace SongsActivity
{
    public class Player : GestureReceiver, IPlayer, ITapListener, IDoubleTapListener, IPlayerView
    {

        const float SEEK_UPDATE_TIME = 1f;
        const float CONTROLS_FADE_DELAY = 2f;

        public Slider slider;
        public Image play_pause_image;
        public Sprite playSprite;
        public Sprite pauseSprite;

        MediaPlayerCtrl _player;
        IPlayerListener _playerListener;
        Animator _anim;
        RawImage _screen;
        public Animator controls;

        float _seekUpdateTime = -1f;
        /// <summary>
        /// The time after which Update next copies the playback position into the slider.
        /// </summary>
        float _seekNextUpdate = 0f;
        #region IPlayer implementation
        public bool isPlaying
        {
            get
            {
                return _player.GetCurrentState() == MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING;
            }
        }
        #endregion

        protected override void Awake()
        {
            base.Awake();
            _anim = GetComponent<Animator>();
            _player = GetComponent<MediaPlayerCtrl>();
            _playerListener = GetComponentInParent<IPlayerListener>();
            _screen = GetComponent<RawImage>();
        }

        /// <summary>
        /// Subscribing in OnEnable and removing in OnDisable means a disabled player gets no end or
        /// error callbacks.
        /// </summary>
        void OnEnable()
        {
            _player.OnEnd += EndReached;
            _player.OnVideoError += ErrorEncountered;
        }

        void OnDisable()
        {
            _player.OnEnd -= EndReached;
            _player.OnVideoError -= ErrorEncountered;
        }

        protected override void Update()
        {
            base.Update();

            // Refreshes the slider at most once per SEEK_UPDATE_TIME seconds, and only while
            // playing; base.Update keeps the tap timing running.
            if (isPlaying && _seekNextUpdate < Time.time)
            {
                slider.value = _player.GetSeekBarValue();
                _seekNextUpdate = Time.time + SEEK_UPDATE_TIME;
            }
        }

        void EndReached()
        {
            LogToGUI.Log("End reached");
            // The listener decides whether to advance to the next song or stop.
            _playerListener.SongComplete();
        }

        void ErrorEncountered(MediaPlayerCtrl.MEDIAPLAYER_ERROR errorCode, MediaPlayerCtrl.MEDIAPLAYER_ERROR errorCodeExtra)
        {
            LogToGUI.Log("SongsActivity::Player::Error::" + errorCode.ToString() + ":" + errorCodeExtra.ToString());
            AnalyticsScript.Instance.SendError("Player_" + SceneDelegates.Instance.GetCurrentSceneName(), errorCode.ToString() + ":" + errorCodeExtra.ToString());
        }

        void PathPrepared()
        {
        }

        /// <summary>
        /// Cancels any pending hide first. A visible bar is hidden at once; a hidden one is shown
        /// with a new delayed hide.
        /// </summary>
        void ControlToggle()
        {
            StopAllCoroutines();
            bool fromHide = !controls.GetBool("Show");
            if (fromHide)
            {
                ControlShow();
            }
            else
            {
                controls.SetBool("Show", !controls.GetBool("Show"));
            }
        }

        void ControlShow()
        {
            StopAllCoroutines();
            controls.SetBool("Show", true);
            StartCoroutine(ControlDelayedHide(CONTROLS_FADE_DELAY));
        }

        /// <summary>
        /// Hides the controls only if the video is still playing, so a paused video keeps them
        /// visible.
        /// </summary>
        IEnumerator ControlDelayedHide(float time)
        {
            yield return new WaitForSeconds(time);
            if (isPlaying)
            {
                controls.SetBool("Show", false);
            }
        }

        IEnumerator PlayDelayed()
        {
            yield return new WaitForEndOfFrame();
            Play();
        }

        public void PlayPause()
        {
            if (isPlaying)
            {
                Pause();
            }
            else
            {
                Play();
            }
        }

        public void SliderValueChanged()
        {
            Seek(slider.value);
        }

        public void ToggleFullScreen()
        {
            bool fromHide = !_anim.GetBool("ScaleUp");
            if (fromHide)
            {
                EnterFullscreen();
            }
            else
            {
                ExitFullscreen();
            }
        }

        #region IPlayer implementation

        public void Pause()
        {
            _player.Pause();
            play_pause_image.sprite = playSprite;
            ControlShow();
        }

        public void Play()
        {
            _player.Play();
            play_pause_image.sprite = pauseSprite;
            if (_seekNextUpdate < 0)
            {
                _seekNextUpdate = SEEK_UPDATE_TIME;
            }
            ControlShow();
        }

        /// <summary>
        /// Clamps to the slider's 0..1 range: 1.3 becomes 1 and -0.2 becomes 0.
        /// </summary>
        public void Seek(float pos)
        {

            if (pos < 0f)
            {
                pos = 0f;
            }
            else if (pos > 1f)
            {
                pos = 1f;
            }
            _player.SetSeekBarValue(pos);
        }

        /// <summary>
        /// Stops by pausing and seeking to the start, then shows the play icon and the controls.
        /// </summary>
        public void Stop()
        {
            _player.Pause();
            Seek(0);
            play_pause_image.sprite = playSprite;
            ControlShow();
        }

        public void SetPath(string path, bool autoPlay = false)
        {
            LogToGUI.Log("SongsActivity::Player::SetPath " + path);
            _player.m_bAutoPlay = autoPlay;
            _player.Load("file://" + path);
            // With autoplay, playback starts without a Play call, so the pause icon and the
            // controls are set here.
            if (autoPlay)
            {
                play_pause_image.sprite = pauseSprite;
                if (_seekNextUpdate < 0)
                {
                    _seekNextUpdate = SEEK_UPDATE_TIME;
                }
                ControlShow();
            }
        }
        #endregion

        public void EnterFullscreen()
        {
            _anim.SetBool("ScaleUp", true);
            _playerListener.FullScreenEnter();
            ControlShow();
        }

        public void ExitFullscreen()
        {
            _anim.SetBool("ScaleUp", false);
            _playerListener.FullScreenExit();
            ControlShow();
        }

        #region IPlayerView implementation

        /// <summary>
        /// Showing always starts windowed: ExitFullscreen also tells the listener, which restores
        /// the playlist bar and the Back action.
        /// </summary>
        public void Show()
        {
            _screen.enabled = true;
            controls.gameObject.SetActive(true);
            ExitFullscreen();
        }

        /// <summary>
        /// Stops the media player before hiding the screen and controls.
        /// </summary>
        public void Hide()
        {
            _player.Stop();
            _screen.enabled = false;
            controls.gameObject.SetActive(false);
        }

        #endregion

        #region ITapListener implementation

        public void OnDoubleTap()
        {
            ToggleFullScreen();
            ControlShow();
        }

        public void OnTap()
        {
            ControlToggle();
        }

        #endregion




    }
}
