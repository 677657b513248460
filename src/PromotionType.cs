/// <summary>
/// Which promotion sent the player to the market; it is only reported to analytics.
/// </summary>
public enum PromotionType
{
    None,
    Promo,
    RoundPromo
}
