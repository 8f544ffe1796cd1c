using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    /// <summary>
    /// TXT文件播放器：按字体、颜色和行距把文本排成窗口大小的页面，逐页以进入特技显示，最后一页停留完毕触发Over。
    /// Text files are read as GB2312 like DropHelper does, unless they start with a byte-order mark.
    /// </summary>
    public class TXTPlayer : IFilePlayer
    {
        private MediaInfo.TXTItem txtItem;
        private PagePlayer pagePlayer;

        public event Action Over;
        private void OnOver() { if (Over != null) Over(); }
        public event Action<string, MediaInfo.FileItem, object> PlayerEvent;

        public void Initialize(MediaInfo.FileItem item, IDisplayPanel panel, bool preview, MediaRenderer renderer = null)
        {
            txtItem = item as MediaInfo.TXTItem;
            string text = "";
            try
            {
                text = File.ReadAllText(txtItem.FileName, Encoding.GetEncoding("gb2312"));
            }
            catch (IOException) { }
            catch (UnauthorizedAccessException) { }
            Control control = panel as Control;
            Color backColor = control != null ? control.BackColor : Color.Black;
            Font font = txtItem.font != null ? txtItem.font : SystemFonts.DefaultFont;
            List<Bitmap> pages = GetPages(text, font, txtItem.FontColor, txtItem.LineSpacing, panel.Size, backColor);
            pagePlayer = new PagePlayer();
            pagePlayer.Initialize(panel, pages, txtItem.EnterEffect, txtItem.EnterTime, txtItem.StayTime);
            pagePlayer.Over += OnOver;
        }

        public void Play()
        {
            pagePlayer.Play();
        }

        public void Stop()
        {
            pagePlayer.Stop();
        }

        public void Pause()
        {
            pagePlayer.Pause();
        }

        public void Resume()
        {
            pagePlayer.Resume();
        }

        public void OnCommand(string name, object param)
        {
        }

        public void Destroy()
        {
            pagePlayer.Destroy();
        }

        /// <summary>
        /// Wraps the text to the page width and fills each page with whole lines: a line is never
        /// cut between two pages, and each page holds at least one line. Every line takes the font
        /// height plus lineSpacing pixels; an empty text still gives one blank page.
        /// </summary>
        public static List<Bitmap> GetPages(string text, Font font, Color fontColor, int lineSpacing, Size size, Color backColor)
        {
            int width = Math.Max(size.Width, 1);
            int height = Math.Max(size.Height, 1);
            List<Bitmap> pages = new List<Bitmap>();
            using (Bitmap measureBmp = new Bitmap(1, 1))
            using (Graphics mg = Graphics.FromImage(measureBmp))
            using (StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone())
            using (Brush brush = new SolidBrush(fontColor))
            {
                format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                List<string> lines = WrapLines(mg, text, font, format, width);
                int fontHeight = (int)Math.Ceiling(font.GetHeight(mg));
                int index = 0;
                do
                {
                    Bitmap page = new Bitmap(width, height);
                    using (Graphics g = Graphics.FromImage(page))
                    {
                        g.Clear(backColor);
                        int y = 0;
                        // The first line always goes on, so a font taller than the page still
                        // moves forward.
                        while (index < lines.Count && (y == 0 || y + fontHeight <= height))
                        {
                            g.DrawString(lines[index], font, brush, 0, y, format);
                            y += fontHeight + lineSpacing;
                            index++;
                        }
                    }
                    pages.Add(page);
                }
                while (index < lines.Count);
            }
            return pages;
        }

        private static List<string> WrapLines(Graphics g, string text, Font font, StringFormat format, int width)
        {
            List<string> lines = new List<string>();
            string[] paragraphs = text.Replace("\r\n", "\n").Replace('\r', '\n').Replace("\t", "    ").Split('\n');
            foreach (string paragraph in paragraphs)
            {
                int start = 0;
                do
                {
                    // Longest run of characters from start that fits the width, at least one.
                    int end = start + 1;
                    while (end < paragraph.Length && g.MeasureString(paragraph.Substring(start, end + 1 - start), font, PointF.Empty, format).Width <= width)
                    {
                        end++;
                    }
                    if (end > paragraph.Length)
                        end = paragraph.Length;
                    // Latin words are not broken when a space before them can end the line.
                    if (end < paragraph.Length && paragraph[end] != ' ' && IsWordChar(paragraph[end]))
                    {
                        int space = paragraph.LastIndexOf(' ', end - 1, end - start);
                        if (space > start)
                            end = space + 1;
                    }
                    lines.Add(paragraph.Substring(start, end - start).TrimEnd(' '));
                    start = end;
                }
                while (start < paragraph.Length);
            }
            return lines;
        }

        private static bool IsWordChar(char c)
        {
            return c < 128 && char.IsLetterOrDigit(c);
        }
    }
}
