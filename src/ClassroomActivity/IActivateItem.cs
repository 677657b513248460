namespace ClassroomActivity
{
    /// <summary>
    /// An item that can be the active one; Deactivate is called when another takes its place.
    /// </summary>
    public interface IActivateItem
    {
        void Deactivate();
    }
}
