/*
 * Declares the enums and value types that describe a video processor's inputs, screen, windows,
 * sender ports, output timings and scheduled tasks, and the interface a caller uses to drive it.
 * The interface pairs state properties with commands that return bool, and raises events such as
 * ScreenChanged or WindowChanged. Query and Get methods return only a bool, while the lists and
 * Rect they concern are exposed only through properties such as UsbFileList, VgaParam and
 * TaskList.
 */
using Renriria.UsbUtil;
using System;
using System.Collections.Generic;

namespace LorleDex {
    /// <summary>
    /// The values run from CV2 = 0 up to USB = 5. NONE is 0xff, outside that run, so a cast byte
    /// from 6 to 254 has no name.
    /// </summary>
    public enum SourceType : byte {
        // 外接输入
        CV2,
        CV1,
        VGA,
        DVI,
        HDMI,
        USB,
        NONE = 0xff
    }

    /// <summary>
    /// Because sizes is a List, copying this struct, for example through GetScreen, copies only the
    /// reference, so both copies share one list.
    /// </summary>
    public struct ProcessorScreen {
        public byte row;
        public byte col;
        public Resolution resolution;
        public List<Resolution> sizes;
    }

    /// <summary>
    /// id is the same byte taken by GetWindow and CloseWindow and carried by WindowChanged, and the
    /// crop fields and flags line up with SetWindowCrop's parameters.
    /// </summary>
    public struct ProcessorWindow {
        public byte id;
        public SourceType sourceId;
        public ushort left;
        public ushort top;
        public ushort width;
        public ushort height;
        public ushort cropLeft;
        public ushort cropTop;
        public ushort cropWidth;
        public ushort cropHeight;
        public bool isFreezed;
        public bool isCropped;
        public bool isAutoCrop;
    }

    /// <summary>
    /// With no base type this enum is stored as an int, from LeftToRight = 0 through BottomToUp =
    /// 3.
    /// </summary>
    public enum ModuleDirection {
        LeftToRight,
        RightToLeft,
        TopToBottom,
        BottomToUp
    }

    /// <summary>
    /// The values are bytes from L = 0 through RENRIRIA_GOLD = 5, with INVALID = 255 outside that
    /// range.
    /// </summary>
    public enum SenderMode : byte {
        L,
        K,
        N,
        M,
        RENRIRIA,
        RENRIRIA_GOLD,
        INVALID = 255
    }

    public struct SenderPortParam {
        public SenderMode mode;
        public bool enable;
        public ushort x;
        public ushort y;
        public ushort cx;
        public ushort cy;
    }

    /// <summary>
    /// Numbering starts at 1, so 0 has no name. The list is not sorted by area: 1280x720 = 4
    /// follows 1280x768 = 3, and TIMING_2048x1152 ends it at 17.
    /// </summary>
    public enum VideoTiming : byte {
        // 分辨率
        TIMING_800x600 = 1,
        TIMING_1024x768,
        TIMING_1280x768,
        TIMING_1280x720,
        TIMING_1280x800,
        TIMING_1280x960,
        TIMING_1280x1024,
        TIMING_1360x768,
        TIMING_1366x768,
        TIMING_1400x1050,
        TIMING_1440x900,
        TIMING_1600x900,
        TIMING_1600x1200,
        TIMING_1680x1050,
        TIMING_1920x1080,
        TIMING_1920x1200,
        TIMING_2048x1152
    }

    public enum TaskType : byte {
        Usermode = 54,
        Source = 55,
        Brightness = 56
    }

    public enum RepeatType : byte {
        Once,
        ByMinute,
        ByHour,
        ByDay,
        ByWeek,
        ByMonth,
        MixSecond,
        MixMinute,
    }

    public struct ProcessorTask {
        public RepeatType repeatType;
        public TaskType taskType;
        /// <summary>
        /// Each date and time part is one byte, so year holds 0 to 255 rather than a four-digit
        /// year, and the ushort intervals reach 65535.
        /// </summary>
        public byte year;
        public byte month;
        public byte date;
        public byte hour;
        public byte minute;
        public byte second;
        public byte week;
        public ushort intervalSecond;
        public ushort intervalMinute;
        public byte mode;
        public SourceType source;
        public byte brightness;
    }

    public struct UsbConfig {
        public bool isVideo;
        public bool isResume;
    }

    public enum OperationResult : byte {
        Success,
        Timeout,
        Error,
        Cancel,
    }

    public interface IProcessorController {

        event Action SyncOver;
        event Action ScreenChanged;
        event Action<byte> WindowChanged;
        event Action ResolutionChanged;
        event Action ModeChanged;

        bool IsConnected {
            get;
        }

        EffectType SwitchEffect {
            get;
            set;
        }

        float EffectTime {
            get;
            set;
        }

        byte CurrentMode {
            get;
        }

        Brightness ScreenBrightness {
            get;
            set;
        }

        Contrast ScreenContrast {
            get;
            set;
        }

        byte Sharpness {
            get;
            set;
        }

        bool IsMute {
            get;
            set;
        }

        byte Voice {
            get;
            set;
        }

        SourceType CurrentSource {
            get;
        }

        Resolution InputResolution {
            get;
        }

        bool IsBlackScreen {
            get;
        }

        UsbConfig UsbSetting {
            get;
        }

        VideoTiming OutputTiming {
            get;
        }

        string CurrentUsbFile {
            get;
        }

        List<string> UsbFileList {
            get;
        }

        Rect VgaParam {
            get;
        }

        bool ScheduleEnabled {
            get;
        }

        List<ProcessorTask> TaskList {
            get;
        }

        void Init(PipeServer pipeServer);

        void Destroy();

        void SetConnectionStatus(bool connected);

        void Sync();

        /// <summary>
        /// This returns a struct, so changing row, col or resolution on the result changes only the
        /// copy. SetScreen is the member that takes a screen back.
        /// </summary>
        ProcessorScreen GetScreen();

        ProcessorWindow GetWindow(byte id);

        bool HasMode(byte id);

        bool SaveMode(byte id, bool overwrite);

        bool LoadMode(byte id);

        bool SetScreen(ProcessorScreen screen);


        bool MoveWindow(byte id, ushort left, ushort top, ushort width, ushort height);

        bool SwitchWindowSource(byte id, SourceType sourceId);

        bool SetWindowCrop(byte id, bool enable, bool auto, ushort left, ushort top, ushort width, ushort height);

        /// <summary>
        /// Unlike the other window methods this takes no id and returns only a bool, so the new
        /// window's id is not handed back here.
        /// </summary>
        bool OpenWindow(SourceType sourceId, ushort left, ushort top, ushort width, ushort height);

        bool CloseWindow(byte id);

        bool FreezeWindow(byte id, bool freeze);

        bool BlackScreen(bool black);

        bool StopPlay(bool stop);

        bool RestoreFactorySetting();


        bool SetUsbPlayType(bool isVideo);

        bool SetUsbPlayResume(bool isResume);

        bool QueryUsbFiles();

        bool PlayUsbFile(string file);


        bool SetVgaAuto();

        bool SetVgaParam(Rect param);

        /// <summary>
        /// This returns only a bool. Within this interface the Rect itself is exposed only through
        /// VgaParam.
        /// </summary>
        bool GetVgaParam();

        bool LockVgaParam();

        bool UnlockVgaParam();

        bool SyncTime();


        bool EnableSchedule(bool enable);

        bool SyncSchedule();

        bool SetSchedule(List<ProcessorTask> tasks);
    }
}
