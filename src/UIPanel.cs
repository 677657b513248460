using UnityEngine;

/// <summary>
/// One of two image buffers: the active one is shown, the other waits hidden for the next picture.
/// </summary>
public class UIPanel : MonoBehaviour
{
    public bool IsPanelActive
    {
        get
        {
            return gameObject.activeSelf;
        }
    }

    public void ActivatePanel()
    {
        gameObject.SetActive(true);
    }

    public void DeactivatePanel()
    {
        gameObject.SetActive(false);
    }
}
