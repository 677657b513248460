namespace SongsActivity
{
    /// <summary>
    /// Whether the internet can be reached right now.
    /// </summary>
    public interface IConnectivity
    {
        bool connectivity { get; }
    }
}
