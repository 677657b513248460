using UnityEngine;

/// <summary>
/// Base for scene objects that may carry an animator and a clip.
/// </summary>
public class WorldObject : MonoBehaviour
{

    protected Animator anim;
    public bool animOnStart;
    public AudioClip clip;

    // Use this for initialization
    public virtual void Awake()
    {
        anim = GetComponent<Animator>();
        // Awake needs an Animator on the same object, otherwise anim is null. The animator stays
        // paused unless animOnStart is set.
        anim.enabled = animOnStart;
    }

    public virtual void OnInteract()
    {

    }
}
