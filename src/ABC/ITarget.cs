namespace ABC
{
    /// <summary>
    /// A drop target; it reports reaching through ITargetListener.
    /// </summary>
    public interface ITarget
    {
    }
}
