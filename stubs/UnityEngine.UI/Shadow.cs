// Stand-in for Unity's UnityEngine.UI.Shadow (engine not available here; nothing is drawn, callers only enable or disable it).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Shadow : UIBehaviour
    {
    }
}
