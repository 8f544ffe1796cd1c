using System;
using System.IO;

namespace Renriria.LedStudio
{
    /// <summary>
    /// Plays the disc in a drive through libVLC and raises Over when it ends.
    /// </summary>
    public class VcdDvdPlayer : IVcdDvdPlayer
    {
        private VlcPlayer player;
        private string mrl;

        public event Action Over;
        private void OnOver() { if (Over != null) Over(); }

        public void Initialize(string disk, IDisplayPanel panel, bool preview)
        {
            player = new VlcPlayer(panel);
            player.SetLayout("缩放");
            player.Over += OnOver;
            mrl = GetMrl(disk);
            if (mrl != null)
                player.Open(mrl);
        }

        /// <summary>
        /// The libVLC address of the disc in a drive root ("D:\" or a mount point): a DVD holds
        /// VIDEO_TS, a VCD or SVCD holds MPEGAV or MPEG2, anything else plays as an audio CD.
        /// Null when no drive is given.
        /// </summary>
        public static string GetMrl(string disk)
        {
            if (string.IsNullOrEmpty(disk))
                return null;
            string scheme = "cdda";
            if (Directory.Exists(Path.Combine(disk, "VIDEO_TS")))
                scheme = "dvd";
            else if (Directory.Exists(Path.Combine(disk, "MPEGAV")) || Directory.Exists(Path.Combine(disk, "MPEG2")))
                scheme = "vcd";
            string path = disk.Replace('\\', '/');
            return scheme + "://" + (path.StartsWith("/") ? "" : "/") + path;
        }

        public void Play()
        {
            // Without a drive there is nothing to play: the disc is over after a second and the
            // show goes on.
            if (mrl == null)
            {
                Util.ScheduleAction(1000, () => player.Invoke(OnOver));
                return;
            }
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
