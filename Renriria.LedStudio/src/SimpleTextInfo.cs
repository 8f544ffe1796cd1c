/*
 * Holds the settings of a single-line text window, plus a Create factory with defaults: white text
 * on an opaque black background, no font styles, Speed -40 and looping turned on.
 */
using System.Drawing;

namespace Renriria.LedStudio
{
    public class SimpleTextInfo : WindowInfo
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
        public int Speed;
        public bool Loop;

        public static SimpleTextInfo Create()
        {
            SimpleTextInfo info = new SimpleTextInfo();
            // The font name and size are copied from SystemFonts.DefaultFont, so the defaults
            // follow the machine's system font.
            Font sf = SystemFonts.DefaultFont;
            info.Title = "单行文本";
            info.Text = "你好，示例公司！";
            info.FontName = sf.Name;
            info.FontSize = sf.Size;
            info.FontColor = Color.White;
            info.BackColor = Color.Black;
            info.Transparent = false;
            info.Bold = false;
            info.Italic = false;
            info.Underline = false;
            info.Strikeout = false;
            info.Speed = -40;
            info.Loop = true;
            return info;
        }
    }
}
