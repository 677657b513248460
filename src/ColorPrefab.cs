/*
 * A palette swatch: clicking it stores its color in the shared static CurrentColor, hands it to an
 * activity when one is set, and plays a short punch-scale tween.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ColorPrefab : MonoBehaviour
{

    public Image PaletteColor;
    public ColoringActivity.ActivityColoring activity;
    public ColoringSceneManager manager;
    /// <summary>
    /// Shared by every swatch, so the last one clicked wins; ColoringActivityManager.OnClickCanvas
    /// fills with it.
    /// </summary>
    public static Color32 CurrentColor;

	private bool _isMoving;

    public void SetColor(Color32 color)
    {
        PaletteColor.color = color;
    }

    public void OnClicked()
    {
        _isMoving = true;

        CurrentColor = PaletteColor.color;

		// Only the book screen's palette has an activity; the category screen reads CurrentColor.
		if (activity != null)
			activity.SetColor(PaletteColor.color, PaletteColor.rectTransform);

        transform.DOPunchScale(Vector2.one * 0.1f, 0.2f, 10);
    }
}
