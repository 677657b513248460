/*
 * A serializable SReward subtype with no extra members, giving sticker lists their own element
 * type.
 */
using System;
using UnityEngine;

namespace RENBEVIO.ABC.Profile
{
    [Serializable] public class SSticker : SReward
    {
        
        public SSticker()
        {
        }
    }
}
