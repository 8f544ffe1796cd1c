/*
 * Plays each window kind through Util.CreateRendererForWindow on a small window of a new canvas
 * and judges the result by what is drawn. Snapshot samples the panel image, PlaysToOver collects
 * every colour seen until PlayOver, and Pump keeps the message loop going in between. Other tests
 * call the static helpers behind the renderers directly, namely effect lookup, page splitting, and
 * clock time and text, and check them against worked numbers. The music test tells which generated
 * WAV track is open by reading /proc/self/fd through libc readlink, so it needs Linux.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Renriria.LedStudio;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Windows of each kind played on a canvas as the program plays them (Util.CreateRendererForWindow),
    /// and the rules the renderers and players rest on.
    /// </summary>
    public class PlayerTests
    {
        static DisplayWindow NewWindow(int width, int height)
        {
            // Each window gets its own canvas with group 1, so windows from different tests share
            // nothing.
            var canvas = new LedCanvas(1, "画布");
            canvas.AddGroup(1);
            var window = canvas.AddWindow(1, 1, new Rectangle(0, 0, width, height));
            window.Show();
            return window;
        }

        /// <summary>
        /// The deadline is wall-clock time in seconds, and the last until() call decides the
        /// result.
        /// </summary>
        static bool Pump(Func<bool> until, double seconds)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return until();
        }

        /// <summary>
        /// The panel as drawn, every other pixel.
        /// </summary>
        static int[] Snapshot(DisplayWindow window)
        {
            using (var bmp = window.Panel.GetImage())
            {
                var pixels = new List<int>();
                // Sampling every second pixel in each direction quarters the work: a 120x60 panel
                // gives 60 x 30 = 1800 values.
                for (int x = 0; x < bmp.Width; x += 2)
                    for (int y = 0; y < bmp.Height; y += 2)
                        pixels.Add(bmp.GetPixel(x, y).ToArgb());
                return pixels.ToArray();
            }
        }

        static int ColourCount(DisplayWindow window)
        {
            // More than one distinct colour shows that something besides a single fill has been
            // drawn.
            return Snapshot(window).Distinct().Count();
        }

        /// <summary>
        /// Plays the window until PlayOver, which must come within the time; returns every colour
        /// drawn on the way.
        /// </summary>
        static HashSet<int> PlaysToOver(WindowInfo info, double seconds)
        {
            var window = NewWindow(120, 60);
            var renderer = Util.CreateRendererForWindow(window, info);
            bool over = false;
            var seen = new HashSet<int>();
            // The anonymous delegate ignores the event's arguments and only sets the flag.
            renderer.PlayOver += delegate { over = true; };
            renderer.Play();
            // Colours are collected on every poll, so short frames in the middle of an effect are
            // caught, and the assert fails if PlayOver has not come by the deadline.
            Assert.True(Pump(() => { seen.UnionWith(Snapshot(window)); return over; }, seconds));
            window.Close();
            return seen;
        }

        /// <summary>
        /// RichTextRenderer hands its pages to RtfPlayer this way (CreateRtfPlayer); its own RTF drawing
        /// needs the Windows rich edit control, so here the pages are drawn directly.
        /// </summary>
        [Fact]
        public void RtfPlayerShowsEachPageThenEnds()
        {
            var window = NewWindow(120, 60);
            var pages = new[] { Color.Red, Color.Lime }.Select(c =>
            {
                var page = new Bitmap(120, 60);
                using (var g = Graphics.FromImage(page)) g.Clear(c);
                return page;
            }).ToList();
            IRtfPlayer player = new RtfPlayer();
            // Two solid pages, red then lime, are played with the effect name "随机" and both timing
            // values at 0.2.
            player.Initialize(window.Panel, pages, "随机", 0.2f, 0.2f);
            bool over = false;
            var seen = new HashSet<int>();
            player.Over += () => over = true;
            player.Play();
            // Both colours must appear before Over, which shows that each page was drawn.
            Assert.True(Pump(() => { seen.UnionWith(Snapshot(window)); return over; }, 5));
            Assert.Contains(Color.Red.ToArgb(), seen);
            Assert.Contains(Color.Lime.ToArgb(), seen);
            // Destroy releases the player before its window closes.
            player.Destroy();
            window.Close();
        }

        [Fact]
        public void TableWindowShowsBothTablesThenEnds()
        {
            var info = TableInfo.Create();
            foreach (var effect in new[] { "无", "上覆盖" })
            {
                // Two 2x2 tables, one with "无" and one with "上覆盖", each entering and staying for
                // 0.2 s, so both can finish well inside 10 s.
                var item = info.AddTableItem(effect, 2, 2);
                item.Title = "表" + effect;
                item.EnterEffect = effect;
                item.EnterTime = 0.2f;
                item.StayTime = 0.2f;
            }
            // White must be drawn somewhere across the two tables.
            Assert.Contains(Color.White.ToArgb(), PlaysToOver(info, 10));
        }

        [Fact]
        public void FileWindowPlaysImageThenTextThenEnds()
        {
            string image = Path.GetTempFileName(), text = Path.GetTempFileName();
            using (var bmp = new Bitmap(8, 8))
            {
                using (var g = Graphics.FromImage(bmp)) g.Clear(Color.Red);
                bmp.Save(image, System.Drawing.Imaging.ImageFormat.Png);
            }
            // The five lines are written as GB2312 bytes rather than UTF-8.
            File.WriteAllText(text, "第一行\n第二行\n第三行\n第四行\n第五行", Encoding.GetEncoding("gb2312"));
            var info = MediaInfo.Create();
            var picture = info.AddImageItem(image);
            // The chained assignment sets all three times to 0.2 s.
            picture.EnterTime = picture.LeaveTime = picture.StayTime = 0.2f;
            var txt = info.AddTXTItem(text);
            txt.EnterTime = txt.StayTime = 0.2f;
            txt.EnterEffect = "中心放大";
            txt.font = new Font(FontFamily.GenericSansSerif, 24, FontStyle.Bold);
            // Red can only come from the image item, and white must also appear while the text
            // plays.
            var seen = PlaysToOver(info, 10);
            Assert.Contains(Color.Red.ToArgb(), seen);
            Assert.Contains(Color.White.ToArgb(), seen);
        }

        [Fact]
        public void StaticTextAndClocksDrawAndNeverEnd()
        {
            var clock = DateTimeInfo.Create();
            var analogue = DateTimeInfo.Create();
            analogue.TimeStyle = "模拟时钟";
            // Three windows: static text, the default clock, and a clock with TimeStyle "模拟时钟".
            foreach (WindowInfo info in new WindowInfo[] { StaticTextInfo.Create(), clock, analogue })
            {
                var window = NewWindow(160, 120);
                var renderer = Util.CreateRendererForWindow(window, info);
                renderer.Play();
                // These windows never end, so IsInfinite must be true and no PlayOver is awaited.
                // The only check is that more than one colour shows within 3 s, with the title
                // naming the window that failed.
                Assert.True(renderer.IsInfinite);
                Assert.True(Pump(() => ColourCount(window) > 1, 3), info.Title);
                window.Close();
            }
        }

        [Fact]
        public void ClockRunsSecondByTheSecond()
        {
            var info = DateTimeInfo.Create();
            info.TimeStyle = "模拟时钟";
            var window = NewWindow(100, 100);
            Util.CreateRendererForWindow(window, info).Play();
            // The reference snapshot is taken 0.3 s in, once drawing has begun, and the face must
            // change within 3 s, which a once-a-second redraw does.
            Pump(() => false, 0.3);
            var first = Snapshot(window);
            var changed = Pump(() => !Snapshot(window).SequenceEqual(first), 3);
            window.Close();
            Assert.True(changed);
        }

        [Fact]
        public void EffectNamesLookUpTheirEffects()
        {
            string[] names = WindowEffectManager.GetEffectNames();
            // The list leaves out "无" and "随机", which CreateEffect handles on its own: "无" and any
            // unknown name give NoneEffect, and "随机" gives one of the listed effects.
            Assert.DoesNotContain("无", names);
            Assert.DoesNotContain("随机", names);
            var types = names.Select(n => WindowEffectManager.CreateEffect(n).GetType()).ToList();
            // Distinct names must map to distinct effect types.
            Assert.Equal(names.Length, types.Distinct().Count());
            Assert.DoesNotContain(typeof(NoneEffect), types);
            Assert.IsType<NoneEffect>(WindowEffectManager.CreateEffect("无"));
            Assert.IsType<NoneEffect>(WindowEffectManager.CreateEffect("没有这个特技"));
            // 40 draws of "随机" must all be listed types and must include at least two different
            // ones.
            var random = Enumerable.Range(0, 40).Select(i => WindowEffectManager.CreateEffect("随机").GetType()).ToList();
            Assert.All(random, t => Assert.Contains(t, types));
            Assert.True(random.Distinct().Count() > 1);

            // ResizeImage does not keep the aspect ratio: 10x20 becomes exactly 30x7.
            using (var bmp = new Bitmap(10, 20))
            using (var resized = WindowEffectManager.ResizeImage(bmp, 30, 7))
                Assert.Equal(new Size(30, 7), resized.Size);
        }

        [Fact]
        public void PagesSplitByHeightAndTextByWholeLines()
        {
            // A 250 px tall image cut at 100 per page gives 100, 100 and a last page of 50.
            using (var tall = new Bitmap(10, 250))
                Assert.Equal(new[] { 100, 100, 50 }, Util.SplitImage(tall, 100).Select(p => p.Height));

            var font = new Font(FontFamily.GenericSansSerif, 10);
            // line is the font height rounded up, so a page of line*2+1 holds exactly two lines.
            int line = (int)Math.Ceiling(font.GetHeight());
            // Two lines fit a page, so five lines take three pages, and spacing of a whole line
            // leaves one line a page.
            Assert.Equal(3, TXTPlayer.GetPages("1\n2\n3\n4\n5", font, Color.White, 0, new Size(200, line * 2 + 1), Color.Black).Count);
            // With spacing of one line, the first line ends at line and the spacing runs to
            // 2*line, so a second line would end at 3*line, past 2*line+1.
            Assert.Equal(5, TXTPlayer.GetPages("1\n2\n3\n4\n5", font, Color.White, line, new Size(200, line * 2 + 1), Color.Black).Count);
            // A line twice as wide as the page wraps onto a second line, here a second page.
            int width;
            using (var g = Graphics.FromImage(new Bitmap(1, 1)))
                width = (int)g.MeasureString("字字", font, PointF.Empty, StringFormat.GenericTypographic).Width + 1;
            // The width fits two characters plus one pixel, so four characters wrap to two lines,
            // and a page of height line+1 holds one line each, giving two pages.
            Assert.Equal(2, TXTPlayer.GetPages("字字字字", font, Color.White, 0, new Size(width, line + 1), Color.Black).Count);
            // Empty text still gives one page, not none.
            Assert.Single(TXTPlayer.GetPages("", font, Color.White, 0, new Size(60, 20), Color.Black));
        }

        [Fact]
        public void ClockOffsetsAndDigitalText()
        {
            var info = DateTimeInfo.Create();
            var now = new DateTime(2024, 2, 10, 13, 5, 9);
            // With no offsets, the clock time is the given time.
            Assert.Equal(now, DateTimeRenderer.GetClockTime(info, now));
            info.DiffDay = 1;
            info.DiffTime = new DateTime(1753, 1, 1, 2, 30, 0);
            // DiffDay 1 and DiffTime's time of day 2:30 add 24 + 2.5 = 26.5 hours, and DiffTime's
            // date part plays no part.
            Assert.Equal(now.AddHours(26.5), DateTimeRenderer.GetClockTime(info, now));
            info.preTime = false;
            // preTime false turns the same offset into a subtraction.
            Assert.Equal(now.AddHours(-26.5), DateTimeRenderer.GetClockTime(info, now));

            var item = DateTimeInfo.NumberTimeItem.Create();
            // The default digital item gives a single line, and the hour stays 13 alongside the
            // half-day word.
            Assert.Equal(new[] { "2024年02月10日 星期六 下午 13:05:09" }, DateTimeRenderer.GetClockLines(item, now));
            item.HourStyle = item.YearStyle = item.Multi = true;
            item.bHalfADay = item.bSecond = false;
            item.bChineseYear = item.bChineseMonth = item.bChineseDay = true;
            // Multi splits the text into lines. YearStyle gives the two-digit year, HourStyle
            // turns hour 13 into 01, dropping bSecond removes the seconds, and the bChinese flags
            // add the second line.
            Assert.Equal(new[] { "24年02月10日", "甲辰年正月初一", "星期六", "01:05" }, DateTimeRenderer.GetClockLines(item, now));
        }

        [Fact]
        public void NoticeScrollsBySpeedSignAndHidesAfterItsLoops()
        {
            var canvas = new LedCanvas(1, "画布");
            foreach (int speed in new[] { 400, -400 })
            {
                var info = NoticeInfo.Create();
                info.Text = "通知";
                // A positive speed must move the label right and a negative one left within 0.2 s,
                // and with LoopNum 1 the window must hide after its pass, within 5 s.
                info.Speed = speed;
                info.LoopNum = 1;
                canvas.NewNoticeWindow(info);
                // NoticeWindowPalyer is called between creating and showing the window, in that
                // order.
                canvas.NoticeWindowPalyer();
                canvas.ShowNoticeWindow();
                // The last open NoticeWindow is the one just created for this speed.
                var window = Application.OpenForms.OfType<NoticeWindow>().Last();
                var label = window.Panel.Controls.OfType<Label>().Single();
                int start = label.Left;
                Pump(() => false, 0.2);
                Assert.Equal(Math.Sign(speed), Math.Sign(label.Left - start));
                Assert.True(Pump(() => !window.Visible, 5));
            }
            canvas.Close();
        }

        [DllImport("libc")]
        static extern int readlink(string path, byte[] buffer, int size);

        /// <summary>
        /// Whether this process holds the file open (libVLC keeps the track it plays open).
        /// </summary>
        static bool IsOpen(string file)
        {
            var buffer = new byte[4096];
            // Each entry in /proc/self/fd is a link to a file this process holds open, which
            // exists only on Linux.
            return Directory.GetFiles("/proc/self/fd").Any(fd =>
            {
                // readlink returns the byte count without a terminating zero, so exactly n bytes
                // are decoded.
                int n = readlink(fd, buffer, buffer.Length);
                // The comparison is on the exact path, so the player must open the file under the
                // same name that Wave returned.
                return n > 0 && Encoding.UTF8.GetString(buffer, 0, n) == file;
            });
        }

        static string Wave(double seconds)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".wav");
            // Mono 16-bit samples at 8000 a second, so 0.3 s is 2400 samples and 4800 data bytes.
            int samples = (int)(8000 * seconds);
            using (var w = new BinaryWriter(File.Create(file)))
            {
                // The RIFF size counts the 36 header bytes after it plus the data bytes.
                w.Write(Encoding.ASCII.GetBytes("RIFF")); w.Write(36 + samples * 2);
                w.Write(Encoding.ASCII.GetBytes("WAVEfmt ")); w.Write(16); w.Write((short)1); w.Write((short)1);
                // A byte rate of 16000 is 8000 samples times 2 bytes, with a block align of 2 and
                // 16 bits per sample.
                w.Write(8000); w.Write(16000); w.Write((short)2); w.Write((short)16);
                w.Write(Encoding.ASCII.GetBytes("data")); w.Write(samples * 2);
                // A sine with amplitude 8000 keeps every sample within the short range.
                for (int i = 0; i < samples; i++) w.Write((short)(Math.Sin(i * 0.3) * 8000));
            }
            return file;
        }

        [Fact]
        public void MusicGoesOnToTheNextTrackUntilStopped()
        {
            // The 0.3 s first track ends quickly, and the 5 s second track stays open long enough
            // to be seen in /proc.
            string first = Wave(0.3), second = Wave(5);
            Music.PlayMusic(first);
            // The list is set after play starts, so it must be read when the first track ends for
            // the player to move on to the second.
            Music.MusicList = new List<string> { first, second };
            Assert.True(Pump(() => IsOpen(second), 5));
            Music.PauseMusic();
            Music.ResumeMusic();
            // After pause, resume and stop, the second track must be closed within 2 s.
            Music.StopMusic();
            Assert.True(Pump(() => !IsOpen(second), 2));
        }
    }
}
