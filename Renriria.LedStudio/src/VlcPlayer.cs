using System;
using System.Windows.Forms;
using LibVLCSharp.Shared;

namespace Renriria.LedStudio
{
    /// <summary>
    /// Plays one libVLC media into a display panel. The video, stream, camera and disc players share it.
    /// libVLC raises its events on its own threads and none of its calls may be made from them, so
    /// EndReached and EncounteredError reach Over through the panel's UI thread.
    /// </summary>
    public class VlcPlayer
    {
        private static LibVLC libVLC;
        private Panel videoBox;
        private Media media;
        private string mrl;
        private bool stretch;
        private bool destroyed;

        public MediaPlayer MediaPlayer { get; private set; }

        /// <summary>
        /// Raised on the UI thread when the media ends or cannot be played.
        /// </summary>
        public event Action Over;

        /// <summary>
        /// One libVLC instance for the whole program; it is created on first use.
        /// </summary>
        public static LibVLC LibVLC
        {
            get
            {
                if (libVLC == null)
                {
                    Core.Initialize();
                    libVLC = new LibVLC();
                }
                return libVLC;
            }
        }

        public VlcPlayer(IDisplayPanel panel)
        {
            DisplayPanel displayPanel = panel as DisplayPanel;
            videoBox = new UnclickablePanel();
            videoBox.BackColor = System.Drawing.Color.Black;
            videoBox.Dock = DockStyle.Fill;
            videoBox.Resize += OnResizeBox;
            displayPanel.Controls.Add(videoBox);

            MediaPlayer = new MediaPlayer(LibVLC);
            // libVLC draws into the panel's own window: an X window on Mono, an HWND on Windows.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                MediaPlayer.XWindow = (uint)videoBox.Handle;
            else
                MediaPlayer.Hwnd = videoBox.Handle;
            MediaPlayer.EndReached += OnEnd;
            MediaPlayer.EncounteredError += OnError;
        }

        /// <summary>
        /// "拉伸" fills the panel; any other layout keeps the picture's aspect ratio.
        /// </summary>
        public void SetLayout(string layout)
        {
            stretch = layout == "拉伸";
            OnResizeBox(null, null);
        }

        public Media Open(string mrl, params string[] options)
        {
            if (media != null)
                media.Dispose();
            this.mrl = mrl;
            media = new Media(LibVLC, mrl, FromType.FromLocation, options);
            MediaPlayer.Media = media;
            return media;
        }

        public void Play()
        {
            if (media != null)
                MediaPlayer.Play();
        }

        public void Stop()
        {
            MediaPlayer.Stop();
        }

        public void Pause()
        {
            MediaPlayer.SetPause(true);
        }

        public void Resume()
        {
            MediaPlayer.SetPause(false);
        }

        /// <summary>
        /// Runs the action on the UI thread unless the player is destroyed by then.
        /// </summary>
        public void Invoke(Action action)
        {
            if (destroyed || !videoBox.IsHandleCreated)
                return;
            videoBox.BeginInvoke(new Action(delegate()
            {
                if (!destroyed)
                    action();
            }));
        }

        public void Destroy()
        {
            destroyed = true;
            MediaPlayer.Stop();
            MediaPlayer.EndReached -= OnEnd;
            MediaPlayer.EncounteredError -= OnError;
            MediaPlayer.Dispose();
            if (media != null)
                media.Dispose();
            media = null;
            if (videoBox.Parent != null)
                videoBox.Parent.Controls.Remove(videoBox);
            videoBox.Dispose();
        }

        private void OnResizeBox(object sender, EventArgs e)
        {
            if (MediaPlayer == null || videoBox.Width <= 0 || videoBox.Height <= 0)
                return;
            MediaPlayer.AspectRatio = stretch ? videoBox.Width + ":" + videoBox.Height : null;
        }

        private void OnError(object sender, EventArgs e)
        {
            // The show goes on: a media that cannot be played ends at once.
            Console.WriteLine("Exception: {0}", "libVLC cannot play " + mrl);
            OnEnd(sender, e);
        }

        private void OnEnd(object sender, EventArgs e)
        {
            Invoke(delegate()
            {
                if (Over != null)
                    Over();
            });
        }
    }
}
