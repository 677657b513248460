using System;
using UnityEngine;

/// <summary>
/// The hold-to-confirm gate in front of grown-up actions. OpenButtonHandler shows the hold button;
/// holding it until its clip ends answers the callback true, closing the gate answers false.
/// Releasing early only restarts the hold.
/// </summary>
public class ButtonAnimatorHandler : MonoBehaviour
{
    public static ButtonAnimatorHandler Instance;

    /// <summary>
    /// The gate's panel, with the hold button and its close button.
    /// </summary>
    public GameObject panel;
    public Animator buttonAnim;

    private Action<bool> _callback;

    void Awake()
    {
        Instance = this;
        panel.SetActive(false);
    }

    public void OpenButtonHandler(Action<bool> callback)
    {
        _callback = callback;
        panel.SetActive(true);
        ResetAnim();
    }

    public void ResetAnim()
    {
        buttonAnim.SetBool("OnHold", false);
    }

    /// <summary>
    /// Reached from the end event of the hold clip.
    /// </summary>
    public void OnComplete()
    {
        Answer(true);
    }

    public void Close()
    {
        OtherAudioSources.Instance.PlayCloseButtonClick();
        Answer(false);
    }

    /// <summary>
    /// The callback is cleared before it runs, so it is answered once even if it opens the gate
    /// again.
    /// </summary>
    void Answer(bool passed)
    {
        ResetAnim();
        panel.SetActive(false);
        Action<bool> callback = _callback;
        _callback = null;
        if (callback != null)
        {
            callback(passed);
        }
    }
}
