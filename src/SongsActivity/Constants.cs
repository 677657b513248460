/*
 * Holds the CDN prefix for song downloads. On the first Initialize only, it replaces the built-in
 * default with the remote setting, if that setting is non-empty.
 */
using UnityEngine;

namespace SongsActivity
{
    class Constants
    {
        static bool _initialized = false;
        public static string SONGS_CDN_PREFIX = "http://songs-cdn.example";
        public static void Initialize()
        {
            if (!_initialized)
            {
                var songsCdnPrefix = RemoteSettings.GetString("songs_cdn_prefix");
                if (!string.IsNullOrEmpty(songsCdnPrefix))
                {
                    SONGS_CDN_PREFIX = songsCdnPrefix;
                }
                _initialized = true;
            }
        }
    }
}
