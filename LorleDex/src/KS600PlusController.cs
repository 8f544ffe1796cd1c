/*
 * Keeps a local model of a single-window video processor and drives it over a PipeServer. Public
 * setters and command methods update the cached state and send command or data packets built by
 * Util, while HandlePacket parses the device's reply packets back into the same fields and raises
 * the events. Init must attach the pipe before any command is sent, because every command writes
 * to it. After SetConnectionStatus(true), a Windows Forms timer asks for the input resolution
 * every five seconds. Sync requests the full device state, which HandleSyncPacket unpacks from
 * big-endian byte pairs (some carrying flag bits in the high nibble) before signalling SyncOver.
 */
using System;
using System.Collections.Generic;
using Renriria.UsbUtil;
using System.Windows.Forms;

namespace LorleDex
{
    /// <summary>
    /// KS600PlusProcessor控制接口
    /// </summary>
    public class KS600PlusController : IProcessorController
    {
        /// <summary>
        /// TAG is the first argument of every outgoing packet, and HandlePacket drops any reply
        /// whose tag differs, so replies meant for other processor types on the same pipe are
        /// ignored.
        /// </summary>
        const byte TAG = 0x02; //KS600Plus视频处理器为 0x02； 与 KCM 软件中的处理器命令格式相同。
        /// <summary>
        /// 最大模式数
        /// </summary>
        const int MAX_MODE = 5;
        /// <summary>
        /// 轮询间隔(毫秒)
        /// </summary>
        const int INTERVAL = 5000;

        #region IProcessorController成员

        /// <summary>
        /// SyncOver fires only at the end of HandleSyncPacket, after every cached field has been
        /// overwritten from the device's reply.
        /// </summary>
        public event Action SyncOver;

        /// <summary>
        /// ScreenChanged is raised by SetScreen right after the screen data packet is sent, not in
        /// response to a device reply.
        /// </summary>
        public event Action ScreenChanged;

        /// <summary>
        /// WindowChanged is raised by UpdateWindow with id 1 after each window data packet,
        /// including the one sent when the window is closed.
        /// </summary>
        public event Action<byte> WindowChanged;

        /// <summary>
        /// ResolutionChanged fires when SwitchWindowSource resets the input resolution to 0x0, and
        /// again when a source-format reply reports dimensions that differ from the cached ones.
        /// </summary>
        public event Action ResolutionChanged;

        public event Action ModeChanged;

        /// <summary>
        /// 处理器是否连接到电脑
        /// </summary>
        public bool IsConnected { get { return isConnected; } }

        /// <summary>
        /// 切换特效
        /// </summary>
        public EffectType SwitchEffect { get { return switchEffect; } set { SetSwitchEffect(value); } }

        /// <summary>
        /// 特效时间
        /// </summary>
        public float EffectTime { get { return effectTime; } set { SetEffectTime(value); } }
        /// <summary>
        /// 屏幕亮度信息
        /// </summary>
        public Brightness ScreenBrightness { get { return brightness; } set { SetBrightness(value); } }
        /// <summary>
        /// 屏幕对比度信息
        /// </summary>
        public Contrast ScreenContrast { get { return contrast; } set { SetContast(value); } }
        /// <summary>
        /// 屏幕锐化度
        /// </summary>
        public byte Sharpness { get { return sharpness; } set { sharpness = value; SetSharpness(); } }
        /// <summary>
        /// 是否静音
        /// </summary>
        public bool IsMute { get { return isMute; } set { isMute = value; SetVoice(); } }
        /// <summary>
        /// 音量
        /// </summary>
        public byte Voice { get { return voice; } set { voice = value; SetVoice(); } }
        /// <summary>
        /// 当前输入源
        /// </summary>
        public SourceType CurrentSource { get { return (windowNum == 0 ? SourceType.NONE : window.sourceId); } }
        /// <summary>
        /// 输入分辨率
        /// </summary>
        public Resolution InputResolution { get { return inputResolution; } }
        /// <summary>
        /// 当前用户模式
        /// </summary>
        public byte CurrentMode { get; private set; }
        /// <summary>
        /// 是否黑屏
        /// </summary>
        public bool IsBlackScreen { get; private set; }
        /// <summary>
        /// 使用USB文件播放时的相关配置
        /// </summary>
        public UsbConfig UsbSetting { get { return usbSetting; } }
        /// <summary>
        /// 当前USB文件
        /// </summary>
        public string CurrentUsbFile { get; private set; }
        /// <summary>
        /// 可播放的USB文件
        /// </summary>
        public List<string> UsbFileList { get; private set; }

        /// <summary>
        /// VGA画面参数
        /// </summary>
        public Rect VgaParam { get; private set; }

        /// <summary>
        /// 输出分辨率
        /// </summary>
        public VideoTiming OutputTiming { get { return Util.GetTimingFromResolution(screenResolution); } }

        /// <summary>
        /// isConnected changes only through SetConnectionStatus, which also keeps the polling timer
        /// running exactly while it is true.
        /// </summary>
        bool isConnected;
        /// <summary>
        /// 连接后轮询数据
        /// </summary>
        Timer timer;
        /// <summary>
        /// 屏幕大小
        /// </summary>
        Resolution screenSize;
        /// <summary>
        /// 输出分辨率
        /// </summary>
        Resolution screenResolution;
        /// <summary>
        /// 窗口数：0，无窗口；1有窗口。
        /// </summary>
        byte windowNum;
        /// <summary>
        /// 窗口
        /// </summary>
        Window window;
        /// <summary>
        /// 切换特效
        /// </summary>
        EffectType switchEffect;
        /// <summary>
        /// 特效时间0.2-3.0秒
        /// </summary>
        float effectTime;
        /// <summary>
        /// 屏幕亮度
        /// </summary>
        Brightness brightness;
        /// <summary>
        /// 对比度
        /// </summary>
        Contrast contrast;
        /// <summary>
        /// 锐化度
        /// </summary>
        byte sharpness;
        /// <summary>
        /// 是否静音
        /// </summary>
        bool isMute;
        /// <summary>
        /// 音量
        /// </summary>
        byte voice;
        /// <summary>
        /// 输入分辨率
        /// </summary>
        Resolution inputResolution;
        /// <summary>
        /// 使用USB文件播放时的相关配置
        /// </summary>
        UsbConfig usbSetting;
        /// <summary>
        /// 模式存在标志
        /// </summary>
        bool[] modeFlag;
        /// <summary>
        /// USB文件索引
        /// </summary>
        Dictionary<string, byte> usbFileIndex;
        /// <summary>
        /// 是否启用定时任务
        /// </summary>
        public bool ScheduleEnabled { get; private set; }
        /// <summary>
        /// 定时任务
        /// </summary>
        public List<ProcessorTask> TaskList { get; private set; }

        /// <summary>
        /// KS传输管道-实现通信
        /// </summary>
        PipeServer pipe;

