/*
 * Shows configured weather fields as text in a label on an attached display window, either still
 * or scrolling. LoadInfo stores the settings, and Reset runs from Init, LoadInfo, UpdateInfo,
 * Play, Stop and the Preview command. Reset creates both timers on first use, fetches weather when
 * the city changes, rebuilds the text and style, and puts the label at the origin. Preview then
 * places the label just outside the panel and starts the scroll timer, whose ticks move it by the
 * configured speed. A second timer fetches the weather again every UpdateTime hours.
 * AttachToWindow must come first, because it creates the label that Reset uses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public class WeatherRenderer : WindowRenderer
    {
        public override bool IsPlaying { get { return playing; } }
        public override bool IsPaused { get { return paused; } }
        /// <summary>
        /// With speed 0 the label never leaves the panel, and with Loop it wraps forever, so
        /// neither case ends on its own.
        /// </summary>
        public override bool IsInfinite
        {
            get
            {
                if (windowInfo == null)
                    return false;
                return windowInfo.Speed == 0 || windowInfo.Loop;
            }
        }
        public override WindowInfo CurrentInfo { get { return windowInfo; } }

        public override void AttachToWindow(IDisplayWindow window)
        {
            base.AttachToWindow(window);

            // The label is created only here, and Reset, Clean and UpdateLabel all use it.
            label = new UnclickableLabel();
            label.AutoSize = true;
            window.Panel.Controls.Add(label);
        }
        public override void DetachFromWindow()
        {
            // The label is removed and cleared only while attached, before the base class drops
            // the window.
            if (isAttached)
            {
                window.Panel.Controls.Remove(label);
                label = null;
            }
            base.DetachFromWindow();
        }
        public override void OnCommand(object o)
        {
            string cmd = o as string;
            // Only the string "Preview" is handled, and any other command, including a non-string,
            // is ignored.
            if (cmd == "Preview")
            {
                Reset();
                Preview();
            }
        }

        public override void Play()
        {
            // Reset stops both timers, so the update timer is started after it and Preview then
            // starts the scroll timer.
            Reset();
            playing = true;
            paused = false;
            UpdateTimer.Start();
            Preview();
        }
        public override void Stop()
        {
            // Reset stops both timers and puts the label back at the origin, which ends a run
            // without calling OnPlayOver.
            Reset();
            playing = false;
            paused = false;
        }
        public override void Pause()
        {
            // Pause is set only during playback, and OnTimerTick checks it to skip movement.
            if (playing)
                paused = true;
        }
        public override void Resume()
        {
            if (playing)
                paused = false;
        }
        public override void Init()
        {
            Reset();
        }
        public override void Clean()
        {
            // Hiding is undone by the label.Show call in the next Reset.
            label.Hide();
        }
        public override void Destroy()
        {
            // The timers exist only after the first Reset, so each is checked before it is
            // stopped.
            if (timer != null)
                timer.Stop();
            if (UpdateTimer != null)
                UpdateTimer.Stop();
        }

        public override void LoadInfo(WindowInfo info)
        {
            // The settings are kept only as a WeatherForecastInfo, and Reset at once applies them.
            windowInfo = info as WeatherForecastInfo;
            Reset();
        }
        public override void UpdateInfo()
        {
            Reset();
        }

        #region private stuff
        /// <summary>
        /// Tick period in milliseconds, also used as the time factor in the scroll offset math.
        /// </summary>
        const int interval = 10;
        /// <summary>
        /// Reset compares this with the configured city, so weather is fetched only when the city
        /// changes.
        /// </summary>
        private string lastCity = "";
        private bool playing;
        private bool paused;
        private UnclickableLabel label;
        private WeatherForecastInfo windowInfo;
        private Timer timer;
        /// <summary>
        /// Keeps sub-pixel movement carried between ticks, in thousandths of a pixel.
        /// </summary>
        private int offset;
        private Timer UpdateTimer;
        private WeatherInfo weatherInfo;
        private void Reset()
        {
            // Both timers are created once and reused, and each Reset leaves them stopped.
            if (timer == null)
            {
                timer = new Timer();
                timer.Interval = interval;
                timer.Tick += OnTimerTick;
            }
            timer.Stop();

            if (UpdateTimer == null)
            {
                UpdateTimer = new Timer();
                // Hours become milliseconds, so UpdateTime 2 gives 7,200,000. The interval is set
                // only when the timer is created.
                UpdateTimer.Interval = windowInfo.UpdateTime * 3600 * 1000;
                UpdateTimer.Tick += OnUpdateTimerTick;
            }
            UpdateTimer.Stop();
            if (lastCity != windowInfo.City)
            {
                // A fresh WeatherInfo is shown until the asynchronous fetch calls back with real
                // data.
                weatherInfo = WeatherInfo.Create();
                UpdateWeather();
                lastCity = windowInfo.City;
            }
            UpdateLabel();

            label.Show();

            DisplayPanel panel = window.Panel;


            // Colors pass through GetSafeColor, while transparent mode uses the window's
            // transparent color for both panel and label.
            label.ForeColor = window.GetSafeColor(windowInfo.FontColor);
            if (windowInfo.Transparent)
            {
                panel.BackColor = window.TransparentColor;
                label.BackColor = window.TransparentColor;
            }
            else
            {
                panel.BackColor = window.GetSafeColor(windowInfo.BackColor);
                label.BackColor = window.GetSafeColor(windowInfo.BackColor);
            }
            FontStyle fs = FontStyle.Regular;
            if (windowInfo.Bold)
                fs |= FontStyle.Bold;
            if (windowInfo.Italic)
                fs |= FontStyle.Italic;
            if (windowInfo.Underline)
                fs |= FontStyle.Underline;
            if (windowInfo.Strikeout)
                fs |= FontStyle.Strikeout;
            // A new Font is built on every Reset.
            label.Font = new Font(windowInfo.FontName, windowInfo.FontSize, fs);

            // The label starts at the origin, and Preview moves it off-panel afterwards when
            // scrolling.
            label.Left = 0;
            label.Top = 0;
        }

        private void OnTimerTick(object o, EventArgs e)
        {
            // Speed works like pixels per second at a 10 ms tick: speed 30 adds 300 per tick, and
            // after 4 ticks 1200 moves 1 pixel and keeps 200.
            int s = windowInfo.Speed;
            if (s == 0)
                return;

            if (playing && paused)
                return;
            // TopLeft selects vertical scrolling, and otherwise the label moves horizontally.
            if (windowInfo.TopLeft)
            {
                offset += s * interval;
                // Filter decimal part, chop off integer part
                int os = offset / 1000;
                offset -= os * 1000;
                label.Top += os;

                int panelHeight = window.Panel.Height;
                if (s > 0)
                {
                    // Once the label passes the bottom edge it wraps above the panel when looping.
                    // Otherwise the timer stops and either playback ends or, in preview, the label
                    // returns to the top.
                    if (label.Top > panelHeight)
                    {
                        if (windowInfo.Loop)
                            label.Top = -label.Height;
                        else
                        {
                            timer.Stop();
                            if (playing)
                                OnPlayOver();
                            else
                                label.Top = 0;
                        }
                    }
                }
                else
                {
                    // A negative speed moves upward, and the end test waits until the label has
                    // fully left past the top edge.
                    if (label.Top < -label.Height)
                    {
                        if (windowInfo.Loop)
                            label.Top = panelHeight;
                        else
                        {
                            timer.Stop();
                            if (playing)
                                OnPlayOver();
                            else
                                label.Top = 0;
                        }
                    }
                }
            }
            else
            {
                // Integer division truncates toward zero, so negative speeds work the same way:
                // -1200 moves -1 pixel and keeps -200.
                offset += s * interval;
                // Filter decimal part, chop off integer part
                int os = offset / 1000;
                offset -= os * 1000;
                label.Left += os;

                int panelWidth = window.Panel.Width;
                if (s > 0)
                {
                    // Same end handling as the vertical case, using the right edge and the label
                    // width.
                    if (label.Left > panelWidth)
                    {
                        if (windowInfo.Loop)
                            label.Left = -label.Width;
                        else
                        {
                            timer.Stop();
                            if (playing)
                                OnPlayOver();
                            else
                                label.Left = 0;
                        }
                    }
                }
                else
                {
                    // For leftward movement the label must fully clear the left edge before it
                    // wraps to the right side or stops.
                    if (label.Left < -label.Width)
                    {
                        if (windowInfo.Loop)
                            label.Left = panelWidth;
                        else
                        {
                            timer.Stop();
                            if (playing)
                                OnPlayOver();
                            else
                                label.Left = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A periodic fetch for the same city refreshes the text without moving the label.
        /// </summary>
        private void OnUpdateTimerTick(object o, EventArgs e)
        {
            UpdateWeather();
        }

        /// <summary>
        /// The callback replaces weatherInfo and refreshes the label text, leaving both timers and
        /// the label position as they are.
        /// </summary>
        private void UpdateWeather()
        {
            WeatherServer weatherServer = new WeatherServer();
            weatherServer.GetWeatherAsync(windowInfo.City, (WeatherInfo info) =>
            {
                weatherInfo = info;
                UpdateLabel();
            });
        }

        private void UpdateLabel()
        {
            List<string> re = new List<string>();
            // Each enabled field adds its prefix plus value, always in this fixed order.
            if (windowInfo.bweatherCondition)
            {
                re.Add(windowInfo.strArea + weatherInfo.weatherCondition);
            }
            if (windowInfo.btemperature)
            {
                re.Add(windowInfo.strTem + weatherInfo.temperature);
            }
            if (windowInfo.bwindDirection)
            {
                re.Add(windowInfo.strWin + weatherInfo.windDirection);
            }
            if (windowInfo.bUVA)
            {
                re.Add(windowInfo.strUV + weatherInfo.UVA);
            }
            if (windowInfo.bNowTemperature)
            {
                re.Add(windowInfo.strTemN + weatherInfo.NowTemperature);
            }
            if (windowInfo.bWent)
            {
                re.Add(windowInfo.strWent + weatherInfo.Went);
            }
            bool first = true;
            // MultiLine puts a blank line between items, and otherwise a full-width semicolon
            // joins them, so "A" and "B" become "A；B".
            string split = windowInfo.MultiLine ? "\n\n" : "；";
            // The text is cleared first, so it stays empty when no field is enabled.
            label.Text = "";
            foreach(string s in re)
            {
                if(first)
                {
                    label.Text += s;
                    first = false;
                }
                else
                {
                    label.Text += split + s;
                }
            }
        }

        private void Preview()
        {
            // Speed 0 means a static label, so it stays at the origin that Reset set.
            if (windowInfo.Speed == 0)
            {
                timer.Stop();
                return;
            }

            if (windowInfo.TopLeft)
            {
                // Vertical start: negative speed begins just below the panel, and positive speed
                // begins one panel height above it.
                int panelHeight = window.Panel.Height;
                if (windowInfo.Speed < 0)
                {
                    label.Top = panelHeight;
                }
                else
                {
                    label.Top = -panelHeight;
                }
            }
            else
            {
                int panelWidth = window.Panel.Width;
                if (windowInfo.Speed < 0)
                {
                    label.Left = panelWidth;
                }
                else
                {
                    // Horizontal start with positive speed begins with the label just outside the
                    // left edge.
                    label.Left = -label.Width;
                }
            }
            // Clearing the leftover fraction keeps the previous run from shifting the first step.
            offset = 0;
            timer.Start();
        }
        public override void SimplePreview()
        {
            // A preview here is a full play, so it also starts the update timer and can reach
            // OnPlayOver.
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
        public override void SimpleResize()
        {
            // Restarting recomputes the start positions from the new panel size, and a stopped
            // renderer is left alone.
            if (playing)
            {
                SimpleStop();
                SimplePreview();
            }
        }
        #endregion
    }
}
