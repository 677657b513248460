/*
 * Setters only store values in fields, and Create reads them all at once, so every setter must be
 * called before Create. Create builds an object with an Image and a Panel, gives it Text children
 * for the heading and the body, and then one button per close label. Each button is wired to that
 * panel's Hide. The builder is not reset, so a second Create makes another panel with the same
 * settings.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    /// <summary>
    /// Builds a message panel under a parent: a heading, a body, close buttons with their labels
    /// and, when asked, a corner close. Create makes it hidden; Show brings it up.
    /// </summary>
    public class PanelCreator
    {
        private const string CORNER_CLOSE_LABEL = "X";

        private Transform _parent;
        private string _head = string.Empty;
        private string _body = string.Empty;
        private bool _cornerClose;
        /// <summary>
        /// Labels build up across Create calls and are never cleared, so each later panel gets
        /// every label added so far.
        /// </summary>
        private List<string> _closeButtons = new List<string>();

        public void SetParent(Transform parent)
        {
            _parent = parent;
        }

        public void SetHead(string head)
        {
            _head = head;
        }

        public void SetBody(string body)
        {
            _body = body;
        }

        public void SetCornerClose(bool cornerClose)
        {
            _cornerClose = cornerClose;
        }

        public void AddCloseButton(string label)
        {
            _closeButtons.Add(label);
        }

        public IPanel Create()
        {
            // With no heading set, the object is named " Panel".
            GameObject panelObject = new GameObject(_head + " Panel");
            // Passing false keeps the new object's local layout relative to the parent instead of
            // its world position.
            panelObject.transform.SetParent(_parent, false);
            panelObject.AddComponent<Image>();
            Panel panel = panelObject.AddComponent<Panel>();

            AddText(panelObject.transform, "Head", _head);
            AddText(panelObject.transform, "Body", _body);
            if (_cornerClose)
            {
                // The corner close is added before the labelled buttons, so it comes first among
                // the panel's children.
                AddButton(panelObject.transform, CORNER_CLOSE_LABEL, panel);
            }
            for (int i = 0; i < _closeButtons.Count; i++)
            {
                AddButton(panelObject.transform, _closeButtons[i], panel);
            }

            // Deactivated only after all children are added, so the panel stays hidden until Show.
            panelObject.SetActive(false);
            return panel;
        }

        static Text AddText(Transform parent, string name, string text)
        {
            GameObject textObject = new GameObject(name);
            textObject.transform.SetParent(parent, false);
            Text label = textObject.AddComponent<Text>();
            label.text = text;
            return label;
        }

        /// <summary>
        /// The button's object is named by its label.
        /// </summary>
        static void AddButton(Transform parent, string label, Panel panel)
        {
            GameObject buttonObject = new GameObject(label);
            buttonObject.transform.SetParent(parent, false);
            buttonObject.AddComponent<Image>();
            Button button = buttonObject.AddComponent<Button>();
            // Every button hides the same panel, which also plays the close click.
            button.onClick.AddListener(panel.Hide);
            AddText(buttonObject.transform, "Text", label);
        }
    }
}
