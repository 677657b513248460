using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Example.Build;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Join the dots: JoinDotsActivityManager (puzzle list from Resources/JoinDots.json, pictures and
        /// sounds from Resources/Objects, the number clips as dot sounds) and JoinDotsNavigation, which puts
        /// one copy of the Puzzle prefab at a time in the scroll holder's content; the hand hint is above it.
        /// </summary>
        public static void JoinDots()
        {
            Camera();
            GameObject go = Go("JoinDots");
            go.Add<GameAssets>().folder = "Objects";
            JoinDotsActivityManager game = go.Add<JoinDotsActivityManager>();
            game.audioSource = Source(go);
            game.dotsAudioClip = new AudioClip[10];
            for (int i = 0; i < 10; i++)
                game.dotsAudioClip[i] = Resources.Load<AudioClip>(NumbersFolder + "/" + (i + 1));
            GameParts(go);

            Transform ui = Canvas("PuzzleCanvas").transform;
            JoinDotsNavigation nav = Go("Navigation").Add<JoinDotsNavigation>();
            game.PuzzleNavigation = nav;
            // A serialized list field: the scene holds it empty.
            nav._allPuzzles = new List<DotsPuzzleHolder>();
            nav.PuzzleHolder = Ui("PuzzleHolder", ui).Add<ScrollRect>();
            nav.PuzzleHolder.content = Ui("Content", nav.PuzzleHolder.transform).GetComponent<RectTransform>();
            nav.NextButton = Button("NextPuzzle", ui, null, new Vector2(700, 0));
            nav.PrevButton = Button("PrevPuzzle", ui, null, new Vector2(-700, 0));
            nav.HandImage = Image("Hand", ui, "hand");
            nav.DefaultHandSprite = nav.HandImage.sprite;
            nav.AltHandSprite = Sprite("hand_press");
            nav.PuzzlePrefab = PuzzlePrefab();

            nav.assetList = PictureObjects(go);
        }

        /// <summary>The puzzle: its picture, the parent of its dots and the inactive dot they copy.</summary>
        static GameObject PuzzlePrefab()
        {
            GameObject prefab = Prefab("Puzzle");
            PuzzleObject puzzle = prefab.Add<PuzzleObject>();
            puzzle.picture = Image("Picture", prefab.transform);
            puzzle.dotsParent = Ui("Dots", prefab.transform).GetComponent<RectTransform>();
            puzzle.dotPrefab = Image("Dot", prefab.transform, "dot");
            Label("Number", puzzle.dotPrefab.transform);
            puzzle.dotPrefab.gameObject.SetActive(false);
            puzzle.joinedDot = Sprite("dot_joined");
            return prefab;
        }
    }
}
