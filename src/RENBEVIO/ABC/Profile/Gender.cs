namespace RENBEVIO.ABC.Profile
{
    /// <summary>
    /// In the order of the profile's gender dropdown, whose captions are these names.
    /// </summary>
    public enum Gender
    {
        Male,
        Female,
        Other
    }
}
