/*
 * Shows the win popup with a voice line, two glow objects and confetti, then closes it on a timer.
 * The coroutine waits 3 s, ends the confetti, triggers the Close animation and hides the glows. It
 * then waits out the current animator state, deactivates the popup and runs the callback.
 */
using System;
using System.Collections;
using UnityEngine;

public class Win : MonoBehaviour, IWin 
{
    public Animator winpopup;
    public GameObject popup;

    public ConfettiParticleController particleManagr;
    private ICelebrate celebrateParticleEffect;

    private GameObject[] _glow;
    private const float SHOW_TIME = 3f;

    void Start()
    {
        _glow = new GameObject[2];
        // The glows are the first two children of the popup's first child, so ShowPopup needs
        // Start to have run and that hierarchy in place.
        _glow[0] = popup.transform.GetChild(0).GetChild(0).gameObject;
        _glow[1] = popup.transform.GetChild(0).GetChild(1).gameObject;

        celebrateParticleEffect = particleManagr;
    }

    public void ShowPopup(Action callback)
    {
        popup.SetActive(true);
        Talker.Instance.PlayWin();
        StartCoroutine(HidePopup(callback));

        for (int i = 0; i < _glow.Length; i++)
            _glow[i].SetActive(true);
        celebrateParticleEffect.StartCelebration();
    }

    public IEnumerator HidePopup(Action callback)
    {
        yield return new WaitForSeconds(SHOW_TIME);
        celebrateParticleEffect.EndCelebration();
        winpopup.SetTrigger("Close");

        for (int i = 0; i < _glow.Length; i++)
            _glow[i].SetActive(false);

        // Uses the length of the state that layer 0 reports right after setting the trigger, minus
        // 0.2 s, so the callback runs slightly before that clip would end.
        yield return new WaitForSeconds(winpopup.GetCurrentAnimatorStateInfo(0).length - 0.2f);
        popup.SetActive(false);
        callback();
    }
}
