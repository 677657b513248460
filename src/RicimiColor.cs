/// <summary>
/// The colours of the UI kit's bars and buttons. The game list names a game's colour by one of
/// these names, so renaming a value breaks the saved and shipped lists.
/// </summary>
public enum RicimiColor
{
    Blue,
    Green,
    Orange,
    Pink,
    Purple,
    Red,
    Yellow
}
