namespace SongsActivity
{
    /// <summary>
    /// Plays one file at a time.
    /// </summary>
    public interface IPlayer
    {
        bool isPlaying { get; }
        void Play();
        void Pause();
        void Stop();
        void Seek(float pos);
        void SetPath(string path, bool autoPlay = false);
        void ExitFullscreen();
        void Show();
        void Hide();
    }
}
