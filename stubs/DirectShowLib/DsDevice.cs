// Stand-in for DirectShowLib (DirectShow.NET): DsDevice.GetDevicesOfCat and FilterCategory, the members
// LedStudio's Util calls to list capture devices. Instead of DirectShow's system device enumerator it reads
// the machine's devices from Linux: video capture from /sys/class/video4linux (/dev/videoN), audio capture
// from /proc/asound/pcm (ALSA hw:C,D). Where neither exists the lists are empty.
using System;
using System.Collections.Generic;
using System.IO;

namespace DirectShowLib
{
    public static class FilterCategory
    {
        public static readonly Guid VideoInputDevice = new Guid("860BB310-5D01-11d0-BD3B-00A0C911CE86");
        public static readonly Guid AudioInputDevice = new Guid("33D9A762-90C8-11d0-BD43-00A0C911CE86");
    }

    public class DsDevice
    {
        /// <summary>The device's friendly name.</summary>
        public string Name { get; private set; }

        /// <summary>Where a player opens it: /dev/videoN for video, hw:C,D for ALSA audio.</summary>
        public string DevicePath { get; private set; }

        public static DsDevice[] GetDevicesOfCat(Guid category)
        {
            List<DsDevice> list = new List<DsDevice>();
            if (category == FilterCategory.VideoInputDevice)
                AddVideoDevices(list, "/sys/class/video4linux");
            else if (category == FilterCategory.AudioInputDevice)
                AddAudioDevices(list, "/proc/asound/pcm");
            return list.ToArray();
        }

        private static void AddVideoDevices(List<DsDevice> list, string dir)
        {
            if (!Directory.Exists(dir))
                return;
            string[] entries = Directory.GetDirectories(dir, "video*");
            Array.Sort(entries, StringComparer.Ordinal);
            foreach (string entry in entries)
            {
                string node = Path.GetFileName(entry);
                string nameFile = Path.Combine(entry, "name");
                string name = File.Exists(nameFile) ? File.ReadAllText(nameFile).Trim() : node;
                list.Add(new DsDevice { Name = name, DevicePath = "/dev/" + node });
            }
        }

        private static void AddAudioDevices(List<DsDevice> list, string pcmFile)
        {
            if (!File.Exists(pcmFile))
                return;
            // Lines read "CC-DD: id : name : playback 1 : capture 1".
            foreach (string line in File.ReadAllLines(pcmFile))
            {
                string[] parts = line.Split(':');
                if (parts.Length < 3 || line.IndexOf("capture", StringComparison.Ordinal) < 0)
                    continue;
                string[] numbers = parts[0].Trim().Split('-');
                if (numbers.Length != 2)
                    continue;
                string path = "hw:" + int.Parse(numbers[0]) + "," + int.Parse(numbers[1]);
                list.Add(new DsDevice { Name = parts[2].Trim(), DevicePath = path });
            }
        }
    }
}
