/*
 * Runs a coloring page. PopulateCurrentTextureList loads a sketch list and shows the page at
 * ImageIndex. Tapping the canvas flood-fills the touched region with ColorPrefab.CurrentColor, and
 * Save, Reset and SaveToGallary persist, restore or export the result. Duplicate, Colors and
 * OutLine are shared state: page loads rebuild them, and fills receive them by reference. _asset
 * is assigned only after Init has shown the first page, so Save and Reset depend on
 * PopulateCurrentTextureList having run.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using ActivityColoring;

public class ColoringActivityManager : MonoBehaviour
{
    public RawImage Buffer1;
    public RawImage Buffer2;

    public GameObject ColorPalettePrefab;
    public GameObject PaletteContainer;

    public Ease FlashEaseType;
    public Texture2D WaterMarkTexture;
    public GameObject SnapshotParentObject;
    public Transform GalleryTransform;

    private ColoringSceneManager _sceneManager;

    private Color32[] WaterMarkColors;

    private Texture2D WaterMarkedImage;

    /// <summary>
    /// Static, so the page position is shared by all instances and outlives any one of them.
    /// </summary>
    private static int ImageIndex = 0;
    private Color32[] Colors;
    private bool[] OutLine;
    private bool[] WaterMark;
    public Texture2D Duplicate;
    public List<Sketch> ColouringImages = new List<Sketch>();
    public Vector2 ImageDimension = new Vector2(1024, 768);
    private GameData.ColoringBookCollection Config;
    private Sketch _activeSketch;
    private ColoringAssets _asset;

    private bool _changesMade;
    private ISparkle _sparkle;
    private Camera _camera;

    private const string SAVE_FOLDER = "/ABC_World";

    private const string PERMISSION_TEXT = "We need 'Write Permission' to save screenshots. " +
                                           "Please allow 'Write Permission'. You may need to check 'Settings > Apps > ABC World > Permissions'.";

    private const string PERMISSION_DENIED_TEXT = "Couldn't save file as 'Write Permission' was denied. " +
                                                  "Please enable 'Storage' permission in 'Settings > Apps > ABC World > Permissions'.";

    /// <summary>
    /// Caches the sparkle, camera and scene manager that OnClickCanvas and WritePermissionGranted
    /// use.
    /// </summary>
    private void Start()
    {
        _sparkle = GetComponent<ISparkle>();
        _camera = Camera.main;
        
        _sceneManager = GetComponent<ColoringSceneManager>();
    }

    /// <summary>
    /// Works on the sketch's own texture rather than a copy, so whitened pixels remain in that
    /// texture.
    /// </summary>
    private void ProcessImageForDrawing()
    {
        _activeSketch = ColouringImages[ImageIndex];
        Duplicate = _activeSketch.texture;
        Colors = Duplicate.GetPixels32();

        OutLine = new bool[Colors.Length];
        for (int i = 0; i < Colors.Length; i++)
        {
            // A pixel (0,0,0,10) becomes opaque white, so it is never marked as outline and can be
            // filled.
            if (Colors[i].a < 20)
            {
                Colors[i] = new Color32(255, 255, 255, 255);
            }

            OutLine[i] = IsBlack(Colors[i]);
        }

        Duplicate.SetPixels32(Colors);
        Duplicate.Apply();

        // A freshly loaded page counts as unchanged, so Save writes nothing until a fill happens.
        _changesMade = false;
    }

    /// <summary>
    /// (6,6,6,255) sums to 18 and is outline; (7,7,7,255) sums to 21 and is not.
    /// </summary>
    private bool IsBlack(Color32 color)
    {
        int sum = color.r + color.g + color.b;
        return sum < 20 && color.a > 200;
    }

    /// <summary>
    /// With dontSwitchBuffer, both buffers get Duplicate and the panels stay as they are, which
    /// suits repainting after a fill. Otherwise the hidden buffer receives the texture before the
    /// panels swap.
    /// </summary>
    private void DisplayCanvas(bool dontSwitchBuffer = false)
    {
        UIPanel b1 = Buffer1.GetComponent<UIPanel>();
        UIPanel b2 = Buffer2.GetComponent<UIPanel>();

        if (dontSwitchBuffer)
        {
            Buffer1.texture = Duplicate;
            Buffer2.texture = Duplicate;
        }
        else if (b1.IsPanelActive)
        {
            Buffer2.texture = Duplicate;
            b1.DeactivatePanel();
            b2.ActivatePanel();
        }
        else
        {
            Buffer1.texture = Duplicate;
            b2.DeactivatePanel();
            b1.ActivatePanel();
        }
    }



    private void FetchNewImages()
    {
        LoadNewImage(0);
    }

    public void LoadNewImage(int dir)
    {
        // Wraps around: with 5 sketches, index 4 plus 1 gives 0 and index 0 minus 1 gives 4. A dir
        // of 0 reloads the current page. The list needs at least one sketch, because
        // ProcessImageForDrawing indexes it.
        ImageIndex = ImageIndex + dir;
        if (ImageIndex >= ColouringImages.Count)
        {
            ImageIndex = 0;
        }
        else if (ImageIndex < 0)
        {
            ImageIndex = ColouringImages.Count - 1;
        }

        ProcessImageForDrawing();
        DisplayCanvas();
    }

    public void OnClickCanvas()
    {
        Texture2D tempTexture = Duplicate;
        Rect rectAttrib = Buffer2.rectTransform.rect;

        Vector2 localPoint;
        RectTransformUtility.ScreenPointToLocalPointInRectangle(
            Buffer2.rectTransform,
            Input.mousePosition,
            _camera,
            out localPoint);

        // Maps the tap from rect space to a pixel. With rect x -512, width 1024 and a 1024-wide
        // texture, local x 0 gives (0+512)*1024/1024 = 512. The clamp keeps taps on the edge
        // inside the texture.
        int SelectedPixelX = Mathf.Clamp((int)(((localPoint.x - rectAttrib.x) * tempTexture.width) / rectAttrib.width), 0, tempTexture.width - 1);
        int SelectedPixelY = Mathf.Clamp((int)(((localPoint.y - rectAttrib.y) * tempTexture.height) / rectAttrib.height), 0, tempTexture.height - 1);
        localPoint = new Vector2(SelectedPixelX, SelectedPixelY);

        Texture2dUtilities.DoFloodFill(ref Duplicate, ref Colors, localPoint, ref OutLine, ColorPrefab.CurrentColor);

        // Makes the next Save write the sketch.
        _changesMade = true;

        DisplayCanvas(true);
        _sparkle.Show(_camera.ScreenToWorldPoint(Input.mousePosition));
        OtherAudioSources.Instance.PlayCorrectAnswerSound();
    }

    public void Save()
    {
        // An IOException shows a low-space dialog and is reported to analytics. Any other
        // exception is only reported.
        if (_changesMade)
        {
            try
            {
                _asset.Save(_activeSketch);
            }
            catch (IOException ex)
            {
                DialogBoxCreator.Instance.CreateNewDialogBox("Failed to save progress. Please ensure that you have enough space on your device.", DialogBoxType.Info);

                AnalyticsScript.Instance.SendError("ColoringActivityManager", ex.Message);
            }
            catch (Exception ex)
            {
                AnalyticsScript.Instance.SendError("ColoringActivityManager", ex.Message);
            }
        }
    }

    public void Reset()
    {
        _asset.Reset(_activeSketch);

        // Re-reading the sketch at the same index rebuilds Colors and OutLine after the asset
        // reset.
        LoadNewImage(0);
    }

    public void SaveToGallary()
    {
        try
        {
            // If permission is already granted, the file is written at once. Otherwise the
            // dialog's OK button starts the request, and the result reaches the granted or denied
            // callbacks.
            if (UniAndroidPermission.IsPermitted(AndroidPermission.WRITE_EXTERNAL_STORAGE))
            {
                WritePermissionGranted();
            }
            else
            {
                DialogBoxCreator.Instance.CreateNewDialogBox(PERMISSION_TEXT, "OK", RequestPermission, DialogBoxType.Info);
            }
        }
        catch (Exception e)
        {
            LogToGUI.Log("Error::ColoringActivityManager::SaveToGallary::" + e.Message);
        }
    }

    private void RequestPermission(ButtonClickType result)
    {
        UniAndroidPermission.RequestPremission(AndroidPermission.WRITE_EXTERNAL_STORAGE, WritePermissionGranted, WritePermissionDenied);
    }

    private void WritePermissionGranted()
    {
        string location = "/sdcard" + SAVE_FOLDER;
        Directory.CreateDirectory(location);

        // UTC ticks give each export a distinct file name.
        location += "/ABC_World_" + DateTime.UtcNow.Ticks.ToString() + ".png";

        File.WriteAllBytes(location, Duplicate.EncodeToPNG());
        OtherAudioSources.Instance.PlayReward();

        _sceneManager.SaveComplete();
    }

    private void WritePermissionDenied()
    {
        LogToGUI.Log("Error::ColoringActivityManager::SaveToGallary::WRITE_EXTERNAL_STORAGE permission denied");
        DialogBoxCreator.Instance.CreateNewDialogBox(PERMISSION_DENIED_TEXT, "OK", null, DialogBoxType.Info);
    }

    public void Init()
    {
        FetchNewImages();
    }

    public void PopulateCurrentTextureList(List<Sketch> currentAssetList, ColoringAssets assets)
    {
        // ImageIndex is not reset. If the new list is shorter, an index at or past its end wraps
        // to 0.
        ColouringImages.Clear();
        ColouringImages.AddRange(currentAssetList);
        Init();
        _asset = assets;
    }
}
