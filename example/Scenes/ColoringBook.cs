using ColoringActivity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// The colouring book screen: ActivityColoring with the book shelf, the page (DrawableCanvas on
        /// two buffers), the crayons, the loading fade and the snapshot that flies to the gallery.
        /// Back (and Escape) run GameSceneChanger.Navigate: the shelf from a book, home from the shelf.
        /// </summary>
        public static void ColoringBook()
        {
            Camera cam = Camera();
            Go("EscapeListener").Add<EscapeListener>();
            Transform ui = ColoringCanvas(cam);
            var activity = Go("ColoringActivity").Add<ColoringActivity.ActivityColoring>();
            activity.categories = new[] { "Animals" };

            activity.bookShelf = Ui("BookShelf", ui);
            Button("Animals", activity.bookShelf.transform, () => activity.OpenBook("Animals"));

            GameObject page = Ui("ColoringCanvas", ui);
            activity.coloringCanvas = page;
            DrawableCanvas drawable = page.Add<DrawableCanvas>();
            drawable.buffer1 = Buffer("Buffer1", page.transform, drawable.FillColor, true);
            drawable.buffer2 = Buffer("Buffer2", page.transform, drawable.FillColor, false);
            ColoringSparkle(page);
            Button("Next", page.transform, activity.Next, new Vector2(860, 0));
            Button("Previous", page.transform, activity.Previous, new Vector2(-860, 0));
            Button("Reset", page.transform, activity.Reset, new Vector2(860, 440));
            Button("SaveToGallery", page.transform, activity.SaveScreenShot, new Vector2(700, 440));
            Button("Back", ui, () => GameSceneChanger.Instance.Navigate(), new Vector2(-860, 440));

            // The crayons: the background slides under the chosen one; the first is picked at start.
            activity.crayonBG = Ui("CrayonBG", page.transform, new Vector2(-200, -460)).GetComponent<RectTransform>();
            string[] names = { "Red", "Green", "Blue" };
            Color[] colors = { Color.red, Color.green, Color.blue };
            for (int i = 0; i < names.Length; i++)
            {
                Button crayon = Button(names[i], page.transform, null, new Vector2(-200 + 200 * i, -460));
                ColorPrefab color = crayon.gameObject.Add<ColorPrefab>();
                color.PaletteColor = crayon.GetComponent<Image>();
                color.PaletteColor.color = colors[i];
                color.activity = activity;
                crayon.onClick.AddListener(color.OnClicked);
                if (i == 0)
                    activity.defaultColor = color;
            }

            // The fade shown while a page turns: a page loads one Hidden clip after "show" is set.
            activity.loading = Ui("Loading", ui).Add<Animator>()
                .AddState("Hidden", 0.5f, null, "Hidden")
                .AddState("Shown", 0.5f, null, "Shown")
                .AddTransition("show", true, "Shown", "Hidden")
                .AddTransition("show", false, "Hidden", "Shown");
            activity.snapshot = Snapshot(ui);
        }

        /// <summary>The colouring canvas, drawn by the main camera (the scripts map taps through it).</summary>
        static Transform ColoringCanvas(Camera cam)
        {
            Canvas canvas = Canvas("ColoringUI");
            canvas.renderMode = RenderMode.ScreenSpaceCamera;
            canvas.worldCamera = cam;
            return canvas.transform;
        }

        /// <summary>One of the two picture buffers (UIPanel); tapping it fills where it was tapped.</summary>
        static RawImage Buffer(string name, Transform parent, UnityAction onTap, bool active)
        {
            GameObject go = Ui(name, parent);
            go.GetComponent<RectTransform>().sizeDelta = new Vector2(1024, 768);
            go.Add<UIPanel>();
            go.Add<Button>().onClick.AddListener(onTap);
            go.SetActive(active);
            return go.Add<RawImage>();
        }

        /// <summary>The sparkle played where a fill was made.</summary>
        static void ColoringSparkle(GameObject go)
        {
            GameObject effect = Go("SparkleEffect", go.transform);
            effect.SetActive(false);
            go.Add<Sparkle>().effect = effect.Add<ParticleSystem>();
        }

        /// <summary>The picture that flies to the gallery once it was exported (trigger "snapshot").</summary>
        static RawImage Snapshot(Transform parent)
        {
            GameObject go = Ui("Snapshot", parent);
            go.Add<Animator>()
                .AddState("Idle", 0f)
                .AddState("Snapshot", 1f, null, "Idle")
                .AddTransition("snapshot", null, "Snapshot");
            return go.Add<RawImage>();
        }
    }
}
