/*
 * Holds a serializable town item record with id, name, price and ownership copied from a
 * TownObjectEntity, plus a sprite that is loaded from Resources on demand and kept out of
 * serialization.
 */
using System;
using UnityEngine;
using RENBEVIO.ABC.Profile;

namespace ABC.Town
{
    [Serializable] public class TownObject
    {
        public int id;
        public string name;
        public string filepath;
        public int price;
        public bool owned;

        [NonSerialized] public Sprite sprite;

        public TownObject()
        {
            
        }
        public TownObject(TownObjectEntity t)
        {
            id = t.id;
            name = t.name;
            price = t.price;
            owned = t.owned;
        }
        public void LoadSrite()
        {
            // An empty or null filepath leaves sprite as it was.
            if(!string.IsNullOrEmpty(filepath))
                sprite = Resources.Load<Sprite>(filepath);
        }
    }
}
