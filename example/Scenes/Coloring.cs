/*
 * Builds the category colouring scene: a camera-drawn canvas, a GameInput object and a
 * ColoringManager holding the assets, the colouring activity, the scene manager and a sparkle. The
 * activity gets two picture buffers that send taps to OnClickCanvas, plus a palette container and
 * entry prefab. The scene manager gets the "Shapes" category, three colours and the snapshot, and
 * five buttons call into the two managers.
 */
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// The category colouring screen: ColoringSceneManager starts ColoringActivityManager with the
        /// pictures of its category (ColoringAssets), the palette copies and the two buffers.
        /// </summary>
        public static void Coloring()
        {
            // The camera is also given to the canvas, which is drawn in screen-space-camera mode.
            Camera cam = Camera();
            GameInput input = Go("GameInput").Add<GameInput>();
            Transform ui = ColoringCanvas(cam);
            GameObject go = Go("ColoringManager");
            go.Add<ColoringAssets>();
            ColoringActivityManager activity = go.Add<ColoringActivityManager>();
            ColoringSceneManager scene = go.Add<ColoringSceneManager>();
            ColoringSparkle(go);

            // Only Buffer1 starts active; both send taps to the same handler.
            activity.Buffer1 = Buffer("Buffer1", ui, activity.OnClickCanvas, true);
            activity.Buffer2 = Buffer("Buffer2", ui, activity.OnClickCanvas, false);
            activity.PaletteContainer = Ui("Palette", ui, new Vector2(0, -460));
            activity.ColorPalettePrefab = PalettePrefab();
            scene.category = "Shapes";
            // Opaque red, a darker green (200) and blue.
            scene.paletteColors = new Color32[] { new Color32(255, 0, 0, 255), new Color32(0, 200, 0, 255), new Color32(0, 0, 255, 255) };
            scene.snapshot = Snapshot(ui);

            Button("Next", ui, scene.Next, new Vector2(860, 0));
            Button("Previous", ui, scene.Previous, new Vector2(-860, 0));
            Button("Reset", ui, activity.Reset, new Vector2(860, 440));
            Button("SaveToGallery", ui, activity.SaveToGallary, new Vector2(700, 440));
            // Back runs the same GameInput.OnEscapePress handler.
            Button("Back", ui, input.OnEscapePress, new Vector2(-860, 440));
        }

        /// <summary>A palette entry: its colour swatch, tapped to pick the colour.</summary>
        static GameObject PalettePrefab()
        {
            GameObject prefab = Prefab("ColorPalette");
            ColorPrefab color = prefab.Add<ColorPrefab>();
            color.PaletteColor = prefab.Add<Image>();
            // The entry's button forwards clicks to its ColorPrefab.OnClicked.
            prefab.Add<Button>().onClick.AddListener(color.OnClicked);
            return prefab;
        }
    }
}
