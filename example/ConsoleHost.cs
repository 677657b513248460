/*
 * Drives the game from typed commands in place of a player. The constructor routes engine output
 * to a writer and registers the scenes, Start loads the Startup scene, and each Execute call
 * parses one line, acts on an object it finds, then calls EngineHost.Run(0.5f) and checks for a
 * quit request. Objects are looked up by name or path ending among EngineHost's active game
 * objects. Pointer gestures move EngineHost's pointer to the object's screen point and send
 * event-system handlers and OnMouse messages in the order a real press produces them. Show renders
 * the active hierarchy as indented text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// Unity's part: registers the scenes, runs frames and turns typed commands into input.
    /// </summary>
    public class ConsoleHost
    {
        /// <summary>
        /// Receives command replies and, through EngineHost.Output, every line the engine writes.
        /// </summary>
        private readonly TextWriter _out;
        /// <summary>
        /// Set by quit, or when EngineHost reports a quit request after a command; Program stops
        /// reading input once it is true.
        /// </summary>
        public bool Finished { get; private set; }

        public ConsoleHost(TextWriter output)
        {
            _out = output;
            EngineHost.Output = line => _out.WriteLine(line);
            // Scenes are registered here, before Start loads Startup by name.
            Scenes.RegisterAll();
        }

        /// <summary>Opens the first scene, as the player does on launch.</summary>
        public void Start()
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene("Startup");
            // EngineHost.Run(1f) follows the load before any command is read.
            EngineHost.Run(1f);
        }

        public void Execute(string line)
        {
            // Empty entries are dropped, so repeated spaces collapse and a blank line returns
            // without running the engine.
            string[] parts = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
                return;
            // rest rejoins the words after the command with single spaces, so a name may contain
            // spaces; it is null when only the command word was given, which makes show describe
            // every root.
            string rest = parts.Length > 1 ? string.Join(" ", parts.Skip(1)) : null;
            switch (parts[0])
            {
                // quit returns before the closing EngineHost.Run, as do unknown commands and
                // unknown keys.
                case "quit": Finished = true; return;
                case "scenes": _out.WriteLine(string.Join(" ", EngineHost.SceneNames)); break;
                case "load": UnityEngine.SceneManagement.SceneManager.LoadScene(parts[1]); break;
                case "click": WithObject(rest, Click); break;
                // The two clicks run back to back with no engine run between them.
                case "dblclick": WithObject(rest, go => { Click(go); Click(go); }); break;
                case "down": WithObject(rest, Down); break;
                case "up": WithObject(rest, Up); break;
                case "drag": Drag(parts); break;
                // The first word after type is the object name and the rest, possibly empty, is
                // the text, so this name cannot contain spaces.
                case "type": Type(parts[1], parts.Length > 2 ? string.Join(" ", parts.Skip(2)) : ""); break;
                case "key":
                    // Key names are parsed case-insensitively, so "escape" and "Escape" both give
                    // KeyCode.Escape.
                    if (!Enum.TryParse(parts[1], true, out KeyCode key))
                    {
                        _out.WriteLine("unknown key: " + parts[1]);
                        return;
                    }
                    EngineHost.PressKey(key);
                    break;
                // The invariant culture makes "1.5" parse as one and a half whatever the machine's
                // locale.
                case "wait": EngineHost.Run(float.Parse(parts[1], CultureInfo.InvariantCulture)); break;
                case "show": _out.Write(Show(rest)); break;
                default: _out.WriteLine("unknown command: " + parts[0]); return;
            }
            // Every handled command ends with this run so the game can react before the next line;
            // a quit request raised during it finishes the host.
            EngineHost.Run(0.5f);
            if (EngineHost.QuitRequested)
                Finished = true;
        }

        /// <summary>The active object of that name (or path ending), the newest first; NAME#N is the N-th of them in order.</summary>
        public static GameObject Find(string name)
        {
            if (name == null)
                return null;
            // Only a '#' after the first character counts, and only if an integer follows;
            // otherwise the whole string is the name. "Button#2" looks up "Button" and returns its
            // second match (index 1); "#0" or an index past the end gives null.
            int hash = name.LastIndexOf('#');
            if (hash > 0 && int.TryParse(name.Substring(hash + 1), out int n))
                return All(name.Substring(0, hash)).ElementAtOrDefault(n - 1);
            // Without an index, the last match in EngineHost.AllGameObjects' order is returned.
            return All(name).LastOrDefault();
        }

        /// <summary>
        /// The g check skips destroyed objects through Unity's bool conversion; "Panel/OK" matches
        /// "/Canvas/Panel/OK" but not "/Canvas/MyPanel/OK", because the ending must start at a
        /// slash.
        /// </summary>
        private static IEnumerable<GameObject> All(string name) =>
            EngineHost.AllGameObjects.Where(g => g && g.activeInHierarchy && (g.name == name || PathOf(g).EndsWith("/" + name)));

        private void WithObject(string name, Action<GameObject> action)
        {
            // A name matching nothing, or a null name when no words follow the command, is
            // reported and the action never runs.
            GameObject go = Find(name);
            if (go == null)
                _out.WriteLine("no active object named " + name);
            else
            {
                // As Unity's event system does, a handler's exception is logged and play goes on.
                try { action(go); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        /// <summary>
        /// Presses the simulated pointer at the object's screen point and returns event data whose
        /// position and press position are both that point, as the start of a gesture.
        /// </summary>
        private static PointerEventData Pointer(GameObject go)
        {
            Vector3 screen = ScreenPoint(go);
            EngineHost.SetPointer(screen, true);
            return new PointerEventData(EventSystem.current) { position = screen, pressPosition = screen };
        }

        public static void Click(GameObject go)
        {
            // Three paths are tried in order: a Button, then event-system pointer handlers, then
            // OnMouse messages; only the first that applies is used.
            Button button = go.GetComponent<Button>();
            if (button != null)
            {
                EngineHost.SetPointer(ScreenPoint(go), false); // the tap lands on the button (Input.mousePosition)
                // A disabled or non-interactable button takes the tap without invoking any
                // listener.
                if (button.interactable && button.enabled)
                    button.onClick.Invoke();
                return;
            }
            // GetComponent with an interface type finds any component implementing it.
            if (go.GetComponent<IPointerClickHandler>() != null || go.GetComponent<IPointerDownHandler>() != null || go.GetComponent<IPointerUpHandler>() != null)
            {
                PointerEventData data = Pointer(go);
                ExecuteEvents.Execute(go, data, ExecuteEvents.pointerDownHandler);
                // The pointer is released between down and up, so OnPointerUp and OnPointerClick
                // handlers see it already lifted.
                EngineHost.SetPointer(data.position, false);
                ExecuteEvents.Execute(go, data, ExecuteEvents.pointerUpHandler);
                ExecuteEvents.Execute(go, data, ExecuteEvents.pointerClickHandler);
                return;
            }
            // OnMouse messages reach an object only while its collider is on (what Unity's raycast hits).
            Collider collider = go.GetComponent<Collider>();
            // A disabled collider blocks this path entirely; an object with no collider still gets
            // the messages.
            if (collider != null && !collider.enabled)
                return;
            Pointer(go);
            go.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
            // One engine step lets the object react to the press; the screen point is then
            // recomputed because the object may have moved.
            EngineHost.Step();
            EngineHost.SetPointer(ScreenPoint(go), false);
            go.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
        }

        private static void Down(GameObject go)
        {
            // Unlike Click, both the pointer-down event and OnMouseDown are sent with no Button or
            // collider check, and the pointer stays pressed until Up.
            ExecuteEvents.Execute(go, Pointer(go), ExecuteEvents.pointerDownHandler);
            go.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
        }

        private static void Up(GameObject go)
        {
            Vector3 screen = ScreenPoint(go);
            EngineHost.SetPointer(screen, false);
            // The up event gets new event data with only its position set, not the data Down
            // created.
            ExecuteEvents.Execute(go, new PointerEventData(EventSystem.current) { position = screen }, ExecuteEvents.pointerUpHandler);
            go.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
        }

        /// <summary>drag NAME X Y (in the object's own space: world, or screen for overlay UI), or drag NAME TARGET.</summary>
        private void Drag(string[] parts)
        {
            GameObject go = Find(parts[1]);
            if (go == null)
            {
                _out.WriteLine("no active object named " + parts[1]);
                return;
            }
            Vector3 to;
            // Four or more words mean coordinates, keeping the object's own z so the drag stays in
            // its plane; otherwise the third word names a target whose position is the
            // destination.
            if (parts.Length > 3)
                to = new Vector3(float.Parse(parts[2], CultureInfo.InvariantCulture), float.Parse(parts[3], CultureInfo.InvariantCulture), go.transform.position.z);
            else
            {
                GameObject target = Find(parts[2]);
                if (target == null)
                {
                    _out.WriteLine("no active object named " + parts[2]);
                    return;
                }
                to = target.transform.position;
            }
            DragTo(go, to);
        }

        public static void DragTo(GameObject go, Vector3 worldTo)
        {
            Vector3 from = ScreenPoint(go);
            // For overlay UI, ToScreen returns worldTo unchanged, so X and Y are screen pixels
            // there.
            Vector3 toScreen = ToScreen(go, worldTo);
            PointerEventData data = Pointer(go);
            ExecuteEvents.Execute(go, data, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.Execute(go, data, ExecuteEvents.beginDragHandler);
            go.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
            // The move is split into ten steps: from (0,0) to (100,50) the pointer goes to (10,5),
            // (20,10) and on to (100,50), each step's delta being (10,5).
            const int steps = 10;
            for (int i = 1; i <= steps; i++)
            {
                Vector3 at = Vector3.Lerp(from, toScreen, i / (float)steps);
                EngineHost.SetPointer(at, true);
                // delta is taken before position is updated, so it is the move since the previous
                // step.
                data.delta = (Vector2)at - data.position;
                data.position = at;
                // An engine step runs before each drag event, so the game can move, hide or
                // destroy the object mid-drag.
                EngineHost.Step();
                if (go && go.activeInHierarchy)   // the event system reaches only active objects
                {
                    ExecuteEvents.Execute(go, data, ExecuteEvents.dragHandler);
                    go.SendMessage("OnMouseDrag", SendMessageOptions.DontRequireReceiver);
                }
            }
            // The pointer is released at the destination even when the object is gone; only a
            // live, active object gets the up, end-drag and OnMouseUp calls.
            EngineHost.SetPointer(toScreen, false);
            if (!go || !go.activeInHierarchy)
                return;
            ExecuteEvents.Execute(go, data, ExecuteEvents.pointerUpHandler);
            ExecuteEvents.Execute(go, data, ExecuteEvents.endDragHandler);
            go.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
        }

        private static bool IsOverlay(GameObject go)
        {
            // GetComponentInParent also checks the object itself, so a canvas object on an overlay
            // counts too.
            Canvas canvas = go.GetComponentInParent<Canvas>();
            return canvas != null && canvas.renderMode == RenderMode.ScreenSpaceOverlay;
        }

        private static Vector3 ToScreen(GameObject go, Vector3 world)
        {
            // Without a main camera, world positions are used as screen points unchanged.
            if (IsOverlay(go) || Camera.main == null)
                return world;
            return Camera.main.WorldToScreenPoint(world);
        }

        public static Vector3 ScreenPoint(GameObject go) => ToScreen(go, go.transform.position);

        private void Type(string name, string text)
        {
            GameObject go = Find(name);
            InputField field = go != null ? go.GetComponent<InputField>() : null;
            Dropdown dropdown = go != null ? go.GetComponent<Dropdown>() : null;
            // A dropdown takes the text only when an option's caption equals it exactly; with
            // duplicate captions the first index is chosen.
            if (dropdown != null && dropdown.options.Exists(o => o.text == text))
            {
                dropdown.value = dropdown.options.FindIndex(o => o.text == text); // picks the option with that caption
                return;
            }
            // A dropdown without a matching option lands here and is reported unless the object
            // also has an input field.
            if (field == null)
            {
                _out.WriteLine("no input field named " + name);
                return;
            }
            // The text is set whole, then onEndEdit fires with it, as when the player finishes
            // editing.
            field.text = text;
            field.onEndEdit.Invoke(text);
        }

        /// <summary>
        /// Builds the path from the root down: "OK" under "Panel" under root "Canvas" gives
        /// "/Canvas/Panel/OK".
        /// </summary>
        private static string PathOf(GameObject go)
        {
            string path = go.name;
            for (Transform t = go.transform.parent; t != null; t = t.parent)
                path = t.name + "/" + path;
            return "/" + path;
        }

        /// <summary>What is on screen: the active objects with their texts, images and state.</summary>
        public static string Show(string name = null)
        {
            var sb = new StringBuilder();
            // Without a name, each root not hidden in the hierarchy is described; with a name,
            // only the Find match and its subtree, or nothing.
            IEnumerable<GameObject> roots = name == null
                ? EngineHost.AllGameObjects.Where(g => g && g.transform.parent == null && (g.hideFlags & HideFlags.HideInHierarchy) == 0)
                : new[] { Find(name) }.Where(g => g != null);
            foreach (GameObject root in roots)
                Describe(root.transform, 0, sb);
            return sb.ToString();
        }

        private static void Describe(Transform t, int depth, StringBuilder sb)
        {
            // An object inactive by itself is left out with its whole subtree; children are
            // indented two spaces per level.
            if (!t.gameObject.activeSelf)
                return;
            sb.Append(new string(' ', depth * 2)).Append(t.name);
            foreach (Component c in t.GetComponents<Component>())
            {
                // Each component adds at most one tag, from the first matching case. An enabled
                // Image with a sprite shows only its sprite name, so fill= appears only for an
                // enabled, sprite-less Image below 1, for example 0.456 printing fill=0.46.
                switch (c)
                {
                    case Text text: sb.Append(" \"").Append(text.text).Append('"'); break;
                    case TextMesh mesh: sb.Append(" \"").Append(mesh.text).Append('"'); break;
                    case Image image when image.enabled && image.sprite != null: sb.Append(" [").Append(image.sprite.name).Append(']'); break;
                    case SpriteRenderer sr when sr.enabled && sr.sprite != null: sb.Append(" [").Append(sr.sprite.name).Append(']'); break;
                    case RawImage raw when raw.enabled && raw.texture != null: sb.Append(" [").Append(raw.texture.name).Append(']'); break;
                    case Slider slider: sb.Append(" value=").Append(slider.value.ToString(CultureInfo.InvariantCulture)); break;
                    case InputField field: sb.Append(" input=\"").Append(field.text).Append('"'); break;
                    case Dropdown dropdown: sb.Append(" option=").Append(dropdown.value); break;
                    // An interactable button adds nothing.
                    case Button button when !button.interactable: sb.Append(" (disabled)"); break;
                    case Image bar when bar.enabled && bar.fillAmount < 1f: sb.Append(" fill=").Append(bar.fillAmount.ToString("0.##", CultureInfo.InvariantCulture)); break;
                    case CanvasGroup group when group.alpha == 0f: sb.Append(" (hidden)"); break;
                }
            }
            sb.AppendLine();
            foreach (Transform child in t)
                Describe(child, depth + 1, sb);
        }
    }
}