        /// <summary>
        /// 构造-设置默认状态
        /// </summary>
        public KS600PlusController()
        {
            // These defaults hold until the first sync reply arrives: a full-size screen at the
            // default resolution, one open window, 128 brightness and contrast on each channel,
            // and a 1920x1080 input.
            screenSize.width = Constants.DefaultWidth;
            screenSize.height = Constants.DefaultHeight;
            screenResolution.width = Constants.DefaultWidth;
            screenResolution.height = Constants.DefaultHeight;
            // windowNum starts at 1 so that the window methods, which reject windowNum < 1,
            // already work before any sync.
            windowNum = 1;
            window = new Window();
            switchEffect = EffectType.NONE;
            // 0.2 s is the lower bound that SetEffectTime clamps to, so the default is already a
            // valid value.
            effectTime = 0.2f;
            CurrentMode = 0;
            IsBlackScreen = false;
            usbSetting.isVideo = true;
            usbSetting.isResume = false;
            brightness.r = 128;
            brightness.g = 128;
            brightness.b = 128;
            contrast.r = 128;
            contrast.g = 128;
            contrast.b = 128;
            sharpness = 0;
            isMute = false;
            voice = 0;
            inputResolution.width = 1920;
            inputResolution.height = 1080;
            CurrentUsbFile = "";
            UsbFileList = new List<string>();
            usbFileIndex = new Dictionary<string, byte>();
            // modeFlag[i] records whether user mode i + 1 exists; all entries start false until a
            // sync reply fills them or SaveMode sets one.
            modeFlag = new bool[MAX_MODE];
            VgaParam = new Rect();
            ScheduleEnabled = false;
            TaskList = new List<ProcessorTask>();
            isConnected = false;
            // The timer is created stopped and only SetConnectionStatus starts it. Being a Forms
            // timer, its Tick runs through the message loop of the thread that owns it, and each
            // tick sends one SOURCE_FORMAT query.
            timer = new Timer();
            timer.Interval = INTERVAL;
            timer.Tick += (o, e) => { QueryInputResolution(); };
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="pipeServer"></param>
        public void Init(PipeServer pipeServer)
        {
            //结合具体情况，初始化通信方式
            pipe = pipeServer;
            // Replies arrive only through this subscription, so no cached field is refreshed from
            // the device until Init has run.
            pipe.PacketReceived += new Action<PipePacket>(HandlePacket);
        }

        /// <summary>
        /// 销毁-收尾操作
        /// </summary>
        public void Destroy()
        {
            // Destroy may run before Init, when pipe is still null; the check skips unsubscribing
            // in that case.
            if (pipe != null)
            {
                // A newly created delegate still removes the earlier subscription, because
                // delegate equality compares the target object and the method.
                pipe.PacketReceived -= new Action<PipePacket>(HandlePacket);
            }
        }

        /// <summary>
        /// 有新设备接入
        /// </summary>
        /// <param name="connected">
        /// 连接状态
        /// true连接到电脑 false连接断开
        /// </param>
        public void SetConnectionStatus(bool connected)
        {
            // Repeated calls with the same status return at once, so the timer is never started
            // twice or stopped when already stopped.
            if (isConnected == connected) { return; }

            if (connected) { timer.Start(); }
            else { timer.Stop(); }

            isConnected = connected;
        }
        /// <summary>
        /// 获取处理器设置
        /// </summary>
        public void Sync()
        {
            // Only the request is sent here; the state arrives later through HandlePacket and
            // HandleSyncPacket, which raises SyncOver when it is done.
            PipePacket packet = Util.GenProcessorCommandPacket(TAG, 0, ProcessorCommand.SYSTEM_SYNC, 0, 0);
            pipe.SendPacket(packet);
        }

        /// <summary>
        /// 获取屏幕信息
        /// </summary>
        /// <returns></returns>
        public ProcessorScreen GetScreen()
        {
            // The device is modelled as one 1x1 screen, so sizes always holds exactly one entry,
            // the physical screen size.
            ProcessorScreen screen;
            screen.row = 1;
            screen.col = 1;
            screen.resolution = screenResolution;
            screen.sizes = new List<Resolution>() { screenSize };
            return screen;
        }

        /// <summary>
        /// 获取窗口信息
        /// </summary>
        /// <param name="id">窗口ID</param>
        /// <returns></returns>
        public ProcessorWindow GetWindow(byte id)
        {
            ProcessorWindow pw;
            pw = new ProcessorWindow();
            // An id of 0 in the result means no such window: it is returned when the window is
            // closed or the requested id differs from the stored one.
            if (windowNum == 0)
            {
                pw.id = 0;
                return pw;
            }
            if (window.id != id)
            {
                pw.id = 0;
                return pw;
            }
            pw.id = window.id;
            pw.sourceId = window.sourceId;
            pw.left = window.left;
            pw.top = window.top;
            pw.width = window.width;
            pw.height = window.height;
            pw.isFreezed = window.isFreezed;
            // The source enum value, cast to byte, picks the crop slot, so each of the six slots
            // keeps its own crop settings per input source; a source with value 2 reads
            // inputCrop[2].
            byte sid = (byte)window.sourceId;
            if (sid < window.inputCrop.Length)
            {
                pw.isCropped = window.inputCrop[sid].isCropped;
                pw.isAutoCrop = window.inputCrop[sid].isAutoCrop;
                // With auto crop the reported crop is the whole window size from origin 0,0 and
                // the stored crop numbers are ignored; a 1920x1080 window reports crop
                // 0,0,1920,1080.
                if (pw.isAutoCrop)
                {
                    pw.cropLeft = 0;
                    pw.cropTop = 0;
                    pw.cropWidth = window.width;
                    pw.cropHeight = window.height;
                }
                else
                {
                    pw.cropLeft = window.inputCrop[sid].left;
                    pw.cropTop = window.inputCrop[sid].top;
                    pw.cropWidth = window.inputCrop[sid].width;
                    pw.cropHeight = window.inputCrop[sid].height;
                }
            }
            else
            {
                // Sources whose value falls outside the crop table report no crop, with every crop
                // field zero.
                pw.isCropped = false;
                pw.isAutoCrop = false;
                pw.cropLeft = 0;
                pw.cropTop = 0;
                pw.cropWidth = 0;
                pw.cropHeight = 0;
            }
            return pw;
        }

        /// <summary>
        /// 模式存在状态
        /// </summary>
        /// <param name="id">模式ID</param>
        /// <returns></returns>
        public bool HasMode(byte id)
        {
            // Mode ids are 1-based from 1 to MAX_MODE; 0 and anything above 5 return false instead
            // of indexing outside modeFlag.
            if (id <= 0 || id > MAX_MODE) { return false; }
            return modeFlag[id - 1];
        }

        /// <summary>
        /// 保存模式
        /// </summary>
        /// <param name="id"></param>
        /// <param name="overwrite">覆盖已存在的模式</param>
        /// <returns></returns>
        public bool SaveMode(byte id, bool overwrite)
        {
            if (id <= 0 || id > MAX_MODE) { return false; }
            // The mode id goes as the first value byte of the SAVE command. The flag is set right
            // after sending, without waiting for a reply, so HasMode reports true at once.
            PipePacket packet = Util.GenProcessorCommandPacket(TAG, 0, ProcessorCommand.SAVE, id, 0);
            pipe.SendPacket(packet);
            modeFlag[id - 1] = true;
            return true;
        }
        /// <summary>
        /// 加载模式
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool LoadMode(byte id)
        {
            if (id <= 0 || id > MAX_MODE) { return false; }
            // Loading only sends USERMODE with the id; CurrentMode is not changed here and is
            // updated only by a later sync reply.
            PipePacket packet = Util.GenProcessorCommandPacket(TAG, 0, ProcessorCommand.USERMODE, id, 0);
            pipe.SendPacket(packet);
            return true;
        }

        /// <summary>
        /// 设置屏幕信息
        /// </summary>
        /// <param name="screen"></param>
        /// <returns></returns>
        public bool SetScreen(ProcessorScreen screen)
        {
            //检查设置
            if (screen.sizes.Count < 1) { return false; }
            // Both checks run before any field is touched, so a rejected screen leaves the cached
            // size and resolution unchanged.
            if (!Util.IsValidScreenResolution(screen.resolution)) { return false; }

            // The resolution is stored first because the physical size below is clamped against
            // it.
            screenResolution.width = screen.resolution.width;
            screenResolution.height = screen.resolution.height;
            screenSize.width = screen.sizes[0].width;
            screenSize.height = screen.sizes[0].height;
            // Each axis of the size is clamped to the range from the minimum up to the resolution;
            // sizes[0] of 2500x1200 at a 1920x1080 resolution becomes 1920x1080, and a width below
            // MinScreenWidth is raised to it.
            if (screenSize.width < Constants.MinScreenWidth) { screenSize.width = Constants.MinScreenWidth; }
            else if (screenSize.width > screenResolution.width) { screenSize.width = screenResolution.width; }
            if (screenSize.height < Constants.MinScreenHeight) { screenSize.height = Constants.MinScreenHeight; }
            else if (screenSize.height > screenResolution.height) { screenSize.height = screenResolution.height; }

            //发送指令
            PipePacket packet = Util.GenProcessorDataPacket(TAG, 0, ProcessorCommand.SCREEN_DATA,
               //屏幕数据
               new byte[]{
                    1,//rows
                    1,//cols
                    (byte)OutputTiming,
                    (byte)(screenSize.width/256)   ,(byte)(screenSize.width%256), //屏幕实际宽度
                    (byte)(screenSize.height/256)  ,(byte)(screenSize.height%256),//屏幕实际高度
                    0, 0,//屏幕偏移
                    0, 0,
                    (byte)(screenResolution.width/256)   ,(byte)(screenResolution.width%256),//输出分辨率,屏幕逻辑宽度
                    (byte)(screenResolution.height/256)  ,(byte)(screenResolution.height%256),//输出分辨率,屏幕逻辑高度
                    0, 0,//屏幕偏移
                    0, 0
               });
            // The payload is rows, cols, the timing code, then the physical size and the logical
            // resolution as high/low byte pairs with zero offsets; a width of 1920 goes as 7, 128.
            pipe.SendPacket(packet);
            OnScreenChanged();
            return true;
        }
        /// <summary>
        /// 移动窗口
        /// </summary>
        /// <param name="id">窗口ID</param>
        /// <param name="left">左边界</param>
        /// <param name="top">上边界</param>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        /// <returns></returns>
        public bool MoveWindow(byte id, ushort left, ushort top, ushort width, ushort height)
        {
            //KS600+ 只有一个窗口
            if (id != 1) { return false; }

            // The window must lie wholly inside the physical screen size. The ushort sums are
            // computed as int, so they cannot wrap: left 1000 with width 1000 gives 2000 and is
            // rejected on a 1920-wide screen.
            if (windowNum < 1) { return false; }
            //检查参数
            if (left + width > screenSize.width) { return false; }
            if (top + height > screenSize.height) { return false; }

            //设置窗口
            window.left = left;
            window.top = top;
            window.width = width;
            window.height = height;
            // UpdateWindow sends the whole window record, including source, freeze and crop, not
            // just the new rectangle, and then raises WindowChanged(1).
            UpdateWindow();
            return true;
        }

        /// <summary>
        /// 切换窗口的输入源
        /// </summary>
        /// <param name="id"></param>
        /// <param name="sourceId"></param>
        /// <returns></returns>
        public bool SwitchWindowSource(byte id, SourceType sourceId)
        {
            //KS600+ 只有一个窗口
            if (id != 1) { return false; }

            if (windowNum < 1) { return false; }
            // NONE is refused because it only marks a closed window and is never sent as a source.
            if (sourceId == SourceType.NONE) { return false; }

            window.sourceId = sourceId;
            // Zeroing the cached input resolution and raising ResolutionChanged lets listeners
            // drop the old size before the new source reports; any nonzero source-format reply
            // then counts as a change.
            inputResolution.width = 0;
            inputResolution.height = 0;
            OnResolutionChanged();

            // The window id and the source value are the two value bytes of SWITCH_INPUT.
            PipePacket packet = Util.GenProcessorCommandPacket(TAG, 0, ProcessorCommand.SWITCH_INPUT, id, (byte)sourceId);
            pipe.SendPacket(packet);

            // Querying right away gets the new source's resolution without waiting for the next
            // tick, and restarting the timer puts the next periodic query a full INTERVAL after
            // this one.
            timer.Stop();
            QueryInputResolution();
            timer.Start();
            return true;
        }

        /// <summary>
        /// 设置窗口切割
        /// </summary>
        /// <param name="id"></param>
        /// <param name="enable"></param>
        /// <param name="auto"></param>
        /// <param name="left"></param>
        /// <param name="top"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public bool SetWindowCrop(byte id, bool enable, bool auto, ushort left, ushort top, ushort width, ushort height)
        {
            //KS600+ 只有一个窗口
            if (id != 1) { return false; }

            // The crop is stored in the slot of the window's current source, so switching back to
            // that source later brings back its own crop. Sources outside the six slots are
            // rejected.
            byte sid = (byte)window.sourceId;
            if (sid >= window.inputCrop.Length) { return false; }

            // The values are stored as given; when auto is set, GetWindow and UpdateWindow use the
            // window rectangle in place of these numbers.
            window.inputCrop[sid].isCropped = enable;
            window.inputCrop[sid].isAutoCrop = auto;
            window.inputCrop[sid].left = left;
            window.inputCrop[sid].top = top;
            window.inputCrop[sid].width = width;
            window.inputCrop[sid].height = height;
            UpdateWindow();
            return true;
        }

        /// <summary>
        /// 增加窗口
        /// </summary>
        /// <param name="sourceId"></param>
        /// <param name="left"></param>
        /// <param name="top"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <returns></returns>
        public bool OpenWindow(SourceType sourceId, ushort left, ushort top, ushort width, ushort height)
        {
            //处理器只有一个窗口
            if (windowNum != 0) { return false; }
            // Opening resets the id to 1 and clears the freeze flag; the per-source crop slots
            // from earlier are kept.
            windowNum = 1;
            window.id = 1;
            window.sourceId = sourceId;
            window.left = left;
            window.top = top;
            window.width = width;
            window.height = height;
            window.isFreezed = false;
            UpdateWindow();
            return true;
        }

        /// <summary>
        /// 移除窗口
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool CloseWindow(byte id)
        {
            //player只有一个窗口
            if (id != 1) { return false; }

            if (windowNum < 1) { return false; }
            // Only the count is cleared, so CurrentSource reports NONE and GetWindow returns id 0.
            // UpdateWindow then sends an empty payload with a window count of 0.
            windowNum = 0;
            UpdateWindow();
            return true;
        }

        /// <summary>
        /// 冻结窗口
        /// </summary>
        /// <param name="id"></param>
        /// <param name="freeze"></param>
        /// <returns></returns>
        public bool FreezeWindow(byte id, bool freeze)
        {
            //player只有一个窗口
            if (id != 1) { return false; }

            if (windowNum < 1) { return false; }
            // Freezing goes out inside the window record as byte 3 of UpdateWindow's payload,
            // unlike StopPlay, which sends the IMAGEFREEZE command.
            window.isFreezed = freeze;
            UpdateWindow();
            return true;
        }

        /// <summary>
        /// 黑屏
        /// </summary>
        /// <param name="black"></param>
        /// <returns></returns>
        public bool BlackScreen(bool black)
        {
            // The device gets 1 for black and 0 for normal output. IsBlackScreen is set after
            // sending without waiting for a reply, and a later sync reply overwrites it.
            byte value = black ? (byte)1 : (byte)0;
            PipePacket packet = Util.GenProcessorCommandPacket(TAG, 0x0, ProcessorCommand.OUTBLACK, value, 0);
            pipe.SendPacket(packet);
            IsBlackScreen = black;
            return true;
        }

        /// <summary>
        /// 停止播放
        /// </summary>
        /// <param name="stop"></param>
        /// <returns></returns>
        public bool StopPlay(bool stop)
        {
            byte value = stop ? (byte)1 : (byte)0;
            PipePacket packet = Util.GenProcessorCommandPacket(TAG, 0x0, ProcessorCommand.IMAGEFREEZE, value, 0);
            pipe.SendPacket(packet);

            // StopPlay updates the cached freeze flag but sends no window record and raises no
            // WindowChanged.
            window.isFreezed = stop;

            return true;
        }

        /// <summary>
        /// 设置USB文件播放类型
        /// </summary>
        /// <param name="isVideo"></param>
        /// <returns></returns>
        public bool SetUsbPlayType(bool isVideo)
        {
            // Video mode goes as 3 and the other mode as 1, matching HandleSyncPacket, which reads
            // a high nibble of 3 as video.
            byte value = (byte)(isVideo ? 3 : 1);
            PipePacket packet = Util.GenProcessorCommandPacket(TAG, 0x00, ProcessorCommand.SETUSB_PLAYMODE, value, 0);
            pipe.SendPacket(packet);

            usbSetting.isVideo = isVideo;
            return true;
        }

        /// <summary>
        /// 设置USB文件播放结束后的行为
        /// </summary>
        /// <param name="isResume"></param>
        /// <returns></returns>
        public bool SetUsbPlayResume(bool isResume)
        {
            // Resume goes as 1 and no resume as 0; HandleSyncPacket reads a low nibble of 1 in its
            // USB byte as resume.
            byte value = (byte)(isResume ? 1 : 0);
            PipePacket packet = Util.GenProcessorCommandPacket(TAG, 0x00, ProcessorCommand.SETUSB_PLAYRESUME, value, 0);
            pipe.SendPacket(packet);

            usbSetting.isResume = isResume;
            return true;
        }

        /// <summary>
        /// 查询存储在USB中的文件
        /// </summary>
        /// <returns></returns>
        public bool QueryUsbFiles()
        {
            // The list and index are cleared first because HandleUsbFileListPacket only appends to
            // them as replies come in.
            CurrentUsbFile = "";
            UsbFileList.Clear();
            usbFileIndex.Clear();

            byte fileIndex = 0;
            // Requests for file indices 0, 1 and 2 go out with a 500 ms sleep after the first and
            // another after the last, so this call blocks its thread for about one second.
            PipePacket packet = Util.GenProcessorCommandPacket(TAG, 0x00, ProcessorCommand.USB_FILE_NAME, fileIndex, 0);
            pipe.SendPacket(packet);
            //For a while
            System.Threading.Thread.Sleep(500);//wait 0.5s, if not ,no usbshows

            fileIndex = 1;
            packet = Util.GenProcessorCommandPacket(TAG, 0x00, ProcessorCommand.USB_FILE_NAME, fileIndex, 0);
            pipe.SendPacket(packet);

            fileIndex = 2;
            packet = Util.GenProcessorCommandPacket(TAG, 0x00, ProcessorCommand.USB_FILE_NAME, fileIndex, 0);
            pipe.SendPacket(packet);

            //For a while
            System.Threading.Thread.Sleep(500);

            return true;
        }

        /// <summary>
        /// 播放USB文件
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public bool PlayUsbFile(string file)
        {
            byte fileIndex;
            // Only names already received in a file-list reply can be played, and the device index
            // stored with the name is sent, not the name itself.
            if (!usbFileIndex.TryGetValue(file, out fileIndex)) { return false; }
            PipePacket packet = Util.GenProcessorCommandPacket(TAG, 0x00, ProcessorCommand.USB_FILE_PLAY, fileIndex, 0);
            pipe.SendPacket(packet);

            // CurrentUsbFile is set right after sending, without a reply; HandleUsbCurrentFile
            // replaces it when the device reports its file.
            CurrentUsbFile = file;
            return true;
        }

        /// <summary>
        /// 设置VGA参数为自动
        /// </summary>
        /// <returns></returns>
        public bool SetVgaAuto()
        {
            PipePacket packet = Util.GenProcessorCommandPacket(TAG, 0x00, ProcessorCommand.VGAAUTO, 0, 0);
            pipe.SendPacket(packet);
            return true;
        }

        /// <summary>
        /// 设置VGA参数
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public bool SetVgaParam(Rect param)
        {
            // Each coordinate goes as high byte then low byte; x = 300 becomes 1, 44.
            byte[] data = new byte[8];
            // VgaParam is cached before sending, and a later GetVgaParam reply overwrites it
            // through HandleVgaParam.
            VgaParam.x = param.x;
            VgaParam.y = param.y;
            VgaParam.cx = param.cx;
            VgaParam.cy = param.cy;
            data[0] = (byte)(param.x / 256);
            data[1] = (byte)(param.x % 256);
            data[2] = (byte)(param.y / 256);
            data[3] = (byte)(param.y % 256);
            data[4] = (byte)(param.cx / 256);
            data[5] = (byte)(param.cx % 256);
            data[6] = (byte)(param.cy / 256);
            data[7] = (byte)(param.cy % 256);
            // This reuses the VGAAUTO command code but through GenProcessorDataPacket2 with the
            // 8-byte payload, whereas SetVgaAuto sends a command packet with zero values.
            PipePacket packet = Util.GenProcessorDataPacket2(TAG, 0x00, ProcessorCommand.VGAAUTO, data);
            pipe.SendPacket(packet);
            return true;
        }

        /// <summary>
        /// 获取VGA参数
        /// </summary>
        /// <returns></returns>
        public bool GetVgaParam()
        {
            // The reply comes back through the 0x24 case of HandlePacket into HandleVgaParam.
            PipePacket packet = Util.GenProcessorCommandPacket(TAG, 0x00, ProcessorCommand.GETVGAPARA, 0, 0);
            pipe.SendPacket(packet);
            return true;
        }

        /// <summary>
        /// 锁定VGA参数
        /// </summary>
        /// <returns></returns>
        public bool LockVgaParam()
        {
            PipePacket packet = Util.GenProcessorCommandPacket(TAG, 0x00, ProcessorCommand.LOCKVGAPARA, 0, 0);
            pipe.SendPacket(packet);
            return true;
        }

        /// <summary>
        /// 解锁VGA参数
        /// </summary>
        /// <returns></returns>
        public bool UnlockVgaParam()
        {
            PipePacket packet = Util.GenProcessorCommandPacket(TAG, 0x00, ProcessorCommand.UNLOCKVGAPARA, 0, 0);
            pipe.SendPacket(packet);
            return true;
        }

        /// <summary>
        /// 恢复出厂设置
        /// </summary>
        /// <returns></returns>
        public bool RestoreFactorySetting()
        {
            PipePacket packet = Util.GenProcessorCommandPacket(TAG, 0x00, ProcessorCommand.FACTORY_SET, 0, 0);
            pipe.SendPacket(packet);
            return true;
        }
        #endregion

        #region//###----------------Packet命令行----------------###

        /// <summary>
        /// 重新查询输入分辨率
        /// </summary>
        void QueryInputResolution()
        {
            // Sent by every timer tick and by SwitchWindowSource; the reply is handled by
            // HandleSourceFormatPacket.
            PipePacket packet = Util.GenProcessorCommandPacket(TAG, 0x00, ProcessorCommand.SOURCE_FORMAT, 0, 0);
            pipe.SendPacket(packet);
        }

        /// <summary>
        /// 设置切换特效
        /// </summary>
        /// <param name="v"></param>
        void SetSwitchEffect(EffectType v)
        {
            switchEffect = v;
            UpdateEffect();
        }

        /// <summary>
        /// 设置特效时间
        /// </summary>
        /// <param name="v"></param>
        void SetEffectTime(float v)
        {
            // Clamping to 0.2–3.0 s keeps the effectTime * 60 byte in UpdateEffect between 12 and
            // 180, inside a byte's range.
            if (v < 0.2f) { v = 0.2f; }
            if (v > 3.0f) { v = 3.0f; }
            effectTime = v;
            UpdateEffect();
        }
        /// <summary>
        /// 设置亮度
        /// </summary>
        /// <param name="v"></param>
        void SetBrightness(Brightness v)
        {
            // Only one command is sent per call. Equal channels send IMAGECOLOR_ALL; otherwise a
            // changed red wins, then a changed green, and any other case sends blue. From
            // 128,128,128, setting 140,128,128 sends channel 1 with 140, while 128,128,100 sends
            // channel 3 with 100.
            bool sendR = (brightness.r != v.r);
            bool sendG = (brightness.g != v.g);
            bool sendAll = (v.r == v.g && v.g == v.b);
            // The new value is cached before sending, so the getter returns it even if the device
            // rejects the command.
            brightness = v;

            ProcessorCommand type;
            byte no, value;
            if (sendAll)
            {
                type = ProcessorCommand.IMAGECOLOR_ALL;
                no = 1;
                value = v.r;
            }
            else if (sendR)
            {
                type = ProcessorCommand.IMAGECOLOR_SINGLE;
                no = 1;
                value = v.r;
            }
            else if (sendG)
            {
                type = ProcessorCommand.IMAGECOLOR_SINGLE;
                no = 2;
                value = v.g;
            }
            else
            {
                type = ProcessorCommand.IMAGECOLOR_SINGLE;
                no = 3;
                value = v.b;
            }
            // no selects the target: 1 for all brightness channels, or 1, 2, 3 for red, green,
            // blue in single mode.
            PipePacket packet = Util.GenProcessorCommandPacket(TAG, no, type, value, 0);
            pipe.SendPacket(packet);
        }

        /// <summary>
        /// 设置对比度
        /// </summary>
        /// <param name="v"></param>
        void SetContast(Contrast v)
        {
            bool sendR = (contrast.r != v.r);
            bool sendG = (contrast.g != v.g);
            bool sendAll = (v.r == v.g && v.g == v.b);
            contrast = v;

            ProcessorCommand type;
            byte no, value;
            if (sendAll)
            {
                type = ProcessorCommand.IMAGECOLOR_ALL;
                // Contrast uses 2 in ALL mode and 4, 5, 6 for red, green, blue in single mode, so
                // it shares the IMAGECOLOR commands with brightness but never its numbers.
                no = 2;
                value = v.r;
            }
            else if (sendR)
            {
                type = ProcessorCommand.IMAGECOLOR_SINGLE;
                no = 4;
                value = v.r;
            }
            else if (sendG)
            {
                type = ProcessorCommand.IMAGECOLOR_SINGLE;
                no = 5;
                value = v.g;
            }
            else
            {
                type = ProcessorCommand.IMAGECOLOR_SINGLE;
                no = 6;
                value = v.b;
            }
            PipePacket packet = Util.GenProcessorCommandPacket(TAG, no, type, value, 0);
            pipe.SendPacket(packet);
        }
        /// <summary>
        /// 设置锐度
        /// </summary>
        void SetSharpness()
        {
            // The Sharpness setter stores the field first, so the byte sent here is always the new
            // value.
            PipePacket packet = Util.GenProcessorCommandPacket(TAG, 0x00, ProcessorCommand.SHARPNESS_SETUP, sharpness, 0);
            pipe.SendPacket(packet);
        }
        /// <summary>
        /// 设置声音
        /// </summary>
        void SetVoice()
        {
            // Muted goes as 0x02 and sound on as 0x01, with the volume as the second value byte;
            // the sync reply encodes these differently, in one byte.
            byte mute = (byte)(isMute ? 0x02 : 0x01);
            byte voiceVaue = voice;
            PipePacket packet = Util.GenProcessorCommandPacket(TAG, 0x00, ProcessorCommand.VOICE_SETUP, mute, voiceVaue);
            pipe.SendPacket(packet);
        }

        /// <summary>
        /// 同步处理器与计算机的时间
        /// </summary>
        /// <returns></returns>
        public bool SyncTime()
        {
            Util.ShowDebugError("未实现");
            return true;
        }

        /// <summary>
        /// 启用/停用定时任务
        /// </summary>
        /// <param name="enable"></param>
        /// <returns></returns>
        public bool EnableSchedule(bool enable)
        {
            // Enable goes as 5 and disable as 0; ScheduleEnabled changes only when
            // HandleScheduleSyncPacket reads data[1] == 0x05 from a reply.
            byte data = (byte)(enable ? 5 : 0);
            PipePacket packet = Util.GenProcessorCommandPacket(TAG, 0x00, ProcessorCommand.EN_DISABLE_SCHEDULE, data, 0);
            pipe.SendPacket(packet);
            return true;
        }

        /// <summary>
        /// 获取定时任务数据
        /// </summary>
        /// <returns></returns>
        public bool SyncSchedule()
        {
            // The reply arrives through the 0x5B case of HandlePacket into
            // HandleScheduleSyncPacket.
            PipePacket packet = Util.GenProcessorCommandPacket(TAG, 0x00, ProcessorCommand.TIMESCHEDULE_SYNC, 0, 0);
            pipe.SendPacket(packet);
            return true;
        }

        /// <summary>
        /// 设置定时任务
        /// </summary>
        /// <param name="tasks"></param>
        /// <returns></returns>
        public bool SetSchedule(List<ProcessorTask> tasks)
        {
            // An empty list sends TIMESCHEDULE_DELETE and returns at once, leaving TaskList as it
            // was.
            if (tasks.Count <= 0)
            {
                PipePacket packet = Util.GenProcessorCommandPacket(TAG, 0x00, ProcessorCommand.TIMESCHEDULE_DELETE, 0, 0);
                pipe.SendPacket(packet);
                return true;
            }

            // At most Constants.MaxScheduleNum tasks are kept and the rest are dropped. A task's
            // position in the list is the slot index passed to its sender, and tasks of other
            // types are still added to TaskList.
            TaskList.Clear();
            for (int i = 0; i < Constants.MaxScheduleNum && i < tasks.Count; i++)
            {
                TaskList.Add(tasks[i]);
                switch (tasks[i].taskType)
                {
                    case TaskType.Usermode:
                        SendUsermodeTask(i, tasks[i]);
                        break;
                    case TaskType.Source:
                        SendSourceTask(i, tasks[i]);
                        break;
                    case TaskType.Brightness:
                        SendBrightnessTask(i, tasks[i]);
                        break;
                }
            }
            return true;
        }

        void SendUsermodeTask(int index, ProcessorTask task)
        {

        }

        void SendSourceTask(int index, ProcessorTask task)
        {

        }

        void SendBrightnessTask(int index, ProcessorTask task)
        {

        }

        void SetTimeBytes(byte[] data, ProcessorTask task)
        {

        }
        #endregion

        #region//###----------------数据包处理----------------###
        /// <summary>
        /// 处理数据包
        /// </summary>
        /// <param name="packet"></param>
        void HandlePacket(PipePacket packet)
        {
            // A reply is handled only if it carries this TAG, has type 0x01 and is at least 8
            // bytes long; it is then routed by data[0] and data[2].
            if (packet.tag != TAG) { return; }
            //只处理响应包
            if (packet.type != 0x01) { return; }

            if (packet.len < 8) { return; }

            // Of the 0xE9 replies only option 0x03 is handled; all others are ignored.
            if (packet.data[0] == 0xE9)
            {
                //检查是否是输入格式
                byte option = packet.data[2];
                if (option != 0x03)
                {
                    return;
                }
                HandleSourceFormatPacket(packet.len, packet.data);
            }
            else if (packet.data[0] == 0xEA)
            {
                // 0xEA replies are routed by data[2]; values not listed here are ignored.
                switch (packet.data[2])
                {
                    case 0x05://此处数据格式为5555.(EA).05.(NUM).(mode).01...
                        HandleSyncPacket(packet.len, packet.data);
                        break;
                    case 0xAA:
                        HandleUsbFileListPacket(packet.len, packet.data);
                        break;
                    case 0xA7:
                        HandleUsbCurrentFile(packet.len, packet.data);
                        break;
                    case 0x24://GetVGAPARA
                        HandleVgaParam(packet.len, packet.data);
                        break;
                    case 0x5B://TIMESCHEDULE_SYNC
                        HandleScheduleSyncPacket(packet.len, packet.data);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 处理信号源格式返回数据
        /// </summary>
        /// <param name="len"></param>
        /// <param name="data"></param>
        void HandleSourceFormatPacket(ushort len, byte[] data)
        {
            // Width is read from data[3..4] and height from data[5..6], big endian; the bytes 7,
            // 128, 4, 56 give 1920x1080.
            if (len < 10) { return; }
            ushort w = (ushort)(data[3] * 256 + data[4]);
            ushort h = (ushort)(data[5] * 256 + data[6]);
            // The event fires only on a change, so polling an unchanged source every five seconds
            // stays silent.
            if (w != inputResolution.width || h != inputResolution.height)
            {
                inputResolution.width = w;
                inputResolution.height = h;
                OnResolutionChanged();
            }
        }

        /// <summary>
        /// 处理 Get-Reply指令返回的结果
        /// </summary>
        /// <param name="len"></param>
        /// <param name="data"></param>
        void HandleSyncPacket(ushort len, byte[] data)
        {
            // Header layout: data[1] window count, data[6] current mode, data[7..10] physical
            // size, data[11..14] output resolution. Only the low nibble of data[11] counts for
            // width, so 0x17, 0x80 gives 0x780 = 1920.
            windowNum = data[1];
            CurrentMode = data[6];
            screenSize.width = (ushort)(data[7] * 256 + data[8]);
            screenSize.height = (ushort)(data[9] * 256 + data[10]);
            screenResolution.width = (ushort)((data[11] & 0x0F) * 256 + data[12]);
            screenResolution.height = (ushort)(data[13] * 256 + data[14]);

            //防止屏幕数据无效
            if (screenResolution.width < Constants.MinScreenWidth)
            {
                // An invalid resolution falls back to the default first, and an invalid size then
                // takes the already corrected resolution, so the order of these checks matters.
                screenResolution.width = Constants.DefaultWidth;
            }
            if (screenResolution.height < Constants.MinScreenHeight)
            {
                screenResolution.height = Constants.DefaultHeight;
            }
            if (screenSize.width < Constants.MinScreenWidth)
            {
                screenSize.width = screenResolution.width;
            }
            if (screenSize.height < Constants.MinScreenHeight)
            {
                screenSize.height = screenResolution.height;
            }

            //窗口
            int offset = 16;
            // The window block is 4 header bytes at 16..19, six 8-byte crop records at 20..67 and
            // the rectangle at 68..75, ending at 76. With no window it is skipped and parsing
            // continues at 16.
            if (windowNum == 1)
            {
                // A source byte that is not a defined SourceType becomes NONE.
                if (!Util.TryParseEnum<SourceType>(data[offset + 1], out window.sourceId))
                {
                    window.sourceId = SourceType.NONE;
                }
                window.id = data[offset + 2];
                // Any set bit in the high nibble of data[19] counts as frozen.
                window.isFreezed = ((data[offset + 3] & 0xF0) != 0x00);
                offset += 4;
                for (int i = 0; i < window.inputCrop.Length; i++)
                {
                    int off = offset + i * 8;
                    window.inputCrop[i].left = (ushort)(data[off + 0] * 256 + data[off + 1]);
                    // Top, width and height keep only 12 bits. A set high nibble on the top pair
                    // marks the slot as cropped, and a zero high nibble on the width pair means
                    // auto crop; 0x14, 0x38 for top gives cropped with top 0x438 = 1080.
                    window.inputCrop[i].top = (ushort)((data[off + 2] & 0x0F) * 256 + data[off + 3]);
                    window.inputCrop[i].width = (ushort)((data[off + 4] & 0x0F) * 256 + data[off + 5]);
                    window.inputCrop[i].height = (ushort)((data[off + 6] & 0x0F) * 256 + data[off + 7]);
                    window.inputCrop[i].isCropped = ((data[off + 2] & 0xF0) != 0x00);
                    window.inputCrop[i].isAutoCrop = ((data[off + 4] & 0xF0) == 0x00);
                }
                offset += window.inputCrop.Length * 8;
                window.left = (ushort)(data[offset + 0] * 256 + data[offset + 1]);
                window.top = (ushort)(data[offset + 2] * 256 + data[offset + 3]);
                window.width = (ushort)(data[offset + 4] * 256 + data[offset + 5]);
                window.height = (ushort)(data[offset + 6] * 256 + data[offset + 7]);
                offset += 8;
            }
            // With one window: effect at 76, time 77, black 78, mode bits 79, brightness 80–82,
            // contrast 83–85, USB 86, voice 87, sharpness 88, three skipped bytes, then input
            // resolution at 92–95.
            if (!Util.TryParseEnum<EffectType>(data[offset++], out switchEffect))
            {
                switchEffect = EffectType.NONE;
            }
            // The effect time is in sixtieths of a second, the inverse of UpdateEffect: 12 gives
            // 0.2 s and 180 gives 3.0 s.
            effectTime = data[offset++] / 60.0f;
            IsBlackScreen = (data[offset++] != 0);
            byte mode = data[offset++];
            // Bit i marks mode i + 1, so a mode byte of 0x05 means modes 1 and 3 exist.
            for (int i = 0; i < MAX_MODE; i++)
            {
                modeFlag[i] = ((mode >> i & 0x01) == 0x01);
            }
            brightness.r = data[offset++];
            brightness.g = data[offset++];
            brightness.b = data[offset++];
            contrast.r = data[offset++];
            contrast.g = data[offset++];
            contrast.b = data[offset++];
            byte usb = data[offset++];
            // A high nibble of 3 means video and a low nibble of 1 means resume, matching what
            // SetUsbPlayType and SetUsbPlayResume send.
            usbSetting.isVideo = (usb >> 4 == 3);
            usbSetting.isResume = ((usb & 0x0F) == 1);

            voice = data[offset++];
            // Bit 7 set means sound on, and the low 7 bits are the volume: 0x8A is unmuted at 10,
            // 0x0A is muted at 10.
            if ((voice & 0x80) == 0x80)
            {
                isMute = false;
            }
            else
            {
                isMute = true;
            }
            voice = (byte)(voice & 0x7F);
            sharpness = data[offset++];
            offset += 3;
            inputResolution.width = (ushort)(data[offset] * 256 + data[offset + 1]);
            inputResolution.height = (ushort)(data[offset + 2] * 256 + data[offset + 3]);

            //回到初始状态
            CurrentUsbFile = "";
            // A sync clears the USB file list and current file, so QueryUsbFiles must run again
            // before PlayUsbFile can find a name.
            UsbFileList.Clear();
            usbFileIndex.Clear();
            // Fields are written directly rather than through the property setters, so nothing is
            // sent back to the device and only SyncOver fires.
            OnSyncOver();
        }

        /// <summary>
        /// 处理获取USB文件列表的返回包
        /// </summary>
        /// <param name="len">长度</param>
        /// <param name="data">数据</param>
        void HandleUsbFileListPacket(ushort len, byte[] data)
        {
            // Entries start at byte 8; each is a device index, an entry length that counts its two
            // header bytes, then the name in big-endian UTF-16. An entry at 8 with length 12 holds
            // a 5-character name, and the next starts at 20; the last three bytes never start an
            // entry.
            int offset = 8;
            while (offset + 1 < len - 3)
            {
                byte fileNameLength = data[offset + 1];
                // A length below 2 would not move offset forward or would give a negative name
                // length, so parsing stops there.
                if (fileNameLength < 2 || offset + fileNameLength > data.Length) { break; }
                string fileName = Util.DecodeBigEndianUnicode(data, offset + 2, fileNameLength - 2);
                UsbFileList.Add(fileName);
                // A duplicate name appears twice in UsbFileList, while the dictionary keeps the
                // index of the later entry.
                usbFileIndex[fileName] = data[offset];
                offset += fileNameLength;
            }
        }

        /// <summary>
        /// 处理读取当前播放文件的返回包
        /// </summary>
        /// <param name="len">长度</param>
        /// <param name="data">数据</param>
        void HandleUsbCurrentFile(ushort len, byte[] data)
        {
            // The name is GB2312 bytes from data[9] with length len - 12; a reply of length 20
            // gives 8 name bytes, and replies of 12 bytes or fewer are ignored.
            if (len <= 12) { return; }
            int begin = 9;
            int length = len - 12;
            CurrentUsbFile = Util.DecodeGB2312(data, begin, length);
        }

        /// <summary>
        /// 处理获取VGA参数返回
        /// </summary>
        /// <param name="len">长度</param>
        /// <param name="data">数据</param>
        void HandleVgaParam(ushort len, byte[] data)
        {
            // Replies shorter than 16 bytes are ignored; x, y, cx and cy come from the big-endian
            // pairs in data[5..12].
            if (len < 16) { return; }
            VgaParam.x = data[5] * 256 + data[6];
            VgaParam.y = data[7] * 256 + data[8];
            VgaParam.cx = data[9] * 256 + data[10];
            VgaParam.cy = data[11] * 256 + data[12];
        }

        /// <summary>
        /// 处理获取任务列表返回
        /// </summary>
        /// <param name="len">长度</param>
        /// <param name="data">数据</param>
        void HandleScheduleSyncPacket(ushort len, byte[] data)
        {
            if (len < 6) { return; }
            // data[1] == 0x05 means enabled, matching the value EnableSchedule sends; data[5] is
            // the number of task records.
            ScheduleEnabled = data[1] == 0x05;
            int count = data[5];
            // TaskList is replaced by the reply, with 17-byte records starting at offset 6.
            TaskList.Clear();
            for (int i = 0; i < count; i++)
            {
                int offset = 6 + i * 17;
                // Record i spans 6 + 17i onward, so i = 2 covers 40..56 and needs len of at least
                // 57; a short packet stops parsing and keeps the tasks read so far.
                if (len < offset + 17)
                {
                    return;
                }

                ProcessorTask task;
                task = new ProcessorTask();
                // The repeat type is the high nibble of the record's first byte, and the task type
                // is its second byte.
                task.repeatType = (RepeatType)((data[offset] >> 4) & 0x0F);
                task.taskType = (TaskType)data[offset + 1];
                // Calendar repeat types read year, month, date, hour, minute and second from bytes
                // 2–7; ByWeek reads a weekday in place of the year; any other repeat value reads
                // two big-endian intervals from bytes 2–5.
                switch (task.repeatType)
                {
                    case RepeatType.Once:
                    case RepeatType.ByMinute:
                    case RepeatType.ByHour:
                    case RepeatType.ByDay:
                    case RepeatType.ByMonth:
                        task.year = data[offset + 2];
                        task.month = data[offset + 3];
                        task.date = data[offset + 4];
                        task.hour = data[offset + 5];
                        task.minute = data[offset + 6];
                        task.second = data[offset + 7];
                        break;
                    case RepeatType.ByWeek:
                        task.week = data[offset + 2];
                        task.month = data[offset + 3];
                        task.date = data[offset + 4];
                        task.hour = data[offset + 5];
                        task.minute = data[offset + 6];
                        task.second = data[offset + 7];
                        break;
                    default:
                        task.intervalSecond = (ushort)(data[offset + 2] * 256 + data[offset + 3]);
                        task.intervalMinute = (ushort)(data[offset + 4] * 256 + data[offset + 5]);
                        break;
                }
                // The payload position depends on the task type: mode at +8, source at +11 (an
                // undefined value becomes DVI), and brightness at +16 for Brightness and any other
                // type.
                switch (task.taskType)
                {
                    case TaskType.Usermode:
                        task.mode = data[offset + 8];
                        break;
                    case TaskType.Source:
                        if (!Util.TryParseEnum<SourceType>(data[offset + 11], out task.source))
                        {
                            task.source = SourceType.DVI;
                        }
                        break;
                    case TaskType.Brightness:
                    default:
                        task.brightness = data[offset + 16];
                        break;
                }
                TaskList.Add(task);
            }
        }

        /// <summary>
        /// 设置处理器窗口参数
        /// </summary>
        void UpdateWindow()
        {
            // The payload is 20 bytes for one window and empty when it is closed; windowNum also
            // goes as the packet's count argument.
            byte[] data = new byte[windowNum * 20];
            if (windowNum == 1)
            {
                // Values are read through GetWindow, so auto crop sends the window size as the
                // crop and a source outside the crop table sends a zero crop.
                ProcessorWindow w = GetWindow(1);
                data[0] = 0x00;
                data[1] = (byte)w.sourceId;
                // Byte 2 is always 1, the only window id, matching the id HandleSyncPacket reads
                // at data[18].
                data[2] = 0x01;
                data[3] = (byte)(w.isFreezed ? 1 : 0);
                data[4] = (byte)(w.cropLeft / 256);
                data[5] = (byte)(w.cropLeft % 256);
                data[6] = (byte)(w.cropTop / 256);
                data[7] = (byte)(w.cropTop % 256);
                data[8] = (byte)(w.cropWidth / 256);
                data[9] = (byte)(w.cropWidth % 256);
                data[10] = (byte)(w.cropHeight / 256);
                data[11] = (byte)(w.cropHeight % 256);
                data[12] = (byte)(w.left / 256);
                data[13] = (byte)(w.left % 256);
                data[14] = (byte)(w.top / 256);
                data[15] = (byte)(w.top % 256);
                data[16] = (byte)(w.width / 256);
                data[17] = (byte)(w.width % 256);
                data[18] = (byte)(w.height / 256);
                data[19] = (byte)(w.height % 256);
                // Flags are ORed into high bytes: 0x10 on cropLeft when cropped and 0x10 on
                // cropTop when not auto cropped. A cropped cropLeft of 1920 goes as 0x17, 0x80.
                data[4] |= (byte)(w.isCropped ? 0x10 : 0);
                data[6] |= (byte)(w.isAutoCrop ? 0x00 : 0x10);
            }
            PipePacket packet = Util.GenProcessorDataPacket(TAG, windowNum, ProcessorCommand.WINDOW_DATA, data);
            pipe.SendPacket(packet);
            // The event always carries id 1, since there is only one window.
            OnWindowChanged(1);
        }

        /// <summary>
        /// 更新切换特效
        /// </summary>
        void UpdateEffect()
        {
            // The time goes in sixtieths of a second, so 1.5 s becomes 90.
            byte time = (byte)(effectTime * 60);
            PipePacket packet = Util.GenProcessorCommandPacket(TAG, 0x00, ProcessorCommand.SWITCH_EFFECT, (byte)switchEffect, time);
            pipe.SendPacket(packet);
        }
        #endregion

        #region//###----------------通知处理----------------###

        /// <summary>
        /// Each helper raises its event only when it has at least one subscriber.
        /// </summary>
        void OnSyncOver() { if (SyncOver != null) { SyncOver(); } }
        void OnScreenChanged() { if (ScreenChanged != null) { ScreenChanged(); } }
        void OnWindowChanged(byte id) { if (WindowChanged != null) { WindowChanged(id); } }
        void OnResolutionChanged() { if (ResolutionChanged != null) { ResolutionChanged(); } }
        void OnModeChanged() { if (ModeChanged != null) { ModeChanged(); } }
        #endregion

        #region 窗口切割
        /// <summary>
        /// One Crop per input-source slot. The defaults are auto crop with a zero rectangle, so
        /// until set, a slot reports the full window as its crop.
        /// </summary>
        internal class Crop
        {
            public ushort left;
            public ushort top;
            public ushort width;
            public ushort height;
            public bool isCropped;
            public bool isAutoCrop;
            public Crop()
            {
                left = 0;
                top = 0;
                width = 0;
                height = 0;
                isCropped = false;
                isAutoCrop = true;
            }
        }
        #endregion

        #region//窗口
        /// <summary>
        /// 窗口信息
        /// </summary>
        internal class Window
        {
            /// <summary>
            /// 窗口id
            /// </summary>
            public byte id;
            /// <summary>
            /// 输入源
            /// </summary>
            public SourceType sourceId;
            /// <summary>
            /// 窗口左边
            /// </summary>
            public ushort left;
            /// <summary>
            /// 窗口上边
            /// </summary>
            public ushort top;
            /// <summary>
            /// 窗口宽度
            /// </summary>
            public ushort width;
            /// <summary>
            /// 窗口高度
            /// </summary>
            public ushort height;
            /// <summary>
            /// 输入源切割
            /// </summary>
            public Crop[] inputCrop;
            /// <summary>
            /// 窗口是否冻结
            /// </summary>
            public bool isFreezed;
            /// <summary>
            /// The defaults are id 1, source DVI and a full default-size window at 0,0. The six
            /// crop slots also fix how many 8-byte crop records HandleSyncPacket reads, because it
            /// loops over inputCrop.Length.
            /// </summary>
            public Window()
            {
                id = 1;
                sourceId = SourceType.DVI;
                left = 0;
                top = 0;
                width = Constants.DefaultWidth;
                height = Constants.DefaultHeight;
                isFreezed = false;
                inputCrop = new Crop[6];
                for (int i = 0; i < inputCrop.Length; i++)
                {
                    inputCrop[i] = new Crop();
                }
            }
        }
        #endregion
    }
}
