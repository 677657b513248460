// Stand-in for Unity's UnityEngine.EventSystems.EventSystem (engine not available here).
namespace UnityEngine.EventSystems
{
    // Only named when pointer event data is made; no scene adds one, so there is no current one.
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; }
    }
}
