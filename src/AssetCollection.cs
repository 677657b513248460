/*
 * Serves assets from an inspector array, either by exact path or at random from consecutive blocks
 * of five.
 */
using UnityEngine;

public class AssetCollection : MonoBehaviour {

	public Asset[] assets;
    private const int RANDOMIZER_CONSTANT = 5;
    private int _randomizer;

    public Asset GetRandomAsset()
    {
        // With 12 assets, calls draw from 0–4, then 5–9; the third call would need index 14, so it
        // wraps to block 0, and 10–11 are never drawn.
        if ((_randomizer + 1) * RANDOMIZER_CONSTANT > assets.Length)
            _randomizer = 0;

        int rand = Random.Range(_randomizer * RANDOMIZER_CONSTANT, (_randomizer + 1) * RANDOMIZER_CONSTANT);
        _randomizer += 1;
        return assets[rand];
    }

	public Asset GetAsset(string name)
	{
		for(int i = 0; i < assets.Length; i++)
		{
			if (name == assets[i].path)
			{
				return assets[i];
			}
		}

		LogToGUI.Log("Can't find " + name);

		return null;
	}
}
