// Stand-in for Unity's UnityEngine.UI.Graphic (engine not available here; nothing is drawn).
using System.Collections;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField]
        private Color m_Color = Color.white;
        [SerializeField]
        private Material m_Material;

        // Each cross-fade takes a new id, so an older fade still running stops.
        private int m_FadeId;

        public virtual Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public virtual Material material
        {
            get { return m_Material; }
            set { m_Material = value; }
        }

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
        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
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
