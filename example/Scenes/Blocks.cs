/*
 * Builds the Blocks scene: a camera, a GameBlocks object with its asset loader, a spawn point,
 * three positions and two piece and shadow pairs wired to each other. Each piece is an inactive
 * sprite with a 2D box collider and a BlocksAnswer pointing at its shadow, and each shadow holds a
 * Target naming that piece with the game object as listener.
 */
using BlocksGame;
using UnityEngine;
using static Example.Build;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Blocks: black shadows on the left, pieces sliding in from the right (Spawn) to the three
        /// positions; each shadow's Target tells the game when its own piece reaches it.
        /// </summary>
        public static void Blocks()
        {
            Camera();
            GameObject go = Go("GameBlocks");
            BlocksAssets assets = go.Add<BlocksAssets>();
            assets.folder = "Objects";
            assets.allDataList = PictureObjects(go);

            GameBlocks game = go.Add<GameBlocks>();
            // Index 0 is Spawn at x=10; Position1 to Position3 sit at x=4 with y 0, 2 and -2.
            game.positions = new Transform[4];
            game.positions[0] = Go("Spawn", go.transform, new Vector3(10, 0, 0)).transform;
            for (int i = 1; i < 4; i++)
                game.positions[i] = Go("Position" + i, go.transform, new Vector3(4, i == 1 ? 0 : i == 2 ? 2 : -2, 0)).transform;

            game.shadows = new SpriteRenderer[2];
            game.sprites = new SpriteRenderer[2];
            for (int i = 0; i < 2; i++)
            {
                SpriteRenderer piece = Renderer("Piece" + (i + 1), go.transform, null, new Vector3(10, 0, 0));
                piece.gameObject.Add<BoxCollider2D>();
                BlocksAnswer answer = piece.gameObject.Add<BlocksAnswer>();
                // Pieces start at the spawn x, inactive.
                piece.gameObject.SetActive(false);

                // Shadows sit on the left at y=2 for the first pair and y=-2 for the second.
                SpriteRenderer shadow = Renderer("Shadow" + (i + 1), go.transform, null, new Vector3(-4, i == 0 ? 2 : -2, 0));
                ABC.Target target = shadow.gameObject.Add<ABC.Target>();
                target.correct = piece.transform;
                target.listenerGO = go;
                answer.target = shadow.transform;

                game.shadows[i] = shadow;
                game.sprites[i] = piece;
            }

            GameParts(go);
        }
    }
}
