/// <summary>
/// The difficulty chosen in the settings; UserSettings starts every launch at Easy.
/// </summary>
public enum DifficultyType
{
    Easy,
    Medium,
    Hard
}
