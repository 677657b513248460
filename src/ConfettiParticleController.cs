/*
 * A celebration effect behind ICelebrate: StartCelebration plays a magical sound and activates and
 * plays every particle system in brightEffect, and EndCelebration deactivates each of them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using static LogToGUI;

public class ConfettiParticleController : MonoBehaviour, ICelebrate
{
    public ParticleSystem[] brightEffect;

    public int brightCount = 50;

    void Start()
    {
    }

    public void StartEffect()
    {
        // A failure in the sound call is logged, and the particles still start.
        try
        {
            OtherAudioSources.Instance.PlayMagicalSound();
        }
        catch (Exception exception)
        {
            Log(exception.Message + " xx " + exception.Data);
        }

        // Activating before Play lets a system that was left inactive actually run.
        for (int i = 0; i < brightEffect.Length; i++)
        {
            brightEffect[i].gameObject.SetActive(true);
            brightEffect[i].Play();
        }
    }

    public void EndEffect()
    {
        for (int i = 0; i < brightEffect.Length; i++)
        {
            brightEffect[i].Deactivate();
        }
    }

    public void StartCelebration()
    {
        // Any exception from StartEffect is printed, and the caller is not interrupted.
        try
        {
            StartEffect();
        }
        catch (Exception e)
        {
            print(e.Message);
        }
    }

    public void EndCelebration()
    {
        EndEffect();
    }
}
