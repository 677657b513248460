/// <summary>
/// The button that closed a dialog: the first button, the second button, or the corner close.
/// The second button is the affirmative one.
/// </summary>
public enum ButtonClickType
{
    OPTION1,
    OPTION2,
    CLOSE,
    Affirmative = OPTION2
}
