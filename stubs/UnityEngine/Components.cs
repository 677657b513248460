// Stand-in for Unity's built-in components: AudioSource, Camera, Renderer, SpriteRenderer, TextMesh, colliders, ParticleSystem, Canvas, CanvasGroup, CanvasRenderer (engine not available here).
using System;
using System.Linq;

namespace UnityEngine
{
    // Play tells the host "play <clip>"; isPlaying holds until the clip's length has passed in game time.
    public sealed class AudioSource : Behaviour
    {
        float endsAt = -1f, pausedLeft = -1f;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get { return endsAt >= 0f && (loop || Time.time < endsAt); } }

        public void Play()
        {
            if (clip == null) return;
            endsAt = Time.time + clip.length;
            pausedLeft = -1f;
            EngineHost.Output("play " + clip.name);
        }
        public void Stop() { endsAt = -1f; pausedLeft = -1f; }
        public void Pause() { if (isPlaying) { pausedLeft = Math.Max(0f, endsAt - Time.time); endsAt = -1f; } }
        public void UnPause() { if (pausedLeft >= 0f) { endsAt = Time.time + pausedLeft; pausedLeft = -1f; } }
    }

    // main: the first enabled camera tagged MainCamera, else the first enabled camera.
    // Orthographic mapping of the world onto Screen.width x Screen.height around the camera's position;
    // the view is 2 * OrthographicSize world units high (no scene changes Unity's default size, 5).
    public sealed class Camera : Behaviour
    {
        internal const float OrthographicSize = 5f;
        const float PixelsPerUnit = Screen.height / (2f * OrthographicSize);

        public static Camera main
        {
            get
            {
                Camera[] all = EngineHost.LiveObjects().SelectMany(g => g.GetComponents<Camera>()).Where(c => c.isActiveAndEnabled).ToArray();
                return all.FirstOrDefault(c => c.CompareTag("MainCamera")) ?? all.FirstOrDefault();
            }
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) * PixelsPerUnit + Screen.width / 2f, (p.y - c.y) * PixelsPerUnit + Screen.height / 2f, p.z - c.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (s.x - Screen.width / 2f) / PixelsPerUnit, c.y + (s.y - Screen.height / 2f) / PixelsPerUnit, c.z + s.z);
        }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public sealed class MeshRenderer : Renderer { }

    [RequireComponent(typeof(MeshRenderer))]
    public sealed class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public sealed class BoxCollider : Collider { }

    public class Collider2D : Behaviour { }

    public sealed class BoxCollider2D : Collider2D { }

    // No particles are drawn: playing or stopping changes nothing the game reads.
    public sealed class ParticleSystem : Component
    {
        public void Play() { }
        public void Stop() { }
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera }

    // A root canvas is placed by the engine: its rect covers the screen (world units are pixels for an
    // overlay canvas; for a camera canvas, pixels scaled onto the camera's view, 100 units before it).
    public sealed class Canvas : Behaviour
    {
        static readonly System.Collections.Generic.List<Canvas> all = new System.Collections.Generic.List<Canvas>();
        public Canvas() { all.Add(this); }

        internal static void DriveRoots()
        {
            all.RemoveAll(c => c.destroyed);
            foreach (Canvas c in all)
            {
                if (c.gameObject == null || !(c.transform is RectTransform rt) || !c.isRootCanvas) continue;
                Camera cam = c.renderMode == RenderMode.ScreenSpaceCamera ? c.worldCamera : null;
                rt.anchorMin = rt.anchorMax = Vector2.zero;
                rt.pivot = new Vector2(0.5f, 0.5f);
                rt.sizeDelta = new Vector2(Screen.width, Screen.height);
                if (cam == null)
                {
                    rt.localScale = Vector3.one;
                    rt.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
                }
                else
                {
                    rt.localScale = Vector3.one * (2f * Camera.OrthographicSize / Screen.height);
                    rt.position = cam.transform.position + new Vector3(0f, 0f, 100f);
                }
            }
        }

        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        bool isRootCanvas { get { return transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null; } }
        public static void ForceUpdateCanvases() { }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }

    public sealed class CanvasRenderer : Component
    {
        float alpha = 1f;
        public void SetAlpha(float a) { alpha = a; }
        public float GetAlpha() { return alpha; }
    }
}
