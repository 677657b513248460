using System;

namespace RENBEVIO.ABC.Profile
{
    /// <summary>
    /// A reward module: Load readies a reward, Reward shows it, AcceptReward takes it and
    /// HideReward puts it away.
    /// </summary>
    public interface IReward
    {
        bool Load();
        bool Reward(Action callback);
        void AcceptReward();
        void HideReward();
    }
}
