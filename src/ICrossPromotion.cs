/// <summary>
/// A promotion of another app; Show answers whether it could be shown.
/// </summary>
public interface ICrossPromotion
{
    bool Show();
    void Hide();
}
