namespace Gesture
{
    /// <summary>
    /// Receives single taps from GestureReceiver.
    /// </summary>
    public interface ITapListener
    {
        void OnTap();
    }
}
