namespace SongsActivity
{
    /// <summary>
    /// The list of songs: plays them in turn and reports download and copy failures.
    /// </summary>
    public interface IPlaylist
    {
    }
}
