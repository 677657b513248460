/*
 * Plays the click sound and sets the shared button animator's OnHold flag when the pointer goes
 * down, then asks the shared handler to reset the animation when it goes up.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonAnimator : MonoBehaviour, IPointerUpHandler,IPointerDownHandler
{
    public void OnPointerDown(PointerEventData eventData)
    {
        OtherAudioSources.Instance.PlayButtonClick();
        ButtonAnimatorHandler.Instance.buttonAnim.SetBool("OnHold", true);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        ButtonAnimatorHandler.Instance.ResetAnim();
    }
}
