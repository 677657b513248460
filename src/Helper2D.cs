/*
 * A UI hint that shows helperTransform once per id and can tween it without end toward
 * targetTransform; Instance is the copy that woke last.
 */
using DG.Tweening;
using UnityEngine;

public class Helper2D : Helper
{
    public RectTransform helperTransform;
    public RectTransform targetTransform;

    public static Helper2D Instance;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// shouldMove defaults to false here but true in the base, and C# takes the default from the
    /// type the call is made through, so a call through a Helper reference moves.
    /// </summary>
    public override void ShowHelper(string id, bool shouldMove = false)
    {
        if (HelperManager.Instance.IsHelperShown(id))
        {
            return;
        }

        base.ShowHelper(id);
        LogToGUI.Log(id + " helper showing");
        helperTransform.gameObject.SetActive(true);
        helperTransform.localScale = Vector3.one;

        if (shouldMove)
        {
            helperTransform.DOLocalMove(targetTransform.localPosition, 1).SetLoops(-1);
        }
    }

    public override void HideHelper()
    {
        if (helperTransform != null)
        {
            // Killing the looping tween before hiding stops it from running on the inactive
            // object.
            helperTransform.DOKill();
            helperTransform.gameObject.SetActive(false);
        }

    }
}
