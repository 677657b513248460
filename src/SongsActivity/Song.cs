/*
 * A plain song entry whose ISong index is its sibling position and whose ISong name is its
 * GameObject's name.
 */
using UnityEngine;

namespace SongsActivity
{
    public partial class Song : MonoBehaviour, ISong
    {

        #region ISong implementation

        public int index
        {
            get
            {
                return transform.GetSiblingIndex();
            }
        }

        string ISong.name
        {
            get
            {
                return this.name;
            }
        }

        #endregion






    }
}
