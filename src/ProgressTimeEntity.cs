using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One bar of the progress report: a label, a value text, an icon and a coloured bar filled to
/// valueFloat (0 to 1).
/// </summary>
public class ProgressTimeEntity : MonoBehaviour
{
    public float valueFloat;
    public Text labelText;
    public Text valueText;
    public Image icon;
    public Image colorBar;

    /// <summary>
    /// Seconds the bar takes to fill.
    /// </summary>
    public float fillTime = 0.5f;

    private float _fillSpeed;

    /// <summary>
    /// Fills the bar from empty up to valueFloat.
    /// </summary>
    public void SetUI()
    {
        colorBar.fillAmount = 0;
        _fillSpeed = valueFloat / fillTime;
    }

    /// <summary>
    /// Plays the fill again, as when its tab is shown.
    /// </summary>
    public void ResetUI()
    {
        SetUI();
    }

    void Update()
    {
        if (colorBar.fillAmount < valueFloat)
        {
            colorBar.fillAmount = Mathf.MoveTowards(colorBar.fillAmount, valueFloat, _fillSpeed * Time.deltaTime);
        }
    }
}
