// Stand-in for Unity's UnityEngine.UI.GridLayoutGroup (engine not available here; no layout is computed).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class GridLayoutGroup : UIBehaviour
    {
        public Vector2 cellSize { get; set; }
    }
}
