namespace SongsActivity
{
    /// <summary>
    /// Told by the player when a song ends and when full screen starts or ends.
    /// </summary>
    public interface IPlayerListener
    {
        void SongComplete();
        void FullScreenEnter();
        void FullScreenExit();
    }
}
