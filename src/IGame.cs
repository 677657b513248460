/// <summary>
/// A playable round: what a mini-game does from start to finish.
/// </summary>
public interface IGame
{
}
