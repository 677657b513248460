/*
 * Drives components that no scene wires by building GameObjects in code and calling the
 * components' public methods. Time is advanced with EngineHost.Step and EngineHost.Run instead of
 * scene commands. The checks cover answers the components pass back, states they toggle and events
 * they fire.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>Components that no scene wires, through their public calls.</summary>
    public class ComponentTests : GameTest
    {
        [Fact]
        public void WinPopUpShowsThePlayedPhraseAndAnswers()
        {
            Launch();
            var answers = new List<ButtonClickType>();
            // Each answer the popup reports is appended to the answers list.
            WinPopUp.Instance.OpenAndGetInput(answers.Add);
            Run("wait 0.5");
            Assert.True(WinPopUp.Instance.radicalLeft.activeSelf);
            // Opening the popup plays its win text, which is printed as "play <text>".
            Assert.Contains("play " + WinPopUp.Instance.winText.text, output.ToString());
            Assert.Empty(answers);
            // With no tap until haltTime runs out, the popup answers OPTION1 by itself.
            EngineHost.Run(WinPopUp.Instance.haltTime);
            Assert.Equal(new[] { ButtonClickType.OPTION1 }, answers);

            // A tap before the halt time is the only answer.
            WinPopUp.Instance.OpenAndGetInput(answers.Add);
            Run("click WinPopUp/Restart", "wait 2");
            // The Restart tap gives OPTION2, and even after 2 s no timed OPTION1 is added; the
            // popup is then inactive.
            Assert.Equal(new[] { ButtonClickType.OPTION1, ButtonClickType.OPTION2 }, answers);
            Assert.False(WinPopUp.Instance.gameObject.activeSelf);
        }

        [Fact]
        public void PanelManagerClosesTheActivePanelOnce()
        {
            Launch();
            var manager = new GameObject("Panels").AddComponent<PanelManager>();
            var panelObject = new GameObject("Panel", typeof(RectTransform));
            var panel = panelObject.AddComponent<SlidePopup>();
            // The panel gets a RectTransform and a background Image, and it starts out inactive.
            panel.m_background = new GameObject("Background", typeof(RectTransform)).AddComponent<Image>();
            Assert.False(panelObject.activeSelf);

            manager.ShowPanel(panelObject);
            // The half-second runs let the show and hide transitions finish before activeSelf is
            // checked.
            EngineHost.Run(0.5f);
            Assert.True(panelObject.activeSelf);
            manager.HideActivePanel();
            EngineHost.Run(0.5f);
            Assert.False(panelObject.activeSelf);

            // The first hide left the manager with no active panel, so a panel opened by itself is
            // not closed by the second hide.
            panel.Open();
            manager.HideActivePanel();
            EngineHost.Run(0.5f);
            Assert.True(panelObject.activeSelf);
        }

        [Fact]
        public void AnimatedButtonFiresShortlyAfterALeftPressWhileInteractable()
        {
            var go = new GameObject("Play", typeof(RectTransform));
            // The Animator is given a Normal state and a Pressed state for the button to play.
            go.AddComponent<Animator>().AddState("Normal", 0f).AddState("Pressed", 0.2f, null, "Normal").AddTransition("Pressed", null, "Pressed");
            var button = go.AddComponent<Ricimi.AnimatedButton>();
            int clicks = 0;
            button.onClick.AddListener(() => clicks++);
            // One step runs the button's first frame before any press.
            EngineHost.Step();

            // A right-button press is ignored. The default press that follows is a left press, and
            // it fires the click only after about 0.1 s, not on the next step.
            ExecuteEvents.Execute(go, new PointerEventData(null) { button = PointerEventData.InputButton.Right }, ExecuteEvents.pointerDownHandler);
            ExecuteEvents.Execute(go, new PointerEventData(null), ExecuteEvents.pointerDownHandler);
            EngineHost.Step();
            Assert.Equal(0, clicks);
            EngineHost.Run(0.1f);
            Assert.Equal(1, clicks);

            // Once the button is not interactable, a press fires nothing even after 0.3 s.
            button.interactable = false;
            ExecuteEvents.Execute(go, new PointerEventData(null), ExecuteEvents.pointerDownHandler);
            EngineHost.Run(0.3f);
            Assert.Equal(1, clicks);
        }

        [Fact]
        public void Helper3DShowsItsHandOncePerId()
        {
            Launch();
            var hand = new GameObject("Hand");
            new GameObject("Stars").AddComponent<SpriteRenderer>().transform.SetParent(hand.transform);
            hand.AddComponent<Animator>();
            var holder = new GameObject("Helper3D");
            holder.SetActive(false);
            // The holder stays inactive while helperObj is set, so the hand is in place before the
            // component's startup code runs on activation.
            var helper = holder.AddComponent<Helper3D>();
            helper.helperObj = hand.transform;
            holder.SetActive(true);
            Transform start = new GameObject("Start").transform, end = new GameObject("End").transform;
            start.position = new Vector3(1, 2, 0);
            end.position = new Vector3(5, 2, 0);

            helper.ShowHelper("tap", start);
            Assert.True(hand.activeSelf);
            // A tap helper puts the hand at the start transform's x and y.
            Assert.Equal(new Vector2(1, 2), (Vector2)hand.transform.position);
            HelperManager.Instance.RemoveHelper("tap");
            Assert.False(hand.activeSelf);
            // After RemoveHelper, showing the same id again keeps the hand hidden, so each id
            // shows once.
            helper.ShowHelper("tap", start);
            Assert.False(hand.activeSelf);

            helper.ShowHelper("drag", start, end);
            EngineHost.Run(0.75f);
            Assert.True(hand.activeSelf);
            // The drag helper moves the hand from x = 1 towards x = 5, and after 0.75 s it is
            // expected between 1.5 and 4.9.
            Assert.InRange(hand.transform.position.x, 1.5f, 4.9f);
        }
    }
}
