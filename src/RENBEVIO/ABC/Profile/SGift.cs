/*
 * A serializable SReward subtype with no extra members, giving gift lists their own element type.
 */
using System;
using UnityEngine;

namespace RENBEVIO.ABC.Profile
{
    [Serializable] public class SGift : SReward
    {
        
        public SGift()
        {
        }
    }
}
