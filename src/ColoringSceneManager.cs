using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts the category colouring screen: fills the palette, hands the category's pictures to
/// ColoringActivityManager, turns pages, saves the picture when a page is left and when the scene
/// is left, and plays the saved-to-gallery animation.
/// </summary>
public class ColoringSceneManager : MonoBehaviour
{
    public string category;
    public Color32[] paletteColors;
    public RawImage snapshot;

    private ColoringActivityManager _activity;
    private ColoringAssets _assets;

    void Awake()
    {
        _activity = GetComponent<ColoringActivityManager>();
        _assets = GetComponent<ColoringAssets>();
    }

    /// <summary>
    /// The first palette colour is the one the child starts with.
    /// </summary>
    void Start()
    {
        for (int i = 0; i < paletteColors.Length; i++)
        {
            GameObject colorObject = Instantiate(_activity.ColorPalettePrefab, _activity.PaletteContainer.transform);
            ColorPrefab colorPrefab = colorObject.GetComponent<ColorPrefab>();
            colorPrefab.manager = this;
            colorPrefab.SetColor(paletteColors[i]);
        }
        ColorPrefab.CurrentColor = paletteColors[0];

        _activity.PopulateCurrentTextureList(_assets.GetTheCurrentCatSpriteList(category), _assets);
        GameSceneChanger.Instance.SetHome();
        GameSceneChanger.Instance.Loaded();
    }

    public void Next()
    {
        _activity.Save();
        _activity.LoadNewImage(1);
    }

    public void Previous()
    {
        _activity.Save();
        _activity.LoadNewImage(-1);
    }

    /// <summary>
    /// The picture was written to the gallery: a snapshot of it flies away.
    /// </summary>
    public void SaveComplete()
    {
        snapshot.texture = _activity.Duplicate;
        snapshot.GetComponent<Animator>().SetTrigger("snapshot");
    }

    void OnDestroy()
    {
        _activity.Save();
    }
}
