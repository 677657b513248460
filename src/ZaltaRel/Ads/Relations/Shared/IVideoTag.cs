namespace ZaltaRel.Ads.Relations.Shared
{
    /// <summary>
    /// Tags a video unit, so AdManager can pick it by type.
    /// </summary>
    public interface IVideoTag : IGenericAdTag
    {
    }
}
