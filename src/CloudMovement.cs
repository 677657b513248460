/*
 * Adds random drift to DelayAnimation's start: it picks a left or right float clip, a random
 * playback speed and a random uniform scale.
 */
using UnityEngine;

public class CloudMovement : DelayAnimation
{
    public float minScale;
    public float maxScale;

    public override void StartAnimation()
    {
        base.StartAnimation();

        // The integer Random.Range leaves out its upper bound, so dir is 0 or 1, each with even
        // odds.
        var dir = Random.Range(0, 2);

        anim.speed = Random.Range(minSpeed, maxSpeed);

        if (dir == 0)
        {
            anim.Play("FloatingLeft");
        }
        else
        {
            anim.Play("FloatingRight");
        }

        var scale = Random.Range(minScale, maxScale);

        GetComponent<RectTransform>().localScale = scale * Vector3.one;
    }
}
