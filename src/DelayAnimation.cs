using UnityEngine;

/// <summary>
/// Starts its animation after a random delay, so copies of one object do not move in step.
/// </summary>
public class DelayAnimation : MonoBehaviour
{
    public Animator anim;
    public float minSpeed = 0.5f;
    public float maxSpeed = 1f;
    public float maxDelay = 3f;

    protected virtual void Start()
    {
        Invoke("StartAnimation", Random.Range(0f, maxDelay));
    }

    public virtual void StartAnimation()
    {
        anim.enabled = true;
    }
}
