/*
 * Builds the word play scene: one letter sound per alphabet letter, the object list, and the
 * shadow and letter prefabs that WordPlayManager copies under the Shadows and Letters parents.
 * Letters sit 3 units below the shadows.
 */
using System.Collections.Generic;
using UnityEngine;
using WordPlayGame;
using static Example.Build;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Word play: the name of an object (the Blocks objects) as a row of letter shadows (Shadows)
        /// and the shuffled coloured letters below them (Letters).
        /// </summary>
        public static void WordPlay()
        {
            Camera();
            GameObject go = Go("WordPlay");
            go.Add<GameAssets>().folder = "Objects";
            AlphabetAudioCollection alphabet = go.Add<AlphabetAudioCollection>();
            // Index 0 holds 'A' and index 25 holds 'Z', since the name is 'A' plus the index, e.g.
            // i = 2 gives "C".
            alphabet.sounds = new AudioClip[26];
            for (int i = 0; i < 26; i++)
                alphabet.sounds[i] = Clip(((char)('A' + i)).ToString(), 0.5f);

            WordPlayManager game = go.Add<WordPlayManager>();
            game.assetList = go.Add<AssetBundleAssetList>();
            game.assetList.allDataProperties = new List<DataProperty>();
            foreach (string name in new[] { "apple", "ball", "cat", "dog", "egg" })
                game.assetList.allDataProperties.Add(new DataProperty { objectName = name.ToUpper(), spriteName = name, audioName = name + "_sound" });
            game.shadowParent = Go("Shadows", go.transform).transform;
            game.lettersParent = Go("Letters", go.transform, new Vector3(0, -3, 0)).transform;
            game.letterColors = new[] { Color.red, Color.green, Color.blue, new Color(1f, 0.8f, 0f), new Color(0.6f, 0f, 0.8f) };

            // The shadow prefab: tilted by its sway clip until Solved stops the animator.
            GameObject shadow = EngineHost.CreatePrefab("Shadow");
            shadow.Add<SpriteRenderer>().sprite = Sprite("letter_shadow");
            shadow.Add<BoxCollider2D>();
            // The shadow is tilted 10 degrees about z.
            shadow.transform.localRotation = Quaternion.Euler(0, 0, 10);
            // The Sway state names itself in its fourth argument; the animator starts disabled.
            shadow.Add<Animator>().AddState("Sway", 1f, null, "Sway").enabled = false;
            // Each shadow and each letter shows its character in a TextMesh on a "Text" child.
            Go("Text", shadow.transform).Add<TextMesh>();
            game.shadowPrefab = shadow.Add<ShadowObject>();

            GameObject letter = EngineHost.CreatePrefab("Letter");
            letter.Add<SpriteRenderer>().sprite = Sprite("letter_block");
            letter.Add<BoxCollider2D>();
            Go("Text", letter.transform).Add<TextMesh>();
            // The letter prefab has no tilt and no animator, unlike the shadow.
            game.letterPrefab = letter.Add<ColoredObject>();

            GameParts(go);
        }
    }
}
