/// <summary>
/// The kind of dialog, shown as its heading.
/// </summary>
public enum DialogBoxType
{
    Info,
    Feedback
}
