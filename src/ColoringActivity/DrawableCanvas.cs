/*
 * Lets the user color an image by flood-filling the spot they tap on a UI RawImage. Reset must run
 * first with a source texture. It makes an editable copy, caches its pixels and a mask of
 * near-black outline pixels, and shows the copy by swapping which of two RawImage panels is
 * active. FillColor maps the pointer into texture pixels and hands the copy, cached colors and
 * mask to Texture2dUtilities.DoFloodFill with ColorPrefab.CurrentColor. It then marks the canvas
 * dirty, refreshes both buffers and plays sparkle and sound feedback.
 */
using UnityEngine;
using UnityEngine.UI;

namespace ColoringActivity {
    public class DrawableCanvas : MonoBehaviour, IDrawable {
        #region GameobjectReferences
        /// <summary>
        /// Each buffer needs a UIPanel component, which UpdateCanvas uses to show one buffer and
        /// hide the other.
        /// </summary>
        public RawImage buffer1;
        public RawImage buffer2;
        #endregion

        #region PrivateGlobalVariables
        //now the fields for color
        private Color _activeColor;
        /// <summary>
        /// Pixel snapshot taken at Reset, passed by ref to the flood fill together with the
        /// texture.
        /// </summary>
        private Color32[] _colors;
        /// <summary>
        /// One flag per pixel, parallel to _colors, true where the pixel counts as outline.
        /// </summary>
        private bool[] _outline;
        private Texture2D _activeTexture;
        private Camera _camera;
        private ISparkle _sparkle;
        private bool _changesMade;
        #endregion

        #region MonoBehaviourMethods
        private void Awake() {
            //assign the camera
            _camera = Camera.main;
            // Looked up on a parent object; FillColor calls Show on it, so one must exist.
            _sparkle = GetComponentInParent<ISparkle>();
        }
        #endregion

        #region PrivateMethods

        private void ProcessImageForDrawing() {
            //copy original pixels
            _colors = _activeTexture.GetPixels32();

            //Used for storing outline pixels
            _outline = new bool[_colors.Length];

            for (int i = 0; i < _colors.Length; i++) {
                // Builds the mask once per Reset, so fills reuse it instead of testing pixels
                // again.
                _outline[i] = IsBlack(_colors[i]);
            }
        }

        private void UpdateCanvas(bool dontSwitchBuffer = true) {
            //Here I switch the views so I get better performance :)
            UIPanel buffer1Script = buffer1.GetComponent<UIPanel>();
            UIPanel buffer2Script = buffer2.GetComponent<UIPanel>();

            // The default path writes the texture to both buffers and leaves panel visibility as
            // it is.
            if (dontSwitchBuffer == true) {
                buffer1.texture = _activeTexture;
                buffer2.texture = _activeTexture;

            } else if (buffer1Script.IsPanelActive == true) {
                // The new texture goes into the hidden buffer first, and only then does that
                // buffer become the active panel.
                buffer2.texture = _activeTexture;
                buffer1Script.DeactivatePanel();
                buffer2Script.ActivatePanel();
            } else {
                buffer1.texture = _activeTexture;
                buffer2Script.DeactivatePanel();
                buffer1Script.ActivatePanel();
            }
        }

        #endregion

        #region PublicMethods
        public void FillColor() {
            LogToGUI.Log("Fill color");
            Texture2D t = _activeTexture;
            Rect imgRect = buffer2.rectTransform.rect;
            Vector2 localPoint;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(buffer2.rectTransform, Input.mousePosition, _camera, out localPoint);

            //calculate pixel point
            int x = Mathf.Clamp((int)((localPoint.x - imgRect.x) * t.width / imgRect.width), 0, t.width - 1);
            // Offsets the local point by the rect's lower-left corner and scales it to texture
            // pixels. For example, 100 units into a 512-wide rect over a 1024-wide texture gives x
            // = 200, clamped to 0..1023.
            int y = Mathf.Clamp((int)((localPoint.y - imgRect.y) * t.height / imgRect.height), 0, t.height - 1);

            localPoint = new Vector2(x, y);

            Texture2dUtilities.DoFloodFill(ref _activeTexture, ref _colors, localPoint, ref _outline, ColorPrefab.CurrentColor);

            _changesMade = true;

            UpdateCanvas();
            _sparkle.Show(_camera.ScreenToWorldPoint(Input.mousePosition));
            OtherAudioSources.Instance.PlayCorrectAnswerSound();
        }
        //Premiliminary check to see if it is possible to detect a black pixel
        private bool IsBlack(Color32 color) {
            int sum = color.r + color.g + color.b;
            // Example: (5,5,5,255) sums to 15 and counts as black; (10,10,10,255) sums to 30 and
            // does not.
            return sum < 20 && color.a > 200;
        }

        #endregion

        #region PublicAccessors
        public bool isDirty => _changesMade;
        public Texture2D texture => _activeTexture;
        #endregion

        #region PublicMethods
        public void Reset(Texture2D texture) {
            Destroy(_activeTexture);
            // The copy keeps the source's size, so its pixel array matches GetPixels of the
            // source.
            _activeTexture = new Texture2D(texture.width, texture.height);
            //can't work directly on the image THE import. So we need to creat a copy like the one below
            _activeTexture.SetPixels(texture.GetPixels());
            _activeTexture.Apply();
            ProcessImageForDrawing();
            // Passing false swaps panels, so the new image appears in the buffer that was hidden.
            UpdateCanvas(false);
            _changesMade = false;
        }

        //Sets the color field to the given color
        public void SetColor(Color color) {
            _activeColor = color;
        }
        #endregion
    }
}
