/*
 * Builds the profile part of the main scene and wires its buttons, fields and dropdown to the
 * handlers of one PlayerProfileUI on the "PlayerProfile" root. The panel starts hidden and in read
 * mode, so only the profile button shows when the scene opens.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// MainScene's player profile (PlayerProfileUI): the profile button and the panel (its first
        /// child) with the summed score, read and edit modes, name, age, gender and the picture.
        /// </summary>
        static partial void AddProfileParts(Transform canvas, MainButton buttons)
        {
            GameObject root = Ui("PlayerProfile", canvas);
            PlayerProfileUI ui = root.Add<PlayerProfileUI>();
            // The panel is created before the button and the sprites so that it stays the root's
            // first child, as the summary says.
            GameObject panel = Ui("ProfilePanel", root.transform);
            // The animator has a "Closed" and an "Open" state, joined by the "Open" transition;
            // PlayerProfileUI keeps it as profileAnim.
            ui.profileAnim = panel.Add<Animator>().AddState("Closed", 0f).AddState("Open", 0.5f).AddTransition("Open", null, "Open");
            ui.profileButton = Button("ProfileButton", root.transform, ui.ShowProfile, new Vector2(-660, 440)).GetComponent<Image>();
            ui.male = Sprite("male");
            ui.female = Sprite("female");
            ui.other = Sprite("other");

            Transform p = panel.transform;
            ui.profilePicture = Image("Picture", p, null, new Vector2(0, 250));
            ui.score = Label("Score", p, "", new Vector2(300, 250));
            // Name sits at y 100 and age at y 0 on the panel's centre line.
            ui.name = Field("Name", p, 100);
            ui.age = Field("Age", p, 0);
            // Both fields send their changes to the same ValueChanged; the new text is dropped.
            ui.name.onValueChanged.AddListener(text => ui.ValueChanged());
            ui.age.onValueChanged.AddListener(text => ui.ValueChanged());

            ui.gender = Ui("Gender", p, new Vector2(0, -100)).Add<Dropdown>();
            // The dropdown value is the index in this list: 0 Male, 1 Female, 2 Other.
            ui.gender.options = new List<Dropdown.OptionData> { new Dropdown.OptionData("Male"), new Dropdown.OptionData("Female"), new Dropdown.OptionData("Other") };
            ui.gender.captionText = Label("Caption", ui.gender.transform);
            ui.gender.onValueChanged.AddListener(value => ui.GenderChanged());

            ui.readmode = Ui("ReadMode", p);
            Button("Edit", ui.readmode.transform, ui.SwitchToEditMode, new Vector2(0, -300));
            ui.editmode = Ui("EditMode", p);
            ui.saveButton = Button("Save", ui.editmode.transform, ui.UpdateDetails, new Vector2(0, -300));
            // Edit mode is turned off, so the panel opens in read mode, where only the Edit button
            // shows.
            ui.editmode.SetActive(false);
            Button("Close", p, ui.HidePopup, new Vector2(400, 350));
            panel.SetActive(false);
        }

        /// <summary>
        /// Makes an InputField on a new UI object at x 0 and the given y under the parent.
        /// </summary>
        static InputField Field(string name, Transform parent, float y)
        {
            return Ui(name, parent, new Vector2(0, y)).Add<InputField>();
        }
    }
}
