/*
 * Base controller for a game round. Awake collects sibling components and subscribes Enter to the
 * asset loaded event; Enter starts the timer and the first round. Complete awards coins, reports
 * the score, schedules an ad and shows the win popup, whose continuation, Callback, starts the
 * next round. Every fifth completion, the popup also offers a reward. Exit runs on destroy: it
 * saves, unsubscribes and cancels pending invokes.
 */
using UnityEngine;
using RENBEVIO.ABC.Profile;
using ZaltaRel.Ads.Manager;
using ZaltaRel.Ads.Relations.Shared;

public class Game : MonoBehaviour, IGame, IActivity
{
    public GameObject next;

    public ISparkle sparkle;
    protected IAsset asset;
    protected IScore score;

    private RENBEVIO.ABC.Profile.IReward _reward;
    private IWin _winPanel;
    private ICoin _coin;
    private Counter _interstitialCounter;
    private int _rewardCounter = 0;
    /// <summary>
    /// Counts every Incorrect call since Awake; nothing in this class resets it, so ScoreUpdate
    /// receives the running total.
    /// </summary>
    private int _incorrects = 0;

    private const int REWARD_ON_EVERY = 5;

    protected virtual void Awake()
    {
        sparkle = GetComponent<ISparkle>();
        _reward = GetComponent<RENBEVIO.ABC.Profile.IReward>();
        _winPanel = GetComponent<IWin>();
        _coin = GetComponent<ICoin>();
        // Gates ShowAd, so an interstitial is attempted only when this Counter created with 2 says
        // so.
        _interstitialCounter = new Counter(2);

        asset = GetComponent<IAsset>();
        // Exit removes this subscription, so it must use the same Enter method.
        asset.loaded += this.Enter;
    }

    private void OnDestroy()
    {
        Exit();
    }

    private void ShowAd()
    {
        try
        {
            if (_interstitialCounter.CheckCounter())
            {
                AdManager.ShowAdT<IInterstitialTag, System.Action>(() =>
                {
                });

            }
        }
        catch (System.Exception e)
        {
            LogToGUI.Log("Error::Game::ShowAd" + e.Message);
        }
    }

    /// <summary>
    /// After win popup
    /// </summary>
    protected virtual void Callback()
    {
        Next();
        AdManager.Refresh();
    }

    /// <summary>
    /// Shows WinPanel
    /// </summary>
    public virtual void Complete()
    {
        // Hidden while the popup is up; NewGame shows it again.
        next.SetActive(false);
        if (_coin != null)
            _coin.IncrementCoins();
        if (score != null)
            score.ScoreUpdate(1, _incorrects);

        // The increment happens before the comparison. On the 4th completion the reward is
        // preloaded, and on the 5th the reward popup path runs and the counter resets to 0.
        if ((_rewardCounter += 1) == (REWARD_ON_EVERY - 1))
            _reward.Load();

        // Invoked by name after 1 s; the CancelInvoke in Exit drops it if the game closes first.
        Invoke("ShowAd", 1f);
        try
        {
            if (_rewardCounter >= REWARD_ON_EVERY)
            {
                _winPanel.ShowPopup(() =>
                  {
                      // When Reward returns false, Callback runs here so the next round still
                      // starts. On true, continuation is left to the Reward call that was handed
                      // Callback.
                      if (!_reward.Reward(Callback))// only call callback 
                      {
                          LogToGUI.Log("No reward :(");
                          Callback();
                      }
                      else
                      {
                          LogToGUI.Log("Reward");
                      }
                  });
                _rewardCounter = 0;
            }
            else

                _winPanel.ShowPopup(Callback);
        }
        catch (System.Exception e)
        {
            LogToGUI.Log("Error::Game::" + e.Message);
            // If anything above throws, the plain popup still shows so the round can continue. A
            // throw before the reset leaves _rewardCounter unreset.
            _winPanel.ShowPopup(Callback);
        }
    }

    /// <summary>
    /// Do not call Complete..!
    /// </summary>
    /// 
    public virtual void Next()
    {
        NewGame();
        OtherAudioSources.Instance.PlayButtonClick();
    }

    public virtual void Save()
    {
        if (score != null)
            score.Save();
    }

    public virtual void NewGame()
    {
        next.SetActive(true);
    }

    public virtual void Correct()
    {
        LogToGUI.Log("Correct!!. yayy!!");
        CommonAudios.PlayCorrectAudio();
    }

    public virtual void Incorrect()
    {
        LogToGUI.Log("Incorrect!!. boooo!!!");
        _incorrects++;
        CommonAudios.PlayIncorrectAudio();

    }

    public virtual void Enter()
    {
        GameSceneChanger.Instance.Loaded();
        GameSceneChanger.Instance.SetHome();
        TimeUtils.instance.StartTimer();
        NewGame();
    }

    public virtual void Exit()
    {
        Save();
        asset.loaded -= Enter;
        CancelInvoke();

    }
}
