/*
 * Scrolls one line of text horizontally across the attached window's panel. Reset rebuilds the
 * label from the loaded SimpleTextInfo (colors, font, newlines flattened), centers it and leaves
 * the timer stopped. Preview then moves the label just off the side it enters from and starts the
 * timer. On each tick, OnTimerTick moves the label by speed times the real elapsed time, carrying
 * any sub-pixel remainder in offset. Because Reset reads window, label and windowInfo,
 * AttachToWindow and LoadInfo must run before Init, UpdateInfo, Play or Stop.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Renriria.LedStudio
{
    public class SimpleTextRenderer : WindowRenderer
    {
        /// <summary>
        /// Timer period in milliseconds; movement comes from measured elapsed time, so this sets
        /// smoothness rather than speed.
        /// </summary>
        private const int INTERVAL = 20;
        private bool playing = false;
        private bool paused = false;
        private UnclickableLabel label;
        private SimpleTextInfo windowInfo;
        private Timer timer;
        /// <summary>
        /// Movement not yet applied, in thousandths of a pixel, so slow speeds still add up to
        /// whole pixels over several ticks.
        /// </summary>
        private int offset;
        /// <summary>
        /// DateTime ticks of the last handled timer tick; the next tick measures its elapsed time
        /// from this.
        /// </summary>
        private long lastTick;

        public override bool IsPlaying
        {
            get { return playing; }
        }

        public override bool IsPaused
        {
            get { return paused; }
        }

        /// <summary>
        /// Text with speed 0 never moves, and looping text never reaches an end, so neither raises
        /// a play-over.
        /// </summary>
        public override bool IsInfinite
        {
            get
            {
                if (windowInfo == null)
                {
                    return false;
                }
                return (windowInfo.Speed == 0 || windowInfo.Loop);
            }
        }

        public override WindowInfo CurrentInfo
        {
            get { return windowInfo; }
        }

        /// <summary>
        /// The label is created here and added to the panel; every other method assumes it exists.
        /// </summary>
        public override void AttachToWindow(IDisplayWindow window)
        {
            base.AttachToWindow(window);
            label = new UnclickableLabel();
            label.AutoSize = true;
            window.Panel.Controls.Add(label);
        }

        public override void DetachFromWindow()
        {
            if (isAttached)
            {
                window.Panel.Controls.Remove(label);
                label = null;
                timer.Stop();
            }
            base.DetachFromWindow();
        }

        /// <summary>
        /// A Preview command restarts the scroll without setting playing, so a non-looping preview
        /// ends by putting the label back at 0 instead of raising play-over.
        /// </summary>
        public override void OnCommand(object o)
        {
            string command = o as string;
            if (command == "Preview")
            {
                Reset();
                Preview();
            }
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

        /// <summary>
        /// Only sets the flag; OnTimerTick reads it, and only while playing.
        /// </summary>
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

        public override void Clean()
        {
            label.Hide();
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
            windowInfo = info as SimpleTextInfo;
            Reset();
        }

        public override void UpdateInfo()
        {
            Reset();
        }

        /// <summary>
        /// Creates the timer once, stops any running scroll and reapplies every display setting;
        /// nothing moves again until Preview starts the timer.
        /// </summary>
        private void Reset()
        {
            if (timer == null)
            {
                timer = new Timer();
                timer.Interval = INTERVAL;
                timer.Tick += OnTimerTick;
            }

            timer.Stop();

            DisplayPanel DisplayPanel = window.Panel;

            label.Show();
            // Line breaks become spaces so the auto-sized label stays a single line.
            label.Text = windowInfo.Text.Replace("\r", "").Replace("\n", " ");
            label.ForeColor = window.GetSafeColor(windowInfo.FontColor);

            if (windowInfo.Transparent)
            {
                DisplayPanel.BackColor = window.TransparentColor;
                label.BackColor = window.TransparentColor;
            }
            else
            {
                DisplayPanel.BackColor = window.GetSafeColor(windowInfo.BackColor);
                label.BackColor = window.GetSafeColor(windowInfo.BackColor);
            }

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

            // Runs after the font is set, because AutoSize width depends on text and font; a
            // 200-pixel panel and an 80-pixel label give Left 60.
            label.Left = DisplayPanel.Width / 2 - label.Width / 2;
            label.Top = 0;

        }

        private void OnTimerTick(object o, EventArgs e)
        {
            int speed = windowInfo.Speed;
            if (speed == 0)
            {
                return;
            }
            // While paused during play, lastTick is refreshed so the pause time is not counted as
            // movement on resume; a preview ignores the paused flag.
            if ((playing) && paused)
            {
                lastTick = DateTime.Now.Ticks;
                return;
            }

            long t0 = DateTime.Now.Ticks;
            // DateTime ticks are 100 ns, so dividing by 10000 gives elapsed milliseconds.
            int dx = (int)((t0 - lastTick) / 10000);
            lastTick = t0;

            // With speed 30 and 20 ms ticks, offset becomes 600 and step is 0; on the next tick
            // offset is 1200, step is 1 and 200 carries over, so speed is pixels per second.
            offset += speed * dx;
            int step = offset / 1000;
            offset -= step * 1000;

            label.Left += step;

            int width = window.Panel.Width;

            if (speed > 0)
            {
                // The text has fully left on the right, so it either re-enters from the left edge
                // or the run ends.
                if (label.Left > width)
                {
                    if (windowInfo.Loop)
                    {
                        label.Left = -label.Width;
                    }
                    else
                    {
                        timer.Stop();
                        if (playing)
                        {
                            OnPlayOver();
                        }
                        else
                        {
                            label.Left = 0;
                        }
                    }
                }
            }
            else
            {
                // With negative speed, the text has fully left once its right edge passes the
                // panel's left edge.
                if (label.Left < -label.Width)
                {
                    if (windowInfo.Loop)
                    {
                        label.Left = width;
                    }
                    else
                    {
                        timer.Stop();
                        if (playing)
                        {
                            OnPlayOver();
                        }
                        else
                        {
                            label.Left = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Places the label just outside the edge it scrolls in from, then clears the carry and
        /// timestamp so the first tick measures from now.
        /// </summary>
        private void Preview()
        {
            int speed = windowInfo.Speed;
            if (speed == 0)
            {
                timer.Stop();
                return;
            }

            int width = window.Panel.Width;
            if (speed < 0)
            {
                label.Left = width;
            }
            else
            {
                label.Left = -label.Width;
            }
            offset = 0;
            lastTick = DateTime.Now.Ticks;
            timer.Start();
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

        #endregion
        /// <summary>
        /// Restarts a running scroll from its entry edge so it uses the new panel width; a stopped
        /// renderer is left alone.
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
