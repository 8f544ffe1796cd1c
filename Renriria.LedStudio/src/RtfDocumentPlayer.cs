using System;
using System.Collections.Generic;
using System.Drawing;

namespace Renriria.LedStudio
{
    /// <summary>
    /// What WordPlayer and ExcelPlayer share: the document, once turned into pages, is shown by an
    /// RtfPlayer with the item's enter effect and stay. A document that could not be read leaves no
    /// pages, and the item is over as soon as it is played, so the show goes on.
    /// </summary>
    public abstract class RtfDocumentPlayer : IFilePlayer
    {
        private IRtfPlayer rtfPlayer;
        private bool destroyed;

        public event Action Over;
        private void OnOver() { if (Over != null) Over(); }
        public event Action<string, MediaInfo.FileItem, object> PlayerEvent;

        public abstract void Initialize(MediaInfo.FileItem item, IDisplayPanel panel, bool preview, MediaRenderer renderer = null);

        protected void ShowPages(IDisplayPanel panel, List<Bitmap> pages, string enterEffect, float enterTime, float stayTime)
        {
            rtfPlayer = new RtfPlayer();
            rtfPlayer.Initialize(panel, pages, enterEffect, enterTime, stayTime);
            rtfPlayer.Over += OnOver;
        }

        public void Play()
        {
            // The document could not be read: the item is over.
            if (rtfPlayer == null)
            {
                Util.ScheduleAction(1, () => { if (!destroyed) OnOver(); });
                return;
            }
            rtfPlayer.Play();
        }
        public void Stop()
        {
            if (rtfPlayer != null)
                rtfPlayer.Stop();
        }
        public void Pause()
        {
            if (rtfPlayer != null)
                rtfPlayer.Pause();
        }
        public void Resume()
        {
            if (rtfPlayer != null)
                rtfPlayer.Resume();
        }
        public void OnCommand(string name, object param)
        {
        }
        public void Destroy()
        {
            destroyed = true;
            if (rtfPlayer != null)
                rtfPlayer.Destroy();
        }
    }
}
