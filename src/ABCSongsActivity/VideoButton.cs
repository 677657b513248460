/*
 * A song tile that tracks whether its mp4 is already stored under the app's persistent data
 * folder, then either plays it through the parent Playlist or downloads it. SetValues picks the
 * Play or Download action from the file's presence, and SetAction shows or hides the download
 * badges to match. A download runs as a coroutine: it shows a progress bar, fetches the video, and
 * writes the bytes with WriteFile. On success the tile turns into Play and PlaylistHandler's list
 * is rebuilt; on failure the Playlist is told. isDownloading stops a second download from starting
 * and is read by PlaylistHandler.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.IO;
using SongsActivity;

namespace ABCSongsActivity

{
    public class VideoButton : CustomButton, ISong
    {
        /// <summary>
        /// identicalFileName names both the song's subfolder and its mp4 file, and is also the
        /// tile's ISong name.
        /// </summary>
        [Header("Variables")]
        public string identicalFileName;
        public string videoUrl;

        /// <summary>
        /// Play once the file exists, Download otherwise; PlaylistHandler counts only tiles set to
        /// Play.
        /// </summary>
        public CurrentAction action;

        //Game Objects 
        public GameObject download_btn; //Different gameobjects to render the appropriate buttons on button click 
        public GameObject freeStickerObj;
        public GameObject helper;

        /// <summary>
        /// True from the start of a transfer until it completes or fails; while it is set, clicks
        /// never start another download.
        /// </summary>
        public bool isDownloading;

        /// <summary>
        /// Progress bar image, visible only during a download.
        /// </summary>
        public Image slider;

        private Playlist _playlist;
        private IConnectivity _connectivity;


        void Awake()
        {
            _connectivity = GetComponentInParent<IConnectivity>();
        }
        //assigning values
        public virtual void Start()
        {
            SetValues();
            // The Playlist must be an ancestor; it plays the song and shows the failure messages.
            _playlist = GetComponentInParent<Playlist>();
        }

        public void SetValues()
        {
            slider.gameObject.SetActive(false);
            if (CheckIfExist(GetVideoFilePath()))
            {
                action = CurrentAction.Play;
            }
            else {
                action = CurrentAction.Download;
            }
            SetAction(action);
        }

        /// <summary>
        /// Any exception raised while handling the click is caught and only printed.
        /// </summary>
        public override void OnClickHandle()
        {
            try
            {
                if (helper != null)
                {
                    helper.SetActive(false);
                }
                switch (action)
                {
                    case CurrentAction.Play:
                    {
                        // Checks the file again at click time, as it may have gone since the
                        // action was set.
                        if (CheckIfExist(GetVideoFilePath()) && 
                            _playlist != null)
                        {
                            _playlist.PlaySong(this);
                        }
                    }
                    break;
                    case CurrentAction.Download:
                    {
                        if (!isDownloading)
                        {
                            StartCoroutine(StartVideoDownload());
                        }
                    }
                    break;
                    default:
                    break;
                }
            }
            catch (System.Exception e)
            {
                print(e.Message);
            }
        }

        public bool CheckIfExist(string path)
        {
            return File.Exists(path);
        }

        /// <summary>
        /// Called by SetVideoButtons.MoveTo after the tile changes panels.
        /// </summary>
        public virtual void AdjustVideoButton(ButtonType type)
        {
            if (type == ButtonType.Small)
            {
                download_btn.transform.localScale = Vector3.one * 0.4f;
                freeStickerObj.transform.localScale = Vector3.one * 0.5f;
            }
            else
            {
                download_btn.transform.localScale = Vector3.one* 0.64f;
				freeStickerObj.transform.localScale = Vector3.one;
            }
        }

        /// <summary>
        /// Stores the action and shows both badges only for Download; any other value leaves the
        /// badges as they are.
        /// </summary>
        public void SetAction(CurrentAction action)
        {
            this.action = action;
            switch (action)
            {
                case CurrentAction.Play:
                {
                    download_btn.SetActive(false);
                    freeStickerObj.SetActive(false);
                }
                break;
                case CurrentAction.Download:
                {
                    download_btn.SetActive(true);
                    freeStickerObj.SetActive(true);
                }
                break;
                default:
                break;
            }
        }

        /// <summary>
        /// Writes video file to persistant path
        /// </summary>
        public string WriteFile(string name, byte[] bytes)
        {
            // Returns an empty string on success, or the exception message, which
            // StartVideoDownload searches for "Disk full.".
            string errorString = string.Empty;
            try
            {
                if (!Directory.Exists(GetVideoFolderPath()))
                {
                    Directory.CreateDirectory(GetVideoFolderPath());
                }
                File.WriteAllBytes(name, bytes); //video file at persistent path
            }
            catch (System.Exception e)
            {
                errorString = e.Message;
                LogToGUI.Log(e.Message);
                // A partly written file would mark the song playable at the next start.
                if (File.Exists(name)) File.Delete(name);
            }
            return errorString;
        }

        /// <summary>
        /// Only the reachability verifier's status decides whether to download. Without a verified
        /// connection, the Playlist shows its no-internet pop-up and the tile is left unchanged.
        /// </summary>
        IEnumerator StartVideoDownload()
        {
            bool connectivity = false;
            if (_connectivity != null)
            {
                connectivity = _connectivity.connectivity;
            }
            if (InternetReachabilityVerifier.Instance.status == InternetReachabilityVerifier.Status.NetVerified)
            {
                //Voiceover On Video Download
                Talker.Instance.PlayOnVideoDownload();

                //Start Downloading
                isDownloading = true;
                // Hides the download badges right away during the transfer; the action stays
                // Download, so the playlist counts the song only once its file is written.
                download_btn.SetActive(false);
                freeStickerObj.SetActive(false);

                // The URL is the prefix that Constants.Initialize may have replaced from remote
                // settings, followed by videoUrl.
                WWW req = new WWW(Constants.SONGS_CDN_PREFIX + videoUrl);

                string error = string.Empty;
                slider.gameObject.SetActive(true);
                while (!req.isDone)
                {
                    // The bar drains as data arrives: a progress of 0.25 gives a fill of 0.75, and
                    // the fill reaches 0 when the transfer is done.
                    slider.fillAmount = 1 - req.progress;
                    yield return null;
                }

                if (!string.IsNullOrEmpty(req.error))
                {
                    // Puts the badges back so the tile can be tapped again to retry.
                    SetAction(CurrentAction.Download);

                    isDownloading = false;

                    slider.gameObject.SetActive(true);

                    Talker.Instance.PlayOnNoInternetConnection();

                    _playlist.DownloadFailed();

                    AnalyticsScript.Instance.SendError("Issue", "File Download Error : " + req.error);
                    LogToGUI.Log("downlaod error " + req.error);
                    slider.fillAmount = 1;
                    slider.gameObject.SetActive(false);
                    req.Dispose();
                    yield break;
                }

                // Waits 0.1 s, then writes the file to disk in one blocking call.
                yield return new WaitForSeconds(0.1f);
                //Set error string if exception occurs in WriteFile Method
                error = WriteFile(GetVideoFilePath(), req.bytes);
                req.Dispose();

                // On success the tile becomes Play, and the handler list is rebuilt so
                // GetNextVideo can reach it.
                if (string.IsNullOrEmpty(error))
                {
                    yield return new WaitForSeconds(0.1f);
                    SetAction(CurrentAction.Play);
                    PopUp.PopIn("successfully downloaded");
                    PlaylistHandler.Instance.RefreshList();
                }
                else
                {
                    SetAction(CurrentAction.Download);
                    isDownloading = false;
                    slider.gameObject.SetActive(false);

                    // Disk-full messages get the not-enough-memory panel; any other write error
                    // gets the generic error panel.
                    if (error.Contains("Disk full."))
                    {
                        AnalyticsScript.Instance.SendError("Issue", "File Write Error : Disk Full");
                        _playlist.CopyFailed();
                    }
                    else
                    {
                        AnalyticsScript.Instance.SendError("Issue", "File Write Error : " + error);
                        _playlist.UnExpectedError();
                    }

                    LogToGUI.Log("write error " + error);
                    yield break;
                }

                slider.gameObject.SetActive(false);
                // isDownloading stays true through the 0.1 s success wait above and is cleared
                // last.
                isDownloading = false;
            }
            else
            {
                _playlist.NoInternet();
            }
        }

        //Persistant Folder path for acessing Normal video file 
        public string GetVideoFolderPath()
        {
            // The folder is persistentDataPath/PlayLocalFolder/identicalFileName; WriteFile
            // creates it when it is missing.
            return Application.persistentDataPath + Path.DirectorySeparatorChar + "PlayLocalFolder" + Path.DirectorySeparatorChar + identicalFileName;
        }
        //File path for playing video file 
        public string GetVideoFilePath()
        {
            // With identicalFileName "abc", this gives
            // persistentDataPath/PlayLocalFolder/abc/abc.mp4, inside the folder above.
            return Application.persistentDataPath +  Path.DirectorySeparatorChar + "PlayLocalFolder" + Path.DirectorySeparatorChar + identicalFileName + Path.DirectorySeparatorChar + identicalFileName + ".mp4";
        }

        #region ISong implementation
        public int index
        {
            get
            {
                // The tile's position among its siblings, which Playlist.Next uses as its position
                // in the song list.
                return transform.GetSiblingIndex();
            }
        }
        public string name
        {
            get
            {
                // Hides the GameObject's name, so the playlist and analytics see the file name
                // instead.
                return identicalFileName;
            }
        }
        /// <summary>
        /// Ready means the mp4 is on disk; a failed write deletes its partial file.
        /// </summary>
        public bool IsReady()
        {
            return CheckIfExist(GetVideoFilePath());
        }
        public string GetPath()
        {
            return GetVideoFilePath();
        }
        #endregion
    }
}
