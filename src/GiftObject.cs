/*
 * Runs a two-step gift reveal on a UI element. Initialize resets both flags and shows the gift.
 * The first click opens it, marks it unlocked and tells the parent reward. AcceptGift later hides
 * it and calls the reward's HideReward once the animation has played. The flags let each step run
 * only once per Initialize.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using RENBEVIO.ABC.Profile;

public class GiftObject : MonoBehaviour, IPointerClickHandler
{
    public Image giftImage; //Need to display image of gift here
    public Animator giftAnim;
    private bool giftAccepted;
    private Animator anim;
    public GameObject helper;
    private bool giftDone;
    private IReward reward;
    private SGift gift;
    private void Start()
    {
        reward = GetComponentInParent<IReward>();
    }

    public void Initialize(SGift gift)
    {
        this.gift = gift;
        giftAccepted = false;
        giftDone = false;
        giftImage.sprite = gift.image;
        giftImage.gameObject.SetActive(true);
        giftAnim.SetTrigger("Show Gift");
        helper.SetActive(true);
    }

    public void OnPointerClick(PointerEventData click)
    {
        if (!giftAccepted)
        {
            giftAnim.SetTrigger("Open Gift");
            gift.isUnlocked = true;
            helper.SetActive(false);
            reward.AcceptReward();
            // Invoke calls by method name, so renaming ShowHelper breaks this delayed call;
            // ShowHelper does nothing if AcceptGift ran within the two seconds.
            Invoke("ShowHelper", 2);
            giftAccepted = true;
        }
    }

    private void ShowHelper()
    {
        if (!giftDone)
        {
            helper.SetActive(true);
        }
    }

    public void AcceptGift()
    {
        if (!giftDone)
        {
            helper.SetActive(false);
            giftAnim.SetTrigger("Hide Gift");
            // The delay is the length of the layer-0 state playing at this moment, plus 0.2 s.
            Invoke("AcceptGiftAnimationComplete", giftAnim.GetCurrentAnimatorStateInfo(0).length + 0.2f);
            OtherAudioSources.Instance.PlaySwooshClick();
            giftDone = true;
        }
    }

    public void AcceptGiftAnimationComplete()
    {
        reward.HideReward();
    }
}
