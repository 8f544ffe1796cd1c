/*
 * Plays a window transition on a display panel: a WinForms timer ticks every INTERVAL ms, and each
 * tick adds the real time since the previous tick to elapsed seconds, divides by duration to get
 * progress, asks the effect for that frame, keys out the transparent colour and hands the frame to
 * the panel. Start resets the timeline to zero, while Pause and Resume keep it. A tick that finds
 * elapsed has reached duration stops the timer and raises EffectOver. Destroy stops playback and
 * releases the effect.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Renriria.LedStudio
{
    public class EffectPlayer
    {
        private const int INTERVAL = 20; //每个图像的间隔时间(ms)

        public event Action EffectOver;

        private IDisplayPanel panel;
        private IWindowEffect effect;
        private float duration;   //特效实际播放时长，单位秒
        private Timer timer;
        private float elapsed; //已经播放时长
        private DateTime lastTime;

		///透明色扣掉不要
		private Color transparentColor;

        public EffectPlayer(IDisplayPanel panel, IWindowEffect effect, float duration)
        {
            this.panel = panel;
            this.effect = effect;
            this.duration = duration;

            timer = new Timer();
            timer.Interval = INTERVAL;
            timer.Tick += OnTimerTick;
        }

        ///透明色扣掉不要
        public void SetTransparentColor(Color color)
        {
            transparentColor = color;
        }

        public void Start()
        {
            elapsed = 0;
            lastTime = DateTime.Now;
            timer.Start();
        }

        public void Stop()
        {
            timer.Stop();
        }

        public void Pause()
        {
            timer.Stop();
        }

        public void Resume()
        {
            // Restart the delta from now so the paused span is not added to elapsed.
            lastTime = DateTime.Now;
            timer.Start();
        }

        public void Destroy()
        {
            this.Stop();
            effect.Destroy();
        }

        private void OnTimerTick(object o, EventArgs e)
        {
            if (elapsed >= duration)
            {
                this.Stop();
                if (EffectOver != null)
                {
                    EffectOver();
                }
            }
            // Uses wall-clock time rather than INTERVAL, so late ticks don't slow playback; a tick
            // arriving 30 ms after the last adds 0.03 s.
            TimeSpan s = DateTime.Now - lastTime;
            elapsed += (float)(s.TotalMilliseconds / 1000); 
            lastTime = DateTime.Now;
            float progress = elapsed / duration;

            Bitmap bmp = effect.GetImage(progress);
			Util.MakeBitmapTransparent(bmp, transparentColor);
            
            panel.SetImage(bmp);
            // The frame is disposed as soon as SetImage returns, so it is valid only during that
            // call.
            bmp.Dispose();
        }
    }
}
