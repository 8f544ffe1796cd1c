/*
 * Fixed limits, defaults, timeouts and an address layout, held as static readonly fields that are
 * read at run time rather than inlined as constants.
 */
using System;

namespace LorleDex
{
    /// <summary>
    /// The protected constructor on an abstract class means it is never created directly and serves
    /// only as a holder of values.
    /// </summary>
    public abstract class Constants
    {
        protected Constants() { }
        public static readonly int MaxScheduleNum = 6;
        public static readonly int MaxPortNum = 4;
        public static readonly VideoTiming DefaultTiming = VideoTiming.TIMING_1920x1080;
        public static readonly ushort DefaultWidth = 1920;
        public static readonly ushort DefaultHeight = 1080;
        public static readonly ushort MinScreenWidth = 32;
        public static readonly ushort MinScreenHeight = 32;
        /// <summary>
        /// Built once from the working directory when the type initialises; later changes to the
        /// working directory do not move it.
        /// </summary>
        public static readonly string TempFolder = Environment.CurrentDirectory + "\\Temp";
        public static readonly bool SendBdtByCom = false;
        public static readonly int FontAddr = 0;
        public static readonly int FontMaxSize = 3276800;                   //大小3200KB
        /// <summary>
        /// Follows the font area directly: 0 + 3276800 = 3276800 (0x320000). The config area then
        /// ends at 0x340000, below BoxListAddr at 0x360000.
        /// </summary>
        public static readonly int ConfigAddr = FontAddr + FontMaxSize;        //大小128KB，0x320000
        public static readonly int ConfigMaxSize = 128 * 1024;
        public static readonly int BoxListAddr = 3538944;   //大小512KB，0x360000
        public static readonly int BoxListMaxSize = 512 * 1024;
        /// <summary>
        /// Starts right after the box list: 3538944 + 524288 = 4063232 (0x3E0000).
        /// </summary>
        public static readonly int VcsBackupAddr = BoxListAddr + BoxListMaxSize;   //大小128KB，0x3E0000
        public static readonly int VcsBackupMaxSize = 128 * 1024;
        public static readonly uint VcmParamAddr = 10944512; //VCM参数地址
        public static readonly uint VcmBackupAddr = 671744;   //大小10KB
        public static readonly int VcmBackupMaxSize = 10 * 1024;
        public static readonly string UpgradeVcsPassword = "<upgrade-password>";
        public static readonly int SaveVcsBoxTime = 3000; //发送EEPROM数据后等待时间，时间长，不同设备设置不一样比较稳妥
        public static readonly int MaxBoxDataSize = 262144;        //发送Box数据缓冲区上限256K
        public static readonly int DefaultWaitTime = 1000;          //发送卡指令默认超时(ms)，与SendCardController默认值相同
    }
}
