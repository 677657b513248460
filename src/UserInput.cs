using UnityEngine;

/// <summary>
/// The scene's input: Escape (Android's back key) calls OnEscapePress. Instance is the last one
/// that ran Awake.
/// </summary>
public class UserInput : MonoBehaviour
{
    public static UserInput Instance;

    protected virtual void Awake()
    {
        Instance = this;
    }

    public virtual void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnEscapePress();
        }
    }

    /// <summary>
    /// Going back cuts off whatever the talker is saying.
    /// </summary>
    public virtual void OnEscapePress()
    {
        Talker.Instance.Stop();
    }
}
