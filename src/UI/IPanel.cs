namespace UI
{
    /// <summary>
    /// A message panel that is built once and shown whenever its message is needed.
    /// </summary>
    public interface IPanel
    {
        void Show();
    }
}
