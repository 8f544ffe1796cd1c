/*
 * Draws a live date and time display into a bitmap that is handed to the window's display panel,
 * redrawn by a WinForms timer. LoadInfo stores the settings and calls Reset, which creates the
 * timer on first use, sets the panel background, draws once and starts the timer. Each tick then
 * calls Draw, unless playback is paused. Draw takes the shifted time from GetClockTime, clears a
 * panel-sized bitmap and chooses the analog painter or the text painter by TimeStyle. The static
 * helpers GetClockTime, GetClockLines and GetChineseDate read only their arguments and the shared
 * calendar tables.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    /// <summary>
    /// 日期时间：TimeStyle "数字时钟" draws the date and time as text (numItem), "模拟时钟" draws a clock
    /// face (simItem). The clock runs on DateTime.Now shifted by DiffDay days and the time of day of
    /// DiffTime, ahead when preTime is true and behind when false. It never ends by itself, so
    /// IsInfinite is always true. The panels send the plain string "Preview".
    /// </summary>
    public class DateTimeRenderer : DrawnWindowRenderer
    {
        /// <summary>
        /// Two redraws a second, so the seconds shown are never more than half a second late.
        /// </summary>
        private const int interval = 500;
        /// <summary>
        /// Set by LoadInfo. Reset and every tick read it, so LoadInfo must run before the first
        /// Reset.
        /// </summary>
        private DateTimeInfo windowInfo;
        /// <summary>
        /// Created on the first Reset and reused after that, so later LoadInfo calls restart the
        /// same timer and never attach a second Tick handler.
        /// </summary>
        private Timer timer;

        /// <summary>
        /// Shared by all instances. GetChineseDate checks its supported range before each query and
        /// returns an empty string outside it.
        /// </summary>
        private static readonly ChineseLunisolarCalendar lunar = new ChineseLunisolarCalendar();
        /// <summary>
        /// Indexed by (int)DayOfWeek, where Sunday is 0.
        /// </summary>
        private static readonly string[] weekNames = { "星期日", "星期一", "星期二", "星期三", "星期四", "星期五", "星期六" };
        /// <summary>
        /// Indexed by GetCelestialStem minus one (1..10). For sexagenary year 41 the stem is 1,
        /// giving 甲.
        /// </summary>
        private const string celestialStems = "甲乙丙丁戊己庚辛壬癸";
        /// <summary>
        /// Indexed by GetTerrestrialBranch minus one (1..12). Year 41 gives branch 5, which is 辰.
        /// </summary>
        private const string terrestrialBranches = "子丑寅卯辰巳午未申酉戌亥";
        private static readonly string[] lunarMonthNames = { "正", "二", "三", "四", "五", "六", "七", "八", "九", "十", "冬", "腊" };
        /// <summary>
        /// Prefix chosen by lunarDay / 10: 0 gives 初, 1 gives 十 and 2 gives 廿. Days 10, 20 and 30
        /// are handled apart, because lunarDay % 10 would then be 0 and index -1.
        /// </summary>
        private static readonly string[] lunarDayNames = { "初", "十", "廿" };
        /// <summary>
        /// Only the first nine entries are reached by the day names, since lunarDay % 10 - 1 lies
        /// between 0 and 8 there.
        /// </summary>
        private const string digits = "一二三四五六七八九十";

        public override WindowInfo CurrentInfo
        {
            get { return windowInfo; }
        }

        public override void Clean()
        {
            if (timer != null)
            {
                // The timer is only stopped, not dropped, so a later Reset starts the same timer
                // again.
                timer.Stop();
            }
            base.Clean();
        }

        public override void Destroy()
        {
            if (timer != null)
            {
                timer.Stop();
            }
        }

        public override void LoadInfo(WindowInfo info)
        {
            windowInfo = info as DateTimeInfo;
            Reset();
        }

        /// <summary>
        /// Redraws at once and keeps the timer running, also in the editor, so the clock there
        /// goes on as well.
        /// </summary>
        protected override void Reset()
        {
            if (timer == null)
            {
                timer = new Timer();
                timer.Interval = interval;
                timer.Tick += OnTimerTick;
            }
            // Draw clears each frame with panel.BackColor, so the background has to be set here
            // before the first Draw.
            if (windowInfo.Transparent)
            {
                window.Panel.BackColor = window.TransparentColor;
            }
            else
            {
                window.Panel.BackColor = window.GetSafeColor(windowInfo.BackColor);
            }
            window.Panel.SetImageLayout("拉伸");
            // Drawing before Start makes the first frame appear at once instead of one interval
            // later.
            Draw();
            timer.Start();
        }

        private void OnTimerTick(object o, EventArgs e)
        {
            // Pause freezes the clock only while playing.
            if (IsPlaying && IsPaused)
            {
                return;
            }
            Draw();
        }

        private void Draw()
        {
            DisplayPanel panel = window.Panel;
            // A Bitmap with zero width or height throws, so a panel that is not yet laid out keeps
            // its old image.
            if (panel.Width <= 0 || panel.Height <= 0)
            {
                return;
            }
            // The time is read once per frame, so the date, the text and the hands all show the
            // same instant.
            DateTime time = GetClockTime(windowInfo, DateTime.Now);
            using (Bitmap bmp = new Bitmap(panel.Width, panel.Height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(panel.BackColor);
                    g.SmoothingMode = SmoothingMode.AntiAlias;
                    // Any TimeStyle other than exactly "模拟时钟" falls through to the digital clock.
                    if (windowInfo.TimeStyle == "模拟时钟")
                    {
                        DrawAnalogClock(g, bmp.Size, windowInfo.simItem, time);
                    }
                    else
                    {
                        DrawDigitalClock(g, bmp.Size, windowInfo.numItem, time);
                    }
                }
                panel.SetImage(bmp);
            }
        }

        #region 时间与文字

        /// <summary>
        /// 时差：DiffDay days plus the time of day of DiffTime (its date part is the picker's
        /// 1753-01-01 and is not used), added when preTime is true and taken off when false.
        /// </summary>
        public static DateTime GetClockTime(DateTimeInfo info, DateTime now)
        {
            // Example: DiffDay 1 and DiffTime 02:30 give a diff of 1 day 2:30. With now at 10:00
            // and preTime false, the result is 07:30 on the previous day.
            TimeSpan diff = TimeSpan.FromDays(info.DiffDay) + info.DiffTime.TimeOfDay;
            return info.preTime ? now + diff : now - diff;
        }

        /// <summary>
        /// The lines of the digital clock: fixed text, solar date, Chinese calendar date, weekday
        /// and time, each only when it has a part switched on. A single-line clock joins them with
        /// spaces into one line.
        /// </summary>
        public static List<string> GetClockLines(DateTimeInfo.NumberTimeItem item, DateTime time)
        {
            List<string> lines = new List<string>();
            if (!string.IsNullOrEmpty(item.FastenWord))
            {
                lines.Add(item.FastenWord);
            }

            string date = "";
            if (item.bSolarYear)
            {
                // YearStyle true means a two-digit year.
                date += (item.YearStyle ? time.ToString("yy") : time.ToString("yyyy")) + "年";
            }
            if (item.bSolarMonth)
            {
                date += time.ToString("MM") + "月";
            }
            if (item.bSolarDay)
            {
                date += time.ToString("dd") + "日";
            }
            // Stays empty when no solar part is switched on, so no blank line is added.
            if (date != "")
            {
                lines.Add(date);
            }

            // Returns an empty string when all three flags are off or the date is outside the
            // calendar's range.
            string chinese = GetChineseDate(time, item.bChineseYear, item.bChineseMonth, item.bChineseDay);
            if (chinese != "")
            {
                lines.Add(chinese);
            }

            if (item.bWeek)
            {
                lines.Add(weekNames[(int)time.DayOfWeek]);
            }

            List<string> parts = new List<string>();
            if (item.bHour)
            {
                // HourStyle true means a 12-hour clock.
                parts.Add(item.HourStyle ? time.ToString("hh") : time.ToString("HH"));
            }
            if (item.bMinute)
            {
                parts.Add(time.ToString("mm"));
            }
            if (item.bSecond)
            {
                parts.Add(time.ToString("ss"));
            }
            // Only the selected parts are joined. At 14:07:03 with HourStyle true and bHour and
            // bMinute set, this gives "02:07".
            string clock = string.Join(":", parts.ToArray());
            if (item.bHalfADay)
            {
                // The half-day label depends only on time.Hour < 12, not on HourStyle. With no
                // time parts it stands alone, and in the example above it becomes "下午 02:07".
                clock = (time.Hour < 12 ? "上午" : "下午") + (clock != "" ? " " + clock : "");
            }
            if (clock != "")
            {
                lines.Add(clock);
            }

            // A one-line clock with, for example, fixed text, a date and a time becomes a single
            // space-separated line. With one line or none there is nothing to join.
            if (!item.Multi && lines.Count > 1)
            {
                string line = string.Join(" ", lines.ToArray());
                lines.Clear();
                lines.Add(line);
            }
            return lines;
        }

        /// <summary>
        /// 农历：year as its stem-branch name (甲辰年), month (正月, 闰四月 …) and day (初一 … 三十).
        /// </summary>
        private static string GetChineseDate(DateTime time, bool year, bool month, bool day)
        {
            if (!year && !month && !day)
            {
                return "";
            }
            // GetYear and the other calendar calls throw outside the supported range, so this
            // check must come first.
            if (time < lunar.MinSupportedDateTime || time > lunar.MaxSupportedDateTime)
            {
                return "";
            }
            string text = "";
            // The lunar year is needed even when year is false, because GetLeapMonth takes it.
            int lunarYear = lunar.GetYear(time);
            if (year)
            {
                int sexagenary = lunar.GetSexagenaryYear(time);
                text += celestialStems[lunar.GetCelestialStem(sexagenary) - 1].ToString()
                    + terrestrialBranches[lunar.GetTerrestrialBranch(sexagenary) - 1] + "年";
            }
            if (month)
            {
                // In a leap year the month after the leap month's number is one higher than its
                // name: with leap month 5, month 5 is 闰四月 and month 6 is 五月.
                int lunarMonth = lunar.GetMonth(time);
                int leapMonth = lunar.GetLeapMonth(lunarYear);
                bool isLeap = false;
                // GetMonth counts up to 13 in a leap year. With leap month 7, month 13 becomes 12
                // and is named 腊月.
                if (leapMonth > 0 && lunarMonth >= leapMonth)
                {
                    isLeap = lunarMonth == leapMonth;
                    lunarMonth--;
                }
                text += (isLeap ? "闰" : "") + lunarMonthNames[lunarMonth - 1] + "月";
            }
            if (day)
            {
                int lunarDay = lunar.GetDayOfMonth(time);
                // Example: day 15 gives 十五, day 21 gives 廿一 and day 3 gives 初三.
                if (lunarDay == 10)
                    text += "初十";
                else if (lunarDay == 20)
                    text += "二十";
                else if (lunarDay == 30)
                    text += "三十";
                else
                    text += lunarDayNames[lunarDay / 10] + digits[lunarDay % 10 - 1];
            }
            return text;
        }

        #endregion

        #region 绘制

        private void DrawDigitalClock(Graphics g, Size size, DateTimeInfo.NumberTimeItem item, DateTime time)
        {
            List<string> lines = GetClockLines(item, time);
            using (Font font = CreateFont(item.FontName, item.FontSize, item.Bold, item.Italic, item.Underline, item.Strikeout))
            using (Brush brush = new SolidBrush(window.GetSafeColor(item.FontColor)))
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                // All lines are drawn as one string, centred on both axes within the whole bitmap,
                // in one font and colour.
                g.DrawString(string.Join("\n", lines.ToArray()), font, brush, new RectangleF(0, 0, size.Width, size.Height), format);
            }
        }

        private void DrawAnalogClock(Graphics g, Size size, DateTimeInfo.SimulateTimeItem item, DateTime time)
        {
            float cx = size.Width / 2f;
            float cy = size.Height / 2f;
            // The ring is inset by half the larger hour-mark size plus one pixel, so marks drawn
            // on it stay inside the window. A 200×100 window with 8×6 hour marks gets a radius of
            // 50 - 4 - 1 = 45.
            float radius = Math.Min(size.Width, size.Height) / 2f - Math.Max(item.HourMarkWidth, item.HourMarkHeigth) / 2f - 1;
            // Windows too small for any ring show only the cleared background.
            if (radius <= 0)
            {
                return;
            }

            // 刻度：60 minute marks, every fifth one an hour mark (circle, rectangle or the number).
            using (Font hourFont = CreateFont(item.HourFontName, item.HourFontSize, item.HourBold, item.HourItalic, item.HourUnderline, item.HourStrikeout))
            using (Brush hourBrush = new SolidBrush(window.GetSafeColor(item.HourMarkColor)))
            using (Brush minBrush = new SolidBrush(window.GetSafeColor(item.MinMarkColor)))
            using (StringFormat center = new StringFormat())
            {
                center.Alignment = StringAlignment.Center;
                center.LineAlignment = StringAlignment.Center;
                for (int i = 0; i < 60; i++)
                {
                    // Each step is 6 degrees, measured clockwise from twelve. x uses sin and y
                    // subtracts cos because screen y grows downward.
                    double angle = i * Math.PI / 30;
                    float x = cx + (float)(radius * Math.Sin(angle));
                    float y = cy - (float)(radius * Math.Cos(angle));
                    bool hour = i % 5 == 0;
                    int style = hour ? item.HourMarkStyle : item.MinMarkStyle;
                    float w = hour ? item.HourMarkWidth : item.MinMarkWidth;
                    float h = hour ? item.HourMarkHeigth : item.MinMarkHeigth;
                    Brush brush = hour ? hourBrush : minBrush;
                    RectangleF rect = new RectangleF(x - w / 2, y - h / 2, w, h);
                    // Style 2 applies only to hour marks. A minute mark set to style 2 falls
                    // through to an ellipse, as does any style other than 1.
                    if (hour && style == 2)
                    {
                        // Example: i = 0 gives 12 and i = 15 gives 3.
                        int number = i == 0 ? 12 : i / 5;
                        SizeF textSize = g.MeasureString(number.ToString(), hourFont);
                        // Numbers sit a little inside the ring so they stay within the window.
                        float inset = Math.Max(textSize.Width, textSize.Height) / 2;
                        x = cx + (float)((radius - inset) * Math.Sin(angle));
                        y = cy - (float)((radius - inset) * Math.Cos(angle));
                        g.DrawString(number.ToString(), hourFont, brush, x, y, center);
                    }
                    else if (style == 1)
                    {
                        g.FillRectangle(brush, rect);
                    }
                    else
                    {
                        g.FillEllipse(brush, rect);
                    }
                }

                // 固定文字在上半部，日期和星期在下半部。
                if (!string.IsNullOrEmpty(item.FastenWord))
                {
                    using (Font font = CreateFont(item.FastenFontName, item.FastenFontSize, item.FastenBold, item.FastenItalic, item.FastenUnderline, item.FastenStrikeout))
                    using (Brush brush = new SolidBrush(window.GetSafeColor(item.FastenFontColor)))
                    {
                        g.DrawString(item.FastenWord, font, brush, cx, cy - radius / 2, center);
                    }
                }
                if (item.bDate)
                {
                    string date = item.DateWord + time.ToString("yyyy-MM-dd");
                    if (item.bChineseCalendar)
                    {
                        // Only the lunar month and day are added here. The stem-branch year is
                        // left out.
                        date += " " + GetChineseDate(time, false, true, true);
                    }
                    using (Font font = CreateFont(item.DateFontName, item.DateFontSize, item.DateBold, item.DateItalic, item.DateUnderline, item.DateStrikeout))
                    using (Brush brush = new SolidBrush(window.GetSafeColor(item.DateFontColor)))
                    {
                        // The text is placed down the vertical axis: fixed text at a radius/2
                        // above the centre, the date at radius/3 below and the weekday at
                        // 2·radius/3 below.
                        g.DrawString(date, font, brush, cx, cy + radius / 3, center);
                    }
                }
                if (item.bWeek)
                {
                    using (Font font = CreateFont(item.WeekFontName, item.WeekFontSize, item.WeekBold, item.WeekItalic, item.WeekUnderline, item.WeekStrikeout))
                    using (Brush brush = new SolidBrush(window.GetSafeColor(item.WeekFontColor)))
                    {
                        g.DrawString(item.WeekWord + weekNames[(int)time.DayOfWeek], font, brush, cx, cy + radius * 2 / 3, center);
                    }
                }
            }

            // 指针：the hour hand moves with the minutes and the minute hand with the seconds.
            double seconds = time.Second;
            double minutes = time.Minute + seconds / 60;
            // Example: at 3:30:00 hours is 3.5, giving 3.5 × 30 = 105 degrees for the hour hand.
            double hours = time.Hour % 12 + minutes / 60;
            // The hands are drawn after the marks and text so they lie on top, the second hand
            // last. Lengths are 0.5, 0.7 and 0.85 of the radius, and widths are at least 3, 2 and
            // 1 pixels.
            DrawHand(g, cx, cy, hours * Math.PI / 6, radius * 0.5f, Math.Max(radius / 15, 3), item.HourColor);
            DrawHand(g, cx, cy, minutes * Math.PI / 30, radius * 0.7f, Math.Max(radius / 25, 2), item.MinColor);
            DrawHand(g, cx, cy, seconds * Math.PI / 30, radius * 0.85f, 1, item.SecColor);
        }

        private void DrawHand(Graphics g, float cx, float cy, double angle, float length, float width, Color color)
        {
            using (Pen pen = new Pen(window.GetSafeColor(color), width))
            {
                pen.StartCap = LineCap.Round;
                pen.EndCap = LineCap.Round;
                // The end point uses the same sin and minus-cos convention as the marks, so angle
                // 0 points straight up.
                g.DrawLine(pen, cx, cy, cx + (float)(length * Math.Sin(angle)), cy - (float)(length * Math.Cos(angle)));
            }
        }

        #endregion
    }
}
