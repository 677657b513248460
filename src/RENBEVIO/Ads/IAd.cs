namespace RENBEVIO.Ads
{
    /// <summary>
    /// An ad that can be shown and hidden.
    /// </summary>
    public interface IAd
    {
        void Show();
        void Hide();
    }
}
