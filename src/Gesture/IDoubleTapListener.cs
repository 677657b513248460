namespace Gesture
{
    /// <summary>
    /// Receives double taps from GestureReceiver.
    /// </summary>
    public interface IDoubleTapListener
    {
        void OnDoubleTap();
    }
}
