namespace SongsActivity
{
    /// <summary>
    /// A song in the playlist; index is its place in the list and GetPath the file to play.
    /// </summary>
    public interface ISong
    {
        int index { get; }
        string name { get; }
        bool IsReady();
        string GetPath();
    }
}
