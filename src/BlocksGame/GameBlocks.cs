/*
 * Runs the two-round shadow matching game on top of Game. NewGame gives every shadow a random
 * sprite drawn black, keeps its name, sprite and sound in _loadedAssetProperties, and copies the
 * sprites onto the movable pieces before MoveSprites starts round 1. Each piece dropped on its
 * shadow arrives through TargetReached, which reveals the shadow, plays the stored sound and calls
 * Correct. Correct counts _piecesLeft down and either starts the next round or finishes the game.
 * MoveSprites and NewGame rely on sprites and shadows sharing indices.
 */
using UnityEngine;
using DG.Tweening;

namespace BlocksGame {
    public class GameBlocks : Game, ABC.ITargetListener {
        private const float ANIM_SPEED = 0.5f ; 
        private const int TOTAL_ROUNDS = 2;
       
        public SpriteRenderer[] shadows ; 
        public SpriteRenderer[] sprites ; 
        public Transform[] positions ;

        private int _round ;
        private int _piecesLeft ;

        private BlocksAssets ac;

        private Asset [] _loadedAssetProperties ;

        protected override void Awake ()
        {
            base.Awake ();
            score = RENBEVIO.ABC.Profile.ProfileManager.instance.block;
           

            // Enter is moved from the base asset loader to BlocksAssets, so the game starts only
            // after its own assets load; Exit undoes the subscription.
            asset.loaded -= this.Enter;
            ac = GetComponent<BlocksAssets> ();
            ac.loaded += this.Enter;
            // One record per shadow; NewGame creates them on first use and overwrites them in
            // later games.
            _loadedAssetProperties = new Asset [shadows.Length]; 

        }

        void MoveSprites (int round)
        {
			for (int i = 0; i < sprites.Length; i++) {

                // Stops any tween still moving the piece, so the snap to positions[0] is not
                // undone by a move left from the last round.
                sprites[i].transform.DOKill();
                sprites[i].transform.position = positions[0].position;
                // A piece placed in round 1 comes back in round 2 with its own picture, and its
                // shadow takes it again.
                sprites[i].sprite = shadows[i].sprite;
                // Sends EnableTarget to the shadow's components again for the new round.
                shadows[i].SendMessage("EnableTarget");
            }
            // Round 1 shows one piece and round 2 two.
            _piecesLeft = round;

			// Integer Random.Range excludes the upper bound, so childPos is a valid index of
			// sprites.
			int childPos = Random.Range (0, sprites.Length);

            switch (round)
            {              
                case 1:                   
                    sprites[childPos].gameObject.SetActive(true);
                    // ResetAnswer on the piece's BlocksAnswer makes this slot its source position
                    // and turns dragging on, so a missed drop returns it here.
                    sprites[childPos].SendMessage("ResetAnswer", positions[1].position);
                    // The true argument snaps the tweened position to whole numbers.
                    sprites[childPos].transform.DOLocalMove(positions[1].position , ANIM_SPEED , true);

                    break;
                case 2:                  
                    sprites[childPos].gameObject.SetActive(true);
                    sprites[childPos].SendMessage("ResetAnswer", positions[2].position);
                    sprites[childPos].transform.DOLocalMove(positions[2].position , ANIM_SPEED , true);

                    // Picks the other of the first two pieces: childPos 1 gives 0 and childPos 0
                    // gives 1.
                    childPos = (childPos + 1) % 2;
                    sprites[childPos].gameObject.SetActive(true);
                    sprites[childPos].SendMessage("ResetAnswer", positions[3].position);
                    sprites[childPos].transform.DOLocalMove(positions[3].position , ANIM_SPEED , true);
                    break;
            }
        }

        #region ITargetListener implementation
		public void TargetReached (GameObject target, GameObject traveller)
		{		
            // The shadow, drawn black in NewGame, turns white to show its picture.
            target.GetComponent<SpriteRenderer>().color = Color.white;

			// Finds the record whose sprite is the shadow's sprite and plays its sound; the first
			// match wins and no sound plays if none matches.
			for (int i = 0; i < _loadedAssetProperties.Length; i++) {
				if (_loadedAssetProperties [i].sprite == target.GetComponent<SpriteRenderer> ().sprite) {
                    Talker.Instance.PlayAudio(_loadedAssetProperties[i].Sound);
					break;
				}
			}
            
            target.transform.DOPunchScale(Vector3.one * 0.1f, 0.2f, 10, 1);

            // The placed piece is hidden; MoveSprites shows it again only if it is chosen in the
            // next round.
            traveller.SetActive(false);
            SpriteRenderer sr = traveller.GetComponent<SpriteRenderer>();
            sr.sprite = ac.GetAsset<Sprite>(ac.GetRandomcSprite().spriteName);

            this.sparkle.Show(target.transform.position);

            Correct();
					
		}
        #endregion
       

        public override void Exit ()
        {
            ac.loaded -= this.Enter;
		
        }
        public override void Complete()
        {
		// Hides every piece before base Complete runs.
		for (int i = 0; i < sprites.Length; i++) {
                sprites[i].gameObject.SetActive(false);
            }
            base.Complete();
        }

        public override void NewGame()
        {
            base.NewGame();
            for (int i = 0; i < shadows.Length; i++)
            {                
                DataProperty tempProp = ac.GetRandomcSprite();
                if (_loadedAssetProperties[i] == null)
                {
                    _loadedAssetProperties[i] = new Asset();

                }
                 
                _loadedAssetProperties[i].Name = tempProp.objectName;
                _loadedAssetProperties[i].path = tempProp.spriteName;                
                _loadedAssetProperties[i].sprite = ac.GetAsset<Sprite> (tempProp.spriteName);
				_loadedAssetProperties[i].Sound = ac.GetAsset<AudioClip>(tempProp.audioName);

                shadows[i].color = Color.black;
                shadows[i].sprite = _loadedAssetProperties[i].sprite;
                shadows[i].SendMessage("EnableTarget");
            }

            // sprites[i] takes shadows[i], so there must be no more sprites than shadows.
            for (int i = 0; i < sprites.Length; i++)
            {
                sprites[i].sprite = shadows[i].sprite;				 
            }
				
            _round = 1;
            MoveSprites(_round);
        }


        /// <summary>
        /// _round counts from 1 and goes on once every piece of the round is placed; after round
        /// TOTAL_ROUNDS is passed, the Next button is hidden and Complete runs after 1.2 s.
        /// </summary>
        public override void Correct()
        {
            // Round 1 sets _piecesLeft to 1, so one Correct reaches 0 and _round becomes 2; round
            // 2 sets it to 2, so the first Correct returns early and the second makes _round 3,
            // which ends the game.
            if (--_piecesLeft > 0)
                return;
            if (++_round > TOTAL_ROUNDS) {
                next.SetActive (false); 
                Invoke ("Complete", 1.2f);
            } else {
                MoveSprites(_round);
            }
        }      
    }
}
