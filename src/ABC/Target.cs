/*
 * Each frame, while enabled, checks whether the `correct` transform has come within targetDistance
 * (measured in 2D) of this object. When it has, the target disables itself and notifies the
 * ITargetListener found on listenerGO, passing this object and the one that arrived.
 */
using UnityEngine;
namespace ABC
{
    public class Target : MonoBehaviour,ITarget
    {
        public Transform correct;
        public GameObject listenerGO;

        public float targetDistance = 1f;

        public bool _targetEnabled = true;

        void Update()
        {
            if (_targetEnabled && Vector2.Distance(correct.position, transform.position) <= targetDistance)
            {
                ITargetListener targetListener = listenerGO.GetComponent<ITargetListener>();
                // Disabling before notifying makes the target fire once per arming, even if both
                // objects stay close; only EnableTarget re-arms it.
                DisableTarget();

                if (targetListener != null)
                {
                    targetListener.TargetReached(gameObject, correct.gameObject);
                }
            }
        }

        public void EnableTarget()
        {
            LogToGUI.Log(name + " target enabled");
            _targetEnabled = true;
        }

        public void DisableTarget()
        {
            _targetEnabled = false;
        }
    }
}
