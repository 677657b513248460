/*
 * A scroll view that plays a swoosh sound at the end of every drag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ScrollBarParent : ScrollRect
{

    protected override void Start()
    {
        base.Start();
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);
        OtherAudioSources.Instance.PlaySwooshClick();
    }


}
