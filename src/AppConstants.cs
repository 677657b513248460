/// <summary>
/// App-wide switches and values shared across scenes.
/// </summary>
public static class AppConstants
{
    /// <summary>
    /// Written by LocalStorage when the first session starts; FirstScript reads it before that,
    /// so only the very first launch finds it missing.
    /// </summary>
    public const string FIRST_TIME_KEY = "app_first_time";

    /// <summary>
    /// Set by FirstScript at start-up.
    /// </summary>
    public static bool IS_FIRST_TIME = true;

    /// <summary>
    /// The remote switch for ads; AdManager clears it when the remote list names this version.
    /// </summary>
    public static bool ADS_REMOTE = true;

    /// <summary>
    /// Ads are allowed while the remote switch is on and nothing has been bought.
    /// </summary>
    public static bool SHOW_ADS
    {
        get
        {
            return ADS_REMOTE && !SoomlaHandler.Instance.IfAnyItemPurchased();
        }
    }

    /// <summary>
    /// Seconds between two promo icons.
    /// </summary>
    public static float PROMO_DELAY = 8f;

    /// <summary>
    /// The main scene's horizontal scroll position, kept while the player is in another scene.
    /// </summary>
    public static float MainScenePos = 0f;
}
