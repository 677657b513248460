/*
 * Builds the Classroom scene: an escape listener and an overlay canvas with the classroom
 * activity, its Numbers button, a floating ad and a hidden panel holding the number activity. That
 * activity gets ten number buttons, each a NumberItem with a count, a picture to count, a picture
 * size and a hidden highlight, plus ten CountingImage slots in a grid.
 */
using ClassroomActivity;
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>The spoken numbers "1" to "10" under Resources (also the dot sounds of JoinDots).</summary>
        const string NumbersFolder = "Numbers";

        /// <summary>
        /// The Classroom: the Numbers button opens SubActivityNumber on the abc panel (ten number buttons,
        /// ten pictures to count in a grid); Close or Back (EscapeListener) closes it, Back again goes home.
        /// </summary>
        public static void Classroom()
        {
            Camera();
            Go("EscapeListener").Add<EscapeListener>();
            Transform ui = Canvas("Canvas").transform;
            GameObject go = Ui("Classroom", ui);
            go.Add<GameAssets>().folder = NumbersFolder;
            ActivityClassroom classroom = go.Add<ActivityClassroom>();
            Button("Numbers", ui, classroom.OpenNumbers);
            FloatingAd(ui, AdServers.GreedyGameAds.AdConstants.Ads.CLASSROOM_TILE_C, new Vector2(400, 0));

            GameObject panel = Ui("AbcPanel", ui);
            Button("Close", panel.transform, classroom.CloseNumbers, new Vector2(860, 440));
            SubActivityNumber numbers = Ui("NumberActivity", panel.transform).Add<SubActivityNumber>();
            numbers.classroom = classroom;
            numbers.abcPanel = panel;
            numbers.buttonContainer = Ui("Buttons", numbers.transform, new Vector2(0, -400));
            numbers.imageContainer = Ui("Pictures", numbers.transform, new Vector2(0, 100));
            numbers.grid = numbers.imageContainer.Add<GridLayoutGroup>();
            classroom.numbers = numbers;

            // Five picture names are cycled, so 6 counts apples again and 10 counts eggs.
            string[] things = { "apple", "ball", "cat", "dog", "egg" };
            for (int n = 1; n <= 10; n++)
            {
                // Buttons lie 180 apart along x, from -810 for 1 to 810 for 10.
                Image button = Image(n.ToString(), numbers.buttonContainer.transform, "number", new Vector2(180 * n - 990, 0));
                Label("Label", button.transform, n.ToString());
                NumberItem item = button.gameObject.Add<NumberItem>();
                item.count = n;
                item.picture = Sprite(things[(n - 1) % things.Length]);
                // Larger counts get smaller pictures: 250 up to 3, 180 up to 6, 130 up to 10.
                item.size = n <= 3 ? 250f : n <= 6 ? 180f : 130f;
                item.highlight = Image("Highlight", button.transform, "highlight").gameObject;
                // Each highlight starts hidden.
                item.highlight.SetActive(false);

                CountingImage picture = Ui("Picture" + n, numbers.imageContainer.transform).Add<CountingImage>();
                picture.image = picture.gameObject.Add<Image>();
                picture.numberText = Label("Number", picture.transform);
            }
            // The panel is hidden last, after its contents are built, so the scene starts with it
            // closed.
            panel.SetActive(false);
        }
    }
}
