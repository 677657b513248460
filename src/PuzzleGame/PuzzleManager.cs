/*
 * Runs the jigsaw puzzle round. NewGame instantiates the chosen prefab twice at MainSpriteSpawn:
 * go becomes the reference, whose children lose their AnswerScript and serve as targets, while the
 * children of goa become draggable pieces that tween out to spawnPoints. Each placed piece calls
 * Correct, which ends the game once every AnswerScript under parentTransform is attached. Next
 * removes both copies through their AudioClipHolder, and Exit unsubscribes from the asset loader
 * and cancels pending Invokes.
 */
using UnityEngine;
using DG.Tweening;

namespace PuzzleGame {
    public class PuzzleManager : Game
    {
       public GameObject currentAsset;
       public Transform [] spawnPoints ;
       
       public Transform parentTransform;
       public Transform MainSpriteSpawn;
       private PuzzleAssets _asset;
	public AudioClip puzzleSpreadSound;
       private AudioClip _currentObjectAudioClip;

       private const float ANIMATION_DELAY = 1f ; 
       private const float ANIMATION_DURATION = 1.0f  ; 

        Counter _interstitialCounter;
       protected override void Awake ()
       {
            base.Awake();
        
            // Enter now waits for PuzzleAssets rather than the base loader.
            asset.loaded -= this.Enter;
            _asset = GetComponent<PuzzleAssets>();
            _asset.loaded += this.Enter;
            score = RENBEVIO.ABC.Profile.ProfileManager.instance.puzzle;
        }
        bool CheckIfGameOver ()
        {
            // Any piece not yet attached keeps the round going; with no pieces at all the round
            // counts as over.
            AnswerScript[] scripts = parentTransform.GetComponentsInChildren<AnswerScript> ();
            foreach (AnswerScript child in scripts) {
                if (!child.isAttached) {
                    return false;
                }
            }
            return true;
        }
       
        private void DestroyAllSceneObjects()
        {
			LogToGUI.Log ( "PuzzleGame::PuzzleManager::DestroyAllSceneObjects");
            AudioClipHolder[] clips = parentTransform.GetComponentsInChildren<AudioClipHolder>();
            for (int i = 0; i < clips.Length; i++)
            {
                clips[i].Destroy();
            }

        }

        void StartAnimation (AnswerScript[] answerGOs)
        {
            for (int i = 0; i < answerGOs.Length; i++)
            {
                // Piece i tweens to spawnPoints[i] after a 1 s delay over 1 s and only then
                // becomes draggable, so the prefab needs no more children than there are spawn
                // points.
                answerGOs[i].transform.DOMove(spawnPoints[i].position, ANIMATION_DURATION, false).OnComplete(answerGOs[i].OnReachingInitialPos).SetDelay(ANIMATION_DELAY) ;           
            }           
            
            // CancelInvoke clears every pending Invoke on this component, then the spread sound is
            // timed to start with the tweens.
            this.CancelInvoke();
            this.Invoke("PlaySpreadSound" , ANIMATION_DELAY);
        }

        void PlaySpreadSound (){
            OtherAudioSources.Instance.PlayAudio (puzzleSpreadSound);
        }
      
        public override void NewGame()
        {
		parentTransform.localScale = Vector3.one;
            currentAsset = _asset.GetRandomAsset();
            GameObject go = Instantiate(currentAsset, MainSpriteSpawn.position, Quaternion.identity);
            GameObject goa = Instantiate(currentAsset, MainSpriteSpawn.position, Quaternion.identity);
            AnswerScript [] answerGOs = new AnswerScript [goa.transform.childCount];
            int count = goa.transform.childCount;
            
            for (int i = 0; i < count; i++)
            {
                AnswerScript answer = (goa.transform.GetChild(i).GetComponent<AnswerScript>());
                AnswerScript targetAnswer = (go.transform.GetChild(i).GetComponent<AnswerScript>());

                answerGOs[i] = answer;
                answer.Init( this , goa.transform,  spawnPoints[i] , go.transform.GetChild(i));
                // Only the component is removed; the child itself stays as the target for piece i.
                Destroy(targetAnswer);                
            }

            StartAnimation(answerGOs);

            go.transform.parent = parentTransform;
            goa.transform.parent = parentTransform;

            // The prefab root must carry an AudioClipHolder; its clip plays when the puzzle is
            // solved.
            _currentObjectAudioClip = go.GetComponent<AudioClipHolder>().audioClip;
            base.NewGame();
        }
        public override void Correct()
        {
            base.Correct();
             if(CheckIfGameOver())
             {
				parentTransform.DOPunchScale(Vector3.one * 0.1f, 0.2f, 10, 1);
				Talker.Instance.PlayAudio(_currentObjectAudioClip);
                 
				next.SetActive (false);

				Invoke ("Complete", 1.2f);
             }
        }
        public override void Next()
        {
            DestroyAllSceneObjects();
            base.Next();
        }

       public override void Exit ()
       {
           _asset.loaded -= this.Enter;
             this.CancelInvoke();
       }
    }
}
