using System;
using UnityEngine;
using RENBEVIO.ABC.Profile;

/// <summary>
/// Measures the time played. StartTimer starts counting when a game is entered; reading time hands
/// over the whole seconds counted since then and counts on from there, so a game's saves add each
/// second once. Initialize notes how many days have begun since the last start; the games' day
/// lists are then rolled by that many days (today stays at index 0, older days move up and drop
/// off after ProfileConstants.daysToTrack) and saved.
/// </summary>
public class TimeUtils : MonoBehaviour
{
    private const string LAST_DAY_KEY = "timeutils_last_day_";

    private static TimeUtils _instance;

    /// <summary>
    /// The first TimeUtils in the scene; one is made when none is there yet, so ProfileManager
    /// can use it from its own Awake.
    /// </summary>
    public static TimeUtils instance
    {
        get
        {
            if (_instance == null)
            {
                new GameObject("TimeUtils").AddComponent<TimeUtils>();
            }
            return _instance;
        }
    }

    private bool _running;
    private float _startTime;
    private int _daysToRoll;

    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(this);
        }
    }

    /// <summary>
    /// Days are counted in UTC, as DateUtils stores them. A missing date reads as now, so the
    /// first start rolls nothing.
    /// </summary>
    public void Initialize()
    {
        DateTime today = DateTime.UtcNow.Date;
        DateTime lastDay = DateUtils.GetDateTime(LAST_DAY_KEY).Date;
        _daysToRoll += (int)(today - lastDay).TotalDays;
        DateUtils.SaveDateTime(LAST_DAY_KEY, today);
    }

    /// <summary>
    /// The roll waits for ProfileManager.instance, which is set only once every game is loaded.
    /// </summary>
    void Update()
    {
        if (_daysToRoll > 0 && ProfileManager.instance != null)
        {
            ProfileManager profile = ProfileManager.instance;
            RollDays(profile.puzzle, _daysToRoll);
            RollDays(profile.memory, _daysToRoll);
            RollDays(profile.block, _daysToRoll);
            RollDays(profile.wordplay, _daysToRoll);
            RollDays(profile.trivia, _daysToRoll);
            RollDays(profile.dot, _daysToRoll);
            _daysToRoll = 0;
        }
    }

    /// <summary>
    /// With days 2, the time of today moves to index 2 and indexes 0 and 1 start from zero.
    /// </summary>
    static void RollDays(SGameBinary game, int days)
    {
        int[] dayTimes = game.time;
        for (int i = dayTimes.Length - 1; i >= 0; i--)
        {
            dayTimes[i] = i >= days ? dayTimes[i - days] : 0;
        }
        game.Save();
    }

    public void StartTimer()
    {
        _startTime = Time.realtimeSinceStartup;
        _running = true;
    }

    /// <summary>
    /// Whole seconds since StartTimer or the last read; the part of a second left over is kept
    /// for the next read. Nothing is counted before the first StartTimer.
    /// </summary>
    public int time
    {
        get
        {
            if (!_running)
            {
                return 0;
            }
            int seconds = (int)(Time.realtimeSinceStartup - _startTime);
            _startTime += seconds;
            return seconds;
        }
    }
}
