using UnityEngine;

public class OptionPanel : MonoBehaviour
{
    public Animator anim;
    public static OptionPanel Instance;

    public void Awake()
    {
        Instance = this;
    }

    void Start()
    {

    }

    /// <summary>
    /// Switches the panel between state 0, the open tray, and state 1.
    /// </summary>
    public void TogglePanel()
    {
        print("xDDDD option");
        anim.SetInteger("PanelPos", anim.GetInteger("PanelPos") == 0 ? 1 : 0);
    }
    public bool IsTrayOpen()
    {
        return anim.GetInteger("PanelPos") == 0;
    }
    public void ShowPanel()
    {
        // State 3 is separate from the 0/1 toggle.
        anim.SetInteger("PanelPos", 3);
    }

    public void HidePanel()
    {
        if(IsTrayOpen())
            anim.SetInteger("PanelPos", 1);
    }
}
