namespace RENBEVIO.ABC.Profile
{
    /// <summary>
    /// Something kept in a file: Save writes it and Load reads it back.
    /// </summary>
    public interface IRecord
    {
    }
}
