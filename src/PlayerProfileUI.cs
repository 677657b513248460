/*
 * Drives a profile popup. Each time the main scene reports it has loaded, the popup fills locked
 * fields from ProfileManager's profile, shows the summed score of five games and picks an avatar
 * sprite by gender index. Edit mode unlocks the fields and keeps the save button enabled only
 * while name and age are both non-empty. UpdateDetails writes the fields back to the profile,
 * saves it and returns to read mode. SetUI reads userprofile, which is set in Start, so Start must
 * have run before MainScene fires.
 */
using UnityEngine.UI;
using UnityEngine;
using RENBEVIO.ABC.Profile;
using System;

public class PlayerProfileUI : MonoBehaviour
{
    // Animation
    public Animator profileAnim;

    // Status
    public Text score;

    // Editing
    public GameObject readmode;
    public GameObject editmode;
    public InputField name;
    public InputField age;
    public Dropdown gender;
    public Button saveButton;

    // Meta Details
    public Image profilePicture;
    public Image profileButton;
    public Sprite male;
    public Sprite female;
    public Sprite other;

    private GameObject profile;
    private Sprite avatar;
    private ProfileClass userprofile;
    private bool editMode = false;

    private void Awake()
    {
        // Registers the refresh on the scene-loaded delegate, so every MainScene invocation reruns
        // SetUI.
        SceneDelegates.Instance.MainScene += MainSceneLoaded;
    }

    // Use this for initialization
    void Start()
    {
      // The first child is the popup root that ShowProfile and HidePopup switch on and off.
      profile = transform.GetChild(0).gameObject;
      userprofile = ProfileManager.instance.profile;  
    }

    void MainSceneLoaded()
    {
         InitializeUI();
    }
    void InitializeUI()
    {

        SetUI();

    }
    void SetUI()
    {
        // In read mode the fields are shown but locked; SwitchToEditMode unlocks them.
        name.interactable = false;
        age.interactable = false;
        gender.interactable = false;
      

        name.text = userprofile.name;
        age.text = userprofile.age.ToString();
        // The dropdown index is the Gender value cast to int, so the option order must follow the
        // enum order.
        gender.value = (int)userprofile.gender;
        // The total is the sum of the block, memory, puzzle, trivia and wordplay scores.
        score.text = (ProfileManager.instance.block.score + 
                        ProfileManager.instance.memory.score + 
                        ProfileManager.instance.puzzle.score +
                        ProfileManager.instance.trivia.score +
                        ProfileManager.instance.wordplay.score).ToString();
        //--Set profile picture
         switch (gender.value)
         {
             // Indices 0, 1 and 2 select male, female and other for both images; any other index
             // leaves both sprites unchanged.
             case 0:
                 profilePicture.sprite = male;
                 profileButton.sprite = male;
                 break;
             case 1:
                 profilePicture.sprite = female;
                 profileButton.sprite = female;
                 break;
             case 2:
                 profilePicture.sprite = other;
                 profileButton.sprite = other;
                 break;
         }
    }
    public void ShowProfile()
    {
        profile.gameObject.SetActive(true);
        profileAnim.SetTrigger("Open");

    }
    public void HidePopup()
    {
        profile.gameObject.SetActive(false);
        // Closing while editing drops unsaved input, because SwitchToReadMode reloads the fields
        // from the profile.
        if (editMode)
            SwitchToReadMode();
    }

    /// <summary>
    /// This is the dropdown handler. In edit mode it previews the avatar for the chosen index, then
    /// rechecks the save button the same way ValueChanged does.
    /// </summary>
    public void GenderChanged()
    {
        if (editMode)
        {
             //--Set profile picture
             switch (gender.value)
             {
                 case 0:
                     profilePicture.sprite = male;
                     profileButton.sprite = male;
                     break;
                 case 1:
                     profilePicture.sprite = female;
                     profileButton.sprite = female;
                     break;
                 case 2:
                     profilePicture.sprite = other;
                     profileButton.sprite = other;
                     break;
             }
            //---Set save button
             if (saveButton.interactable)
             {
                 // The button flips only when its state must change: an enabled button turns off
                 // once either field is empty, and a disabled one turns on once both are filled.
                 if (string.IsNullOrEmpty(name.text) ||
                     string.IsNullOrEmpty(age.text) )
                     saveButton.interactable = false;
             }
             else
             {
                 if (!string.IsNullOrEmpty(name.text) &&
                     !string.IsNullOrEmpty(age.text) )
                     saveButton.interactable = true;
             }
        }
    }

    /// <summary>
    /// This is the input field handler. Outside edit mode it does nothing, so SetUI filling the
    /// fields leaves the save button alone.
    /// </summary>
    public void ValueChanged()
    {
        if (editMode)
        {
            //---Set save button
             if (saveButton.interactable)
             {
                 if (string.IsNullOrEmpty(name.text) ||
                     string.IsNullOrEmpty(age.text) )
                     saveButton.interactable = false;
             }
             else
             {
                 if (!string.IsNullOrEmpty(name.text) &&
                     !string.IsNullOrEmpty(age.text) )
                     saveButton.interactable = true;
             }
        }
    }

    public void SwitchToEditMode()
    {
        name.interactable = true;
        age.interactable = true;
        gender.interactable = true;

        readmode.SetActive(false);
        editmode.SetActive(true);
        // Save starts disabled. For example, clearing age and then typing "7" with a name present
        // enables it again through ValueChanged.
        saveButton.interactable = false;
        editMode = true;
    }
    public void SwitchToReadMode()
    {
        // SetUI runs first, reverting unsaved edits and locking the fields again.
        SetUI();
        readmode.SetActive(true);
        editmode.SetActive(false);
        editMode = false;
    }
    public void UpdateDetails()
    {
        // An empty name or age returns without saving anything.
        if (string.IsNullOrEmpty(name.text) ||
            string.IsNullOrEmpty(age.text) )
            return;
        
        saveButton.interactable = false;


        userprofile.name   = name.text;
        // int.Parse throws on text that is not an integer, such as "7a". In that case the name has
        // already been assigned and nothing is saved.
        userprofile.age   = int.Parse(age.text);
        // Parses the selected caption as an enum name, so each dropdown caption must spell a
        // Gender member exactly or Enum.Parse throws.
        userprofile.gender = (Gender)(Enum.Parse(typeof(Gender), gender.captionText.text));
        userprofile.Save();


        SwitchToReadMode();
        InitializeUI();
    }
}
