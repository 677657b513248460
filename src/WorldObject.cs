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
        // The Animator is optional, so anim may be null. An animator stays paused unless
        // animOnStart is set.
        if (anim != null)
            anim.enabled = animOnStart;
    }

    public virtual void OnInteract()
    {

    }
}
