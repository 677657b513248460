/*
 * Builds trivia records, loading each one's clip and sprite by name from the asset list.
 */
using UnityEngine;

namespace TriviaGame {
    public class TriviaAssets : GameAssets {

        const int RANDOMIZER_CONSTANT = 5 ;
        int _randomizer ;

        public AssetBundleAssetList  allDataList; 


        public TriviaData GetRandomObject ()
        {           

            // Calls read successive blocks of five entries, 0-4, 5-9 and so on, wrapping to block
            // 0 when the next block passes the count: with 12 entries the third call reads 0-4.
            if ((_randomizer +1) * RANDOMIZER_CONSTANT > allDataList.allDataProperties.Count) {
                _randomizer = 0 ; 
            }
            
            int dataIndex = Random.Range(_randomizer  * RANDOMIZER_CONSTANT, (_randomizer +1)* RANDOMIZER_CONSTANT);
            _randomizer++; 
            return new TriviaData { 
				audioClip = this.GetAsset<AudioClip> (allDataList.allDataProperties [dataIndex].audioName)
				, objectName = allDataList.allDataProperties [dataIndex].objectName 
				, sprite = this.GetAsset<Sprite> (allDataList.allDataProperties [dataIndex].spriteName) 
			};
        }
    }
}
