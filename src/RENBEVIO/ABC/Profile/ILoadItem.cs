namespace RENBEVIO.ABC.Profile
{
    /// <summary>
    /// A public form filled either from its JSON list J or from its saved binary B.
    /// </summary>
    public interface ILoadItem<J, B>
    {
        bool FromJSON(J j);
        bool FromBinary(B b);
    }
}
