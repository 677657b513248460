/*
 * Picks a random background sprite and a random ColorStyle, tinting the foreground with its darker
 * color and the background with its lighter one. It runs on Start and again whenever
 * ChangeWallpaper is called through the static instance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Will change Wallpaper to a random one
/// </summary>
public class WallpaperHandler : MonoBehaviour
{
    public static WallpaperHandler instance;

    public Image foreground;
    public Image background;

    public ColorStyle[] colorStyle;

    public  Sprite[] bg_sprites;
   

    private void Awake()
    {
        instance = this;
    }

    public void Start()
    {
        ChangeWallpaper();
    }

    public void ChangeWallpaper()
    {
        // Random.Range with ints excludes the upper bound, so the index stays within the array.
        int index =  UnityEngine.Random.Range(0, bg_sprites.Length);
        foreground.sprite = bg_sprites[index];
        // Both white assignments are replaced two lines later by the chosen style's colors.
        foreground.color = Color.white;
        background.color = Color.white;
       ColorStyle colorSt = colorStyle[UnityEngine.Random.Range(0, colorStyle.Length)];
        foreground.color = colorSt.darker;
        background.color = colorSt.lighter;
    }
}
