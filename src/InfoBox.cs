/*
 * A popup that shows a headline, a message and an image scaled to a fixed height, built on
 * SlidePopup's coroutines. SetUpDialogBox and FitImage fill in its content. PopupOpen plays a plop
 * sound, waits 0.2 seconds, zeroes the offsets so the popup fills its anchor area, and fades the
 * background in. RunPopupDestroy waits CLOSE_TIME, plays the close click and destroys the object.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class InfoBox : SlidePopup
{
    public Text messageBody;
    public Text headlineText;

    public Image image;
    public GameObject imageObj;

    float maxHeight = 450f;

    /// <summary>
    /// The empty override means SlidePopup's own Awake does not run for this popup.
    /// </summary>
    public override void Awake()
    {
    }

    public override IEnumerator RunPopupDestroy()
    {
        yield return new WaitForSeconds(CLOSE_TIME);
        OtherAudioSources.Instance.PlayCloseButtonClick();
        Destroy(gameObject);
    }

    void RemoveBackground()
    {
        var backgroundImage = m_background.GetComponent<Image>();
        if (backgroundImage != null)
        {
            backgroundImage.CrossFadeAlpha(0, CLOSE_TIME, false);
        }
    }

    /// <summary>
    /// Keeps the sprite's aspect ratio at a height of maxHeight: an 800 by 400 sprite gives a size
    /// of 900 by 450.
    /// </summary>
    public void FitImage(Sprite sprite)
    {
        image.sprite = sprite;

        var size = sprite.bounds.size;

        // A sprite with zero height makes this ratio infinite or NaN.
        float spriteRatio = size.x / size.y;

        image.GetComponent<RectTransform>().sizeDelta = new Vector2(spriteRatio * maxHeight, maxHeight);
    }

    public void SetUpDialogBox(string body, string headline)
    {
        messageBody.text = body;
        headlineText.text = headline;
    }

    public override IEnumerator PopupOpen()
    {
        OtherAudioSources.Instance.PlayPlopIn();
        yield return new WaitForSeconds(0.2f);
        var rectTra = GetComponent<RectTransform>();
        rectTra.localScale = Vector3.one;
        rectTra.offsetMax = Vector2.zero;
        rectTra.offsetMin = Vector2.zero;

        m_background.color = backgroundColor;
        // The renderer alpha drops to 0 first, so the fade starts fully clear and reaches
        // backgroundColor at alpha 1 over 0.4 seconds.
        m_background.canvasRenderer.SetAlpha(0);
        m_background.CrossFadeAlpha(1, 0.4f, false);
    }
}
