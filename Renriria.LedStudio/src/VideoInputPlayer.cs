using System;
using System.Collections.Generic;
using DirectShowLib;

namespace Renriria.LedStudio
{
    /// <summary>
    /// Shows a capture device (camera) with its audio input through libVLC.
    /// </summary>
    public class VideoInputPlayer : IVideoInputPlayer
    {
        private VlcPlayer player;

        public void Initialize(string video, string audio, IDisplayPanel panel, bool preview)
        {
            player = new VlcPlayer(panel);
            player.SetLayout("拉伸");
            List<string> options = new List<string>();
            string mrl = GetMrl(video, audio, options);
            if (mrl != null)
                player.Open(mrl, options.ToArray());
        }

        /// <summary>
        /// The libVLC address of a device chosen by its name, null when no such device exists.
        /// Windows opens devices by name through DirectShow ("none" is no audio); elsewhere the
        /// name is looked up in the device list for its V4L2 node and ALSA device.
        /// </summary>
        public static string GetMrl(string video, string audio, List<string> options)
        {
            if (Environment.OSVersion.Platform != PlatformID.Unix)
            {
                if (string.IsNullOrEmpty(video))
                    return null;
                options.Add(":dshow-vdev=" + video);
                options.Add(":dshow-adev=" + (string.IsNullOrEmpty(audio) ? "none" : audio));
                return "dshow://";
            }
            DsDevice videoDevice = FindDevice(FilterCategory.VideoInputDevice, video);
            if (videoDevice == null)
                return null;
            DsDevice audioDevice = FindDevice(FilterCategory.AudioInputDevice, audio);
            if (audioDevice != null)
                options.Add(":input-slave=alsa://" + audioDevice.DevicePath);
            return "v4l2://" + videoDevice.DevicePath;
        }

        private static DsDevice FindDevice(Guid category, string name)
        {
            foreach (DsDevice device in DsDevice.GetDevicesOfCat(category))
            {
                if (device.Name == name)
                    return device;
            }
            return null;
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
