/// <summary>
/// Asks a player who likes the app to rate it in the store.
/// </summary>
public class RateUsPanel : SlidePopup
{
    public static RateUsPanel Instance;

    public override void Awake()
    {
        base.Awake();
        Instance = this;
    }

    /// <summary>
    /// Opens the store page and stops the prompt for good.
    /// </summary>
    public void OnRate()
    {
        Close();
        RateUsProcess.Instance.OnRatedUs();
    }

    public void OnLater()
    {
        Close();
        RateUsProcess.Instance.OnLater();
    }

    public void OnCornerClose()
    {
        Close();
        RateUsProcess.Instance.OnDecline();
    }
}
