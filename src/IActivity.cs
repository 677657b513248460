/// <summary>
/// A scene activity that is entered once its assets have loaded and exited when it is left.
/// </summary>
public interface IActivity
{
}
