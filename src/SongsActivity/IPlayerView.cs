namespace SongsActivity
{
    /// <summary>
    /// A view shown while the player is open.
    /// </summary>
    public interface IPlayerView
    {
        void Show();
        void Hide();
    }
}
