/*
 * Loads sticker and gift lists from a saved binary file under the persistent data path, falling
 * back to JSON in streaming assets. Once the asset component raises loaded, Enter builds an image
 * for each unlocked item and opens on the gift panel. Reward counts completed activities, preloads
 * the reward one call before the threshold, and shows it when the count reaches the threshold. The
 * hidden reward's callback, or a direct call when no reward shows, runs Complete.
 */
using System.Collections.Generic;
using RENBEVIO.ABC.Profile;
using UnityEngine;
using UnityEngine.UI;

namespace NSReward
{
    /// <summary>
    /// GameManager loads the sticker and gift collections, shows the unlocked ones once assets are loaded
    /// and triggers a reward after every few completed activities.
    /// </summary>
    public class GameManager : MonoBehaviour, IGame, IActivity
    {
        public int rewardCounter;
        public Image stickerImage;
        public Image giftImage;
        public GameObject giftPanel;
        public GameObject stickerPanel;
        public Image toggleGift;
        public Image toggleSticker;
        public int rewardOnEvery = 5;
        IReward _reward;
        IAsset _assets;

        List<SSticker> _stickers;
        List<SGift> _gifts;

        bool _isGiftActive;

        void Awake()
        {
            _reward = GetComponent<IReward>();
            _assets = GetComponent<IAsset>();
            _assets.loaded += Enter;
            Load();
        }

        /// <summary>
        /// With rewardOnEvery at 5, the first four calls complete and raise the counter to 4. The
        /// fifth call sees 4, loads the reward, completes and raises it to 5. The sixth call resets
        /// it to 0 and shows the reward.
        /// </summary>
        public void Reward()
        {
            if (rewardCounter == (rewardOnEvery - 1))
            {
                _reward.Load();
            }
            if (rewardCounter >= rewardOnEvery)
            {
                rewardCounter = 0;
                // When no reward appears, no hide callback will ever run Complete, so it is called
                // here instead.
                if(_reward.Reward(Complete) == false)
                {
                    Complete();
                }
            }
            else
            {
                Complete();
                rewardCounter ++;
            }
        }

        void Load()
        {
            // The list is created before the JSON fallback because that call fills it by
            // reference.
            _stickers = new List<SSticker>();
            SSticker [] stickersInBinary;
            if (BinaryUtils.LoadList<SSticker>(Application.persistentDataPath + Constants.stickers, out stickersInBinary) == true)
            {
                _stickers .AddRange(stickersInBinary);
            }
            else
            {
                JSONUtils.LoadList<SSticker>(Application.streamingAssetsPath + Constants.stickersStreaming, ref _stickers);
            }
            _gifts = new List<SGift>();
            SGift [] giftsInBinary;
            if (BinaryUtils.LoadList<SGift>(Application.persistentDataPath + Constants.gifts, out giftsInBinary) == true)
            {
                _gifts.AddRange(giftsInBinary);
            }
            else
            {
                JSONUtils.LoadList<SGift>(Application.streamingAssetsPath + Constants.giftsStreaming, ref _gifts);
            }
        }

        void SetUI()
        {
            // Unity clones keep the template's active state, so the template is switched on before
            // cloning and off afterwards. This way only the clones stay visible.
            stickerImage.gameObject.SetActive(true);
            for (int i = 0; i < _stickers.Count; i++)
            {
                if (_stickers[i].isUnlocked == true)
                {
                    var sticker = Instantiate<Image>(stickerImage, stickerImage.transform.parent);
                    // Sprites come from the asset component, so SetUI must run after it raises
                    // loaded, which is why Enter calls it.
                    sticker.sprite = _assets.GetAsset<Sprite>(_stickers[i].fileName);
                }
            }
            stickerImage.gameObject.SetActive(false);
            giftImage.gameObject.SetActive(true);
            for (int i = 0; i < _gifts.Count; i++)
            {
                if (_gifts[i].isUnlocked == true)
                {
                    var gift = Instantiate<Image>(giftImage, giftImage.transform.parent);
                    gift.sprite = _assets.GetAsset<Sprite>(_gifts[i].fileName);
                }
            }
            giftImage.gameObject.SetActive(false);
        }

        /// <summary>
        /// _isGiftActive starts false, but Enter switches to gifts first, so the first toggle shows
        /// stickers.
        /// </summary>
        public void ToggleReward()
        {
            if (_isGiftActive == true)
            {
                SwitchToSticker();
            }
            else
            {
                SwitchToGift();
            }
        }

        void SwitchToGift()
        {
            stickerPanel.SetActive(false);
            toggleSticker.enabled = false;
            giftPanel.SetActive(true);
            toggleGift.enabled = true;
            _isGiftActive = true;
        }
        void SwitchToSticker()
        {
            giftPanel.SetActive(false);
            toggleGift.enabled = false;
            stickerPanel.SetActive(true);
            toggleSticker.enabled = true;
            _isGiftActive = false;
        }
        public void Complete()
        {
            LogToGUI.Log("Logging to UI");
            Next();
        }

        public void Next()
        {
        }

        public void Save()
        {
        }

        public void NewGame()
        {
        }

        public void Correct()
        {
        }

        public void Incorrect()
        {
        }

        /// <summary>
        /// Runs on the asset component's loaded event. It builds the unlocked items, shows gifts
        /// and then tells the scene changer loading is done.
        /// </summary>
        public void Enter()
        {
            SetUI();
            SwitchToGift();
            GameSceneChanger.Instance .Loaded();
            GameSceneChanger.Instance .SetHome();
        }

        public void Exit()
        {
            // Removes the subscription made in Awake so a later loaded event does not build the
            // items again.
            _assets.loaded -= Enter;
        }
    }
}
