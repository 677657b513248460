/*
 * Moves a world object along localPathArray and back when it is tapped or told to Move, playing
 * its clip and enabling its animator. isMoving blocks new trips until the return leg ends. With
 * isRotationAllowed, the object is mirrored for the return and mirrored back on arrival.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class MovableObject : WorldObject
{
    public float transactionTime;
    public bool isRotationAllowed;
    public Vector3[] localPathArray;
    bool isMoving;

    private RectTransform _rectTransform;
    public override void OnInteract()
    {
        base.OnInteract();
        AnalyticsScript.Instance.SendEvent("Activity", "Selected", "WaterWorld");
        Move();
    }

    void Start()
    {
        _rectTransform = GetComponent<RectTransform>();
    }

    public void Move()
    {
        if (isMoving)//Already moving
        {
            return;
        }
        OtherAudioSources.Instance.PlayAudio(clip);
        if (anim != null)
            anim.enabled = true;
        isMoving = true;

        _rectTransform.DOLocalPath(localPathArray, transactionTime, PathType.Linear, PathMode.Sidescroller2D, 10, Color.red).OnComplete(() =>
        {
            OnPathComplete();
        });
    }


    public void OnPathComplete()
    {
        if (isRotationAllowed)
        {
            transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
        }
        // Reverses the path before creating the return tween and restores the original order right
        // after, so the next Move uses the array as configured.
        System.Array.Reverse(localPathArray);
        _rectTransform.DOLocalPath(localPathArray, transactionTime, PathType.Linear, PathMode.Sidescroller2D, 10, Color.red).OnComplete(() =>
        {
            OnReachingStart ();
        });
        System.Array.Reverse(localPathArray);
    }


    void OnReachingStart()
    {
        isMoving = false;
        if (isRotationAllowed)
        {
            transform.localScale = new Vector3(-transform.localScale.x, transform.localScale.y, transform.localScale.z);
        }
    }
}
