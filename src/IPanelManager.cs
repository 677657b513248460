/// <summary>
/// Whatever opens panels, handed to a panel when it opens. PanelManager is one.
/// </summary>
public interface IPanelManager
{
}
