/*
 * Builds the songs scene around one ActivitySong and one Playlist, both on the "Songs" root.
 * ActivitySong gets two views: the playlist view, holding the big scrolling list of song tiles,
 * and the player view, holding the video player, the small list and the navigation. Each row of
 * SongList becomes one tile, and its position in the table sets the tile's place in the list. The
 * Home button, the panels' parent and the banner sit on the canvas itself, outside both views.
 */
using ABCSongsActivity;
using AdServers.GreedyGameAds;
using SongsActivity;
using UnityEngine;
using UnityEngine.UI;
using ZaltaRel.Ads.Properties;
using static Example.Build;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>The songs: identicalFileName (folder and file name on disk), title.</summary>
        static readonly string[,] SongList =
        {
            { "abc_song", "ABC Song" }, { "counting_song", "Counting Song" }, { "colours_song", "Colours Song" }
        };

        /// <summary>
        /// The Songs scene: the playlist of song tiles (download or play), the player with its
        /// controls and the small list beside it, the error panels' parent and the bottom ad.
        /// </summary>
        public static void Songs()
        {
            Transform ui = Canvas("SongsCanvas").transform;
            GameObject root = Ui("Songs", ui);
            ActivitySong activity = root.Add<ActivitySong>();
            Playlist playlist = root.Add<Playlist>();
            // The handler, reachability check and input objects are separate root objects; only
            // RhymeInput gets a link to the activity.
            Go("PlaylistHandler").Add<PlaylistHandler>();
            Go("InternetReachability").Add<InternetReachabilityVerifier>();
            Go("RhymeInput").Add<RhymeInput>().activity = activity;

            activity.home = Ui("PlaylistView", root.transform);
            SetVideoButtons big = VideoList(activity.home.transform, "BigList", ButtonType.Big);
            activity.playlistViewParent = big.panel;
            // GetLength(0) gives the number of rows, so three tiles, with i running from 0 to 2.
            for (int i = 0; i < SongList.GetLength(0); i++)
                SongTile(big.panel, SongList[i, 0], SongList[i, 1], i);
            Ui("hello_song", big.panel, new Vector2(800, 0)).Add<Song>();   // shipped: StreamingAssets/Songs/hello_song.mp4
            // The floating ad goes under the big list's tiles, at y -300.
            FloatingAd(big.panel, AdConstants.Ads.SONGS_TILE_C, new Vector2(0, -300));

            activity.player = Ui("PlayerView", root.transform);
            SongPlayer(activity.player.transform);
            SetVideoButtons small = VideoList(activity.player.transform, "SmallList", ButtonType.Small);
            activity.playerViewParent = small.panel;
            // The small list's animator has two states and one transition for each value of the
            // ShowVideos bool, running between them in opposite directions, so setting the bool
            // moves the list from one state to the other.
            playlist.bottomPlaylistView = small.gameObject.Add<Animator>()
                .AddState("Hidden", 0f).AddState("Shown", 0f)
                .AddTransition("ShowVideos", true, "Shown", "Hidden").AddTransition("ShowVideos", false, "Hidden", "Shown");
            playlist.navigationButtons = Ui("Navigation", activity.player.transform);
            Button("NextSong", playlist.navigationButtons.transform, playlist.Next, new Vector2(800, 0));

            // The Home button sits on the canvas, not in a view, so it stays when either view is
            // shown.
            Button("Home", ui, activity.HomeScreen, new Vector2(-860, 440));
            // "Panels" is added after both views, so UI sibling order draws anything placed under
            // it above them.
            playlist.panelParent = Ui("Panels", ui).transform;
            SceneAd(ui, AdType.Banner_Bottom);
        }

        /// <summary>
        /// Makes a scrolling list whose "Content" child is the panel that tiles go under; type
        /// tells SetVideoButtons whether this is the big or the small list.
        /// </summary>
        static SetVideoButtons VideoList(Transform parent, string name, ButtonType type)
        {
            GameObject go = Ui(name, parent);
            SetVideoButtons list = go.Add<SetVideoButtons>();
            list.type = type;
            list.scrollRect = go.Add<ScrollRect>();
            list.panel = Ui("Content", go.transform).GetComponent<RectTransform>();
            // Without this assignment the ScrollRect would have nothing to scroll.
            list.scrollRect.content = list.panel;
            return list;
        }

        /// <summary>A song tile: download badge, free-sticker badge, download progress, title; the first holds the helper hand.</summary>
        static void SongTile(Transform list, string id, string title, int i)
        {
            // x = 400 * i - 400 gives -400, 0 and 400 for the three songs, leaving 800 free for
            // hello_song.
            GameObject go = Ui(id, list, new Vector2(400 * i - 400, 0));
            go.Add<Image>().sprite = Sprite(id);
            VideoButton tile = go.Add<VideoButton>();
            go.Add<Button>().onClick.AddListener(tile.OnClickHandle);
            tile.identicalFileName = id;
            // The URL is the id between "/" and ".mp4", e.g. "/abc_song.mp4"; identicalFileName
            // keeps the plain id.
            tile.videoUrl = "/" + id + ".mp4";
            tile.download_btn = Image("Download", go.transform, "download").gameObject;
            tile.freeStickerObj = Image("Sticker", go.transform, "free_sticker").gameObject;
            tile.slider = Image("Progress", go.transform, "progress");
            Label("Title", go.transform, title, new Vector2(0, -150));
            // Only the first tile gets the helper hand.
            if (i == 0)
            {
                Helper2D helper = go.Add<Helper2D>();
                helper.helperTransform = Image("Hand", go.transform, "hand").rectTransform;
                // The hand starts inactive, and the tile's helper field points at the same object.
                helper.helperTransform.gameObject.SetActive(false);
                tile.helper = helper.helperTransform.gameObject;
            }
        }

        /// <summary>The video surface (tap: controls, double tap: full screen) and its controls.</summary>
        static void SongPlayer(Transform parent)
        {
            GameObject go = Ui("Player", parent, new Vector2(0, 100));
            go.Add<RawImage>();
            go.Add<MediaPlayerCtrl>();
            // The ScaleUp bool switches the player between its Normal and FullScreen states, one
            // transition for each value.
            go.Add<Animator>().AddState("Normal", 0f).AddState("FullScreen", 0f)
                .AddTransition("ScaleUp", true, "FullScreen", "Normal").AddTransition("ScaleUp", false, "Normal", "FullScreen");
            Player player = go.Add<Player>();
            player.playSprite = Sprite("play");
            player.pauseSprite = Sprite("pause");

            GameObject controls = Ui("Controls", go.transform);
            // The Show bool moves the controls between Hidden and Shown in the same way.
            player.controls = controls.Add<Animator>().AddState("Hidden", 0f).AddState("Shown", 0f)
                .AddTransition("Show", true, "Shown", "Hidden").AddTransition("Show", false, "Hidden", "Shown");
            Button playPause = Button("PlayPause", controls.transform, player.PlayPause, new Vector2(-700, -300));
            player.play_pause_image = playPause.GetComponent<Image>();
            // The button starts out showing the play sprite.
            player.play_pause_image.sprite = player.playSprite;
            player.slider = Ui("Seek", controls.transform, new Vector2(0, -300)).Add<Slider>();
            // The slider's new value is dropped; SliderValueChanged is called with no argument.
            player.slider.onValueChanged.AddListener(value => player.SliderValueChanged());
            Button("FullScreen", controls.transform, player.ToggleFullScreen, new Vector2(700, -300));
        }
    }
}
