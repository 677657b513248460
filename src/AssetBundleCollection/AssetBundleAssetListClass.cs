/*
 * Keeps an inspector-filled table of asset bundle entries, each holding a name with application
 * and streaming paths for the bundle and its meta file. Entries are looked up by exact,
 * case-sensitive name, either one at a time or for a list of names.
 */
using UnityEngine;
using System.Collections.Generic;
namespace AssetBundleCollection
{
    [System.Serializable]
    public class AssetBundleFileDetail
    {
        public string name;
        public string applicationPath;
        public string streamingPath;
        public string applicationMetaPath;
        public string streamingMetaPath;
    }

    public class AssetBundleIndex : MonoBehaviour
    {
        /// <summary>
        /// Get file Details about the particular asset bundle
        /// </summary>
        public AssetBundleFileDetail GetFileDetails(string name)
        {
            // Linear scan: the first entry with a matching name wins, and the result is null when
            // none matches.
            for (int i = 0; i < assetBundles.Length; i++)
            {
                if (name == assetBundles[i].name)
                {
                    return assetBundles[i];
                }

            }
            return null;
        }

        /// <summary>
        /// Works in the order of the requested names, so results follow that order. An unknown name
        /// adds nothing, so the array can be shorter than names. A repeated name, or two entries
        /// sharing a name, adds repeated items.
        /// </summary>
        public AssetBundleFileDetail[] GetFileDetails(string[] names)
        {
            // get all the Asset Bundles name
            List<AssetBundleFileDetail> metas = new List<AssetBundleFileDetail>();
            for (int i = 0; i < names.Length; i++)
            {
                for (int j = 0; j < assetBundles.Length; j++)
                {
                    if (names[i] == assetBundles[j].name)
                    {
                        metas.Add(assetBundles[j]);
                    }
                }
            }
            return metas.ToArray();
        }

        public AssetBundleFileDetail[] assetBundles;
    }
}
