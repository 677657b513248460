using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// The dialog DialogBoxCreator shows: a message with up to two buttons and a corner close. The
/// button pressed answers the callback, then the dialog closes and is destroyed.
/// </summary>
public class DialogBox : SlidePopup
{
    public Text headlineText;
    public Text messageBody;
    public Text option1Text;
    public Text option2Text;
    public GameObject option1Button;
    public GameObject option2Button;
    public GameObject closeButton;

    private Action<ButtonClickType> _callback;

    /// <summary>
    /// A button whose label is null or empty is hidden.
    /// </summary>
    public void SetUpDialogBox(string body, string option1, string option2, bool cornerClose, Action<ButtonClickType> callback, DialogBoxType type)
    {
        headlineText.text = type.ToString();
        messageBody.text = body;
        option1Text.text = option1;
        option2Text.text = option2;
        option1Button.SetActive(!string.IsNullOrEmpty(option1));
        option2Button.SetActive(!string.IsNullOrEmpty(option2));
        closeButton.SetActive(cornerClose);
        _callback = callback;
    }

    public void OnOption1()
    {
        Answer(ButtonClickType.OPTION1);
    }

    public void OnOption2()
    {
        Answer(ButtonClickType.OPTION2);
    }

    public void OnClose()
    {
        Answer(ButtonClickType.CLOSE);
    }

    /// <summary>
    /// The callback is cleared first, so a second press answers nothing.
    /// </summary>
    void Answer(ButtonClickType result)
    {
        Action<ButtonClickType> callback = _callback;
        _callback = null;
        OtherAudioSources.Instance.PlayButtonClick();
        Close();
        if (callback != null)
        {
            callback(result);
        }
    }

    /// <summary>
    /// Made for one answer: it shrinks away and is destroyed.
    /// </summary>
    public override IEnumerator RunPopupDestroy()
    {
        m_background.CrossFadeAlpha(0, CLOSE_TIME, false);
        transform.DOScale(Vector3.zero, CLOSE_TIME);
        yield return new WaitForSeconds(CLOSE_TIME);
        Destroy(gameObject);
    }
}
