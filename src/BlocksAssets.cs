using UnityEngine;
using System;

public class BlocksAssets : GameAssets {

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

    /// <summary>
    /// Same block-of-five sampling as AssetCollection, over allDataProperties. It needs at least 5
    /// entries. With 15 entries, calls draw from 0-4, then 5-9, then 10-14, then 0-4 again.
    /// </summary>
    public DataProperty GetRandomcSprite()
    {
        if ((_randomizer + 1) * RANDOMIZER_CONSTANT > allDataList.allDataProperties.Count)
            _randomizer = 0;

        int rand = UnityEngine.Random.Range(_randomizer * RANDOMIZER_CONSTANT, (_randomizer + 1) * RANDOMIZER_CONSTANT);
        _randomizer += 1;
        return allDataList.allDataProperties[rand];
    }
}
