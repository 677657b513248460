using System;
using UnityEngine;

/// <summary>
/// Makes dialogs and info boxes from their prefabs under the dialog canvas and opens them.
/// </summary>
public class DialogBoxCreator : MonoBehaviour
{
    public static DialogBoxCreator Instance;

    public DialogBox dialogBoxPrefab;
    public InfoBox infoBoxPrefab;
    public Transform dialogParent;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(this);
        }
    }

    /// <summary>
    /// A message with an OK button and nothing to answer.
    /// </summary>
    public void CreateNewDialogBox(string body, DialogBoxType type)
    {
        CreateNewDialogBox(body, "OK", null, false, null, type);
    }

    public void CreateNewDialogBox(string body, string option1, Action<ButtonClickType> callback, DialogBoxType type)
    {
        CreateNewDialogBox(body, option1, null, false, callback, type);
    }

    public void CreateNewDialogBox(string body, string option1, string option2, Action<ButtonClickType> callback, DialogBoxType type)
    {
        CreateNewDialogBox(body, option1, option2, false, callback, type);
    }

    /// <summary>
    /// option1 is the first button (OPTION1), option2 the second (OPTION2); cornerClose adds the
    /// close button (CLOSE).
    /// </summary>
    public void CreateNewDialogBox(string body, string option1, string option2, bool cornerClose, Action<ButtonClickType> callback, DialogBoxType type)
    {
        DialogBox dialogBox = Instantiate(dialogBoxPrefab, dialogParent);
        dialogBox.SetUpDialogBox(body, option1, option2, cornerClose, callback, type);
        dialogBox.Open();
    }

    public void CreateNewInfoBox(string message, string headline)
    {
        InfoBox infoBox = Instantiate(infoBoxPrefab, dialogParent);
        infoBox.SetUpDialogBox(message, headline);
        infoBox.Open();
    }
}
