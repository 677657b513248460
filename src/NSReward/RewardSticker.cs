/*
 * Offers a random handful of still-locked stickers as a reward and unlocks the one the player
 * picks. Load reads the sticker list once, from saved binary progress or else the bundled JSON,
 * and builds option objects from a template. Reward then shows the panel, but only after a
 * successful Load. SelectSticker records the choice, and AcceptReward unlocks and saves it.
 * HideReward clears readiness, so Load must succeed again before the next offer.
 */
namespace NSReward
{
    using UnityEngine;
    using RENBEVIO.ABC.Profile;
    using System.Collections.Generic;
    using System;
    public class RewardSticker : MonoBehaviour, IReward
    {
        [SerializeField] public bool rewardAccepted;
        /// <summary>
        /// Authored as world positions, then overwritten with screen positions during the first
        /// Load.
        /// </summary>
        [SerializeField] public Vector2 bottomLeft, topRight;
        private List<SSticker> rewards;
        [SerializeField] public StickerObject stickerTemplate;
        [SerializeField] public int stickerOptionCount;
        [SerializeField] public GameObject helper;
        private List<StickerObject> stickerObjectList = new List<StickerObject>();
        private SSticker activeReward;

        public GameReward reward;
        private bool _ready, _complete;

        void Awake()
        {
            // Stays hidden until Reward activates it.
            gameObject.SetActive(false);
        }

        void OnDrawGizmos()
        {
        }

        public bool ShallDrop(Vector2 pos)
        {
            // Bounds are strict, so with bounds (100,100)-(300,200), (150,150) drops but (100,150)
            // does not.
            return pos.x > bottomLeft.x && pos.x < topRight.x && pos.y < topRight.y && pos.y > bottomLeft.y;
        }

        private void ClearList(List<StickerObject> list)
        {
            for (int i = 0; i < list.Count; i++)
                Destroy(list[i].gameObject);
            list.Clear();
        }

        /// <summary>
        /// Only marks completion once every sticker is unlocked; after that, Load always returns
        /// false.
        /// </summary>
        void CheckComplete()
        {
            for (int i = 0; i < rewards.Count; i++)
                if (!rewards[i].isUnlocked)
                    return;
            AnalyticsScript.Instance.SendEvent("Game", "Completed", "Sticker");
            _complete = true;
        }
        public void SelectSticker(SSticker sticker)
        {
            activeReward = sticker;
        }
        public bool Load()
        {
            try
            {
                if (_complete)
                    return false;
                
                if (rewards == null)
                {
                    rewards = new List<SSticker>();
                    // Saved progress wins over the bundled defaults, so earlier unlocks survive
                    // restarts.
                    if (BinaryUtils.LoadList<SSticker>(Application.persistentDataPath + Constants.stickers, out var list))
                        rewards.AddRange(list);
                    else
                        JSONUtils.LoadList<SSticker>(Application.streamingAssetsPath + Constants.stickersStreaming, ref rewards);
                    // Kept inside the null check so the bounds are converted only once; converting
                    // again would shift them.
                    bottomLeft = Camera.main.WorldToScreenPoint(bottomLeft);
                    topRight = Camera.main.WorldToScreenPoint(topRight);
                }
                // Destroys the previous offer's options before building new ones.
                ClearList(stickerObjectList);

                //randomness
                List<int> indices = new List<int>();
                // The offer can never exceed the number of stickers.
                int optionCount = (stickerOptionCount > rewards.Count) ? rewards.Count : stickerOptionCount;
                for (int s = 0; s < optionCount; s++)
                {
                    // A random start that is unlocked or already picked is probed forward with
                    // wraparound. For example, with 5 stickers where 3 is unlocked, it tries 4,
                    // then 0.
                    int randomSticker = UnityEngine.Random.Range(0, rewards.Count);
                    //check and rectify visited or already unlocked
                    if (rewards[randomSticker].isUnlocked || indices.Contains(randomSticker))
                    {
                        int index = randomSticker;
                        do
                        {
                            randomSticker = (randomSticker + 1) % rewards.Count;
                            if (!rewards[randomSticker].isUnlocked && !indices.Contains(randomSticker))
                                break;
                        } while (randomSticker != index);
                        // if search ends but doesn't find any valid index, detrmined by checking bool && prev value, end loop now with less options
                        if (randomSticker == index)
                        {
                            optionCount = s;
                            break;
                        }
                        indices.Add(randomSticker);
                        // if found add to the list
                    }
                    else
                    {
                        indices.Add(randomSticker);
                        // if not contained add default
                    }
                }

                // Reached when every sticker is unlocked, the list is empty, or stickerOptionCount
                // is zero or less.
                if (optionCount <= 0)
                    return false;


                for (int i = 0; i < optionCount; i++)
                {
                    var r = rewards[indices[i]];
                    // The sprite is resolved by the sticker's file name each time it is offered.
                    r.image = reward.assets.GetAsset<Sprite>(r.fileName);
                    // Clones become siblings of the template and are activated explicitly.
                    var so = Instantiate(stickerTemplate, stickerTemplate.transform.parent);
                    so.gameObject.SetActive(true);
                    so.Initialize(r);
                    stickerObjectList.Add(so);
                }

                _ready = true;

                return _ready;
            }
            catch (System.Exception e)
            {
                LogToGUI.Log("Error::RewardSticker::" + e.Message);
                // Any failure counts as no reward being available.
                return false;
            }
        }
        public bool Save()
        {
            // Writes every sticker with its unlock flag to the file Load reads first.
            var result = BinaryUtils.SaveList<SSticker>(Application.persistentDataPath + Constants.stickers, rewards.ToArray());
            LogToGUI.Log("save result: " + result);
            return result;
        }

        public bool Reward(Action callback)
        {
            // False unless Load succeeded since the last HideReward.
            if (_ready)
            {
                rewardAccepted = false;
                // A sticker chosen from an earlier offer is not this offer's choice.
                activeReward = null;
                gameObject.SetActive(true);
                LogToGUI.Log("Enabling helper");
                helper.SetActive(true);
                return true;
            }
            return false;
        }

        public void AcceptReward()
        {
            // Does nothing until a sticker has been selected for this offer.
            if (activeReward != null)
            {
                rewardAccepted = true;
                activeReward.isUnlocked = true;
                // Saves after setting the flag so the unlock persists; CheckComplete runs last so
                // it sees it.
                Save();
                reward.AcceptReward();
                helper.SetActive(false);
                CheckComplete();
            }
        }

        public void HideReward()
        {
            // Forces a fresh Load before Reward will show the panel again.
            _ready = false;
            gameObject.SetActive(false);
            reward.HideReward();
        }
    }

}
