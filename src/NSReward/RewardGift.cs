namespace NSReward
{
    using System.Collections.Generic;
    using UnityEngine;
    using RENBEVIO.ABC.Profile;

    /// <summary>
    /// The gift reward module: the gift list (the saved one first, the shipped one second), a
    /// locked gift offered through giftObject, unlocked and saved when the child opens it, and
    /// hidden once accepted, when the game's reward goes on.
    /// </summary>
    public class RewardGift : RewardCollection<SGift>
    {
        public GiftObject giftObject;
        public GameReward gameReward;

        void Awake()
        {
            Initialize();
            Load(Application.persistentDataPath + Constants.gifts, Application.streamingAssetsPath + Constants.giftsStreaming);
            // Stays hidden until a gift is offered.
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Picks one of the locked gifts at random, with its picture from the game's assets.
        /// </summary>
        protected override void SetReward()
        {
            base.SetReward();
            List<SGift> locked = reward.FindAll(g => !g.isUnlocked);
            SGift gift = locked[Random.Range(0, locked.Count)];
            currentRewardIndex = reward.IndexOf(gift);
            gift.image = gameReward.assets.GetAsset<Sprite>(gift.fileName);
            gameObject.SetActive(true);
            giftObject.Initialize(gift);
        }

        public override void HideReward()
        {
            base.HideReward();
            gameObject.SetActive(false);
            gameReward.HideReward();
        }
    }
}
