/*
 * Plays a list of page bitmaps on a display panel. Each page enters over the previous one with the
 * chosen effect; the first enters over a blank filled with the panel's back colour. Each page then
 * waits out its stay on a 20 ms timer that counts real elapsed seconds. After the last page an
 * optional leave effect runs onto the blank, and then Over fires. Initialize must run before Play,
 * and Destroy releases the pages, the blank, the effect and the timer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    /// <summary>
    /// 分页播放器：逐页以进入特技显示，停留后换下一页，最后一页停留完毕触发Over。
    /// The pages belong to the player and are disposed in Destroy. Every step past an effect runs
    /// from the stay timer, never from inside the EffectPlayer's own tick, so a listener may
    /// destroy the player from Over.
    /// </summary>
    public class PagePlayer
    {
        private const int INTERVAL = 20;

        public event Action Over;

        private IDisplayPanel panel;
        private List<Bitmap> pages;
        private Bitmap blank;
        private string effectName;
        private float effectTime;
        private float stayTime;
        private string leaveEffectName;
        private float leaveTime;

        private int currentIndex;
        private bool leaving;
        private EffectPlayer effectPlayer;
        private bool effectRunning;
        private Timer stayTimer;
        private float stayLeft;   //剩余停留时间，单位秒
        private DateTime lastTime;
        private bool playing;
        private bool paused;

        public void Initialize(IDisplayPanel panel, List<Bitmap> pages, string effectName, float effectTime, float stayTime)
        {
            this.panel = panel;
            this.pages = pages;
            this.effectName = effectName;
            this.effectTime = effectTime;
            this.stayTime = stayTime;

            // The first page enters over the bare background, the last one leaves onto it.
            Size size = panel.Size;
            // Bitmap rejects a zero size, so a panel that has not been laid out yet still gives a
            // 1×1 blank.
            blank = new Bitmap(Math.Max(size.Width, 1), Math.Max(size.Height, 1));
            Control control = panel as Control;
            using (Graphics g = Graphics.FromImage(blank))
            {
                g.Clear(control != null ? control.BackColor : Color.Black);
            }

            stayTimer = new Timer();
            stayTimer.Interval = INTERVAL;
            stayTimer.Tick += OnStayTimerTick;
        }

        /// <summary>
        /// 退出特技：最后一页停留完毕后以此特技回到背景，再触发Over。"无" means no leave step.
        /// </summary>
        public void SetLeaveEffect(string effectName, float time)
        {
            leaveEffectName = effectName;
            leaveTime = time;
        }

        public void Play()
        {
            Stop();
            playing = true;
            paused = false;
            leaving = false;
            // Starts at -1 so that the increment in ShowNextPage lands on page 0.
            currentIndex = -1;
            panel.SetImageLayout("拉伸");
            ShowNextPage();
        }

        public void Stop()
        {
            playing = false;
            paused = false;
            effectRunning = false;
            stayTimer.Stop();
            if (effectPlayer != null)
            {
                effectPlayer.Stop();
            }
        }

        public void Pause()
        {
            if (!playing || paused)
                return;
            paused = true;
            stayTimer.Stop();
            // Only one clock is running at a time: the effect while it plays, otherwise the stay
            // timer.
            if (effectRunning)
                effectPlayer.Pause();
        }

        public void Resume()
        {
            if (!playing || !paused)
                return;
            paused = false;
            if (effectRunning)
            {
                effectPlayer.Resume();
            }
            else
            {
                // Restarting from now keeps the paused time out of stayLeft. For example, 3 s left
                // before a 10 s pause are still 3 s after it.
                lastTime = DateTime.Now;
                stayTimer.Start();
            }
        }

        public void Destroy()
        {
            Stop();
            DestroyEffect();
            stayTimer.Dispose();
            foreach (Bitmap page in pages)
            {
                page.Dispose();
            }
            pages.Clear();
            blank.Dispose();
        }

        private void ShowNextPage()
        {
            currentIndex++;
            if (currentIndex < pages.Count)
            {
                // With pages p0, p1 and p2 the steps are blank→p0, p0→p1 and p1→p2, each followed
                // by stayTime.
                Bitmap source = currentIndex == 0 ? blank : pages[currentIndex - 1];
                StartEffect(effectName, effectTime, source, pages[currentIndex], stayTime);
                return;
            }
            // The leaving flag makes the leave step run only once, and its stay of 0 ends on the
            // first stay tick. With no pages neither step runs, and Over fires straight from Play.
            if (!leaving && pages.Count > 0 && leaveEffectName != null && leaveEffectName != WindowEffectManager.NoneEffectName)
            {
                leaving = true;
                StartEffect(leaveEffectName, leaveTime, pages[pages.Count - 1], blank, 0);
                return;
            }
            // Cleared before Over, so the player already counts as stopped when a listener runs.
            playing = false;
            if (Over != null)
            {
                Over();
            }
        }

        private void StartEffect(string name, float time, Bitmap source, Bitmap target, float stay)
        {
            DestroyEffect();
            IWindowEffect effect = WindowEffectManager.CreateEffect(name);
            effect.Init(source, target, panel.Size);
            effectPlayer = new EffectPlayer(panel, effect, time);
            effectPlayer.EffectOver += delegate()
            {
                effectRunning = false;
                // Each effect carries its own stay, so the page stays and the leave step's zero
                // share this one handler.
                stayLeft = stay;
                lastTime = DateTime.Now;
                stayTimer.Start();
            };
            effectRunning = true;
            effectPlayer.Start();
        }

        private void DestroyEffect()
        {
            if (effectPlayer != null)
            {
                effectPlayer.Destroy();
                effectPlayer = null;
            }
        }

        private void OnStayTimerTick(object o, EventArgs e)
        {
            DateTime now = DateTime.Now;
            // Real elapsed time is subtracted, so a late tick still counts in full. A stay of 5 s
            // at 20 ms ticks ends after about 250 ticks.
            stayLeft -= (float)(now - lastTime).TotalSeconds;
            lastTime = now;
            if (stayLeft > 0)
                return;
            stayTimer.Stop();
            ShowNextPage();
        }
    }
}
