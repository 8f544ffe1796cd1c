/*
 * Holds the settings of a date-and-time display window, which shows either a digital or an analog
 * clock. DateTimeInfo derives from WindowInfo and owns one NumberTimeItem and one
 * SimulateTimeItem. Its Create builds both, so the settings for either clock kind exist whichever
 * TimeStyle is chosen. Each nested Create copies only the name and size of SystemFonts.DefaultFont
 * and sets every flag and color explicitly. The outer Create then adds window-level defaults.
 */
using System;
using System.Drawing;

namespace Renriria.LedStudio
{
    public class DateTimeInfo : WindowInfo
    {
        /// <summary>
        /// Digital-clock settings hold a fixed text, the font attributes, and one boolean for each
        /// date or time part: the solar and Chinese calendar fields, weekday, hour, minute, second
        /// and the half-day marker.
        /// </summary>
        public class NumberTimeItem//数字时钟
        {
            public string FastenWord;  // 固定字符
            
            public bool HourStyle;    // 24小时制还是12小时制 false: 24小时制 ture: 12小时制
            public bool YearStyle;      // 四位年份还是两位年份

            public bool Multi; //多行显示

            public Color FontColor;
            public string FontName;
            public float FontSize;
            public bool Bold;
            public bool Italic;
            public bool Underline;
            public bool Strikeout;

            public bool bSolarYear;
            public bool bSolarMonth;
            public bool bSolarDay;
            public bool bChineseYear;
            public bool bChineseMonth;
            public bool bChineseDay;

            public bool bWeek;
            public bool bHour;
            public bool bMinute;
            public bool bSecond;
            public bool bHalfADay;

            /// <summary>
            /// The defaults turn on solar year, month and day, weekday, hour, minute, second and
            /// the half-day flag, and leave the Chinese calendar parts off. The item starts
            /// single-line, in white, and FastenWord starts as an empty string rather than null.
            /// </summary>
            public static NumberTimeItem Create()
            {
                NumberTimeItem item = new NumberTimeItem();
                Font font = SystemFonts.DefaultFont;
                item.FastenWord = "";
                item.HourStyle = false;
                item.YearStyle = false;
                item.Multi = false; //单行显示
                item.FontName = font.Name;
                item.FontSize = font.Size;
                item.FontColor = Color.White;
                item.Bold = false;
                item.Italic = false;
                item.Underline = false;
                item.Strikeout = false;

                item.bSolarYear = true;
                item.bSolarMonth = true;
                item.bSolarDay = true;
                item.bChineseYear = false;
                item.bChineseMonth = false;
                item.bChineseDay = false;
                item.bWeek = true;
                item.bHour = true;
                item.bMinute = true;
                item.bSecond = true;
                item.bHalfADay = true;
                return item;
            }
        }

        /// <summary>
        /// Analog-clock settings are grouped by element. The fixed, hour, weekday and date texts
        /// each have their own font fields, though the hour group has no color field. The hour and
        /// minute marks each have a color, an integer style, a width and a height, and each of the
        /// three hands has one color.
        /// </summary>
        public class SimulateTimeItem//模拟时钟
        {
            public string FastenWord;
            public Color FastenFontColor;
            public string FastenFontName;
            public float FastenFontSize;
            public bool FastenBold;
            public bool FastenItalic;
            public bool FastenUnderline;
            public bool FastenStrikeout;

            public string HourFontName;
            public float HourFontSize;
            public bool HourBold;
            public bool HourItalic;
            public bool HourUnderline;
            public bool HourStrikeout;

            public string WeekWord;
            public Color WeekFontColor;
            public string WeekFontName;
            public float WeekFontSize;
            public bool WeekBold;
            public bool WeekItalic;
            public bool WeekUnderline;
            public bool WeekStrikeout;

            public string DateWord;
            public Color DateFontColor;
            public string DateFontName;
            public float DateFontSize;
            public bool DateBold;
            public bool DateItalic;
            public bool DateUnderline;
            public bool DateStrikeout;

