using System.Collections.Generic;
using PuzzleGame;
using UnityEngine;
using static Example.Build;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Puzzle: the pictures are prefabs under Resources "Puzzles/NAME" (as asset files would hold
        /// them); the outline copy sits at MainSpriteSpawn on the left, the loose pieces spread to the
        /// spawn points on the right.
        /// </summary>
        public static void Puzzle()
        {
            Camera();
            GameObject go = Go("PuzzleManager");
            PuzzleAssets assets = go.Add<PuzzleAssets>();
            assets.folder = "Puzzles";
            assets.prefabNames = new List<string>();
            foreach (var (name, pieces) in new[] { ("Apple", 4), ("Ball", 2), ("Cat", 6) })
            {
                EngineHost.RegisterResource("Puzzles/" + name, PuzzlePrefab(name, pieces));
                assets.prefabNames.Add(name);
            }

            PuzzleManager game = go.Add<PuzzleManager>();
            game.parentTransform = Go("PuzzleParent").transform;
            game.MainSpriteSpawn = Go("MainSpriteSpawn", null, new Vector3(-4, 0, 0)).transform;
            game.spawnPoints = new Transform[6];
            for (int i = 0; i < 6; i++)
                game.spawnPoints[i] = Go("SpawnPoint" + (i + 1), null, new Vector3(3 + 3 * (i % 2), 3 - 3 * (i / 2), 0)).transform;
            game.puzzleSpreadSound = Clip("PuzzleSpread", 0.5f);
            GameParts(go);
        }

        /// <summary>
        /// A picture cut into pieces two wide: the root says the object's name, each piece is a dark
        /// sprite (the outline) with the AnswerScript that makes its copy a loose piece.
        /// </summary>
        static GameObject PuzzlePrefab(string name, int pieces)
        {
            GameObject root = EngineHost.CreatePrefab(name);
            root.Add<AudioClipHolder>().audioClip = Clip(name, 0.5f);
            int rows = (pieces + 1) / 2;
            for (int i = 0; i < pieces; i++)
            {
                Vector3 at = new Vector3((i % 2 - 0.5f) * 1.5f, ((rows - 1) / 2f - i / 2) * 1.5f, 0);
                SpriteRenderer piece = Renderer("Piece" + (i + 1), root.transform, name.ToLower() + "_" + (i + 1), at);
                piece.color = Color.black;
                piece.gameObject.Add<BoxCollider2D>();
                piece.gameObject.Add<AnswerScript>();
            }
            return root;
        }
    }
}
