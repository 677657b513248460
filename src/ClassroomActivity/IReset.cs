using UnityEngine;

namespace ClassroomActivity
{
    /// <summary>
    /// A picture that shows the given sprite, or hides when it is null.
    /// </summary>
    public interface IReset
    {
        void Reset(Sprite sprite);
    }
}
