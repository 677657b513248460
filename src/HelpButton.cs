using UnityEngine;

/// <summary>
/// Shows an info box with the configured message.
/// </summary>
public class HelpButton : MonoBehaviour
{
    /// <summary>
    /// Logo click to show message.
    /// </summary>
    public string message;
    public void OnClickHandle()
    {
        DialogBoxCreator.Instance.CreateNewInfoBox(message, "Info");

    }
}
