namespace SongsActivity
{
    /// <summary>
    /// Plays one file at a time.
    /// </summary>
    public interface IPlayer
    {
        void Stop();
        void SetPath(string path, bool autoPlay = false);
        void ExitFullscreen();
        void Show();
        void Hide();
    }
}
