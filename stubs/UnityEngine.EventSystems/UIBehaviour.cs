// Stand-in for Unity's UnityEngine.EventSystems.UIBehaviour (engine not available here).
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Start()
        {
        }

        // True while the component is enabled and its GameObject is active in the hierarchy.
        public bool IsActive()
        {
            return enabled && gameObject.activeInHierarchy;
        }
    }
}