            public Color HourMarkColor;
            public int HourMarkStyle;
            public int HourMarkWidth;
            public int HourMarkHeigth;

            public Color MinMarkColor;
            public int MinMarkStyle;
            public int MinMarkWidth;
            public int MinMarkHeigth;

            public Color HourColor;
            public Color MinColor;
            public Color SecColor;

            public bool bWeek;
            public bool bDate;
            public bool bChineseCalendar;

            /// <summary>
            /// The defaults are red fixed text, green weekday and date text, white 8-by-8 hour
            /// marks, green 5-by-5 minute marks, and white hour, yellow minute and red second
            /// hands. Weekday, date and Chinese calendar are on, both mark styles are 0, and every
            /// text starts empty.
            /// </summary>
            public static SimulateTimeItem Create()
            {
                SimulateTimeItem item = new SimulateTimeItem();
                Font font = SystemFonts.DefaultFont;

                item.FastenWord = "";
                item.FastenFontColor = Color.Red;
                item.FastenFontName = font.Name;
                item.FastenFontSize = font.Size;
                item.FastenBold = false;
                item.FastenItalic = false;
                item.FastenUnderline = false;
                item.FastenStrikeout = false;

                item.HourFontName = font.Name;
                item.HourFontSize = font.Size;
                item.HourBold = false;
                item.HourItalic = false;
                item.HourUnderline = false;
                item.HourStrikeout = false;

                item.WeekWord = "";
                item.WeekFontColor = Color.Green;
                item.WeekFontName = font.Name;
                item.WeekFontSize = font.Size;
                item.WeekBold = false;
                item.WeekItalic = false;
                item.WeekUnderline = false;
                item.WeekStrikeout = false;

                item.DateWord = "";
                item.DateFontColor = Color.Green;
                item.DateFontName = font.Name;
                item.DateFontSize = font.Size;
                item.DateBold = false;
                item.DateItalic = false;
                item.DateUnderline = false;
                item.DateStrikeout = false;

                item.HourMarkColor = Color.White;
                item.HourMarkStyle = 0;
                item.HourMarkWidth = 8;
                item.HourMarkHeigth = 8;

                item.MinMarkColor = Color.Green;
                item.MinMarkStyle = 0;
                item.MinMarkWidth = 5;
                item.MinMarkHeigth = 5;

                item.HourColor = Color.White;
                item.MinColor = Color.Yellow;
                item.SecColor = Color.Red;

                item.bWeek = true;
                item.bDate = true;
                item.bChineseCalendar = true;
                return item;
            }
        }

        
        /// <summary>
        /// TimeStyle is a free string rather than an enum, and Create stores the digital-clock
        /// label from the trailing comment.
        /// </summary>
        public string TimeStyle;//数字时钟 or 模拟时钟
        public int DateStyle;//日期样式
        public NumberTimeItem numItem;
        public SimulateTimeItem simItem;

        /// <summary>
        /// Create sets DiffDay to 0, DiffTime to a fixed date and preTime to true. It leaves
        /// CurrentTime at DateTime.MinValue and SetTime at TimeSpan.Zero.
        /// </summary>
        public double DiffDay;
        public DateTime DiffTime;
        public DateTime CurrentTime;
        public bool preTime;
        public Color BackColor;
        public TimeSpan SetTime;

        public bool Transparent;// 显示透明
        /// <summary>
        /// The new modifier hides the base Create, so only a call made through the DateTimeInfo
        /// type reaches this factory. It fills both clock items, the title, and a black background
        /// that is not transparent.
        /// </summary>
        public static new DateTimeInfo Create()
        {
            DateTimeInfo info = new DateTimeInfo();
            info.Title = "日期时间";
            info.Transparent = false;
            //状态参数
            info.TimeStyle = "数字时钟";
            info.DateStyle = 0;
            info.numItem = NumberTimeItem.Create();
            info.simItem = SimulateTimeItem.Create();

            info.DiffDay = 0;
            info.DiffTime = new DateTime(1753, 1, 1);
            info.preTime = true;
            info.BackColor = Color.Black;
            return info;
        }

    }

}
