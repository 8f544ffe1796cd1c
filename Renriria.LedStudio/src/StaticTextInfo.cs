/*
 * Holds the settings of a static text window (text, font, colours, style flags, spacing, speed and
 * alignment) on top of WindowInfo, and Create fills in defaults for a new one.
 */
using Newtonsoft.Json;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public class StaticTextInfo : WindowInfo
    {
        public string Text;
        public string FontName;
        public float FontSize;
        public Color FontColor;
        public Color BackColor;
        public bool Transparent;
        public bool Bold;
        public bool Italic;
        public bool Underline;
        public bool Strikeout;
        public int RowSpacing;
        public int Kerning;
        public int Speed;
        public string Algin;

        public static StaticTextInfo Create()
        {
            StaticTextInfo wininfo = new StaticTextInfo();
            // The font name and size come from the system default font, Algin starts as "center",
            // and Speed is never assigned, so it keeps its default of 0.
            Font font = SystemFonts.DefaultFont;
            wininfo.Title = "静止文本";
            wininfo.Text = "Hello World";
            wininfo.FontName = font.Name;
            wininfo.FontSize = font.Size;
            wininfo.FontColor = Color.White;
            wininfo.BackColor = Color.Black;
            wininfo.Transparent = false;
            wininfo.Bold = false;
            wininfo.Italic = false;
            wininfo.Underline = false;
            wininfo.Strikeout = false;
            wininfo.RowSpacing = 0;
            wininfo.Kerning = 0;
            wininfo.Algin = "center";
            return wininfo;
        }
    }
}
