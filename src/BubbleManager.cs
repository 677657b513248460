/*
 * Makes a menu bubble that pulses in scale forever. On the first tap it plays a click and its own
 * clip and fades out its image. It then saves the main menu's scroll position, reports the choice
 * to analytics and changes to sceneName.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class BubbleManager : WorldObject
{
    public string sceneName;
    public bool autoFadeout;
    bool isloading;

    public override void Awake ()
    {
       

    }

	public virtual void Start ()
    {
       
        Vector3 startScale = transform.localScale;
        Vector3 endScale = startScale * 1.02f;
        // Scales to 1.02 times and back forever, and each bubble picks its own duration between
        // 0.4 and 0.7 seconds.
        GetComponent<RectTransform>().DOScale(endScale, UnityEngine.Random.Range(0.4f, 0.7f)).SetLoops(-1, LoopType.Yoyo);
    }

    public override void OnInteract()
    {
        
        // isloading is set on the first tap and never cleared here, so later taps are ignored.
        if (isloading)
            return;
        isloading = true;
        base.OnInteract();
        OtherAudioSources.Instance.PlayButtonClick();
         PlayCategoryAudio();

        GetComponent<Image>().DOFade(0f, 0.5f).OnComplete(() => { 
            DelayLoad(); 

        });
        
    }
    public void DelayLoad()
    {
        MainAppInput input = UserInput.Instance as MainAppInput;
        if (input != null)
        {
            input.SaveScrollPos();
        }

        AnalyticsScript.Instance.SendEvent("Activity", "Selected", sceneName);
        GameSceneChanger.Instance.ChangeScene(sceneName, autoFadeout);
    }
	void PlayCategoryAudio(){
		if (clip) {
			Talker.Instance.PlayAudio(clip);
		}
	}
}
