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
        public float volume { get; set; } = 1f;
        public bool mute { get; set; }
        public bool loop { get; set; }
        public bool isPlaying { get { return endsAt >= 0f && (loop || Time.time < endsAt); } }

        public void Play()
        {
            if (clip == null) return;
            endsAt = Time.time + clip.length;
            pausedLeft = -1f;
            EngineHost.Output("play " + clip.name);
        }
        public void PlayOneShot(AudioClip oneShot) { PlayOneShot(oneShot, 1f); }
        public void PlayOneShot(AudioClip oneShot, float volumeScale) { if (oneShot != null) EngineHost.Output("play " + oneShot.name); }
        public void Stop() { endsAt = -1f; pausedLeft = -1f; }
        public void Pause() { if (isPlaying) { pausedLeft = Math.Max(0f, endsAt - Time.time); endsAt = -1f; } }
        public void UnPause() { if (pausedLeft >= 0f) { endsAt = Time.time + pausedLeft; pausedLeft = -1f; } }
    }

    // main: the first enabled camera tagged MainCamera, else the first enabled camera.
    // Orthographic mapping of the world onto Screen.width x Screen.height around the camera's position.
    public sealed class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                Camera[] all = EngineHost.LiveObjects().SelectMany(g => g.GetComponents<Camera>()).Where(c => c.isActiveAndEnabled).ToArray();
                return all.FirstOrDefault(c => c.CompareTag("MainCamera")) ?? all.FirstOrDefault();
            }
        }

        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5f;
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = WorldToViewportPoint(p);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / (2f * orthographicSize * aspect) + 0.5f, (p.y - c.y) / (2f * orthographicSize) + 0.5f, p.z - c.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z)); }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (v.x - 0.5f) * 2f * orthographicSize * aspect, c.y + (v.y - 0.5f) * 2f * orthographicSize, c.z + v.z);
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
        public bool flipX { get; set; }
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

    // No particles are drawn: the system only knows whether it plays. Play and Stop reach the child systems too.
    public sealed class ParticleSystem : Component
    {
        bool playing;
        public bool isPlaying { get { return playing; } }
        public void Play() { foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p.playing = true; }
        public void Stop() { foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p.playing = false; }
    }

    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

    // A root Screen Space canvas is placed by the engine: its rect covers the screen (world units are pixels
    // for an overlay canvas; for a camera canvas, pixels scaled onto the camera's view).
    public sealed class Canvas : Behaviour
    {
        static readonly System.Collections.Generic.List<Canvas> all = new System.Collections.Generic.List<Canvas>();
        public Canvas() { all.Add(this); }

        internal static void DriveRoots()
        {
            all.RemoveAll(c => c.destroyed);
            foreach (Canvas c in all)
            {
                if (c.gameObject == null || !(c.transform is RectTransform rt) || !c.isRootCanvas || c.renderMode == RenderMode.WorldSpace) continue;
                Camera cam = c.renderMode == RenderMode.ScreenSpaceCamera ? c.worldCamera : null;
                rt.anchorMin = rt.anchorMax = Vector2.zero;
                rt.pivot = new Vector2(0.5f, 0.5f);
                rt.sizeDelta = new Vector2(Screen.width, Screen.height) / c.scaleFactor;
                if (cam == null)
                {
                    rt.localScale = Vector3.one * c.scaleFactor;
                    rt.position = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
                }
                else
                {
                    rt.localScale = Vector3.one * (c.scaleFactor * 2f * cam.orthographicSize / Screen.height);
                    rt.position = cam.transform.position + new Vector3(0f, 0f, c.planeDistance);
                }
            }
        }

        public float planeDistance { get; set; } = 100f;
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public float scaleFactor { get; set; } = 1f;
        public bool isRootCanvas { get { return transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null; } }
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
