/*
 * Hosts a Flash movie control inside a display panel and signals when playback ends. Initialize
 * must run first: it creates the control, replaces the panel's contents with it, keeps it sized to
 * the panel and builds a polling timer. Play reloads the movie settings and starts the timer, and
 * each tick checks whether the movie has stopped, then either rewinds and replays it when the item
 * loops or stops the timer and raises Over. Pause, Resume, Stop and Destroy each pair a control
 * call with a timer call.
 */
using System;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
	public class FlashPlayer : IFilePlayer
	{
        /// <summary>
        /// Timer period in milliseconds between checks of whether the movie is still playing.
        /// </summary>
        private const int INTERVAL = 20;
        private MediaInfo.FlashItem flashItem;
        private DisplayPanel displayPanel;
        public UnclickableFlash FlashBox;
        private Timer timer;

        public event Action Over;
        private void OnOver() { if (Over != null) Over(); }
        public event Action<string, MediaInfo.FileItem, object> PlayerEvent;
        private void OnPlayerEvent(string name, object o) { if (PlayerEvent != null) PlayerEvent(name, flashItem, o); }

        public void Initialize(MediaInfo.FileItem item, IDisplayPanel panel, bool preview, MediaRenderer renderer)
        {
            FlashBox = new UnclickableFlash();
            this.flashItem = item as MediaInfo.FlashItem;
            this.displayPanel = panel as DisplayPanel;
            this.displayPanel.SizeChanged += ChangedSize;
            // Called directly once so the control already matches the panel before any resize
            // event fires.
            ChangedSize(null, null);
            // Clearing the panel leaves the Flash control as its only child.
            this.displayPanel.Controls.Clear();
            this.displayPanel.Controls.Add(this.FlashBox);

            timer = new Timer();
            timer.Interval = INTERVAL;
            timer.Tick += OnTimerTick;

            FlashBox.Width = displayPanel.Width;
            FlashBox.Height = displayPanel.Height;
        }

        private void ChangedSize(object sender, EventArgs e)
        {
            FlashBox.Width = displayPanel.Width;
            FlashBox.Height = displayPanel.Height;
        }

        private void Reset()
        {
            FlashBox.EmbedMovie = false;
            FlashBox.Movie = flashItem.FileName;
            FlashBox.ScaleMode = flashItem.ZoomMode;
            FlashBox.Quality = 3;
            // Transparent items get a fixed background colour instead of the item's own colour.
            if (flashItem.FlashTransparent)
            {
                FlashBox.BackgroundColor = 0xA3014D;
            }
            else
            {
                FlashBox.BackgroundColor = flashItem.FlashBackCol;
            }
            if (!FlashBox.IsPlaying())
            {
                FlashBox.Forward();
                FlashBox.Play();
            }
            else FlashBox.Play();
        }

        public void Play()
        {
            FlashBox.Show();
            Reset();
            timer.Start();
        }
        public void Stop()
        {
            FlashBox.Stop();
            FlashBox.Hide();
            timer.Stop();
        }
        public void Pause()
        {
            if (FlashBox.IsPlaying())
                FlashBox.Stop();
            timer.Stop();
        }
        public void Resume()
        {
            FlashBox.Play();
            timer.Start();
        }
        public void OnCommand(string name, object param)
        {
        }
        public void Destroy()
        {
            FlashBox.Stop();
            FlashBox.Hide();
            FlashBox.Dispose();
            timer.Stop();
        }

        /// <summary>
        /// Ticks do nothing while the movie is still playing.
        /// </summary>
        private void OnTimerTick(object o, EventArgs e)
        {
            // The timer is stopped before raising Over, so a finished non-looping movie raises
            // Over once rather than on every later tick.
            if (!FlashBox.IsPlaying() && !flashItem.loop)
            {
                timer.Stop();
                OnOver();
            }
            else if (!FlashBox.IsPlaying() && flashItem.loop)
            {
                FlashBox.Rewind();
                FlashBox.Play();
            }
        }
    }
}
