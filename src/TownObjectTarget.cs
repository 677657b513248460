using UnityEngine;

/// <summary>
/// The place of one prop in the town picture, named by the prop's id. A bought prop's image is
/// dropped here when it comes within radius.
/// </summary>
public class TownObjectTarget : MonoBehaviour
{
    public float radius = 1f;

    /// <summary>
    /// Puts the prop's image in this place at its own size, then lets the town see whether the
    /// shop is done.
    /// </summary>
    public void Take(Transform prop)
    {
        prop.SetParent(transform);
        prop.localPosition = Vector3.zero;
        prop.localScale = Vector3.one;
        TownUI.instance.CheckIfComplete();
    }
}
