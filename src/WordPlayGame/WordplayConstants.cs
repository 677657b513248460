/*
 * Holds word play settings and an in-place shuffle.
 */
using UnityEngine;
using PuzzleGame;
using DG.Tweening;
using RENBEVIO.Utilities;

namespace WordPlayGame {
    public static class WordplayConstants {
        public static string alphabetSoundAssets = "/alphabetsounds";
        public static float targetDistance = 1f;

        public static T [] ShuffledArray<T>(T[] array){
            for (int i = 0, max = array.Length; i < max; i++)
            {
                T tmp = array[i];
                // Swaps each slot with a random one from i to the end; the exclusive bound keeps
                // max out while i itself stays possible, and the same array comes back.
                int randomIndex = Random.Range(i , max);
                array[i] = array[randomIndex];
                array[randomIndex] = tmp;                    
            }
            return array;
        }        
    }   
}
