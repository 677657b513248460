/*
 * A button that reacts on pointer down rather than on click. A left press on an interactable,
 * active component fires the animator's Pressed trigger, then invokes onClick 0.1 s later, so the
 * press animation starts before the action runs.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Ricimi

{
    public class AnimatedButton : UIBehaviour, IPointerDownHandler {

        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        public bool interactable = true;
        private Animator m_animator;

        [SerializeField]
        private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        protected override void Start()
        {
            base.Start();
            // Press uses this animator, so presses depend on Start having run and an Animator
            // being on the same object.
            m_animator = GetComponent<Animator>();
        }

        /// <summary>
        /// Hook to invoke button action shortly after the button is pressed.
        /// </summary>
        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

        /// <summary>
        /// Unity event called when the button is pressed.
        /// </summary>
        public virtual void OnPointerDown(PointerEventData eventData)
        {
            // Right and middle presses, and presses while interactable is false, are ignored.
            if (eventData.button != PointerEventData.InputButton.Left || !interactable)
                return;

            Press();
        }

        private void Press()
        {
            if (!IsActive())
                return;

            m_animator.SetTrigger("Pressed");
            // Invoke by name calls the private InvokeOnClickAction after the delay.
            Invoke("InvokeOnClickAction",0.1f);
        }

        private void InvokeOnClickAction()
        {
            m_OnClick.Invoke();
        }
    }
}
