using AdServers.GreedyGameAds;
using MemoryGame;
using UnityEngine;
using static Example.Build;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// The Memory scene: GameMemory lays out pairs of MemoryTile copies of its tile prefab under itself.
        /// </summary>
        public static void Memory()
        {
            Camera();
            GameObject go = Go("MemoryGame");
            MemoryAssets assets = go.Add<MemoryAssets>();
            assets.folder = "Objects";
            assets.allDataList = PictureObjects(go);
            GameMemory game = go.Add<GameMemory>();
            game.tile = MemoryTilePrefab();
            game.tileScale = new[] { 1f, 0.9f, 0.8f, 0.7f, 0.65f, 0.6f, 0.55f, 0.5f, 0.45f };
            game.tileBackgrouds = new[] { Sprite("TileBack1"), Sprite("TileBack2"), Sprite("TileBack3") };
            GameParts(go);

            // The native unit beside the tiles, hidden until its texture comes.
            SpriteRenderer adSprite = Renderer("MemoryTileAd", null, null, new Vector3(7, -4, 0));
            adSprite.enabled = false;
            adSprite.gameObject.Add<NativeSprite>().ad = AdConstants.Ads.MEMORY_TILE_N;
        }

        /// <summary>The objects of the picture games (names of the pictures and sounds under Resources/Objects).</summary>
        static AssetBundleAssetList PictureObjects(GameObject go)
        {
            AssetBundleAssetList list = go.Add<AssetBundleAssetList>();
            list.allDataProperties = new System.Collections.Generic.List<DataProperty>();
            foreach (string name in new[] { "apple", "ball", "cat", "dog", "egg" })
                list.allDataProperties.Add(new DataProperty { objectName = name, spriteName = name, audioName = name + "_sound" });
            return list;
        }

        /// <summary>The tile: picture in front, the back face (Block), a collider to tap and its flip animations.</summary>
        static MemoryTile MemoryTilePrefab()
        {
            GameObject prefab = EngineHost.CreatePrefab("MemoryTile");
            prefab.Add<BoxCollider>();
            Animation anim = prefab.Add<Animation>();
            foreach (string clip in new[] { "RotateAnim", "ReverseRotateAnim", "EndAnim" })
                anim.AddClip(new AnimationClip { name = clip, length = 0.5f }, clip);
            MemoryTile tile = prefab.Add<MemoryTile>();
            tile.spriteRenderer = prefab.Add<SpriteRenderer>();
            prefab.Add<Block>().backface = Renderer("Back", prefab.transform, null, new Vector3(0, 0, -0.1f));
            return tile;
        }
    }
}
