using UnityEngine;

namespace ABC
{
    /// <summary>
    /// Told when a traveller has come within reach of its target.
    /// </summary>
    public interface ITargetListener
    {
        void TargetReached(GameObject target, GameObject traveller);
    }
}
