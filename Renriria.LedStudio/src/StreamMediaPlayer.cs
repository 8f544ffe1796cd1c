/*
 * Wraps a VlcPlayer for the panel: Initialize creates it with a fixed layout and opens the url if
 * one is given, and every other member forwards to it, so Initialize must run first.
 */
using System;

namespace Renriria.LedStudio
{
    /// <summary>
    /// Plays a stream (rtmp, rtsp, http, file and whatever else libVLC opens) into the panel.
    /// </summary>
    public class StreamMediaPlayer : IStreamMediaPlayer
    {
        private VlcPlayer player;

        public void Initialize(string url, IDisplayPanel panel, bool preview)
        {
            player = new VlcPlayer(panel);
            player.SetLayout("拉伸");
            // A null or empty url leaves the player created with nothing opened.
            if (!string.IsNullOrEmpty(url))
                player.Open(url);
        }
        public void Play()
        {
            player.Play();
        }
        public void Stop()
        {
            player.Stop();
        }
        public void Pause()
        {
            player.Pause();
        }
        public void Resume()
        {
            player.Resume();
        }
        public void OnCommand(string name, object param)
        {
        }
        public void Destroy()
        {
            player.Destroy();
        }
    }
}
