/*
 * Plays a world object's clip and runs its animator for five seconds after each tap.
 */
using UnityEngine;
using DG.Tweening;
public class StaticObject : WorldObject
{
    private const float SECONDS_TO_PLAY_FOR = 5f;

    public override void OnInteract()
    {
        base.OnInteract();
        if (anim != null)
            anim.enabled = true;
        // Cancels the pending stop so each tap restarts the five-second window.
        CancelInvoke();
        Invoke("DisableAnimator", SECONDS_TO_PLAY_FOR);
        AnalyticsScript.Instance.SendEvent("Activity", "Selected", "WaterWorld");
        OtherAudioSources.Instance.PlayAudio(clip);
    }

    void DisableAnimator()
    {
        if (anim != null)
            anim.enabled = false;
    }

    void OnDestroy()
    {
        CancelInvoke();
    }

}
