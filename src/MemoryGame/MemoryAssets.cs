using UnityEngine;
using System;
using MemoryGame;

namespace MemoryGame
{
    public class MemoryAssets : GameAssets
    {

        /// <summary>
        /// This is used to attack the sprite and audio in order and once every dataset is completed 
        /// it will shuffle the data
        /// </summary>
        private const int RANDOMIZER_CONSTANT = 5;
        private int _randomizer;

        public AssetBundleAssetList allDataList;

        public override void Load()
        {
            base.Load();
        }

        public Sprite GetRandomcSprite()
        {
            if ((_randomizer + 1) * RANDOMIZER_CONSTANT > allDataList.allDataProperties.Count)
                _randomizer = 0;

            int rand = UnityEngine.Random.Range(_randomizer * RANDOMIZER_CONSTANT, (_randomizer + 1) * RANDOMIZER_CONSTANT);
            _randomizer += 1;
            return GetAsset<Sprite>(allDataList.allDataProperties[rand].spriteName);
        }

    }
}
