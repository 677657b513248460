namespace ZaltaRel.Ads.Properties
{
    /// <summary>
    /// Where a banner or partial-screen ad sits.
    /// </summary>
    public enum BannerPos
    {
        Top,
        Bottom
    }
}
