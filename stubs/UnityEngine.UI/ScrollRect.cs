// Stand-in for Unity's UnityEngine.UI.ScrollRect (engine not available here).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    // The scroll position is kept normalized (x: 0 left .. 1 right, y: 0 bottom .. 1 top), starting
    // at the top left. When the content is larger than the view, the content moves with it. A drag
    // scrolls by the pointer's movement; after the drag the content keeps moving and slows down
    // until it reaches an end or StopMovement is called.
    public class ScrollRect : UIBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        private const float DecelerationRate = 0.135f;

        private RectTransform m_Content;

        private Vector2 m_NormalizedPosition = new Vector2(0f, 1f);
        private Vector2 m_Velocity;
        private bool m_Dragging;

        public RectTransform content
        {
            get { return m_Content; }
            set { m_Content = value; }
        }

        public float horizontalNormalizedPosition
        {
            get { return m_NormalizedPosition.x; }
            set { SetNormalizedPosition(value, m_NormalizedPosition.y); }
        }

        public void StopMovement()
        {
            m_Velocity = Vector2.zero;
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            m_Velocity = Vector2.zero;
            m_Dragging = true;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging)
                return;
            if (Time.deltaTime > 0f)
                m_Velocity = eventData.delta / Time.deltaTime;
            Scroll(eventData.delta);
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            m_Dragging = false;
        }

        protected virtual void LateUpdate()
        {
            if (m_Dragging || m_Velocity == Vector2.zero)
                return;
            float deltaTime = Time.deltaTime;
            m_Velocity *= Mathf.Pow(DecelerationRate, deltaTime);
            if (m_Velocity.magnitude < 1f)
                m_Velocity = Vector2.zero;
            Scroll(m_Velocity * deltaTime);
        }

        // Moves the content by delta pixels, within its ends; movement stops on an axis that
        // can't scroll further.
        private void Scroll(Vector2 delta)
        {
            Vector2 hidden = HiddenSize();
            float x = m_NormalizedPosition.x;
            float y = m_NormalizedPosition.y;
            if (hidden.x > 0f)
                x = Mathf.Clamp01(x - delta.x / hidden.x);
            if (hidden.y > 0f)
                y = Mathf.Clamp01(y - delta.y / hidden.y);
            if (hidden.x <= 0f || x <= 0f || x >= 1f)
                m_Velocity.x = 0f;
            if (hidden.y <= 0f || y <= 0f || y >= 1f)
                m_Velocity.y = 0f;
            SetNormalizedPosition(x, y);
        }

        // How much of the content lies outside the view, per axis.
        private Vector2 HiddenSize()
        {
            RectTransform view = GetComponent<RectTransform>();
            if (m_Content == null || view == null)
                return Vector2.zero;
            return m_Content.rect.size - view.rect.size;
        }

        // The content moves against the change: scrolling right or down moves it left or up.
        private void SetNormalizedPosition(float x, float y)
        {
            Vector2 change = new Vector2(x, y) - m_NormalizedPosition;
            m_NormalizedPosition = new Vector2(x, y);
            if (m_Content == null)
                return;
            Vector2 hidden = HiddenSize();
            Vector2 position = m_Content.anchoredPosition;
            if (hidden.x > 0f)
                position.x -= change.x * hidden.x;
            if (hidden.y > 0f)
                position.y -= change.y * hidden.y;
            m_Content.anchoredPosition = position;
        }
    }
}
