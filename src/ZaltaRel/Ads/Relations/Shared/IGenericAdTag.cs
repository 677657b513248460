namespace ZaltaRel.Ads.Relations.Shared
{
    /// <summary>
    /// Marks a component as an ad unit that AdManager collects from its GameObject.
    /// </summary>
    public interface IGenericAdTag
    {
    }
}
