using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Asks the feedback questions one at a time: the options are picked and unpicked with their
/// buttons, and the last option is the player's own text. After the last question the answers
/// are formatted into a mail that the mail app opens.
/// </summary>
public class MailUsPanel : SlidePopup
{
    private const string SUBJECT = "Feedback";

    public static MailUsPanel Instance;

    public string mailTo;
    public Text questionText;
    /// <summary>
    /// One slot per option but the last; each slot's button calls ToggleOption with its index.
    /// </summary>
    public Text[] optionLabels;
    public Image[] optionMarks;
    public InputField otherText;
    public Color pickedColor = Color.green;
    public Color unpickedColor = Color.white;
    /// <summary>
    /// The questions, each with its options; the last option of each is the "other" slot.
    /// </summary>
    public GameData.FeedbackData feedback;

    private int _question;
    private List<int> _picked = new List<int>();

    public override void Awake()
    {
        base.Awake();
        Instance = this;
    }

    public override void Open(IPanelManager panelManager = null)
    {
        _question = 0;
        base.Open(panelManager);
        ShowQuestion();
    }

    void ShowQuestion()
    {
        GameData.FeedbackQuestion question = feedback.Questions[_question];
        questionText.text = question.Question;
        int choices = question.Options.Count - 1;
        for (int i = 0; i < optionLabels.Length; i++)
        {
            optionLabels[i].transform.parent.gameObject.SetActive(i < choices);
            if (i < choices)
            {
                optionLabels[i].text = question.Options[i];
            }
            optionMarks[i].color = unpickedColor;
        }
        otherText.text = string.Empty;
        _picked = new List<int>();
    }

    public void ToggleOption(int index)
    {
        OtherAudioSources.Instance.PlayButtonClick();
        if (_picked.Contains(index))
        {
            _picked.Remove(index);
            optionMarks[index].color = unpickedColor;
        }
        else
        {
            _picked.Add(index);
            optionMarks[index].color = pickedColor;
        }
    }

    /// <summary>
    /// Keeps the answers to this question, then shows the next one or sends the mail. Text in the
    /// other field counts as picking the last option.
    /// </summary>
    public void OnNext()
    {
        GameData.FeedbackQuestion question = feedback.Questions[_question];
        if (!string.IsNullOrEmpty(otherText.text))
        {
            _picked.Add(question.Options.Count - 1);
        }
        _picked.Sort();
        question.SelectAnswer(_picked, otherText.text);
        _question++;
        if (_question < feedback.Questions.Count)
        {
            ShowQuestion();
        }
        else
        {
            SendMail();
        }
    }

    void SendMail()
    {
        string body = string.Empty;
        for (int i = 0; i < feedback.Questions.Count; i++)
        {
            body += feedback.Questions[i].GetFormattedResponse();
        }
        Application.OpenURL("mailto:" + mailTo + "?subject=" + Uri.EscapeDataString(SUBJECT) + "&body=" + Uri.EscapeDataString(body));
        Close();
        RateUsProcess.Instance.OnMailSent();
    }

    public void OnLater()
    {
        Close();
        RateUsProcess.Instance.OnLater();
    }
}
