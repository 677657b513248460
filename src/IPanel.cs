/// <summary>
/// A panel a PanelManager opens and closes.
/// </summary>
public interface IPanel
{
    void Open(IPanelManager panelManager = null);
    void Close();
}
