/*
 * Draws frames onto display panels on the UI thread and drops any frame that arrives while the
 * previous draw for the same panel is still pending. A static per-panel busy flag is set before
 * the draw is queued with BeginInvoke and cleared when it finishes. Pause sets a static flag that
 * makes Show ignore frames. A background thread then waits for each known panel to go idle, runs
 * the callback and clears the flag.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

namespace Renriria.LedStudio
{
	public abstract class FpsController
	{
        private static Dictionary<IDisplayPanel, Boolean> busyFlag = new Dictionary<IDisplayPanel, bool>();
        public static void Show(IDisplayPanel panel, Bitmap frame)
        {
            if (paused) return;
            if (!busyFlag.ContainsKey(panel))
                busyFlag[panel] = false;
            // A frame for a busy panel is discarded, not queued, so slow drawing never builds a
            // backlog.
            if (busyFlag[panel])
                return;
            busyFlag[panel] = true;
            // The copy belongs to the queued draw, so the caller's frame can change before that
            // draw runs.
            Bitmap bmp = new Bitmap(frame);
            Panel p = panel as Panel;
            p.BeginInvoke((Action)(() => {
            try {
                if (Util.IsWinXP()) {
                using (Graphics g = p.CreateGraphics()) {//winxp下用CreateGraphics显示比较快，win7下却慢
                    g.DrawImage(bmp, new Rectangle(0, 0, p.Width, p.Height));
                }
                } else {
                    panel.SetImage(bmp);
                    Application.DoEvents();
                }
            } catch (Exception e) { Console.WriteLine(">>>> Exception: " + e.Message); }
                // This runs even when drawing throws, because the catch above swallows the
                // exception; otherwise the panel would stay busy and every later frame would be
                // dropped.
                busyFlag[panel] = false;
            }));
            GC.Collect();
        }

        private static Boolean paused = false;
        public static void Pause(Action callback)
        {
            paused = true;
            List<IDisplayPanel> list = new List<IDisplayPanel>(busyFlag.Keys);
            System.Threading.Thread t = new System.Threading.Thread(() => {
                foreach (IDisplayPanel panel in list) {
                    Panel p = panel as Panel;
                    if (p != null && !p.IsDisposed) {
                        int count = 0;
                        // The wait is capped at 100 passes of about 1 ms each, so a panel that
                        // stays busy delays the pause by roughly 100 ms, not forever.
                        while (busyFlag[panel] && count < 100) {
                            count++;
                            Application.DoEvents();
                            System.Threading.Thread.Sleep(1);
                        }
                    }
                }
                // The callback runs on this background thread while frames are still being
                // ignored.
                if (callback != null)
                    callback();
                paused = false;
            });
            t.Start();
        }
    }
}
