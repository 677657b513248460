using System;
using UnityEngine;
using RENBEVIO.Ads;
using RENBEVIO.ABC.Profile;

/// <summary>
/// How to use public methods: Flow
/// 1. Load()           // Selects the next reward module that has a reward available.
/// 2. Reward()         // Shows the selected reward and hides ads. The callback is kept for HideReward.
/// 3. AcceptReward()   // Handles the state where user accepted the reward.
/// 4. HideReward()     // Calls the callback, shows ads again and ends the celebration.
/// </summary>

public class GameReward : MonoBehaviour, IReward
{
    public GameObject[] rewardGO;
    public IAsset assets;
    public GameObject celebrateGO;
    IReward[] _rewards;
    ICelebrate _celebrate;
    Action _callback;
    bool _ready;
    IAd _ads;
    bool _complete;
    int _activeRewardIndex = -1;

    void Awake()
    {
        _celebrate = celebrateGO.GetComponent<ICelebrate>();
        _ads = GetComponent<IAd>();
        assets = GetComponent<IAsset>();
        assets.loaded += LoadRewards;
    }
    void LoadRewards()
    {
        Load();
    }

    public void DebugReward()
    {
    }

    /// <summary>
    /// Checks availability and selects reward module.
    /// </summary>
    /// <returns>True if a reward module is ready.</returns>
    public bool Load()
    {
        
        try
        {
            if (_rewards == null)
            {
                _rewards = new IReward[rewardGO.Length];
                for (int i = 0; i < rewardGO.Length; i++)
                {
                    _rewards[i] = rewardGO[i].GetComponent<IReward>();
                }
            }
            if(_activeRewardIndex < 0)
            {
                // The first call only picks a random starting module, marks it ready, and does not
                // call that module's Load.
                _activeRewardIndex = UnityEngine.Random.Range(0, _rewards.Length);
            }
            else
            {
                // Later calls rotate to the next module and skip any whose Load returns false. For
                // example, with 3 modules and index 2, the search starts at 0.
                _activeRewardIndex = (_activeRewardIndex + 1) % _rewards.Length;
                int startIndex = _activeRewardIndex;
                while(_rewards[_activeRewardIndex].Load() == false)
                {
                    _activeRewardIndex = (_activeRewardIndex + 1) % _rewards.Length;
                    // The loop has wrapped around to its starting module, so no module is
                    // available; the exception is caught below, and Load returns false with _ready
                    // unchanged.
                    if(_activeRewardIndex == startIndex)
                    {
                        throw new Exception("No more rewards!!");
                    }
                }
            }
            _ready = true;
            return _ready;
        }
        catch(Exception e)
        {
            LogToGUI.Log("Error::GameReward::Failed to load reward::" + e.Message);
            return false;
        }
    }

    /// <summary>
    /// Saving is not supported; always returns false.
    /// </summary>
    public bool Save()
    {
        return false;
    }

    /// <summary>
    /// Calls the selected reward module. Hides ads while the reward is shown.
    /// </summary>
    /// <param name="callback">Called when the reward is hidden</param>
    public bool Reward(Action callback)
    {
        try
        {
            if (_ready == false)
            {
                throw new Exception("Reward not ready. Try calling 'Load' little earlier.");
            }
            // The module is always called with null; the caller's callback is kept here and
            // invoked only from HideReward.
            bool hasReward = _rewards[_activeRewardIndex].Reward(null);
            if (hasReward == true)
            {
                LogToGUI.Log("Hiding ad");
                _ads.Hide();
                // The callback is stored only when a reward actually showed, so HideReward does
                // nothing for a reward that never appeared; a null one is stored as an empty
                // action, so HideReward still shows the ads again and ends the celebration.
                _callback = callback ?? (() => { });
            }
            return hasReward;
        }
        catch(Exception e)
        {
            LogToGUI.Log("Error::GameReward::Reward::" + e.Message);
            return false;
        }
    }

    /// <summary>
    /// Accept rewards like rating screen and other reward screens.
    /// </summary>
    public void AcceptReward()
    {
        _celebrate.StartCelebration();
        OtherAudioSources.Instance .PlayCheer();
    }

    /// <summary>
    /// Cleans rewards before exiting the module.
    /// </summary>
    public void HideReward()
    {
        if (_callback != null)
        {
            _callback();
            _callback = null;
            // Clearing _ready forces Load to run again before the next Reward call can show
            // anything.
            _ready = false;
            _ads.Show();
            // Ads reappear and the celebration ends only when a callback was pending, which pairs
            // this with the Hide call in Reward.
            _celebrate.EndCelebration();

        }
    }
}
