/*
 * Helpers that build scene objects in code: plain and UI game objects, an overlay canvas, a tagged
 * main camera, common UI and sprite components, animators with named states, and blank sprites and
 * silent audio clips. The scene builders import them statically and chain Add to attach
 * components.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// What the Unity editor does for a scene file: makes objects, sets inspector fields, supplies blank placeholder art.
    /// </summary>
    public static class Build
    {
        /// <summary>A scene object under parent (or at the root).</summary>
        public static GameObject Go(string name, Transform parent = null, Vector3 position = default)
        {
            var go = new GameObject(name);
            // SetParent with false keeps local values, so the position set next is relative to the
            // parent; without a parent it is a world position.
            if (parent != null)
                go.transform.SetParent(parent, false);
            go.transform.localPosition = position;
            return go;
        }

        /// <summary>A UI object (RectTransform) under parent.</summary>
        public static GameObject Ui(string name, Transform parent, Vector2 position = default)
        {
            // The RectTransform is created with the object so anchoredPosition can be set at once;
            // a parent is required here.
            var go = new GameObject(name, typeof(RectTransform));
            go.transform.SetParent(parent, false);
            go.GetComponent<RectTransform>().anchoredPosition = position;
            return go;
        }

        /// <summary>An overlay canvas whose units are screen pixels.</summary>
        public static Canvas Canvas(string name)
        {
            var go = new GameObject(name, typeof(RectTransform));
            Canvas canvas = go.AddComponent<Canvas>();
            // Overlay mode is what ConsoleHost.ToScreen checks to treat UI positions as screen
            // pixels.
            canvas.renderMode = RenderMode.ScreenSpaceOverlay;
            return canvas;
        }

        public static Camera Camera()
        {
            GameObject go = Go("Main Camera", null, new Vector3(0, 0, -10));
            // The MainCamera tag makes this camera Camera.main, which ConsoleHost uses to map
            // world positions to the screen.
            go.tag = "MainCamera";
            return go.AddComponent<Camera>();
        }

        public static T Add<T>(this GameObject go) where T : Component => go.AddComponent<T>();

        public static Text Label(string name, Transform parent, string text = "", Vector2 position = default)
        {
            Text label = Ui(name, parent, position).AddComponent<Text>();
            label.text = text;
            return label;
        }

        public static Image Image(string name, Transform parent, string sprite = null, Vector2 position = default)
        {
            Image image = Ui(name, parent, position).AddComponent<Image>();
            if (sprite != null)
                image.sprite = Sprite(sprite);
            return image;
        }

        public static Button Button(string name, Transform parent, UnityAction onClick = null, Vector2 position = default)
        {
            GameObject go = Ui(name, parent, position);
            go.AddComponent<Image>();
            Button button = go.AddComponent<Button>();
            // A listener is added only when one is given; scenes may add theirs afterwards.
            if (onClick != null)
                button.onClick.AddListener(onClick);
            return button;
        }

        public static SpriteRenderer Renderer(string name, Transform parent, string sprite = null, Vector3 position = default)
        {
            SpriteRenderer renderer = Go(name, parent, position).AddComponent<SpriteRenderer>();
            if (sprite != null)
                renderer.sprite = Sprite(sprite);
            return renderer;
        }

        /// <summary>An animator with the states its controller asset would hold.</summary>
        public static Animator Animator(GameObject go, params string[] states)
        {
            Animator animator = go.AddComponent<Animator>();
            foreach (string state in states)
                animator.AddState(state, 0.5f);
            return animator;
        }

        /// <summary>Blank placeholder art: a 4x4 white sprite of that name.</summary>
        public static Sprite Sprite(string name)
        {
            // The texture carries the name; the sprite spans the whole 4x4 texture with its pivot
            // at the centre.
            var texture = new Texture2D(4, 4) { name = name };
            return UnityEngine.Sprite.Create(texture, new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
        }

        /// <summary>A silent placeholder clip of that name and length.</summary>
        public static AudioClip Clip(string name, float seconds = 1f)
        {
            // Mono at 44100 samples per second, not streamed; the sample count is truncated, so
            // 1.5 seconds gives 66150 samples.
            return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
        }

        /// <summary>
        /// One clip per name, each of the default one-second length.
        /// </summary>
        public static AudioClip[] Clips(params string[] names) => Array.ConvertAll(names, n => Clip(n));

        public static AudioSource Source(GameObject go) => go.AddComponent<AudioSource>();
    }
}
