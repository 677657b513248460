using System.Collections.Generic;
using UnityEngine;
using RENBEVIO.ABC.Profile;

namespace ABC.Town
{
    /// <summary>
    /// The town's props and which of them are owned. They come from the saved town file when there
    /// is one, else from the shipped list, whose ids run from 1 in order.
    /// </summary>
    public class TownClass
    {
        /// <summary>
        /// Resources folder of the prop images, one named by each prop's id.
        /// </summary>
        private const string PROP_SPRITES = "TownProps/";

        public static TownClass instance = new TownClass();

        public List<TownObject> props = new List<TownObject>();

        /// <summary>
        /// Reloads the props each time the town opens, so the owned flags are the saved ones.
        /// </summary>
        public void Initialize()
        {
            props.Clear();
            TownObject[] saved;
            if (BinaryUtils.LoadList(Application.persistentDataPath + ProfileConstants.townfile, out saved))
            {
                props.AddRange(saved);
            }
            else
            {
                WWW reader = new WWW(Application.streamingAssetsPath + ProfileConstants.townjson);
                while (!reader.isDone) { }
                TownObjects shipped = JsonUtility.FromJson<TownObjects>(reader.text);
                foreach (TownObjectEntity entity in shipped.objectList)
                {
                    TownObject prop = new TownObject(entity);
                    prop.filepath = PROP_SPRITES + entity.id;
                    props.Add(prop);
                }
            }
            foreach (TownObject prop in props)
            {
                prop.LoadSrite();
            }
        }

        public bool Save()
        {
            return BinaryUtils.SaveList(Application.persistentDataPath + ProfileConstants.townfile, props.ToArray());
        }
    }
}
