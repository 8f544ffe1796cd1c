/*
 * Plays the text items of a RichTextInfo in a window panel. Each item's RTF is drawn into a
 * bitmap, cut into pages of panel height, and handed to an RtfPlayer. GetImageFromRtf renders
 * through a hidden RichTextBox with EM_FORMATRANGE, and AdjustBitmap pads the result to whole
 * pages on the background color. Play walks the items once and then raises OnPlayOver, SimplePlay
 * loops them, and each player's Over event starts the next item. The rtfPlayer field holds the one
 * active player; the stop paths stop, destroy and clear it and blank the panel image.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Renriria.LedStudio
{
    public class RichTextRenderer : WindowRenderer
    {
        //转换单位
        private const double anInch = 14.4;

        private const int WM_USER = 0x0400;
        private const int EM_FORMATRANGE = WM_USER + 57;


        /// <summary>
        /// These structs mirror the Win32 CHARRANGE, RECT and FORMATRANGE layouts, because
        /// Marshal.StructureToPtr copies them field by field into the message parameter.
        /// </summary>
        private struct CHARRANGE
        {
            public int cpMin;
            public int cpMax;
        }

        private struct FORMATRANGE
        {
            public IntPtr hdc;
            public IntPtr hdcTarget;
            public RECT rc;
            public RECT rcPage;
            public CHARRANGE chrg;
        }

        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [DllImport("USER32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd,
            int msg, IntPtr wp, IntPtr lp);

        private bool playing = false;
        private bool paused = false;
        /// <summary>
        /// Position in windowInfo's item list; -1 before the first PlayNextItem call, which
        /// increments before reading.
        /// </summary>
        private int currentIndex;
        private RichTextInfo windowInfo = null;
        private IRtfPlayer rtfPlayer;

        public class Command
        {
            public string Name;
            public Object Param;
        }

        public override bool IsPlaying
        {
            get { return playing; }
        }

        public override bool IsPaused
        {
            get { return paused; }
        }

        public override bool IsInfinite
        {
            get { return false; }
        }

        public override WindowInfo CurrentInfo
        {
            get { return windowInfo; }
        }

        /// <summary>
        /// Commands from the editor. UpdateRtf stops any running preview first so the static image
        /// it sets is not replaced by a player, and a Param of the wrong type reaches the handlers
        /// as null.
        /// </summary>
        public override void OnCommand(Object o)
        {
            Command cmd = o as Command;
            if (cmd == null)
                return;
            switch (cmd.Name)
            {
                case "UpdateRtf":
                    {
                        StopPreview();
                        UpdateRtf(cmd.Param as string);
                        break;
                    }
                case "Preview":
                    {
                        Preview(cmd.Param as RichTextInfo.TextItem);
                        break;
                    }
                case "StopPreview":
                    {
                        StopPreview();
                        break;
                    }
            }
        }

        /// <summary>
        /// Stop tears down any earlier player first, and the index starts at -1 so the first
        /// PlayNextItem plays item 0. With loop false, the sequence ends with OnPlayOver.
        /// </summary>
        public override void Play()
        {
            if (windowInfo.GetItemCount() <= 0)
                return;
            Stop();
            playing = true;
            paused = false;
            currentIndex = -1;
            PlayNextItem(false);
        }

        public override void Stop()
        {
            playing = false;
            paused = false;
            if (rtfPlayer != null)
            {
                rtfPlayer.Stop();
                rtfPlayer.Destroy();
                rtfPlayer = null;
            }
            window.Panel.SetImage(null);
        }

        public override void Pause()
        {
            paused = true;
            if (rtfPlayer != null)
            {
                rtfPlayer.Pause();
            }
        }

        public override void Resume()
        {
            paused = false;
            if (rtfPlayer != null)
            {
                rtfPlayer.Resume();
            }
        }

        /// <summary>
        /// Nothing is set up here; players are created per item when playback starts.
        /// </summary>
        public override void Init()
        {
        }

        /// <summary>
        /// Clean and Destroy do the same teardown as Stop, except they leave the playing and paused
        /// flags untouched.
        /// </summary>
        public override void Clean()
        {
            if (rtfPlayer != null)
            {
                rtfPlayer.Stop();
                rtfPlayer.Destroy();
                rtfPlayer = null;
            }
            window.Panel.SetImage(null);
        }

        public override void Destroy()
        {
            if (rtfPlayer != null)
            {
                rtfPlayer.Stop();
                rtfPlayer.Destroy();
                rtfPlayer = null;
            }
            window.Panel.SetImage(null);
        }

        public override void LoadInfo(WindowInfo info)
        {
            windowInfo = info as RichTextInfo;
            UpdateInfo();
        }

        /// <summary>
        /// A transparent window uses the window's transparent key color as its panel background;
        /// otherwise BackColor goes through window.GetSafeColor.
        /// </summary>
        public override void UpdateInfo()
        {
            if (windowInfo.Transparent)
            {
                window.Panel.BackColor = window.TransparentColor;
            }
            else
            {
                window.Panel.BackColor = window.GetSafeColor(windowInfo.BackColor);
            }
        }

        /// <summary>
        /// Shows only the first page of the rendered RTF as a still, stretched image. The page is
        /// keyed to the transparent color so transparent areas show through.
        /// </summary>
        private void UpdateRtf(string rtf)
        {
            int width = window.Panel.Width;
            int pageHeight = window.Panel.Height;
            Color backColor = windowInfo.BackColor;
            if (windowInfo.Transparent)
            {
                backColor = window.TransparentColor;
            }
            Bitmap bmp = GetImageFromRtf(rtf, width, pageHeight, backColor);
            List<Bitmap> images = Util.SplitImage(bmp, pageHeight);
            Util.MakeBitmapTransparent(images[0], window.TransparentColor);
            window.Panel.SetImageLayout("拉伸");
            window.Panel.SetImage(images[0]);
            if (bmp != null)
                bmp.Dispose();
        }

        /// <summary>
        /// Advances to the next item and creates a player for it. The player's Over handler calls
        /// back in here, which chains the items. Past the last item, loop false hands OnPlayOver to
        /// Util.ScheduleAction and stops, while loop true wraps back to item 0.
        /// </summary>
        private void PlayNextItem(bool loop)
        {
            currentIndex++;
            if (currentIndex >= windowInfo.GetItemCount())
            {
                if (!loop)
                {
                    Util.ScheduleAction(1, () =>
                    {
                        OnPlayOver();
                    });
                    return;
                }
                else
                {
                    currentIndex = 0;
                }
            }
            // The previous player is stopped and destroyed before the field is overwritten, so
            // only one player runs on the panel.
            if (rtfPlayer != null)
            {
                rtfPlayer.Stop();
                rtfPlayer.Destroy();
            }
            RichTextInfo.TextItem item = windowInfo.GetItemByIndex(currentIndex);
            rtfPlayer = CreateRtfPlayer(item);
            rtfPlayer.Over += () =>
            {
                PlayNextItem(loop);
            };
            rtfPlayer.Play();
        }

        /// <summary>
        /// Plays one item on its own, without chaining, so it ends after that item.
        /// </summary>
        private void Preview(RichTextInfo.TextItem item)
        {
            StopPreview();
            rtfPlayer = CreateRtfPlayer(item);
            rtfPlayer.Play();
        }

        /// <summary>
        /// Uses the current panel size, so a player built after a resize pages the text to the new
        /// height. The full bitmap is disposed once it has been split, and the player gets only the
        /// page images.
        /// </summary>
        private IRtfPlayer CreateRtfPlayer(RichTextInfo.TextItem item)
        {
            int width = window.Panel.Width;
            int pageHeight = window.Panel.Height;
            Color backColor = windowInfo.BackColor;
            if (windowInfo.Transparent)
            {
                backColor = window.TransparentColor;
            }
            Bitmap bmp = GetImageFromRtf(item.Rtf, width, pageHeight, backColor);
            List<Bitmap> images = Util.SplitImage(bmp, pageHeight);
            if (bmp != null)
                bmp.Dispose();
            IRtfPlayer rtfPlayer = new RtfPlayer();
            rtfPlayer.Initialize(window.Panel, images, item.EnterEffect, item.EnterTime, item.StayTime);
            return rtfPlayer;
        }

        private void StopPreview()
        {
            if (rtfPlayer != null)
            {
                rtfPlayer.Stop();
                rtfPlayer.Destroy();
                rtfPlayer = null;
            }
            window.Panel.SetImage(null);
        }

        /// <summary>
        /// The RichTextBox is 10 pixels tall but has the target width; with WordWrap on, the Y of
        /// the position after the last character gives the wrapped text height, and 100 pixels are
        /// added as margin.
        /// </summary>
        public static Bitmap GetImageFromRtf(string rtf, int width, int pageHeight, Color backColor)
        {
            //填充一下背景色
            RichTextBox rtb = new RichTextBox();
            rtb.Rtf = rtf;
            rtb.BackColor = backColor;
            rtb.Height = 10;
            rtb.Width = width;
            rtb.WordWrap = true;
            int totalHeight = rtb.GetPositionFromCharIndex(rtb.TextLength).Y + 100;
            Bitmap orgBmp = new Bitmap(width, totalHeight);
            RECT rect;
            rect.Left = 0;
            rect.Top = 0;
            rect.Right = (int)(orgBmp.Width * anInch);
            rect.Bottom = (int)(orgBmp.Height * anInch);
            using (Graphics g = Graphics.FromImage(orgBmp))
            {
                IntPtr hdc = g.GetHdc();
                FORMATRANGE fmtRange;
                // cpMin 0 with cpMax -1 selects all of the text. A wParam of 1 in the SendMessage
                // call below makes EM_FORMATRANGE draw rather than only measure.
                fmtRange.chrg.cpMax = -1;
                fmtRange.chrg.cpMin = 0;
                fmtRange.hdc = hdc;
                fmtRange.hdcTarget = hdc;
                fmtRange.rc = rect;
                fmtRange.rcPage = rect;
                // The message needs a pointer to a FORMATRANGE, so the struct is copied into
                // unmanaged memory that the finally block frees.
                IntPtr lParam = Marshal.AllocCoTaskMem(Marshal.SizeOf(fmtRange));
                Marshal.StructureToPtr(fmtRange, lParam, false);
                try
                {
                    SendMessage(rtb.Handle, EM_FORMATRANGE, new IntPtr(1), lParam);
                }
                finally
                {
                    Marshal.FreeCoTaskMem(lParam);
                    // The HDC must be released before the Graphics is disposed, also when SendMessage
                    // throws: Mono's Dispose fails on a held HDC and the finalizer then ends the process.
                    g.ReleaseHdc(hdc);
                }
            }
            rtb.Dispose();
            // Both the drawn bitmap and the RichTextBox are disposed here; the caller owns only
            // the padded bitmap that AdjustBitmap returns.
            Bitmap bmp = AdjustBitmap(orgBmp, pageHeight, backColor);
            orgBmp.Dispose();
            return bmp;
        }

        /// <summary>
        /// Trims trailing transparent space, then pads the height up to whole pages. The width loop
        /// scans the top row from the right, and the height loop scans the first column from the
        /// bottom, each stopping at the first pixel with nonzero alpha.
        /// </summary>
        private static Bitmap AdjustBitmap(Bitmap bmp, int pageHeight, Color backColor)
        {
            int width = bmp.Width;
            int height = bmp.Height;
            while (width > 0)
            {
                Color c = bmp.GetPixel(width - 1, 0);
                if (c.A == 0)
                    width--;
                else
                    break;
            }
            while (height > 0)
            {
                if (bmp.GetPixel(0, height - 1).A == 0)
                    height--;
                else
                    break;
            }
            // A fully transparent column leaves height 0, which becomes 10 so at least one page is
            // made.
            if (height == 0)
                height = 10;
            // Rounds the height up to a whole number of pages. With height 250 and pageHeight 100,
            // numPage is 3 and the new bitmap is 300 tall.
            int numPage = (height + pageHeight - 1) / pageHeight;
            int totalHeight = numPage * pageHeight;
            // The new bitmap keeps the full source width. It is filled with backColor, and only
            // the trimmed rectangle is copied onto it, so the padding shows the background color.
            Bitmap newBmp = new Bitmap(bmp.Width, totalHeight);
            Rectangle newRect = new Rectangle(0, 0, newBmp.Width, newBmp.Height);
            Rectangle rect = new Rectangle(0, 0, width, height);
            using (Graphics g = Graphics.FromImage(newBmp))
            {
                Brush brush = new SolidBrush(backColor);
                g.FillRectangle(brush, newRect);
                g.DrawImage(bmp, rect, rect, GraphicsUnit.Pixel);
                brush.Dispose();
            }
            return newBmp;
        }

        public override void SimplePreview()
        {
            SimplePlay();
        }

        /// <summary>
        /// Same as Play, except PlayNextItem is called with loop true, so the items repeat and
        /// OnPlayOver is never raised.
        /// </summary>
        public override void SimplePlay()
        {
            if (windowInfo.GetItemCount() <= 0)
                return;
            Stop();
            playing = true;
            paused = false;
            currentIndex = -1;
            PlayNextItem(true);
        }

        public override void SimpleStop()
        {
            Stop();
        }

        public override void SimplePause()
        {
            Pause();
        }

        public override void SimpleResume()
        {
            Resume();
        }

        /// <summary>
        /// Restarts playback only while playing, so the players are rebuilt for the new panel size;
        /// a stopped window stays stopped.
        /// </summary>
        public override void SimpleResize()
        {
            if (!playing)
                return;
            SimpleStop();
            SimplePreview();
        }
    }
}
