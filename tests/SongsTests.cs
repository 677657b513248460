using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>A fresh app with a song server on this machine.</summary>
    public abstract class SongsTest : GameTest
    {
        /// <summary>Serves files by path ("/" answers the reachability check); song requests wait while the gate is shut.</summary>
        protected sealed class Server : IDisposable
        {
            readonly HttpListener listener = new HttpListener();
            public readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]> { { "/", new byte[0] } };
            public readonly ManualResetEventSlim gate = new ManualResetEventSlim(true);
            public readonly string url;

            public Server()
            {
                // Port 0 lets the system pick a free port; the probe is stopped at once so
                // HttpListener can take that same port.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                // HttpListener prefixes must end in "/", and this one covers every path on the
                // server.
                listener.Prefixes.Add(url + "/");
                listener.Start();
                // Serving runs off the test thread, so the test can keep stepping frames while
                // requests are answered.
                Task.Run(Serve);
            }

            async Task Serve()
            {
                while (listener.IsListening)
                {
                    HttpListenerContext c;
                    // GetContextAsync throws once the listener is closed, and that ends the loop.
                    try { c = await listener.GetContextAsync(); } catch (Exception) { return; }
                    // Each request gets its own task, so a song request held at the gate never
                    // blocks the reachability check behind it.
                    _ = Task.Run(() =>
                    {
                        string path = c.Request.Url.AbsolutePath;
                        // "/" never waits, so the network can be verified while downloads are
                        // held. A shut gate holds a song request for at most 5 seconds, and then
                        // it is answered anyway.
                        if (path != "/") gate.Wait(5000);
                        // An unknown path gets a 404 with an empty body.
                        if (files.TryGetValue(path, out byte[] body)) c.Response.OutputStream.Write(body, 0, body.Length);
                        else c.Response.StatusCode = 404;
                        // Closing sends the response; without it the client keeps waiting for
                        // more.
                        c.Response.Close();
                    });
                }
            }

            /// <summary>
            /// Opening the gate first lets held requests finish now rather than after their
            /// 5-second wait; closing the listener then ends Serve.
            /// </summary>
            public void Dispose() { gate.Set(); listener.Close(); }
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own server and port.
        /// </summary>
        protected readonly Server server = new Server();

        /// <summary>The GreedyGame stand-in's switch, which a test may have turned off.</summary>
        protected SongsTest() => GreedyGame.Runtime.GreedyGameAgent.CampaignAvailable = true;

        public override void Dispose()
        {
            server.Dispose();
            base.Dispose();
        }

        /// <summary>Remote settings, read by the next launch.</summary>
        protected void Remote(string json)
        {
            // The data directory may not exist yet before the first launch.
            string file = Path.Combine(Directory.CreateDirectory(dataPath).FullName, "remote.json");
            File.WriteAllText(file, json);
            Environment.SetEnvironmentVariable("UNITY_REMOTE_SETTINGS", file);
        }

        /// <summary>The songs' CDN and the reachability check at the server.</summary>
        protected void Online(string more = "") => Remote("{" + more + "\"songs_cdn_prefix\":\"" + server.url + "\",\"reachability_url\":\"" + server.url + "/\"}");

        /// <summary>A movie header of that many seconds.</summary>
        protected static byte[] Mp4(int seconds)
        {
            // This is two boxes, each a 4-byte big-endian size and then a 4-letter type. "moov" is
            // 36 bytes and holds "mvhd", which is 28: an 8-byte header, 12 zero bytes, 4 for the
            // timescale and 4 for the duration.
            var b = new List<byte> { 0, 0, 0, 36, (byte)'m', (byte)'o', (byte)'o', (byte)'v', 0, 0, 0, 28, (byte)'m', (byte)'v', (byte)'h', (byte)'d' };
            b.AddRange(new byte[12]);
            b.AddRange(new byte[] { 0, 0, 3, 232 });   // timescale 1000
            // The duration is in timescale units and written big-endian, so 2 seconds gives 2000,
            // written as 0, 0, 7, 208.
            int d = seconds * 1000;
            b.AddRange(new[] { (byte)(d >> 24), (byte)(d >> 16), (byte)(d >> 8), (byte)d });
            return b.ToArray();
        }

        /// <summary>
        /// For "abc_song" this is dataPath/PlayLocalFolder/abc_song/abc_song.mp4.
        /// </summary>
        protected string SongFile(string id) => Path.Combine(dataPath, "PlayLocalFolder", id, id + ".mp4");

        protected void Downloaded(string id, int seconds)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(SongFile(id)));
            File.WriteAllBytes(SongFile(id), Mp4(seconds));
        }

        /// <summary>Runs frames while the machine's network answers (bounded).</summary>
        protected static void Until(Func<bool> done)
        {
            // This runs at most 250 rounds of a 20 ms sleep and one step, about 5 seconds. The
            // sleep gives the server threads time to answer.
            for (int i = 0; i < 250 && !done(); i++)
            {
                Thread.Sleep(20);
                EngineHost.Step();
            }
            // done is asked again here, so running out of rounds fails the test.
            Assert.True(done());
        }

        protected void EnterSongs()
        {
            Run("load Songs");
            // Clicks wait until the app has verified the network against the reachability URL.
            Until(() => InternetReachabilityVerifier.Instance.status == InternetReachabilityVerifier.Status.NetVerified);
        }

        protected static MediaPlayerCtrl Media => Find("Player").GetComponent<MediaPlayerCtrl>();

        protected static bool Active(string name) => Find(name) != null;
    }

    /// <summary>Songs and videos, downloaded from a server on this machine.</summary>
    public class SongsTests : SongsTest
    {
        [Fact]
        public void DownloadShowsProgressThenTheSongPlays()
        {
            server.files["/abc_song.mp4"] = Mp4(2);
            Online();
            Launch();
            EnterSongs();
            Assert.True(Active("abc_song/Download"));

            // A shut gate holds the download so that its in-progress state can be seen.
            server.gate.Reset();
            Assert.Contains("play Downloading", Run("click abc_song"));
            Assert.True(Active("abc_song/Progress"));
            Assert.False(Active("abc_song/Download"));

            server.gate.Set();
            Until(() => File.Exists(SongFile("abc_song")));
            Run("wait 1");
            Assert.Equal(Mp4(2), File.ReadAllBytes(SongFile("abc_song")));
            Assert.False(Active("abc_song/Progress"));
            Assert.Equal("successfully downloaded", Find("PopUp/Message").GetComponent<Text>().text);

            Run("click abc_song");
            Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING, Media.GetCurrentState());
        }

        [Fact]
        public void FailedDownloadRestoresTheBadgeAndNoConnectionAsksForIt()
        {
            // Nothing is served at "/abc_song.mp4" yet, so the server answers 404 and the download
            // fails.
            Online();
            Launch();
            EnterSongs();
            Run("click abc_song");
            Until(() => Active("abc_song/Download"));
            Assert.False(File.Exists(SongFile("abc_song")));
            Assert.Equal("No internet connection", Find("Error Panel/Body").GetComponent<Text>().text);
            Assert.Contains("play CloseClick", Run("click OK"));
            Assert.False(Active("Error Panel"));

            server.files["/abc_song.mp4"] = Mp4(2);
            Directory.CreateDirectory(Path.GetDirectoryName(SongFile("abc_song")));
            File.CreateSymbolicLink(SongFile("abc_song"), "/dev/full");   // the disk fills up while writing
            Run("click abc_song");
            Until(() => Active("abc_song/Download"));
            Assert.False(File.Exists(SongFile("abc_song")));

            // With no CDN and no reachability URL, the next launch has no network to verify.
            Remote("{}");
            Relaunch();
            Run("load Songs", "click abc_song");
            Assert.Equal("Please check your internet connection.", Find("PopUp/Message").GetComponent<Text>().text);
            Assert.True(Active("abc_song/Download"));

            // Two messages at once, and a second physics step before the animator moves on: one at a time still.
            Run("wait 2");
            PopUp.PopIn("successfully downloaded");
            PopUp.PopIn("Please check your internet connection.");
            // The two calls stand for two physics steps inside one animator cycle.
            Find("PopUp").GetComponent<PopUp>().FixedUpdate();
            Find("PopUp").GetComponent<PopUp>().FixedUpdate();
            Assert.Equal("successfully downloaded", Find("PopUp/Message").GetComponent<Text>().text);
            Run("wait 2");
            Assert.Equal("Please check your internet connection.", Find("PopUp/Message").GetComponent<Text>().text);
        }

        [Fact]
        public void PlayGoesToTheNextReadySongAndDoubleTapAndBackLeaveFullScreenPlayerScene()
        {
            Downloaded("abc_song", 1);
            Downloaded("colours_song", 10);
            Launch();
            Run("load Songs", "click abc_song");
            Assert.True(Active("Navigation"));
            Assert.True(Active("SmallList/Content/abc_song"));
            Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING, Media.GetCurrentState());

            // abc_song lasts 1 second; with autoplay on, it goes on to the next song instead of
            // ending.
            Run("wait 1");
            Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING, Media.GetCurrentState());
            Assert.InRange(Media.GetSeekBarValue(), 0.05f, 0.15f);
            Run("click NextSong");   // past the last downloaded song, the 2-second song shipped with the game
            Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING, Media.GetCurrentState());
            Assert.InRange(Media.GetSeekBarValue(), 0.2f, 0.3f);

            Run("dblclick Player");
            Assert.True(Find("Player").GetComponent<Animator>().GetBool("ScaleUp"));
            Assert.False(Active("Navigation"));
            Run("key Escape");
            Assert.False(Find("Player").GetComponent<Animator>().GetBool("ScaleUp"));
            Assert.True(Active("Navigation"));
            // A second press still held when the first tap's wait runs out is a double tap too.
            Example.ConsoleHost.Click(Find("Player"));
            // The press starts 0.1 s after the click and is let go 0.15 s later.
            EngineHost.Run(0.1f);
            ExecuteEvents.Execute(Find("Player"), null, ExecuteEvents.pointerDownHandler);
            EngineHost.Run(0.15f);
            ExecuteEvents.Execute(Find("Player"), null, ExecuteEvents.pointerUpHandler);
            Assert.True(Find("Player").GetComponent<Animator>().GetBool("ScaleUp"));
            // The first Escape leaves full screen and the second leaves the player.
            Run("key Escape", "key Escape");
            Assert.False(Active("Controls"));
            Assert.True(Active("BigList/Content/abc_song"));
            Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.STOPPED, Media.GetCurrentState());
            Run("key Escape");
            Assert.False(Active("Songs"));
            Assert.Equal("MainScene", SceneDelegates.Instance.GetCurrentSceneName());
        }

        [Fact]
        public void WithAutoplayOffASongStopsAtItsEnd()
        {
            Downloaded("abc_song", 1);
            Downloaded("colours_song", 10);
            Launch();
            // The slider click comes before Songs is loaded, so autoplay is already off for the
            // 1-second song played next.
            Run("click AutoplaySlider", "load Songs", "click abc_song", "wait 1");
            Assert.Equal(MediaPlayerCtrl.MEDIAPLAYER_STATE.END, Media.GetCurrentState());
            Assert.Equal("play", Find("PlayPause").GetComponent<Image>().sprite.name);
        }
    }
}
