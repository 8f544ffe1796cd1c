/*
 * Defines a timer window's settings on top of WindowInfo; Create builds an instance with default
 * font, colors and unit flags so callers start from a complete object.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Renriria.LedStudio
{
    public class TimingInfo : WindowInfo
    {
        public string Text;
        public string FontName;
        public float FontSize;
        public DateTime TimingTime;
        public Color FontColor;
        public Color BackColor;
        public bool Transparent;
        public bool Bold;
        public bool Italic;
        public bool Underline;
        public bool Strikeout;
        public bool ByDay;
        public bool ByHour;
        public bool ByMinute;
        public bool BySeconds;
        public bool MultiLine;
        public bool Unsigned;
        public bool TimeStopsZero;
        /// <summary>
        /// Font name and size come from SystemFonts.DefaultFont. Unsigned is not set and stays
        /// false, and every By* unit flag starts on.
        /// </summary>
        public static TimingInfo Create()
        {
            TimingInfo CTiming = new TimingInfo();
            Font testfont = SystemFonts.DefaultFont;
            CTiming.Text = "";
            CTiming.Title = "计时窗";
            CTiming.FontName = testfont.Name;
            CTiming.FontSize = testfont.Size;
            // The target is 23:59:59 on the local date when Create runs. For example, a call at
            // 10:00 on some day targets 23:59:59 of that same day.
            CTiming.TimingTime = new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day,23,59,59);
            CTiming.FontColor = Color.White;
            CTiming.BackColor = Color.Black;
            CTiming.Transparent = false;
            CTiming.Bold = false;
            CTiming.Italic = false;
            CTiming.Underline = false;
            CTiming.Strikeout = false;
            CTiming.ByDay = true;
            CTiming.ByHour = true;
            CTiming.ByMinute = true;
            CTiming.BySeconds = true;
            CTiming.MultiLine = true;
            CTiming.TimeStopsZero = true;
            return CTiming;
        }
    }
}
