namespace SongsActivity
{
    /// <summary>
    /// The list of songs: plays them in turn and reports download and copy failures.
    /// </summary>
    public interface IPlaylist
    {
        void PlaySong(ISong v);
        void Stop();
        void Next();
        void DownloadFailed();
        void CopyFailed();
        void UnExpectedError();
        void NoInternet();
    }
}
