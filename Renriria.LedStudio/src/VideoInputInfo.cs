/*
 * Describes a video capture window. Create preselects the first device from Util.GetVideoDevices,
 * or an empty string when there is none, and sets AudioDevice to "none".
 */
using System.Collections.Generic;

namespace Renriria.LedStudio
{
    public class VideoInputInfo : WindowInfo
    {
        public string VideoDevice;
        public string AudioDevice;

        public static VideoInputInfo Create()
        {
            VideoInputInfo info = new VideoInputInfo();
            info.Title = "视频输入";
            List<string> videoDeviceList = Util.GetVideoDevices();
            info.VideoDevice = videoDeviceList.Count > 0 ? videoDeviceList[0] : "";
            info.AudioDevice = "none";
            return info;
        }
    }
}
