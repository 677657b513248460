/*
 * Turns pointer down and up events on a UI element into tap and double-tap callbacks, which
 * subclasses receive by implementing ITapListener or IDoubleTapListener. A press held for at most
 * TAP_OFFSET seconds counts as a tap. The first such tap is held as pending in _lastTap. A second
 * one pressed within DOUBLE_TAP_OFFSET of the first release fires OnDoubleTap; otherwise Update
 * fires OnTap once the wait runs out. A longer press clears the pending tap.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Gesture
{
    public class GestureReceiver : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {

        private const float TAP_OFFSET = 0.2f;
        private const float DOUBLE_TAP_OFFSET = 0.2f;

        private IDoubleTapListener _doubleTap;
        private ITapListener _tap;
        /// <summary>
        /// -1 means no press is recorded; both times are real seconds since startup.
        /// </summary>
        private float _downTime = -1f;
        private float _lastTap = -1f;

        protected virtual void Awake()
        {
            _tap = this as ITapListener;
            _doubleTap = this as IDoubleTapListener;
        }

        protected virtual void Update()
        {
            // A pending single tap fires only after DOUBLE_TAP_OFFSET seconds pass with no second
            // tap, so a double tap never also sends OnTap; a second press begun within
            // DOUBLE_TAP_OFFSET and still held waits for its release.
            if (_lastTap > 0f && (_downTime <= _lastTap || _downTime - _lastTap > DOUBLE_TAP_OFFSET) && Time.realtimeSinceStartup - _lastTap > TAP_OFFSET)
            {
                InvokeTap();
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            _downTime = Time.realtimeSinceStartup;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            var release = Time.realtimeSinceStartup;
            // A release with no recorded press, or after a hold longer than 0.2 s, is not a tap
            // and clears any pending one.
            if (_downTime > 0f && release - _downTime <= TAP_OFFSET)
            {

                if (_lastTap >= 0f)
                {
                    // A second quick press that started more than 0.2 s after the first release
                    // does nothing here, and Update then fires the pending single tap.
                    if (_downTime - _lastTap <= DOUBLE_TAP_OFFSET)
                    {
                        InvokeDoubleTap();
                    }
                }
                else
                {
                    _lastTap = Time.realtimeSinceStartup;
                }
            }
            else
            {
                ResetTime();
            }
        }

        private void ResetTime()
        {
            _lastTap = _downTime = -1f;
        }

        private void InvokeTap()
        {
            ResetTime();
            if (_tap != null)
            {
                _tap.OnTap();
            }
        }

        private void InvokeDoubleTap()
        {
            ResetTime();
            if (_doubleTap != null)
            {
                _doubleTap.OnDoubleTap();
            }
        }

    }
}
