/*
 * Runs one trivia question. NewGame fills each sprite slot with a random object through its
 * TapReceiver, picks one as the answer, shows the heading and starts a coroutine repeating the
 * spoken prompt every 10 s. Taps reach ClickOnSr, which compares the tapped sprite with the
 * answer's. A hit moves the green tick onto it and calls Correct, which blocks further taps and
 * completes after 0.8 s, stopping the prompt loop.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI ;
using RENBEVIO.Utilities;


namespace TriviaGame {
    public class GameTrivia : Game {
         const float DELAY_BETWEEN_QUESTION = 10f;
        public Text heading;
        public SpriteRenderer[] sps ;
        public AudioClip findAudioClip;
        public SpriteRenderer greenTick ; 

       TriviaAssets _ac;
       
        bool _ready ; 
         
        TriviaData _correctData ;
  
        protected override void Awake () {
            base.Awake ();
            score = RENBEVIO.ABC.Profile.ProfileManager.instance.trivia;
            _ac = GetComponent <TriviaAssets> ();
            asset.loaded -= this.Enter ;
            _ac.loaded += this.Enter ;



        }
        

        public void ClickOnSr (SpriteRenderer sr)
        {
            if (_ready) {
                // Compared by reference, so any slot showing the answer's sprite counts as
                // correct.
                if (sr.sprite == _correctData.sprite) {
                    sparkle.Show(sr.transform.position);

                    greenTick.transform.parent = sr.transform ;
                    greenTick.transform.localPosition = Vector3.zero ; 
                    greenTick.enabled = true ; 
                    Correct ();
                }
                else {
                    // A wrong tap shakes the sprite for 0.5 s about the z axis with strength 10,
                    // the same constant as the prompt delay.
                    sr.transform.DOShakeRotation(0.5f , Vector3.forward * DELAY_BETWEEN_QUESTION  ,10 , 90 , true);

                    Incorrect ();
                       
                }
            }
        }

        IEnumerator RepeatAfterGivenTime ()
        {
            while (true) {                
                Talker.Instance. PlayAudio(new AudioClip[]{findAudioClip, _correctData.audioClip});
                yield return new WaitForSeconds (DELAY_BETWEEN_QUESTION);
            }
        }
       
        public override void Complete ()
        {
            StopAllCoroutines ();
            Talker.Instance.Stop ();
            base.Complete ();

        }
        public override void NewGame ()
        {
            greenTick.enabled = false ; 
            // Three entries, so sps must not have more than three slots.
            TriviaData [] ts = new TriviaData [3];
            for (int i = 0; i < sps.Length; i++) {
                ts[i] = _ac.GetRandomObject();

                //set gesture on sprite at play time
                sps[i].GetComponent<TapReceiver>().Init(sparkle , ts[i].sprite , ts[i].objectName);
            }


            _correctData = RENBEVIO.Utilities.List<TriviaData>.GetRandomElement(ts);
                           
            heading.text = "Find " + _correctData.objectName;
            // Stopping first keeps a single prompt loop running.
            StopAllCoroutines ();
            StartCoroutine (RepeatAfterGivenTime ());
            _ready = true;


            base.NewGame ();
        }

        public override void Correct ()
        {
            base.Correct ();
            next.SetActive (false); 
            _ready = false ;
            Invoke ("Complete", 0.8f);


        }

    }
}
