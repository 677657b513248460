/*
 * Plain record of one trivia object: name, spoken clip and sprite.
 */
using UnityEngine;

namespace TriviaGame {
    public class TriviaData  {

        public string objectName ;
        public AudioClip audioClip ;
        public Sprite sprite ; 
    }

}
