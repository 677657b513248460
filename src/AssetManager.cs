using UnityEngine;

/// <summary>
/// The main scene's wallpapers and colour pairs, reached through Instance.
/// </summary>
public class AssetManager : MonoBehaviour
{
    public static AssetManager Instance;

    public Sprite[] wallpaperVariants;
    public ColorStyle[] colorStyles;

    void Awake()
    {
        Instance = this;
    }
}
