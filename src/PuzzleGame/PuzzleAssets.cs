/*
 * Supplies random puzzle prefabs. LoadAssets appends the configured prefabNames to _allPrefabNames
 * and then calls PublishEvent in the same step. GetRandomAsset loads a GameObject under a random
 * name, falls back to the first name if that load yields null, and on any failure reports the
 * message to analytics and returns null, so callers receive null rather than an exception.
 */
using UnityEngine;
using System.Collections;
using RENBEVIO.Utilities;
using System.Collections.Generic;

namespace PuzzleGame {
    public class PuzzleAssets : GameAssets
    {
        public System.Collections.Generic.List<string> prefabNames;
        const int RANDOMIZER_CONSTANT = 5;
        int _randomizer;

        public RENBEVIO.Utilities.List<string> _allPrefabNames = new RENBEVIO.Utilities.List<string>(0);
        public override void Load ()
        {
            base.Load ();            
        }
		private void PopulatePrefabNameArray ()
		{
			LogToGUI.Log ("Increasing population " );
			_allPrefabNames.AddRange (prefabNames);
		}

        protected override IEnumerator LoadAssets()
        {
            PopulatePrefabNameArray();
            
            PublishEvent();
            yield return null ; 

        }        

        /// <summary>
        /// Gets random asset from loaded asset properties
        /// </summary>
        /// <returns>The asset.</returns>
        public GameObject GetRandomAsset()
        {
            // Failures are thrown so the catch below reports them; a failed fallback is reported
            // at the throw and again in the catch.
            try
            {
                if (_allPrefabNames == null || _allPrefabNames.Count == 0)
                    throw new System.Exception("Prefab list is empty");
              
                string assetName = _allPrefabNames.GetRandom();
                

                GameObject go = this.GetAsset<GameObject>(assetName);
                if (go == null)
                {
                    // Retries with the first entry, which fails again when the random pick was
                    // that entry.
                    assetName = _allPrefabNames[0];
                    go = this.GetAsset<GameObject>(assetName);
                    if (go == null)
                    {
                        AnalyticsScript.Instance.SendError("PuzzleAssets", "Failed to load asset " + assetName);
                        throw new System.Exception("Failed to load asset '" + assetName + "'.");
                    }
                    else
                        return go;
                }
                else
                    return go;
            }
            catch (System.Exception err)
            {
                AnalyticsScript.Instance.SendError("PuzzleAssets", err.Message);
                return null;
            }
        }
    }
}
