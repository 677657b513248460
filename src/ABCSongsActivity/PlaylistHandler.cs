/*
 * Keeps a global list of video buttons whose songs are on disk and ready to play, drawn from the
 * static button array that SetVideoButtons fills in its Awake. RefreshList rebuilds that list and
 * GetNextVideo walks it in a loop, so RefreshList has to run first; the big button set calls it on
 * start, and each finished download calls it again. GetAvailableVideos and IsAnyVideoDownloading
 * read the static array directly, not the cached list.
 */
using UnityEngine;
using System.Collections.Generic;
using ZaltaRel.Ads.Manager;
using ZaltaRel.Ads.Properties;
using ZaltaRel.Ads.Relations.Shared;

namespace ABCSongsActivity
{
    public class PlaylistHandler : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake; if more than one PlaylistHandler wakes, the last one is kept.
        /// </summary>
        public static PlaylistHandler Instance;
        public List<VideoButton> availableButtons;
        public void Awake()
        {
            Instance = this;
        }

        public void RefreshList()
        {
            // Each call builds a new list in the array's order; the implicit Unity bool test skips
            // null or destroyed entries.
            availableButtons = new List<VideoButton>();
            for (int i = 0; i < SetVideoButtons.buttons.Length; i++)
            {
                VideoButton availableButton = SetVideoButtons.buttons[i];
                if (availableButton && availableButton.action == CurrentAction.Play)
                {
                    availableButtons.Add(availableButton);
                }
            }
        }

        public bool IsAnyVideoDownloading()
        {
            foreach (var _button in SetVideoButtons.buttons)
            {
                if (_button != null && _button.isDownloading)
                {
                    return true;
                }
            }
            return false;
        }

        public int GetAvailableVideos()
        {
            var availableCount = 0;
            for (int i = 0; i < SetVideoButtons.buttons.Length; i++)
            {
                VideoButton availableButton = SetVideoButtons.buttons[i];
                if (availableButton && availableButton.action == CurrentAction.Play)
                {
                    availableCount++;
                }
            }
            return availableCount;
        }

        /// <summary>
        /// Returns the button after currentVideo and wraps to the first. With 3 buttons and
        /// currentVideo at index 2, current becomes 3, so index 0 is returned. A button not in the
        /// list gives IndexOf -1, so the first button is returned. Null comes back if RefreshList
        /// never ran or found no playable button.
        /// </summary>
        public VideoButton GetNextVideo(VideoButton currentVideo)
        {


            if (availableButtons != null)
            {
                LogToGUI.Log("availableButtons : " + availableButtons.Count);
            }
            if (availableButtons != null && availableButtons.Count > 0)
            {
                int current = availableButtons.IndexOf(currentVideo);
                LogToGUI.Log("Index : " + current);
                LogToGUI.Log("Count : " + availableButtons.Count);
                current++;
                if (current >= availableButtons.Count)
                {
                    return availableButtons[0];
                }
                else
                {
                    return availableButtons[current];
                }
            }
            else
            {
                return null;
            }
        }
    }
}
