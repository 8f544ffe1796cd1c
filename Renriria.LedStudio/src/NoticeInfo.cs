/*
 * Holds the settings for a notice: margins, text, font face, size and style, colors, transparency,
 * speed and loop count. Create returns an instance filled with defaults, part of them taken from
 * the system default font.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public class NoticeInfo
    {
        public int LeftMargin;
        public int RightMargin;
        public int BottomMargin;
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
        public int LoopNum;
        /// <summary>
        /// Create sets every field; a bare new NoticeInfo leaves Text and FontName null and both
        /// colors as Color.Empty.
        /// </summary>
        public static NoticeInfo Create()
        {
            NoticeInfo config = new NoticeInfo();
            config.LeftMargin = 10;
            config.RightMargin = 10;
            config.BottomMargin = 10;
            config.LoopNum = 3;
            // FontName and FontSize come from SystemFonts.DefaultFont, so the default face and
            // size follow the system setting.
            Font font = SystemFonts.DefaultFont;
            config.Text = "";
            config.FontName = font.Name;
            config.FontSize = font.Size;
            config.FontColor = Color.White;
            config.BackColor = Color.Black;
            config.Transparent = false;
            config.Bold = false;
            config.Italic = false;
            config.Underline = false;
            config.Strikeout = false;
            config.Speed = -10;
            return config;
        }
    }
}
