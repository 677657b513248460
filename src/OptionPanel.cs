/*
 * Controls the settings tray. Start matches three slider graphics to the saved sound, music and
 * auto-play settings, the toggles invert those saved values, and an animator integer named
 * PanelPos moves the tray.
 */
using UnityEngine;

public class OptionPanel : MonoBehaviour
{
    public Animator anim;
    /// <summary>
    /// Set by whichever OptionPanel wakes last; MainAppInput uses it to hide the tray before
    /// quitting.
    /// </summary>
    public static OptionPanel Instance;
    public ButtonSlider soundSlider;
    public ButtonSlider musicSlider;
    public ButtonSlider autoPlaySlider;

    public void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// The sliders are laid out on; each whose setting is saved off starts on its off sprites.
    /// </summary>
    void Start()
    {
        ShowSetting(soundSlider, UserSettings.Instance.GetSoundsVal());
        ShowSetting(musicSlider, UserSettings.Instance.GetBGMusicVal());
        ShowSetting(autoPlaySlider, UserSettings.Instance.GetAutoPlayVal());
    }

    static void ShowSetting(ButtonSlider slider, bool isOn)
    {
        if (isOn)
            return;
        slider.bg.SwapSprite();
        slider.button.SwapSprite();
    }

    public void ToggleSounds()
    {
        UserSettings.Instance.SetSoundsVal(!UserSettings.Instance.GetSoundsVal());
    }

    public void ToggleBGMusic()
    {
        UserSettings.Instance.SetBGMusicVal(!UserSettings.Instance.GetBGMusicVal());
    }

    public void ToggleAutoPlay()
    {
        UserSettings.Instance.SetAutoPlayVal(!UserSettings.Instance.GetAutoPlayVal());
    }

    public void TogglePanel()
    {
        print("xDDDD option");
        // Flips PanelPos between 0 and 1; from 3, set by ShowPanel, it goes to 0.
        anim.SetInteger("PanelPos", anim.GetInteger("PanelPos") == 0 ? 1 : 0);
    }
    public bool IsTrayOpen()
    {
        return anim.GetInteger("PanelPos") == 0;
    }
    public void ShowPanel()
    {
        anim.SetInteger("PanelPos", 3);
    }

    public void HidePanel()
    {
        // Only the value 0 counts as open, so a tray at 3 is left as it is.
        if(IsTrayOpen())
            anim.SetInteger("PanelPos", 1);
    }
}
