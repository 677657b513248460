/*
 * Returns the clip for a letter's first character: codes above 'Z' count from 'a' (97), others
 * from 'A' (65), so 'c' and 'C' both give index 2.
 */
using UnityEngine;

namespace WordPlayGame {
    public class AlphabetAudioCollection : MonoBehaviour
    {
        public AudioClip [] sounds ;

        public AudioClip GetAlphabetSound (string alphabet)
        {            
            //translate abcd as alphabet
            int val = alphabet[0];      

            int valAtZero = 97; 
            if (val <= 'Z')            
                valAtZero = 65; 

            int index = val - valAtZero;


            return sounds[index];
        }
    }
}
