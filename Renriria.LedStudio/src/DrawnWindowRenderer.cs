using System;
using System.Drawing;

namespace Renriria.LedStudio
{
    /// <summary>
    /// What StaticTextRenderer and DateTimeRenderer share: the window shows a picture that Reset
    /// draws anew on load, change, resize and preview, and it stays until stopped, so IsInfinite
    /// is always true. The panels send the plain string "Preview".
    /// </summary>
    public abstract class DrawnWindowRenderer : WindowRenderer
    {
        private bool playing = false;
        private bool paused = false;
        private EventHandler resizeHandler;

        public override bool IsPlaying
        {
            get { return playing; }
        }

        public override bool IsPaused
        {
            get { return paused; }
        }

        public override bool IsInfinite
        {
            get { return true; }
        }

        public override void AttachToWindow(IDisplayWindow window)
        {
            base.AttachToWindow(window);
            resizeHandler = new EventHandler(OnResizeWindow);
            window.Panel.Resize += resizeHandler;
        }

        public override void DetachFromWindow()
        {
            if (isAttached)
            {
                window.Panel.Resize -= resizeHandler;
            }
            base.DetachFromWindow();
        }

        public override void OnCommand(object o)
        {
            string command = o as string;
            if (command == "Preview")
            {
                Reset();
            }
        }

        public override void Play()
        {
            Reset();
            playing = true;
            paused = false;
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
        /// The editor cleans every window of a shown program but the selected one (after 打开, and
        /// while the program's background is edited); the drawn picture is the window's content,
        /// so it stays.
        /// </summary>
        public override void Clean()
        {
        }

        public override void Destroy()
        {
        }

        public override void UpdateInfo()
        {
            Reset();
        }

        private void OnResizeWindow(object sender, EventArgs e)
        {
            Reset();
        }

        protected abstract void Reset();

        protected static Font CreateFont(string name, float size, bool bold, bool italic, bool underline, bool strikeout)
        {
            FontStyle style = FontStyle.Regular;
            if (bold) style |= FontStyle.Bold;
            if (italic) style |= FontStyle.Italic;
            if (underline) style |= FontStyle.Underline;
            if (strikeout) style |= FontStyle.Strikeout;
            return new Font(name, size, style);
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

        public override void SimpleResize()
        {
            Reset();
        }
        #endregion SimpleRenderer methods
    }
}
