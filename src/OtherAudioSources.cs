/*
 * Keeps one sound player alive across scene loads and gives each effect its own play method. Every
 * Play method hands its clip to PlayAudio, which checks the sound setting and puts the clip on the
 * shared source.
 */
using UnityEngine;

/// <summary>
/// The sound effects of the app on one AudioSource, played while sounds are on in UserSettings.
/// </summary>
public class OtherAudioSources : MonoBehaviour
{
    public static OtherAudioSources Instance;

    public AudioSource source;

    public AudioClip buttonClick;
    public AudioClip closeButtonClick;
    public AudioClip swooshClick;
    public AudioClip swoosh2Click;
    public AudioClip plopIn;
    public AudioClip coin;
    public AudioClip cheer;
    public AudioClip reward;
    public AudioClip magicalSound;
    public AudioClip correctAnswerSound;
    public AudioClip wrongAnswerSound;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            // The first instance survives scene loads, so Instance and its clips stay valid in
            // every scene.
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            // Only this component is removed; the duplicate's GameObject and its other components
            // stay.
            Destroy(this);
        }
    }

    public void PlayAudio(AudioClip clip)
    {
        if (UserSettings.Instance.GetSoundsVal())
        {
            // One source serves every effect, so a new clip cuts off one still playing; with
            // sounds off, the current clip is left as it is.
            source.clip = clip;
            source.Play();
        }
    }

    public void Stop()
    {
        source.Stop();
    }

    public void PlayButtonClick()
    {
        PlayAudio(buttonClick);
    }

    public void PlayCloseButtonClick()
    {
        PlayAudio(closeButtonClick);
    }

    public void PlaySwooshClick()
    {
        PlayAudio(swooshClick);
    }

    public void PlaySwoosh2Click()
    {
        PlayAudio(swoosh2Click);
    }

    public void PlayPlopIn()
    {
        PlayAudio(plopIn);
    }

    public void PlayCoin()
    {
        PlayAudio(coin);
    }

    public void PlayCheer()
    {
        PlayAudio(cheer);
    }

    public void PlayReward()
    {
        PlayAudio(reward);
    }

    public void PlayMagicalSound()
    {
        PlayAudio(magicalSound);
    }

    public void PlayCorrectAnswerSound()
    {
        PlayAudio(correctAnswerSound);
    }

    public void PlayWrongAnswerSound()
    {
        PlayAudio(wrongAnswerSound);
    }
}
