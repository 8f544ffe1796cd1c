/*
 * Shows how much time is left until, or has passed since, the TimingTime in a TimingInfo,
 * refreshed every half second. setTime holds TimingTime minus now, so it is negative once the
 * target is past. Reset recomputes setTime, applies colors and font, fills the labels through
 * UpdateLabel, lays them out and starts the timer. OnTimerTick then recomputes setTime and the
 * text on each tick. With TimeStopsZero, negative values are clamped to zero and the timer stops
 * once setTime is within a second of zero. A panel resize calls Reset again, so the layout follows
 * the new size.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Renriria.LedStudio
{
    public class TimingRenderer : WindowRenderer
    {
        /// <summary>
        /// Half-second refresh, so the seconds display does not skip a value when ticks drift.
        /// </summary>
        private const int interval = 500;
        public bool playing = false;
        public bool paused = false;
        private UnclickableLabel label;
        private UnclickableLabel timelabel;
        private TimingInfo windowInfo;
        private Timer timer;
        /// <summary>
        /// Remaining time to the target; each component (Days, Hours, Minutes, Seconds) shares the
        /// span's sign.
        /// </summary>
        public TimeSpan setTime;
        /// <summary>
        /// Kept so DetachFromWindow can unsubscribe the same delegate it subscribed.
        /// </summary>
        private EventHandler resizeHandler;

        public override bool IsPlaying
        {
            get { return playing; }
        }

        public override bool IsPaused
        {
            get { return paused; }
        }

        /// <summary>
        /// A countdown has no natural end, so this renderer never reports one.
        /// </summary>
        public override bool IsInfinite
        {
            get { return true; }
        }

        public override WindowInfo CurrentInfo
        {
            get { return windowInfo; }
        }

        public override void Play()
        {
            Reset();
            playing = true;
            paused = false;
            Preview();
        }

        public override void Stop()
        {
            Reset();
            playing = false;
            paused = false;
        }

        public override void Pause()
        {
            if (playing)
            {
                paused = true;
            }
        }

        public override void Resume()
        {
            if (playing)
            {
                paused = false;
            }
        }

        public override void Init()
        {
            Reset();
        }

        /// <summary>
        /// Stops refreshing as well as hiding, since both labels would otherwise keep being
        /// rewritten.
        /// </summary>
        public override void Clean()
        {
            timer.Stop();
            label.Hide();
            timelabel.Hide();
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
            windowInfo = info as TimingInfo;
            Reset();
        }

        public override void UpdateInfo()
        {
            Reset();
        }

        /// <summary>
        /// TimeStopZero runs a full Reset, so the zero clamp and timer start are applied again with
        /// current settings.
        /// </summary>
        public override void OnCommand(object o)
        {
            string command = o as string;
            if (command == "Preview")
            {
                Preview();
            }

            if (command == "TimeStopZero")
            {
                Reset();
            }
        }

        /// <summary>
        /// Two labels: label holds the caption in multi-line mode, timelabel holds the time (and
        /// the caption in single-line mode).
        /// </summary>
        public override void AttachToWindow(IDisplayWindow window)
        {
            base.AttachToWindow(window);
            label = new UnclickableLabel();
            timelabel = new UnclickableLabel();
            label.AutoSize = true;
            timelabel.AutoSize = true;
            window.Panel.Controls.Add(label);
            window.Panel.Controls.Add(timelabel);
            resizeHandler = new EventHandler(OnResizeWindow);
            window.Panel.Resize += resizeHandler;
        }

        public override void DetachFromWindow()
        {
            if (isAttached)
            {
                window.Panel.Controls.Remove(label);
                window.Panel.Controls.Remove(timelabel);
                label = null;
                timelabel = null;
                window.Panel.Resize -= resizeHandler;
            }
            base.DetachFromWindow();
        }

        /// <summary>
        /// Any panel resize goes through Reset so both labels are centered again for the new size.
        /// </summary>
        private void OnResizeWindow(object sender, EventArgs e)
        {
            Reset();
        }

        private void Reset()
        {
            DisplayPanel DisplayPanel = window.Panel;

            label.Show();
            timelabel.Show();

            // Computed from the current clock, so a Reset after a long pause shows the true
            // remaining time rather than resuming from the old value.
            setTime = windowInfo.TimingTime - DateTime.Now;

            if (timer == null)
            {
                timer = new Timer();
                timer.Interval = interval;
                timer.Tick += OnTimerTick;
            }

            //背景色
            if (windowInfo.Transparent)
            {
                DisplayPanel.BackColor = window.TransparentColor;
                label.BackColor = window.TransparentColor;
                timelabel.BackColor = window.TransparentColor;
            }
            else
            {
                DisplayPanel.BackColor = window.GetSafeColor(windowInfo.BackColor);
                label.BackColor = window.GetSafeColor(windowInfo.BackColor);
                timelabel.BackColor = window.GetSafeColor(windowInfo.BackColor);
            }

            //归零
            if (windowInfo.TimeStopsZero && setTime < new TimeSpan(0, 0, 0))
            {
                // With TimeStopsZero, a target already in the past shows zero instead of a growing
                // negative time.
                setTime = new TimeSpan(0, 0, 0);
            }

            //文字
            label.ForeColor = window.GetSafeColor(windowInfo.FontColor);
            timelabel.ForeColor = window.GetSafeColor(windowInfo.FontColor);

            FontStyle style = FontStyle.Regular;

            if (windowInfo.Bold)
            {
                style |= FontStyle.Bold;
            }
            if (windowInfo.Italic)
            {
                style |= FontStyle.Italic;
            }
            if (windowInfo.Underline)
            {
                style |= FontStyle.Underline;
            }
            if (windowInfo.Strikeout)
            {
                style |= FontStyle.Strikeout;
            }

            label.Font = new Font(windowInfo.FontName, windowInfo.FontSize, style);
            timelabel.Font = new Font(windowInfo.FontName, windowInfo.FontSize, style);
            // Text is filled before positioning because AutoSize labels take their width and
            // height from their text.
            UpdateLabel();
            // An empty caption label means single-line mode, where only timelabel is shown,
            // centered in the panel.
            if (label.Text == "")
            {
                timelabel.Left = DisplayPanel.Width / 2 - timelabel.Width / 2;
                timelabel.Top = DisplayPanel.Height / 2 - timelabel.Height / 2;
            }
            else
            {
                // Multi-line mode puts the caption centered at one third of the height and the
                // time at two thirds; a 90-pixel panel with 20-pixel labels gives Top 20 and 50.
                label.Left = DisplayPanel.Width / 2 - label.Width / 2;
                label.Top = DisplayPanel.Height / 3 - label.Height / 2;
                timelabel.Left = DisplayPanel.Width / 2 - timelabel.Width / 2;
                timelabel.Top = DisplayPanel.Height * 2 / 3 - timelabel.Height / 2;
            }
            // Reset starts the timer itself, so a resize, update or info load restarts ticking
            // even if it had stopped at zero.
            timer.Start();
        }

        private void UpdateLabel()
        {
            if (windowInfo.MultiLine)
            {
                if (windowInfo.Unsigned)
                {
                    label.Text = windowInfo.Text.Replace("\r", "").Replace("\n", " ");
                    // Unsigned removes every '-', since each component of a negative span carries
                    // its own sign.
                    timelabel.Text = GetLabel().Replace("-", "");
                }
                else
                {
                    label.Text = windowInfo.Text.Replace("\r", "").Replace("\n", " ");
                    timelabel.Text = GetLabel();
                }
            }
            else
            {
                if (windowInfo.Unsigned)
                {
                    label.Text = "";
                    // Single-line mode joins the caption and the time in timelabel and clears
                    // label, which Reset then treats as the single-line case.
                    timelabel.Text = windowInfo.Text.Replace("\r", "").Replace("\n", " ")
                    + GetLabel().Replace("-", "");
                }
                else
                {
                    label.Text = "";
                    timelabel.Text = windowInfo.Text.Replace("\r", "").Replace("\n", " ")
                    + GetLabel();
                }
            }
        }

        private void Preview()
        {
            // With TimeStopsZero, a countdown that has reached zero is not restarted.
            if (windowInfo.TimeStopsZero && setTime < new TimeSpan(0, 0, 1) && setTime > new TimeSpan(0, 0, -1))
            {
                return;
            }
            timer.Start();
        }

        private void OnTimerTick(object o, EventArgs e)
        {
            // The target is an absolute time, so while paused the display freezes, and on resume
            // it jumps to the true remaining time.
            if ((playing) && paused)
            {
                return;
            }
            // Checks the value from the previous tick, so the last update shown is within a second
            // of zero before the timer stops.
            if (windowInfo.TimeStopsZero && setTime < new TimeSpan(0, 0, 1) && setTime > new TimeSpan(0, 0, -1))
            {
                timer.Stop();
                return;
            }
            setTime = windowInfo.TimingTime - DateTime.Now;
            UpdateLabel();
        }

        /// <summary>
        /// Builds the time text from whichever of day, hour, minute and second units are enabled,
        /// each with its unit suffix; with none enabled it returns an empty string.
        /// </summary>
        private string GetLabel()
        {
            string newText = "";
            if (windowInfo.ByDay)
            {
                // The day part is left out when zero; with 1 day 2 h 5 min 7 s and all units on,
                // the result is 1天2时05分07秒.
                if (setTime.Days != 0)
                {
                    int day = setTime.Days;
                    newText = day.ToString() + "天";

                }
                if (windowInfo.ByHour)
                {
                    // When days are shown, only the 0–23 Hours component goes here, so days are
                    // not counted twice.
                    newText += setTime.Hours.ToString() + "时";
                    if (windowInfo.ByMinute)
                    {
                        // Minutes and seconds after a larger unit are padded to two digits; -5
                        // formats as -05.
                        newText += (string.Format("{0:d2}", setTime.Minutes)) + "分";
                        if (windowInfo.BySeconds)
                        {
                            newText += (string.Format("{0:d2}", setTime.Seconds)) + "秒";
                        }
                    }
                    else
                    {
                        if (windowInfo.BySeconds)
                        {
                            newText += (string.Format("{0:d2}", setTime.Seconds)) + "秒";
                        }
                    }
                }
                else
                {
                    if (windowInfo.ByMinute)
                    {
                        newText += (string.Format("{0:d2}", setTime.Minutes)) + "分";
                        if (windowInfo.BySeconds)
                        {
                            newText += (string.Format("{0:d2}", setTime.Seconds)) + "秒";
                        }
                    }
                    else
                    {
                        if (windowInfo.BySeconds)
                        {
                            newText += ((int)setTime.TotalSeconds).ToString() + "秒";
                        }
                    }
                }
            }
            else
            {
                newText = "";
                if (windowInfo.ByHour)
                {
                    // Without days, TotalHours takes in the days: 1 day 2 h 5 min becomes 26时05分.
                    newText += ((int)setTime.TotalHours).ToString() + "时";
                    if (windowInfo.ByMinute)
                    {
                        newText += (string.Format("{0:d2}", setTime.Minutes)) + "分";
                        if (windowInfo.BySeconds)
                        {
                            newText += (string.Format("{0:d2}", setTime.Seconds)) + "秒";
                        }
                    }
                    else
                    {
                        if (windowInfo.BySeconds)
                        {
                            newText += (string.Format("{0:d2}", setTime.Seconds)) + "秒";
                        }
                    }
                }
                else
                {
                    if (windowInfo.ByMinute)
                    {
                        // As the largest unit shown, minutes take in all hours and days through
                        // TotalMinutes, truncated toward zero.
                        newText += ((int)setTime.TotalMinutes).ToString() + "分";
                        if (windowInfo.BySeconds)
                        {
                            newText += (string.Format("{0:d2}", setTime.Seconds)) + "秒";
                        }
                    }
                    else
                    {
                        if (windowInfo.BySeconds)
                        {
                            newText += ((int)setTime.TotalSeconds).ToString() + "秒";
                        }
                    }
                }
            }
            return newText;
        }

        #region SimpleRenderer methods
        public override void SimplePreview()
        {
            Play();
        }

        public override void SimplePlay()
        {
            Play();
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
        #endregion SimpleRenderer methods

        /// <summary>
        /// Reapplies a running countdown after a resize by stopping and replaying it; a stopped
        /// renderer is left as is.
        /// </summary>
        public override void SimpleResize()
        {
            if (!playing)
            {
                return;
            }
            SimpleStop();
            SimplePreview();
        }
    }
}
