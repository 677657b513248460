/*
 * At Start, sets the foreground to a wallpaper sprite and tints the foreground and background with
 * a color style, each picked from AssetManager by index.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorTest : MonoBehaviour
{
    public Image foreground;
    public Image background;

    public int palleteIndex;
    public int bgIndex;

    public void Start()
    {
        UpdateWallpaper();
    }

    public void UpdateWallpaper()
    {
        // Neither index is range-checked, so each must be valid for its AssetManager collection.
        foreground.sprite = AssetManager.Instance.wallpaperVariants[bgIndex];

        var colorStyle = AssetManager.Instance.colorStyles[palleteIndex];

        foreground.color = colorStyle.darker;
        background.color = colorStyle.lighter;
    }
}
