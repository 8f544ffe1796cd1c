/*
 * Draws a StaticTextInfo as one still bitmap: LoadInfo stores the info and calls Reset, which
 * picks the background, builds the font and has DrawText render a bitmap the size of the panel for
 * the panel to show. DrawText breaks the text into lines of single measured characters, centres
 * the block vertically and places each line by Algin, drawing one character at a time so Kerning
 * can go between them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    /// <summary>
    /// 静止文本：把文本按字体、颜色、行距(RowSpacing)、字距(Kerning)和对齐方式(Algin: left/right/center)
    /// 画在窗口上。Lines wrap at the window width and the block sits in the vertical middle. The text
    /// stays until stopped, so IsInfinite is always true. The panel sends the plain string "Preview".
    /// </summary>
    public class StaticTextRenderer : DrawnWindowRenderer
    {
        private StaticTextInfo windowInfo;

        public override WindowInfo CurrentInfo
        {
            get { return windowInfo; }
        }

        public override void LoadInfo(WindowInfo info)
        {
            // A null or non-StaticTextInfo argument leaves windowInfo null, and Reset reads it at
            // once.
            windowInfo = info as StaticTextInfo;
            Reset();
        }

        protected override void Reset()
        {
            DisplayPanel panel = window.Panel;
            Color backColor;
            if (windowInfo.Transparent)
            {
                backColor = window.TransparentColor;
            }
            else
            {
                backColor = window.GetSafeColor(windowInfo.BackColor);
            }
            panel.BackColor = backColor;
            // A Bitmap cannot have a zero or negative side, so a panel with no area gets no image
            // instead.
            if (panel.Width <= 0 || panel.Height <= 0)
            {
                panel.SetImage(null);
                return;
            }

            using (Font font = CreateFont(windowInfo.FontName, windowInfo.FontSize, windowInfo.Bold, windowInfo.Italic, windowInfo.Underline, windowInfo.Strikeout))
            using (Bitmap bmp = DrawText(windowInfo.Text, font, window.GetSafeColor(windowInfo.FontColor), backColor,
                windowInfo.RowSpacing, windowInfo.Kerning, windowInfo.Algin, panel.Size))
            {
                panel.SetImageLayout("拉伸");
                panel.SetImage(bmp);
            }
        }

        /// <summary>
        /// Each character is drawn on its own, Kerning pixels apart; each line is the font height
        /// plus RowSpacing pixels below the one before.
        /// </summary>
        private static Bitmap DrawText(string text, Font font, Color foreColor, Color backColor, int rowSpacing, int kerning, string algin, Size size)
        {
            Bitmap bmp = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            using (StringFormat format = (StringFormat)StringFormat.GenericTypographic.Clone())
            using (Brush brush = new SolidBrush(foreColor))
            {
                g.Clear(backColor);
                // The clone keeps this flag change off the shared GenericTypographic instance;
                // without MeasureTrailingSpaces a lone space measures zero width.
                format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

                // Split into lines of characters, wrapping where the next character would pass the
                // right edge.
                List<List<string>> lines = new List<List<string>>();
                List<List<float>> widths = new List<List<float>>();
                // CR is dropped and each LF starts a paragraph; every paragraph adds at least one
                // line, so a null or empty text gives one empty line.
                foreach (string paragraph in (text ?? "").Replace("\r", "").Split('\n'))
                {
                    List<string> line = new List<string>();
                    List<float> lineWidths = new List<float>();
                    float x = 0;
                    for (int i = 0; i < paragraph.Length; i++)
                    {
                        // Surrogate pairs are kept together as one character.
                        string c = char.IsHighSurrogate(paragraph[i]) && i + 1 < paragraph.Length ? paragraph.Substring(i++, 2) : paragraph[i].ToString();
                        float w = g.MeasureString(c, font, PointF.Empty, format).Width;
                        // Kerning counts after every earlier character; line.Count > 0 lets a
                        // character wider than the window sit alone on a line. With width 100,
                        // 30-pixel characters and kerning 5, x runs 0, 35, 70, 105, so the fourth
                        // character wraps.
                        if (line.Count > 0 && x + w > size.Width)
                        {
                            lines.Add(line);
                            widths.Add(lineWidths);
                            line = new List<string>();
                            lineWidths = new List<float>();
                            x = 0;
                        }
                        line.Add(c);
                        lineWidths.Add(w);
                        x += w + kerning;
                    }
                    lines.Add(line);
                    widths.Add(lineWidths);
                }

                float lineHeight = font.GetHeight(g);
                // Example: 3 lines of height 20 with RowSpacing 4 give 68, so on a 100-pixel panel
                // y starts at 16; a block taller than the panel gets a negative y and overflows
                // equally at top and bottom.
                float totalHeight = lines.Count * lineHeight + (lines.Count - 1) * rowSpacing;
                float y = (size.Height - totalHeight) / 2;
                for (int n = 0; n < lines.Count; n++)
                {
                    float lineWidth = 0;
                    foreach (float w in widths[n])
                    {
                        lineWidth += w;
                    }
                    // An empty line has no gaps, so without this check kerning would be subtracted
                    // once.
                    if (widths[n].Count > 1)
                    {
                        lineWidth += kerning * (widths[n].Count - 1);
                    }
                    float x;
                    if (algin == "left")
                    {
                        x = 0;
                    }
                    else if (algin == "right")
                    {
                        x = size.Width - lineWidth;
                    }
                    else
                    {
                        // Any Algin other than "left" or "right", null included, centres the line.
                        x = (size.Width - lineWidth) / 2;
                    }
                    for (int i = 0; i < lines[n].Count; i++)
                    {
                        g.DrawString(lines[n][i], font, brush, x, y, format);
                        x += widths[n][i] + kerning;
                    }
                    y += lineHeight + rowSpacing;
                }
            }
            return bmp;
        }
    }
}
