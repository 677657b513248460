/*
 * Generic base for one set of rewards. Load fills reward from a binary save, falling back to JSON,
 * and Save writes the list back as binary. Reward presents only when nothing is already on show
 * and at least one entry is still locked, and it stores the callback. AcceptReward or CancelReward
 * then mark the presentation accepted, reset the profile's reward counter and save both the
 * profile and the list. HideReward runs the callback once, shows ads again and clears
 * rewardPresented.
 */
using UnityEngine;
using DG.Tweening;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RENBEVIO.ABC.Profile
{
    public class RewardCollection<T> : MonoBehaviour, IReward where T : SReward, new()
    {
        public string filename;
        public List<T> reward;

        public bool rewardPresented;

        // Animators
        public int currentRewardIndex = -1;
        public bool rewardAccepted;
        protected ProfileClass profile;
        public ShowAds ads;
        public Animator rewardAnimator;

        private Action callback;

        protected bool Load(string filename, string filejson)
        {
            this.filename = filename;
            reward = new List<T>();
            // Binary is tried first. On failure that helper sets reward to null, and the JSON
            // loader replaces it with a new list.
            if (SReward.LoadRewardListFromBinary<T>(filename, ref reward))
                return true;
            else if (SReward.LoadRewardListFromJSON(filejson, out reward))
                return true;

            LogToGUI.Log("xxxxxxxxxxxx RC " + filename + ", " + filejson);

            // A null list makes the parameterless Load return false and makes Reward throw.
            reward = null;
            return false;
        }

        protected virtual void LoadSprites()
        {
           
        }
        public bool Load()
        {
            // Reads no file; returns true when the list exists and any reward is still locked.
            return reward != null && reward.Exists(r => !r.isUnlocked);
        }
        public virtual bool Save()
        {
            return SReward.SaveList<T>(filename, reward);
        }

        public virtual bool Reward(Action callback)
        {
            if (!rewardPresented)
            {
                for (int i = 0; i < reward.Count; i++)
                {
                    if (!reward[i].isUnlocked)
                    {
                        // The callback is kept for HideReward. A second call while a reward is
                        // presented returns false and keeps the first callback.
                        this.callback = callback;
                        SetReward();
                        return true;
                    }
                }
            }
            return false;
        }
        protected virtual void Initialize()
        {
            profile = ProfileManager.instance.profile;
        }
        protected virtual void SetReward()
        {
            ShowAds.instance.Hide();

            LogToGUI.Log("ads shall hide here");
            rewardAccepted = false;
            rewardPresented = true;
            OtherAudioSources.Instance.PlayReward();
        }
        public virtual void AcceptReward()
        {
            if (rewardPresented && !rewardAccepted)
            {
                OtherAudioSources.Instance.PlayCheer();
                ProfileManager.instance.profile.rewardCounter = ProfileConstants.rewardCounter;
                ProfileManager.instance.profile.Save();
                Save();
                rewardAccepted = true;
            }
        }
        public virtual void CancelReward()
        {
           if (rewardPresented && !rewardAccepted)
           {
                ProfileManager.instance.profile.rewardCounter = ProfileConstants.rewardCounter;
                ProfileManager.instance.profile.Save();
                Save();
                rewardAccepted = true;
                // Cancel hides the reward immediately, while accept leaves hiding to the caller.
                HideReward();
           }
        }
        public virtual void HideReward()
        {
            // Clearing the callback after calling it means it runs at most once per presentation.
            if (callback != null)
            {
                callback();
                callback = null;
            }

            LogToGUI.Log("ads shall show here");
            ShowAds.instance.Show();
            rewardPresented = false;
        }
    }
}
