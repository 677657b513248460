namespace ZaltaRel.Ads.Relations.Shared
{
    /// <summary>
    /// Tags a unit that covers part of the screen, so AdManager can pick it by type.
    /// </summary>
    public interface IPartialScreenTag : IGenericAdTag
    {
    }
}
