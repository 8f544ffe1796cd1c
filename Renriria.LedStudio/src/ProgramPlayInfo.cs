/*
 * Holds one entry of ProjectSettingInfo.PlayTimeList as public fields only, so the settings JSON
 * writes and reads each field directly; there is no logic.
 */
using System;

namespace Renriria.LedStudio
{
    public class ProgramPlayInfo
    {
        public string Order;
        public int LedCanvasID;	
        public string FilePath;
        public DateTime PlayTime;
        public bool bTime;//是否勾选开始时间；
        public DateTime StopTime;
        public bool bDateLim;//是否勾选限定日期
        public DateTime PlayDate;
        public DateTime StopDate;
        public bool bAllWeek;//是否是周一到周五
        public string PlayWeek;//1~7
    }

}
