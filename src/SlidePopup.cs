using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// A popup that grows in over a dimmed background when opened and shrinks away when closed. A
/// popup placed in a scene hides itself in Awake until it is opened.
/// </summary>
public class SlidePopup : MonoBehaviour, IPanel
{
    protected const float OPEN_TIME = 0.3f;
    protected const float CLOSE_TIME = 0.2f;

    public Image m_background;
    public Color backgroundColor = new Color(0f, 0f, 0f, 0.6f);

    private bool _isOpen;

    /// <summary>
    /// An object activated by Open runs Awake then, and must stay active.
    /// </summary>
    public virtual void Awake()
    {
        if (!_isOpen)
        {
            gameObject.SetActive(false);
        }
    }

    public virtual void Open(IPanelManager panelManager = null)
    {
        _isOpen = true;
        gameObject.SetActive(true);
        StartCoroutine(PopupOpen());
    }

    public virtual void Close()
    {
        if (_isOpen)
        {
            StartCoroutine(RunPopupDestroy());
        }
    }

    public virtual IEnumerator PopupOpen()
    {
        OtherAudioSources.Instance.PlaySwooshClick();
        m_background.color = backgroundColor;
        m_background.canvasRenderer.SetAlpha(0);
        m_background.CrossFadeAlpha(1, OPEN_TIME, false);
        transform.localScale = Vector3.zero;
        transform.DOScale(Vector3.one, OPEN_TIME);
        yield return new WaitForSeconds(OPEN_TIME);
    }

    /// <summary>
    /// Shrinks the popup away and deactivates it, ready to open again. Popups made for one use
    /// override it to destroy themselves instead.
    /// </summary>
    public virtual IEnumerator RunPopupDestroy()
    {
        _isOpen = false;
        m_background.CrossFadeAlpha(0, CLOSE_TIME, false);
        transform.DOScale(Vector3.zero, CLOSE_TIME);
        yield return new WaitForSeconds(CLOSE_TIME);
        gameObject.SetActive(false);
    }
}
