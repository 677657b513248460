namespace ABC
{
    /// <summary>
    /// A drop target that can be switched on and off; it reports reaching through ITargetListener.
    /// </summary>
    public interface ITarget
    {
        void EnableTarget();
        void DisableTarget();
    }
}
