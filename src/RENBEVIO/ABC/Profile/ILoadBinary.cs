namespace RENBEVIO.ABC.Profile
{
    /// <summary>
    /// A binary container that takes its values from the public form T before it is written.
    /// </summary>
    public interface ILoadBinary<T>
    {
        void LoadBin(T t);
    }
}
