/*
 * Static helpers for answer feedback: each first stops both OtherAudioSources and Talker, so clips
 * don't overlap, then plays either a sound effect or a spoken line.
 */
using System;
using UnityEngine;

public class CommonAudios
{

    public static void PlayIncorrectAudio()
    {
        OtherAudioSources.Instance.Stop();
        Talker.Instance.Stop();

        // Random.value lies in [0,1]; a value above 0.5 picks the sound effect and any other picks
        // Talker's line, so roughly half of the calls get each.
        if (UnityEngine.Random.value > 0.5f)
        {
            OtherAudioSources.Instance.PlayWrongAnswerSound();
        }
        else
        {
            Talker.Instance.PlayOnWrongAnswer();
        }
    }

    public static  void PlayCorrectAudio()
    {
        OtherAudioSources.Instance.Stop();
        Talker.Instance.Stop();
        if (UnityEngine.Random.value > 0.5f)
        {
            OtherAudioSources.Instance.PlayCorrectAnswerSound();
        }
        else
        {
            Talker.Instance.PlayOnCorrectAnswer();
        }
    }
}
