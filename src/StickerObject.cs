/*
 * Makes one sticker draggable inside a RewardSticker panel, building on Drag's handling.
 * Initialize binds an SSticker, its image and the camera settings, and moves an already unlocked
 * sticker under unlockedStickerParent with the component disabled. Dropping on a spot the reward
 * accepts unlocks the sticker, selects it and accepts the reward. A timed sequence then follows:
 * glow and animation, the glow hidden after the clip length plus 1.5 s, and the reward hidden 1 s
 * after that.
 */
using UnityEngine;
using RENBEVIO.ABC.Profile;
using NSReward;
using UnityEngine.UI;

public class StickerObject : Drag
{
    public Image image;
    public GameObject glow;
    public Transform unlockedStickerParent;
    private Animator anim; 
    private RewardObjectClass rsticker;
    private SSticker sticker;
    private RewardSticker reward;

	// Use this for initialization
	protected override void Start () 
    {
        anim = GetComponentInChildren<Animator>();
        reward = GetComponentInParent<RewardSticker>();
	}
	
    public void Initialize (SSticker sticker) 
    {
        sourceParent = transform;
        // Child 1 is the part that moves while dragging.
        dragable = transform.GetChild(1);
        image.sprite = sticker.image;
        this.sticker = sticker;
        viewingCamera = Camera.main;
        isScreenSpaceOverlay  = GetComponentInParent<Canvas>().renderMode == RenderMode.ScreenSpaceOverlay;
        if(sticker.isUnlocked)
        {
            sourceParent.SetParent(unlockedStickerParent);
            enabled = false;
        }
	}

     protected override void MoveBackToSource()
     {
        // Each frame covers a fraction of the remaining gap scaled by speed, then snaps into the
        // source once within 0.01 units. For example, speed 10 at 60 fps closes about a sixth of
        // the gap per frame.
        dragable.position = Vector3.Lerp(dragable.position, sourceParent.position, Time.deltaTime * speed ); 
        if(Vector3.Distance(dragable.position, sourceParent.position) < 0.01f)                                          
        {                                                                                               
            dragable.SetParent(sourceParent);                                                           
            dragable.localScale = sourceScale;                                                            
            dragable.localPosition = Vector3.zero;                                                      
            backToSource = false;                                                                       
        }         
     }
     protected  override bool CanDrag ()                                                            
     {                                                                                                   
         // Dragging stops once the panel's reward is accepted, so only one sticker can be placed
         // per presentation.
         return !reward.rewardAccepted;                                                              
     }                                                                                                   
     protected override void Drop()                                                                 
     {
         base.Drop();
         if(reward.ShallDrop(dragable.position))
         {
             sticker.isUnlocked = true;
             sourceParent.SetParent(unlockedStickerParent);
             // Sibling index 0 puts the newly unlocked sticker first among the unlocked ones.
             sourceParent.SetSiblingIndex(0);
             reward.SelectSticker(sticker);
             reward.AcceptReward();
             AcceptSticker();
         }     
     }

     private void AcceptSticker()
     {
        glow.SetActive(true);
        image.rectTransform.sizeDelta*= 2;
        anim.SetTrigger("Play");
        // Waits for the length of layer 0's current state plus 1.5 s before hiding the glow.
        Invoke("HideGlow", anim.GetCurrentAnimatorStateInfo(0).length + 1.5f);
     }
     private void HideGlow()
     {
        glow.SetActive(false);
        Invoke("AcceptStickerAnimationComplete", 1f);
     }
     private void AcceptStickerAnimationComplete()
     {
        reward.HideReward();
     }

     void OnDestroy()
     {
         Destroy(dragable.gameObject);
         Destroy(image.gameObject);
     }
}
