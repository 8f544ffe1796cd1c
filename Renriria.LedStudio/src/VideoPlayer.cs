using System;
using System.IO;
using System.Windows.Forms;
using LibVLCSharp.Shared;

namespace Renriria.LedStudio
{
    /// <summary>
    /// Plays a video item through libVLC: PlayCount times, or repeated until PlayTime seconds have
    /// passed when PlayByTime is set. Position, time and duration go out as PlayerEvent from libVLC's
    /// threads (the parameter panel marshals them itself); Over comes on the UI thread.
    /// </summary>
    public class VideoPlayer : IFilePlayer
    {
        private const int INTERVAL = 1000;
        private MediaInfo.VideoItem videoItem;
        private VlcPlayer player;
        private Timer timer;
        private int playedSeconds;

        public event Action Over;
        private void OnOver() { if (Over != null) Over(); }
        public event Action<string, MediaInfo.FileItem, object> PlayerEvent;
        private void OnPlayerEvent(string name, object o) { if (PlayerEvent != null) PlayerEvent(name, videoItem, o); }

        public void Initialize(MediaInfo.FileItem item, IDisplayPanel panel, bool preview, MediaRenderer renderer)
        {
            videoItem = item as MediaInfo.VideoItem;
            player = new VlcPlayer(panel);
            player.SetLayout(videoItem.Layout);
            // libVLC repeats the input itself, so EndReached comes once, after the last round.
            int repeat = videoItem.PlayByTime ? 65535 : videoItem.PlayCount - 1;
            Media media = player.Open(new Uri(Path.GetFullPath(videoItem.FileName)).AbsoluteUri, ":input-repeat=" + repeat);
            media.DurationChanged += (o, e) => OnPlayerEvent("DurationChanged", e.Duration);
            player.MediaPlayer.PositionChanged += (o, e) => OnPlayerEvent("PositionChanged", e.Position);
            player.MediaPlayer.TimeChanged += (o, e) => OnPlayerEvent("TimeChanged", e.Time);
            // The volume only holds once the audio output exists, so it is set again each time
            // playing starts.
            player.MediaPlayer.Playing += (o, e) => player.Invoke(() => player.MediaPlayer.Volume = videoItem.Volume);
            player.Over += OnVideoOver;

            timer = new Timer();
            timer.Interval = INTERVAL;
            timer.Tick += OnTimerTick;
        }

        public void Play()
        {
            playedSeconds = 0;
            player.Play();
            if (videoItem.PlayByTime)
                timer.Start();
        }
        public void Stop()
        {
            timer.Stop();
            player.Stop();
        }
        public void Pause()
        {
            timer.Stop();
            player.Pause();
        }
        public void Resume()
        {
            player.Resume();
            if (videoItem.PlayByTime)
                timer.Start();
        }
        public void OnCommand(string name, object param)
        {
            switch (name)
            {
                case "SetPlayerVolume":
                    player.MediaPlayer.Volume = (int)param;
                    break;
                case "SetPlayerPosition":
                    player.MediaPlayer.Position = (float)param;
                    break;
            }
        }
        public void Destroy()
        {
            timer.Stop();
            timer.Dispose();
            player.Destroy();
        }

        private void OnVideoOver()
        {
            timer.Stop();
            OnOver();
        }

        private void OnTimerTick(object o, EventArgs e)
        {
            playedSeconds++;
            if (playedSeconds >= videoItem.PlayTime)
            {
                timer.Stop();
                player.Stop();
                OnOver();
            }
        }
    }
}
