// Stand-in for Unity's UnityEngine.UI.Graphic (engine not available here; nothing is drawn).
using System.Collections;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        // Each cross-fade takes a new id, so an older fade still running stops.
        private int m_FadeId;

        public Color color { get; set; } = Color.white;

        public Material material { get; set; }

        public RectTransform rectTransform
        {
            get { return GetComponent<RectTransform>(); }
        }

        // The renderer holding the alpha that CrossFadeAlpha changes; added when missing.
        public CanvasRenderer canvasRenderer
        {
            get
            {
                CanvasRenderer renderer = GetComponent<CanvasRenderer>();
                if (renderer == null)
                    renderer = gameObject.AddComponent<CanvasRenderer>();
                return renderer;
            }
        }

        // Fades the renderer's alpha to alpha over duration seconds of frames; at once when the
        // object is inactive.
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            m_FadeId++;
            if (duration <= 0f || !gameObject.activeInHierarchy)
            {
                canvasRenderer.SetAlpha(alpha);
                return;
            }
            StartCoroutine(FadeAlpha(m_FadeId, canvasRenderer.GetAlpha(), alpha, duration));
        }

        private IEnumerator FadeAlpha(int id, float from, float to, float duration)
        {
            float elapsed = 0f;
            while (elapsed < duration)
            {
                elapsed += Time.deltaTime;
                if (id != m_FadeId)
                    yield break;
                canvasRenderer.SetAlpha(Mathf.Lerp(from, to, Mathf.Clamp01(elapsed / duration)));
                yield return null;
            }
            if (id == m_FadeId)
                canvasRenderer.SetAlpha(to);
        }
    }
}
