namespace ZaltaRel.Ads.Relations.Shared
{
    /// <summary>
    /// Told when a shown ad has finished.
    /// </summary>
    public interface IAdComplete
    {
    }
}
