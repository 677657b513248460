/*
 * Persistent slide-in popup announcing a win: Open shows two side decorations and plays a win clip
 * whose name becomes the text. OpenAndGetInput also stores an answer callback and schedules
 * OnNext. OnRestart and OnNext report OPTION2 or OPTION1, then close. The last instance to Awake
 * becomes Instance; it survives scene loads and closes whenever any scene unloads.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class WinPopUp : SlidePopup {

    public GameObject radicalLeft;
    public GameObject radicalRight;

    public Text winText;

    private static WinPopUp _Instance;
    public static WinPopUp Instance
    {
        get
        {
            return _Instance;
        }
    }

    public override void Awake()
    {
        base.Awake();
        WinPopUp._Instance = this;
        DontDestroyOnLoad(this.gameObject);
        // Closes on every scene unload, so a popup left open does not carry into the next scene.
        SceneManager.sceneUnloaded += (arg0) => Close();
    }
    public override void Open(IPanelManager panelManager = null)
    {
        radicalLeft.SetActive(true);
        radicalRight.SetActive(true);
        AudioClip clip = Talker.Instance.PlayAndGetWinPopAudioClip();
        // The shown text is the clip's asset name.
        winText.text = clip.name;
        base.Open(panelManager);
    }

    /// <summary>
    /// Overwritten by each OpenAndGetInput call; when null, answers only close the popup.
    /// </summary>
    public System.Action<ButtonClickType> type;

    /// <summary>
    /// OnNext fires after haltTime seconds (2 by default) unless the player taps first, so the
    /// caller gets OPTION1 when nobody answers.
    /// </summary>
    public void OpenAndGetInput(System.Action<ButtonClickType> type = null)
    {
        this.type = type;
        Open();
        Invoke("OnNext",haltTime);

    }

    public float haltTime = 2f;

    public override IEnumerator RunPopupDestroy()
    {
        // The side decorations are hidden only after the base destroy coroutine has finished.
        yield return StartCoroutine(base.RunPopupDestroy());
        radicalLeft.SetActive(false);
        radicalRight.SetActive(false);
    }

    public void OnRestart()
    {
        // The first answer drops the OnNext still scheduled by OpenAndGetInput.
        CancelInvoke();
      if(type!=null)
            type.Invoke(ButtonClickType.OPTION2);
        Close();
    }

    public void OnNext()
    {
        CancelInvoke();
      if (type != null)
          type.Invoke(ButtonClickType.OPTION1);
        // Close runs after the callback, so the callback sees the popup still open.
        Close();
    }

    public override void Close()
    {
        base.Close();
    }
}
