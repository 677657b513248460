using RENBEVIO.ABC.Profile;

namespace NSReward
{
    /// <summary>
    /// The sticker and gift files: the saved lists under persistentDataPath and the shipped lists
    /// under streamingAssetsPath. They are the profile's own sticker and gift files.
    /// </summary>
    public static class Constants
    {
        public static string stickers = ProfileConstants.stickerfile;
        public static string stickersStreaming = ProfileConstants.stickerjson;
        public static string gifts = ProfileConstants.giftfile;
        public static string giftsStreaming = ProfileConstants.giftjson;
    }
}
