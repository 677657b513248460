/*
 * Base click handler that plays the shared click sound; subclasses override OnClickHandle and call
 * base when they want the sound.
 */
using UnityEngine;

public class CustomButton : MonoBehaviour
{
    public virtual void OnClickHandle()
    {
        OtherAudioSources.Instance.PlayButtonClick();
    }
}
