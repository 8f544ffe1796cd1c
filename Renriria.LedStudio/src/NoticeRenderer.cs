using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    /// <summary>
    /// 通知：scrolls NoticeInfo.Text along the notice strip at Speed pixels per second, to the left
    /// when Speed is negative and to the right when positive, LoopNum times; then the strip hides.
    /// A speed of 0 shows the text still and centred until stopped. The moving logic is the one of
    /// SimpleTextRenderer.
    /// </summary>
    public class NoticeRenderer
    {
        private const int INTERVAL = 20;
        private NoticeWindow window;
        private NoticeInfo noticeInfo;
        private UnclickableLabel label;
        private Timer timer;
        private bool playing = false;
        private int loops;
        private int offset;
        /// <summary>
        /// DateTime ticks (100 ns) of the last move, so each step follows the real time elapsed.
        /// </summary>
        private long lastTick;

        public void AttachToWindow(NoticeWindow window, NoticeInfo info)
        {
            this.window = window;
            noticeInfo = info;
            window.SetWindowRenderer(this);
            label = new UnclickableLabel();
            label.AutoSize = true;
            window.Panel.Controls.Add(label);
            // The strip gets its real width only when it is shown, after Play.
            window.Panel.Resize += OnResizePanel;

            timer = new Timer();
            timer.Interval = INTERVAL;
            timer.Tick += OnTimerTick;
        }

        public void Play()
        {
            Reset();
            playing = true;
            loops = 0;
            Start();
        }

        public void Stop()
        {
            playing = false;
            timer.Stop();
        }

        public void Destroy()
        {
            playing = false;
            timer.Stop();
            timer.Dispose();
            window.Panel.Resize -= OnResizePanel;
        }

        private void OnResizePanel(object sender, EventArgs e)
        {
            if (playing)
            {
                Start();
            }
        }

        private void Reset()
        {
            DisplayPanel panel = window.Panel;
            label.Text = noticeInfo.Text.Replace("\r", "").Replace("\n", " ");
            label.ForeColor = window.GetSafeColor(noticeInfo.FontColor);
            if (noticeInfo.Transparent)
            {
                panel.BackColor = window.TransparentColor;
                label.BackColor = window.TransparentColor;
            }
            else
            {
                panel.BackColor = window.GetSafeColor(noticeInfo.BackColor);
                label.BackColor = window.GetSafeColor(noticeInfo.BackColor);
            }

            FontStyle style = FontStyle.Regular;
            if (noticeInfo.Bold)
            {
                style |= FontStyle.Bold;
            }
            if (noticeInfo.Italic)
            {
                style |= FontStyle.Italic;
            }
            if (noticeInfo.Underline)
            {
                style |= FontStyle.Underline;
            }
            if (noticeInfo.Strikeout)
            {
                style |= FontStyle.Strikeout;
            }
            label.Font = new Font(noticeInfo.FontName, noticeInfo.FontSize, style);
            label.Top = 0;
            label.Show();
        }

        /// <summary>
        /// Puts the text just outside the edge it enters from, or in the middle when it does not
        /// move.
        /// </summary>
        private void Start()
        {
            int width = window.Panel.Width;
            int speed = noticeInfo.Speed;
            if (speed == 0)
            {
                timer.Stop();
                label.Left = width / 2 - label.Width / 2;
                return;
            }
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

        private void OnTimerTick(object o, EventArgs e)
        {
            int speed = noticeInfo.Speed;
            long t0 = DateTime.Now.Ticks;
            int dx = (int)((t0 - lastTick) / 10000);
            lastTick = t0;

            // offset keeps the thousandths of a pixel left over, so slow speeds still move.
            offset += speed * dx;
            int step = offset / 1000;
            offset -= step * 1000;
            label.Left += step;

            int width = window.Panel.Width;
            bool passed = speed > 0 ? label.Left > width : label.Left < -label.Width;
            if (!passed)
            {
                return;
            }
            loops++;
            if (loops >= noticeInfo.LoopNum)
            {
                // 播放次数已到，隐藏通知
                Stop();
                window.Hide();
                return;
            }
            label.Left = speed > 0 ? -label.Width : width;
        }
    }
}
