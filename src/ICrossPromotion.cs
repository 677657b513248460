/// <summary>
/// A promotion of another app.
/// </summary>
public interface ICrossPromotion
{
}
