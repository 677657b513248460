using System.IO;
using UnityEngine;

namespace SongsActivity
{
    /// <summary>
    /// A song shipped with the app: its file is streamingAssetsPath/Songs/&lt;name&gt;.mp4, named
    /// after the song's GameObject, and it is ready when that file is there.
    /// </summary>
    public partial class Song
    {
        private const string SONGS_FOLDER = "Songs";

        public bool IsReady()
        {
            return File.Exists(GetPath());
        }

        public string GetPath()
        {
            return Application.streamingAssetsPath + Path.DirectorySeparatorChar + SONGS_FOLDER + Path.DirectorySeparatorChar + name + ".mp4";
        }
    }
}
