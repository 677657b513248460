/*
 * Passes clicks on its sprite to the trivia game: Init sets the shown sprite and renames that
 * Sprite to the object name, and OnMouseDown calls ClickOnSr when manager and renderer are set.
 */
using UnityEngine;

namespace TriviaGame {
    public class TapReceiver : MonoBehaviour {

        public GameTrivia _triviaManager;

        SpriteRenderer _sr;

        private ISparkle _sparkleEffect ;
        void Awake (){

            _sr = GetComponent<SpriteRenderer> ();
        }
        public void Init (ISparkle sparkle , Sprite sprite , string name)
        {
            _sparkleEffect = sparkle;
            _sr.sprite = sprite;
            _sr.sprite.name = name;
        }

        public void OnMouseDown ()
        {
            if (_triviaManager != null && _sr !=null) {
                _triviaManager.ClickOnSr (_sr);
            }
        }

    }

}
