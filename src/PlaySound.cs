/*
 * Forwards UI or animation events to the shared OtherAudioSources, playing a click or one of two
 * swoosh sounds.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour {

    public void PlayClickSound()
    {
        OtherAudioSources.Instance.PlayButtonClick();
    }

    public void PlaySwooshSound()
    {
        OtherAudioSources.Instance.PlaySwooshClick();
    }


    public void PlaySwoosh2Sound()
    {
        OtherAudioSources.Instance.PlaySwoosh2Click();
    }
}
