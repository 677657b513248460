namespace ZaltaRel.Ads.Relations.Shared
{
    /// <summary>
    /// Tags a banner unit, so AdManager can pick it by type.
    /// </summary>
    public interface IBannerTag : IGenericAdTag
    {
    }
}
