namespace ZaltaRel.Ads.Relations.Shared
{
    /// <summary>
    /// Tags a unit that covers the whole screen, so AdManager can pick it by type.
    /// </summary>
    public interface IFullScreenTag : IGenericAdTag
    {
    }
}
