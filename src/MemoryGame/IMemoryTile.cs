namespace MemoryGame
{
    /// <summary>
    /// A memory tile: turned face up, turned back, or removed once matched.
    /// </summary>
    public interface IMemoryTile
    {
    }
}
