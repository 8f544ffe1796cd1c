/*
 * Plays media windows end to end. Each test builds a WindowInfo, attaches it to a 160x120 window
 * in group 1 of the instance's canvas, and drives its renderer, recording each RendererEvent
 * message and each PlayOver as "Over" in a list. Pump keeps the message loop turning until a
 * condition holds or the time runs out, so renderer callbacks posted to the UI thread get to run.
 * Clips are made on demand with ffmpeg in a per-instance temp folder, and Dispose closes the
 * canvas and deletes that folder. xUnit builds a new instance for each test, so each test has its
 * own folder and canvas.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Renriria.LedStudio;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Video, stream, Flash, document, camera and disc windows, each added to a canvas as MainForm.OnAddWindow
    /// does and played through its renderer (libVLC for the media, the Flash stand-in, RtfPlayer for pages).
    /// </summary>
    public class MediaTests : IDisposable
    {
        /// <summary>
        /// The GUID in the name keeps leftover or parallel runs from sharing a folder.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "MediaTests" + Guid.NewGuid().ToString("N"));
        readonly LedCanvas canvas = new LedCanvas(1, "媒体");

        public MediaTests()
        {
            Directory.CreateDirectory(dir);
            canvas.Show();
            // Group 1 must exist before AddWindow places windows in it.
            canvas.AddGroup(1);
        }

        public void Dispose()
        {
            canvas.Close();
            Directory.Delete(dir, true);
        }

        WindowRenderer AddWindow(WindowInfo info, List<object> events)
        {
            // Each test calls this once, so the fixed window id 1 in group 1 is not reused on one
            // canvas.
            DisplayWindow window = canvas.AddWindow(1, 1, new Rectangle(0, 0, 160, 120));
            canvas.ShowGroup(1);
            WindowRenderer renderer = Util.CreateRendererForWindow(window, info);
            // The list is locked on every add and in Has, so events raised on another thread
            // cannot race the checks.
            renderer.RendererEvent += (c, p, w, e) => { lock (events) events.Add(e); };
            renderer.PlayOver += (c, p, w, e) => { lock (events) events.Add("Over"); };
            return renderer;
        }

        static bool Pump(Func<bool> until, int ms)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // The final call to until is returned, so a condition met just as time runs out still
            // counts.
            while (!until() && watch.ElapsedMilliseconds < ms)
            {
                // DoEvents lets timers and posted callbacks on this thread run while waiting.
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return until();
        }

        static bool Has(List<object> events, string name)
        {
            // An event matches either as the plain "Over" string or as a MediaRenderer.Message
            // whose Name is the one asked for.
            lock (events)
                return events.Any(e => e as string == name || (e as MediaRenderer.Message)?.Name == name);
        }

        string MakeClip()
        {
            string clip = Path.Combine(dir, "clip.mp4");
            // ffmpeg must be on PATH. The lavfi test source gives a 1 s, 25 fps, 160x120 clip, and
            // -y overwrites without a prompt.
            Process ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg",
                "-v error -y -f lavfi -i testsrc=size=160x120:rate=25 -t 1 -pix_fmt yuv420p \"" + clip + "\"") { UseShellExecute = false });
            ffmpeg.WaitForExit();
            return clip;
        }

        [Fact]
        public void VideoPlaysItsCountThenOverAndPreviewSendsTime()
        {
            var events = new List<object>();
            MediaInfo info = MediaInfo.Create();
            MediaInfo.VideoItem item = info.AddVideoItem(MakeClip());
            // PlayCount 2 plays the 1 s clip twice, so Over must not come before 1.5 s.
            item.PlayCount = 2;
            WindowRenderer renderer = AddWindow(info, events);
            Stopwatch watch = Stopwatch.StartNew();
            renderer.Play();
            Assert.True(Pump(() => Has(events, "Over"), 15000));
            Assert.True(watch.ElapsedMilliseconds > 1500, "a 1 s clip played twice");

            // The editor previews a stopped window; its panel gets the player's time.
            renderer.Stop();
            // The item itself goes as Param, and all three Messages must arrive within 10 s.
            renderer.OnCommand(new MediaRenderer.Command { Name = "Preview", Param = item });
            Assert.True(Pump(() => Has(events, "TimeChanged") && Has(events, "DurationChanged") && Has(events, "PositionChanged"), 10000));
            lock (events)
                Assert.Equal(1000L, events.OfType<MediaRenderer.Message>().First(m => m.Name == "DurationChanged").Param);
            renderer.Stop();
        }

        [Fact]
        public void StreamPlaysAnHttpUrlOfThisMachine()
        {
            byte[] clip = File.ReadAllBytes(MakeClip());
            // Binding port 0 lets the system pick a free port, which is read and then released for
            // HttpListener to bind.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            int served = 0;
            new Thread(() =>
            {
                try
                {
                    // Each request gets the whole clip. After 20 requests, or once Close makes
                    // GetContext throw, the thread ends quietly.
                    for (int i = 0; i < 20; i++)
                    {
                        HttpListenerContext context = listener.GetContext();
                        context.Response.ContentType = "video/mp4";
                        context.Response.OutputStream.Write(clip, 0, clip.Length);
                        context.Response.Close();
                        // Interlocked is used because the test thread polls served while this
                        // thread writes it.
                        Interlocked.Increment(ref served);
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();

            // The address typed into the window's 流媒体 panel.
            StreamMediaInfo info = StreamMediaInfo.Create();
            var panel = new StreamMediaPanel();
            panel.Initialize(1, 1, info);
            // The URL goes in through the panel's tbUrl box, so the panel must write it into info
            // before the renderer reads it.
            panel.Controls.Find("tbUrl", true).Single().Text = "http://127.0.0.1:" + port + "/live.mp4";
            WindowRenderer renderer = AddWindow(info, new List<object>());
            renderer.Play();
            Assert.True(Pump(() => served > 0, 10000));
            // A stream has no end, so the renderer reports itself as infinite while it plays.
            Assert.True(renderer.IsPlaying && renderer.IsInfinite);
            renderer.Stop();
            listener.Close();
        }

        [Fact]
        public void FlashPlaysItsFramesThenOverAndStopsWhenLooping()
        {
            // An SWF header: no frame size bits, 10 frames at 10 per second, then the End tag.
            string swf = Path.Combine(dir, "a.swf");
            File.WriteAllBytes(swf, new byte[] { (byte)'F', (byte)'W', (byte)'S', 6, 15, 0, 0, 0, 0, 0, 10, 10, 0, 0, 0 });
            var events = new List<object>();
            MediaInfo info = MediaInfo.Create();
            // With loop false, the movie ends after its frames.
            info.AddFlashItem(swf).loop = false;
            WindowRenderer renderer = AddWindow(info, events);
            Stopwatch watch = Stopwatch.StartNew();
            renderer.Play();
            Assert.True(Pump(() => Has(events, "Over"), 5000));
            // 10 frames at 10 per second take 1 s, and the 800 ms bound leaves room for timer
            // slack.
            Assert.True(watch.ElapsedMilliseconds >= 800, "10 frames at 10 fps");

            ((MediaInfo.FlashItem)info.GetItemByIndex(0)).loop = true;
            // Played again with loop on, it does not end. After 1.5 s the UnclickableFlash on the
            // window's panel must still be playing, and Stop must halt it.
            renderer.Play();
            DisplayPanel panel = canvas.GetWindow(1, 1).Panel;
            Pump(() => false, 1500);
            UnclickableFlash flash = panel.Controls.OfType<UnclickableFlash>().Single();
            Assert.True(flash.IsPlaying());
            renderer.Stop();
            Assert.False(flash.IsPlaying());
        }

        [Fact]
        public void DocumentWithoutOfficeGoesOnToTheRtfWhichPlaysToOver()
        {
            string doc = Path.Combine(dir, "a.doc");
            string rtf = Path.Combine(dir, "b.rtf");
            // The .doc holds plain text that yields no RTF, and the renderer must go on to the
            // next item rather than stop.
            File.WriteAllText(doc, "not for Mono");
            File.WriteAllText(rtf, @"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0\fs40 Hello\par}");
            var events = new List<object>();
            MediaInfo info = MediaInfo.Create();
            MediaInfo.WordItem docItem = info.AddWordItem(doc);
            MediaInfo.WordItem rtfItem = info.AddWordItem(rtf);
            // "无" is the name that WindowEffectManager turns into NoneEffect.
            rtfItem.EnterEffect = "无";
            WindowRenderer renderer = AddWindow(info, events);
            renderer.Play();
            Assert.True(Pump(() => Has(events, "Over"), 10000));
            // Both items are converted while playing: the .doc's Rtf stays empty, and the .rtf
            // file's text is loaded.
            Assert.Equal("", docItem.Rtf);
            Assert.Contains("Hello", rtfItem.Rtf);
        }

        [Fact]
        public void CameraAndDiscAddresses()
        {
            // Camera: the device names come from the DirectShowLib stand-in; a name not listed has no address.
            List<string> cameras = Util.GetVideoDevices();
            // A new camera window takes the first listed device, or an empty string when none is
            // listed.
            Assert.Equal(cameras.Count > 0 ? cameras[0] : "", VideoInputInfo.Create().VideoDevice);
            foreach (string camera in cameras)
                Assert.StartsWith("v4l2:///dev/video", VideoInputPlayer.GetMrl(camera, "none", new List<string>()));
            Assert.Null(VideoInputPlayer.GetMrl("no such camera", "none", new List<string>()));

            // Disc: the drive's content picks DVD, VCD or audio CD.
            string disc = Path.Combine(dir, "disc");
            Directory.CreateDirectory(disc);
            // An empty folder reads as an audio CD. Adding MPEGAV makes it a VCD, and VIDEO_TS
            // then takes precedence as a DVD, so the address goes from cdda to vcd to dvd.
            Assert.Equal("cdda://" + disc, VcdDvdPlayer.GetMrl(disc));
            Directory.CreateDirectory(Path.Combine(disc, "MPEGAV"));
            Assert.Equal("vcd://" + disc, VcdDvdPlayer.GetMrl(disc));
            Directory.CreateDirectory(Path.Combine(disc, "VIDEO_TS"));
            Assert.Equal("dvd://" + disc, VcdDvdPlayer.GetMrl(disc));

            // Without a drive the disc window is over and the show goes on.
            var events = new List<object>();
            // The default disc window names no drive here, so playing ends at once with Over.
            WindowRenderer renderer = AddWindow(VcdDvdInfo.Create(), events);
            renderer.Play();
            Assert.True(Pump(() => Has(events, "Over"), 5000));
        }
    }
}
