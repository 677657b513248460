namespace ZaltaRel.Ads.Properties
{
    /// <summary>
    /// The ad a scene's ShowAds puts up: a banner or a partial-screen ad, at the top or the bottom.
    /// </summary>
    public enum AdType
    {
        Banner_Bottom,
        Banner_Top,
        PartialScreen_Bottom,
        PartialScreen_Top
    }
}
