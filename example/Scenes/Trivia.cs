/*
 * Builds the trivia scene: a GameTrivia on "TriviaGame", with the shared picture list, a heading,
 * three tappable pictures in a row and a hidden tick, each picture linked back to the game.
 */
using TriviaGame;
using UnityEngine;
using static Example.Build;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// The Trivia scene: "Find ..." over three tappable pictures, the green tick shown on the right one.
        /// </summary>
        public static void Trivia()
        {
            Camera();
            GameObject go = Go("TriviaGame");
            TriviaAssets assets = go.Add<TriviaAssets>();
            assets.folder = "Objects";
            assets.allDataList = PictureObjects(go);
            GameTrivia game = go.Add<GameTrivia>();
            // GameParts gives back the transform that the heading goes under.
            Transform ui = GameParts(go);
            game.heading = Label("Heading", ui, "", new Vector2(0, 400));
            game.findAudioClip = Clip("Find");
            game.sps = new SpriteRenderer[3];
            for (int i = 0; i < 3; i++)
            {
                // x = 4 * i - 4 places the pictures at -4, 0 and 4.
                game.sps[i] = Renderer("Picture" + (i + 1), null, null, new Vector3(4 * i - 4, -0.5f, 0));
                game.sps[i].gameObject.Add<BoxCollider>();
                // Each picture's TapReceiver points at the game.
                game.sps[i].gameObject.Add<TapReceiver>()._triviaManager = game;
            }
            game.greenTick = Renderer("GreenTick", null, "green_tick", new Vector3(0, 0, -0.1f));
            // The tick starts hidden, at z -0.1 so it sits in front of the pictures.
            game.greenTick.enabled = false;
        }
    }
}
