/// <summary>
/// Gives the coins for a completed round.
/// </summary>
public interface ICoin
{
    void IncrementCoins();
}
