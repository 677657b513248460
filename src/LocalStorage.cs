using UnityEngine;

/// <summary>
/// Values kept in PlayerPrefs across launches: the session count, when the rate-us prompt is due,
/// whether the app was rated and whether the main scene was toured. The session of this launch is
/// counted on the first call to any of them.
/// </summary>
public static class LocalStorage
{
    private const string SESSION_COUNT_KEY = "session_count";
    private const string NEXT_RATE_US_KEY = "next_rate_us_session";
    private const string APP_RATED_KEY = "app_rated";
    private const string TOURED_MAIN_SCENE_KEY = "toured_main_scene";

    /// <summary>
    /// The prompt is first due on this session.
    /// </summary>
    private const int FIRST_RATE_US_SESSION = 3;

    /// <summary>
    /// Set on the first call of the launch, so the session is counted once per launch.
    /// </summary>
    private static bool _sessionStarted;

    /// <summary>
    /// Counts this launch once. From here on the first-time key is there, so the next launch is
    /// not the first.
    /// </summary>
    private static void StartSession()
    {
        if (!_sessionStarted)
        {
            _sessionStarted = true;
            PlayerPrefs.SetInt(SESSION_COUNT_KEY, PlayerPrefs.GetInt(SESSION_COUNT_KEY, 0) + 1);
            PlayerPrefs.SetInt(AppConstants.FIRST_TIME_KEY, 1);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// 1 on the first launch, 2 on the second, and so on.
    /// </summary>
    public static int GetSessionCount()
    {
        StartSession();
        return PlayerPrefs.GetInt(SESSION_COUNT_KEY, 0);
    }

    /// <summary>
    /// Moves the next rate-us prompt n sessions on from this one.
    /// </summary>
    public static void SetNextRateUsCount(int n)
    {
        PlayerPrefs.SetInt(NEXT_RATE_US_KEY, GetSessionCount() + n);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// True while the app is not rated and the prompt's session has come.
    /// </summary>
    public static bool IsRateUsApplicable()
    {
        return PlayerPrefs.GetInt(APP_RATED_KEY, 0) == 0 &&
               GetSessionCount() >= PlayerPrefs.GetInt(NEXT_RATE_US_KEY, FIRST_RATE_US_SESSION);
    }

    public static void SetIsAppRated(bool isRated)
    {
        StartSession();
        PlayerPrefs.SetInt(APP_RATED_KEY, isRated ? 1 : 0);
        PlayerPrefs.Save();
    }

    public static void SetIsTouredMainScene(bool isToured)
    {
        StartSession();
        PlayerPrefs.SetInt(TOURED_MAIN_SCENE_KEY, isToured ? 1 : 0);
        PlayerPrefs.Save();
    }
}
