/*
 * Runs the expert settings dialog, which has three tabs: display effect, screen connection and
 * brightness. Each tab talks to the device through the ConnectHelper and SendCardController passed
 * to the constructor. Device work is packed into Task lists for Util.RunTasks, and the completion
 * callback is moved back to the form with BeginInvoke, where it closes a modal UserWaitForm and
 * reports the outcome. The screen tab keeps offset and size in fields and in UserConfig, and hands
 * them to BoxLayoutForm; the accepted layout is kept in boxLayout and later written card by card
 * by SetVcsPos. Brightness edits are mirrored between spin editors and sliders, and a 50 ms timer
 * forwards only the newest values to the device.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Renriria.UsbUtil;
using Newtonsoft.Json;
using DevExpress.XtraEditors;
using System.IO;

namespace LorleDex
{
    public partial class LedSettingForm : XtraForm
    {
        /// <summary>
        /// Upper bound applied to all four screen spin editors in InitScreenPage, replacing the
        /// limits set in the designer.
        /// </summary>
        const int MAX_WIDTH = 4096;
        const int MAX_HEIGHT = 4096;

        ConnectHelper conn;
        SendCardController sendcard;

        // 大屏设置
        private int screenX;
        /// <summary>
        /// Screen offset and size, loaded from UserConfig at start and refreshed from the spin
        /// editors when the layout dialog is opened; GetWindowRect also clamps against screenWidth
        /// and screenHeight.
        /// </summary>
        private int screenY;
        private int screenWidth;
        private int screenHeight;
        /// <summary>
        /// Module size and grid, derived from the current box file each time the layout dialog
        /// opens and used only to seed a fresh layout.
        /// </summary>
        private int moduleWidth;
        private int moduleHeight;
        private int moduleCol;
        private int moduleRow;
        private ModuleDirection moduleDirection;
        /// <summary>
        /// Layout accepted from BoxLayoutForm, keyed by port; null until the dialog has been
        /// confirmed once.
        /// </summary>
        Dictionary<int, List<BoxNode>> boxLayout = null;

        // 亮度控制
        bool needGetBright = true;
        /// <summary>
        /// Values most recently sent to the device; the timer compares them with brightR/G/B to
        /// decide whether another send is needed.
        /// </summary>
        int lastR;
        int lastG;
        int lastB;
        /// <summary>
        /// Values the user wants right now, written by SetBright and read by the timer.
        /// </summary>
        int brightR;
        int brightG;
        int brightB;
        System.Windows.Forms.Timer brightTimer;
        /// <summary>
        /// Throttle period: at most one brightness write per tick, so dragging a slider does not
        /// flood the device.
        /// </summary>
        const int CHANGE_INTERVAL = 50; // ms
        /// <summary>
        /// Set while GetVcmBright fills the editors, so their change handlers update the controls
        /// but do not send anything back to the device.
        /// </summary>
        bool isUpdatingBright = false;

        public LedSettingForm(ConnectHelper connectHelper, SendCardController sendcardController)
        {
            // Takes the window icon from the running executable.
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            // Must run before the Init*Page calls, which all read or write designer-created
            // controls.
            InitializeComponent();
            conn = connectHelper;
            sendcard = sendcardController;
            InitEffectPage();
            InitScreenPage();
            InitBrightPage();
        }

        /// <summary>
        /// Points the effect panel at the current box file if one exists, passes it the panel drive
        /// type, and then initialises the panel whether or not a file was found.
        /// </summary>
        void InitEffectPage()
        {
            // Setup comes first so the panel has its connection and send-card objects before any
            // effect is loaded.
            effectPanel.Setup(conn, sendcard);
            // 读取已经加载的接收卡
            string currentBdtFile = Util.GetBoxFile();
            if (File.Exists(currentBdtFile))
            {
                effectPanel.UpdateEffect(currentBdtFile);
                // 获取面板驱动芯片类型
                try
                {
                    // A failure here, such as a missing "drive_type" key, only shows a debug
                    // error; loading and Init still go ahead.
                    var info = EffectHelper.GetBoxInfo(currentBdtFile);
                    string driveType = info["drive_type"];
                    effectPanel.SetDriveType(driveType);
                }
                catch(Exception ex)
                {
                    Util.ShowDebugError("InitEffectPage error: " + ex.Message);
                }
            }
            effectPanel.Init();
        }

        /// <summary>
        /// Copies the chosen .bdt file over the temp box file path, loads it into the effect panel
        /// and applies it straight away.
        /// </summary>
        private void btnLoadBdtFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFile = new OpenFileDialog();
            openFile.Filter = "接收卡文件(*.bdt)|*.bdt";
            openFile.FilterIndex = 0;
            openFile.RestoreDirectory = true;
            // Cancelling the dialog leaves the panel unchanged.
            if (openFile.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            try
            {
                string fileName = Util.GetTempBoxFile();
                // Overwrites any earlier temp copy; a copy failure lands in the outer catch and
                // shows the load-failed message.
                File.Copy(openFile.FileName, fileName, true);
                effectPanel.UpdateEffect(fileName);
                // 获取面板驱动芯片类型
                try
                {
                    var info = EffectHelper.GetBoxInfo(fileName);
                    string driveType = info["drive_type"];
                    effectPanel.SetDriveType(driveType);
                }
                catch (Exception ex)
                {
                    Util.ShowDebugError("InitEffectPage error: " + ex.Message);
                }
                effectPanel.Init();
                // Only reached after a successful copy and UpdateEffect; a drive-type read failure
                // does not stop it.
                effectPanel.ApplyEffect();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception: {0}", ex.Message);
                Util.ShowErrorMessage("载入接收卡文件失败", "错误", System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes the current box file's parameters to the device while a modal wait form blocks
        /// the dialog.
        /// </summary>
        private void btnSaveParamToDevice_Click(object sender, EventArgs e)
        {
            if (!conn.IsProcessorConnected)
            {
                Util.ShowErrorMessage("未连接设备", "错误", System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            UserWaitForm waitForm = new UserWaitForm();

            List<Task> tasks = new List<Task> {
                new Task(SaveVcsParam, "STA")
            };
            // The completion handler uses BeginInvoke to reach the form's UI thread before it
            // closes waitForm or shows a message; obj carries the error text when ret is false.
            Util.RunTasks(tasks, (ret, obj) =>
            {
                this.BeginInvoke(new Action(() =>
                {
                    waitForm.Close();
                    if (!ret)
                    {
                        Util.ShowErrorMessage(obj as string, "错误", System.Windows.Forms.MessageBoxIcon.Error);
                        return;
                    }
                    Util.ScheduleCallbackEx(this, 0, () =>
                    {
                        Util.ShowInfoMessage("固化参数成功", "提示", System.Windows.Forms.MessageBoxIcon.Information);
                    });
                }));
            });
            // Called after RunTasks has been queued, and stays open until the completion handler
            // closes it.
            waitForm.ShowDialog();
        }

        /// <summary>
        /// Splits the box file into box and dyn data, then builds the task list that sends dyn,
        /// sets 60 fps, saves the box data, verifies it and executes flash.
        /// </summary>
        private void SaveVcsParam(Callback callback)
        {
            // When disconnected it reports success with an empty message and does nothing.
            if (!conn.IsProcessorConnected)
            {
                callback(true, "");
                return;
            }
            string fileName = Util.GetBoxFile();
            byte[] box;
            byte[] dyn;
            short width, height;
            try
            {
                Util.ExtractBDT(fileName, out box, out dyn, out width, out height);
            }
            catch(Exception ex)
            {
                // A parse failure is reported through the callback with a readable message, and no
                // device command is sent.
                Console.WriteLine(">>>> Exception: {0}", ex.Message);
                callback(false, "解析接收卡文件失败");
                return;
            }

            List<Task> tasks = new List<Task> {
                new Task((state) =>
                {
                    sendcard.SendVcsDynData(-1, 0xfff, true, dyn, (state as Callback), 1000);
                }, ""),
                new Task((state) =>
                {
                    sendcard.SetVcsFPS(-1, 0xfff, true, 60, (state as Callback), 1000);
                }, ""),
                new Task((state) =>
                {
                    // Passes only box.Length; the box bytes themselves are not handed to this
                    // call.
                    sendcard.SetVcsSaveBoxData(-1, 0xfff, box.Length, (state as Callback), 1000);
                }, ""),
                new Task((state) =>
                {
                    // Blocks the task for Constants.SaveVcsBoxTime milliseconds before asking the
                    // device to verify.
                    Thread.Sleep(Constants.SaveVcsBoxTime);
                    sendcard.VerifyVcsBoxData(-1, 0xfff, (state as Callback), 1000);
                }, ""),
                new Task((state) =>
                {
                    sendcard.SetVcsExecuteFlash(-1, 0xfff, (state as Callback), 1000);
                }, "")
            };
            Util.RunTasks(tasks, callback);
        }

        /// <summary>
        /// Sets built-in defaults (0, 0, 1920x1080, RightToLeft) and lets any values stored in
        /// UserConfig replace them, then shows them in the spin editors.
        /// </summary>
        void InitScreenPage()
        {
            screenX = 0;
            screenY = 0;
            screenWidth = 1920;
            screenHeight = 1080;
            moduleDirection = ModuleDirection.RightToLeft;
            screenX = UserConfig.GetItem("screenX", screenX);
            screenY = UserConfig.GetItem("screenY", screenY);
            screenWidth = UserConfig.GetItem("screenWidth", screenWidth);
            screenHeight = UserConfig.GetItem("screenHeight", screenHeight);
            moduleDirection = UserConfig.GetItem<ModuleDirection>("moduleDirection", moduleDirection);
            // Limits are set before the values are assigned, so that assigning a value uses the
            // 4096 limits rather than the designer ones.
            spinScreenX.Properties.MaxValue = MAX_WIDTH;
            spinScreenY.Properties.MaxValue = MAX_HEIGHT;
            spinScreenWidth.Properties.MaxValue = MAX_WIDTH;
            spinScreenHeight.Properties.MaxValue = MAX_HEIGHT;
            spinScreenX.Value = screenX;
            spinScreenY.Value = screenY;
            spinScreenWidth.Value = screenWidth;
            spinScreenHeight.Value = screenHeight;
        }

        /// <summary>
        /// Opens BoxLayoutForm with the current screen values and module geometry, and keeps the
        /// layout and screen values only if the user confirms.
        /// </summary>
        private void btnBoxLayout_Click(object sender, EventArgs e)
        {
            if (!conn.IsProcessorConnected)
            {
                Util.ShowErrorMessage("未连接设备", "错误", System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            // The layout needs at least one detected receiving card.
            if (sendcard.VcsInfo.TotalCards <= 0)
            {
                Util.ShowErrorMessage("未检测到接收卡", "错误", System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            screenX = (int)spinScreenX.Value;
            screenY = (int)spinScreenY.Value;
            screenWidth = (int)spinScreenWidth.Value;
            screenHeight = (int)spinScreenHeight.Value;
            string fileName = Util.GetBoxFile();

            byte[] box = null;
            byte[] dyn = null;
            short width = 64;
            short height = 64;
            try
            {
                // On failure the exception is only logged, and the code falls through to the 64x64
                // single-module defaults below.
                Util.ExtractBDT(fileName, out box, out dyn, out width, out height);
            }
            catch (Exception ex)
            {
                Console.WriteLine(">>>> Exception: {0}", ex.Message);
            }
            if (box != null)
            {
                // Each size is two bytes combined high byte first, for example bytes 0x00 and 0x40
                // give 64.
                moduleHeight = (short)(box[47252] * 256 + box[47253]);
                moduleWidth = (short)(box[47254] * 256 + box[47255]);
                // Ceiling division: width 200 with moduleWidth 64 gives (200 + 63) / 64 = 4
                // columns. A moduleWidth of 0 would throw DivideByZeroException, which nothing
                // here catches.
                moduleCol = (width + moduleWidth - 1) / moduleWidth;
                moduleRow = (height + moduleHeight - 1) / moduleHeight;
            }
            else
            {          
                moduleWidth = 64;
                moduleHeight = 64;
                moduleCol = 1;
                moduleRow = 1;
            }

            // 构造当前状态
            Dictionary<int, List<Rect>> portState = new Dictionary<int, List<Rect>>();
            // Builds one placeholder Rect per detected card on each port; ports with no cards get
            // no entry.
            for (int port = 0; port < sendcard.VcsInfo.CardNumByPort.Count; port++)
            {
                int cnt = sendcard.VcsInfo.CardNumByPort[port];
                if (cnt > 0)
                {
                    portState[port] = new List<Rect>();
                    for(int i = 0; i < cnt; i++)
                    {
                        portState[port].Add(new Rect());
                    }
                }
            }
            BoxLayoutForm form = new BoxLayoutForm(conn, sendcard, screenX, screenY, screenWidth, screenHeight);
            // A layout already accepted in this form takes priority over a freshly generated one.
            if (boxLayout != null)
            {
                form.InitBoxLayout(boxLayout);
            }
            else
            {
                form.InitBoxLayout("", moduleCol, moduleRow, 2, 1, moduleWidth, moduleHeight, moduleDirection, portState);
            }
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Stores a copy of the dialog's layout; the screen values are saved to UserConfig
                // only on OK.
                boxLayout = Util.JsonCopy(form.BoxLayout);
                UserConfig.SetItem("screenX", screenX);
                UserConfig.SetItem("screenY", screenY);
                UserConfig.SetItem("screenWidth", screenWidth);
                UserConfig.SetItem("screenHeight", screenHeight);
            }
        }

        /// <summary>
        /// Writes parameters and positions to the device, then reports the result in a message box
        /// on the UI thread.
        /// </summary>
        private void btnSaveScreen_Click(object sender, EventArgs e)
        {
            SaveParamToDevice((ret) =>
            {
                this.BeginInvoke(new Action(() =>
                {
                    if (!ret)
                    {
                        Util.ShowErrorMessage("固化失败", "错误", System.Windows.Forms.MessageBoxIcon.Error);
                        return;
                    }
                    Util.ShowInfoMessage("固化成功", "提示", System.Windows.Forms.MessageBoxIcon.Information);
                }));    
            });       
        }

        /// <summary>
        /// Runs three tasks: save VCM parameters, write each card's position with toFlash set, then
        /// execute flash. The optional callback receives true or false once the wait form closes.
        /// </summary>
        private void SaveParamToDevice(Action<bool> callback = null)
        {
            if (!conn.IsProcessorConnected)
            {
                Util.ShowErrorMessage("未连接设备", "错误", System.Windows.Forms.MessageBoxIcon.Error);
                // A missing connection still calls the callback with false, so callers always get
                // an answer.
                if (callback != null)
                {
                    callback(false);
                }
                return;
            }

            UserWaitForm waitForm = new UserWaitForm();

            List<Task> tasks = new List<Task> {
                new Task(SaveVcmParam, ""),
                new Task((state) =>
                {
                    SetVcsPos(true, (state as Callback));
                }, ""),
                new Task((state) =>
                {
                    sendcard.SetVcsExecuteFlash(-1, 0xfff, (state as Callback), 1000);
                }, "")
            };
            Util.RunTasks(tasks, (ret, obj) =>
            {
                this.BeginInvoke(new Action(() =>
                {
                    waitForm.Close();
                    // The error from the failing task is shown here, before the caller's callback
                    // runs.
                    if (!ret)
                    {
                        Util.ShowErrorMessage(obj as string, "错误", System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    if (callback != null)
                    {
                        callback(ret);
                    }
                }));
            });
            waitForm.ShowDialog();
        }

        /// <summary>
        /// Saves VCM parameters with a 5000 ms timeout; when disconnected it reports success
        /// without sending anything.
        /// </summary>
        private void SaveVcmParam(Callback cb)
        {
            if (!conn.IsProcessorConnected)
            {
                cb(true, "");
                return;
            }
            sendcard.SaveVcmParam(cb, 5000);
        }

        // 设置大屏接收卡参数
        private void SetVcsPos(bool toFlash, Callback cb)
        {
            if (!conn.IsProcessorConnected)
            {
                cb(true, "");
                return;
            }
            // Shared by the per-card callbacks below; it holds the last error text.
            string msg = "";
            // boxLayout is null until the layout dialog has been accepted once; until then there
            // are no positions to write. Keys are ports, and a card's position in its list is the
            // card index that gets sent.
            foreach (var item in boxLayout ?? new Dictionary<int, List<BoxNode>>())
            {
                int port = item.Key;
                List<BoxNode> nodes = item.Value;
                // 获取坐标偏移量
                Rect rect = GetWindowRect(nodes);
                for(int i = 0; i < nodes.Count; ++i)
                {
                    var node = nodes[i];
                    bool pending = true;
                    bool error = false;
                    // For example, a node at realX 356 in a port whose box starts at x 100 is sent
                    // as 256.
                    int realPosX = node.realX - rect.x;
                    int realPosY = node.realY - rect.y;
                    // The card index is the node's place in the port's list.
                    sendcard.SetVcsDisplayPos(port, i, toFlash, realPosX, realPosY, (ret, obj) =>
                    {
                        if (!ret)
                        {
                            msg = obj as string;
                            error = true;
                        }
                        pending = false;
                    }, 1000);
                    // Waits for each card's reply before sending to the next, so writes go one at
                    // a time and the first failure stops the loop.
                    while (pending)
                    {
                        Thread.Sleep(1);
                    }
                    if(error )
                    {
                        // Stops at the first failed card; cards already written keep their new
                        // positions.
                        cb(false, msg);
                        return;
                    }
                }
            }
            cb(true, "");
        }

        /// <summary>
        /// Bounding box of the nodes, with right and bottom clipped to the screen size. For
        /// example, nodes spanning 100..228 and 228..356 horizontally and 50..114 vertically give x
        /// 100, y 50, width 256, height 64.
        /// </summary>
        Rect GetWindowRect(List<BoxNode> nodes)
        {
            // Starts from the opposite extremes, so any node inside the screen pulls left and top
            // down and right and bottom up.
            int left = screenWidth, top = screenHeight, right = 0, bottom = 0;
            foreach (var node in nodes)
            {
                // 计算窗口宽高
                if (left > node.realX)
                {
                    left = node.realX;
                }
                if (top > node.realY)
                {
                    top = node.realY;
                }
                if (right < node.right)
                {
                    right = node.right;
                }
                if (bottom < node.bottom)
                {
                    bottom = node.bottom;
                }
            }
            if (right > screenWidth) right = screenWidth;
            if (bottom > screenHeight) bottom = screenHeight;
            int width = right - left;
            int height = bottom - top;
            return Rect.Create(left, top, width, height);
        }

        /// <summary>
        /// Only creates the throttle timer; SetBright starts it and it stops itself once nothing
        /// has changed.
        /// </summary>
        void InitBrightPage()
        {
            brightTimer = new System.Windows.Forms.Timer();
            brightTimer.Interval = CHANGE_INTERVAL;
            brightTimer.Tick += (o, e) =>
            {
                // Sends only if the wanted values differ from the last ones sent. For example,
                // dragging from 300 to 320 within one tick sends 320 once, and the next tick finds
                // no change and stops the timer.
                if (lastR != brightR || lastG != brightG || lastB != brightB)
                {
                    lastR = brightR;
                    lastG = brightG;
                    lastB = brightB;
                    SetVcmBright(lastR, lastG, lastB);
                }
                else
                {
                    brightTimer.Stop();
                }
            };
        }

        // 读取亮度
        void GetVcmBright()
        {
            // Without a connection all three channels fall back to 512, the designer's maximum.
            if (!conn.IsProcessorConnected)
            {
                brightR = 512;
                brightG = 512;
                brightB = 512;
            }
            else
            {
                // 读取配置
                UserWaitForm waitForm = new UserWaitForm();
                // One task reads brightness with a 1000 ms timeout; the values themselves come
                // from sendcard.BrightR/G/B afterwards.
                List<Task> tasks = new List<Task> {
                    new Task((Callback cb)=> {
                        sendcard.GetVcmBright((ret, obj)=> {
                            cb(ret, obj);
                        }, 1000);
                    }, "")
                };

                Util.RunTasks(tasks, (ret, obj) =>
                {
                    // This handler runs inside the wait form's modal loop and fills brightR/G/B
                    // right after closing it, so they are set by the time ShowDialog returns.
                    this.BeginInvoke(new Action(() =>
                    {
                        waitForm.Close();
                        if (!ret)
                        {
                            Util.ShowErrorMessage("读取亮度信息失败: " + obj, "错误", System.Windows.Forms.MessageBoxIcon.Error);
                            brightR = 512;
                            brightG = 512;
                            brightB = 512;
                        }
                        else
                        {
                            brightR = sendcard.BrightR;
                            brightG = sendcard.BrightG;
                            brightB = sendcard.BrightB;
                        }
                    }));
                });
                waitForm.ShowDialog();
            }
            // Setting lastX equal to brightX keeps the timer from sending back the values that
            // were just read.
            isUpdatingBright = true;
            lastR = brightR;
            lastG = brightG;
            lastB = brightB;
            spinBrightR.Value = brightR;
            spinBrightG.Value = brightG;
            spinBrightB.Value = brightB;
            // Ticks the unify box only when all three channels match; it is never cleared here.
            if (brightR == brightG && brightR == brightB)
            {
                chkSameRGB.Checked = true;
            }
            isUpdatingBright = false;
        }

        // 设置亮度
        void SetVcmBright(int r, int g, int b)
        {
            // Does nothing while disconnected; a failure is only written to the console and is not
            // retried.
            if (!conn.IsProcessorConnected)
            {
                return;
            }
            sendcard.SetVcmBright(r, g, b, (ret, obj) =>
            {
                if (!ret)
                {
                    Console.WriteLine("设置亮度失败: " + obj);
                }
            }, 1000);
        }

        /// <summary>
        /// Records the spin values as wanted values; the timer does the actual send.
        /// </summary>
        void SetBright()
        {
            brightR = (int)spinBrightR.Value;
            brightG = (int)spinBrightG.Value;
            brightB = (int)spinBrightB.Value;
            brightTimer.Start();
        }

        /// <summary>
        /// The spin and slider handlers feed each other: a slider change sets the spin, and the
        /// spin sets the slider. With unify checked, the other two sliders follow, and their own
        /// handlers then update their spins.
        /// </summary>
        private void spinBrightR_EditValueChanged(object sender, EventArgs e)
        {
            sliderBrightR.Value = (int)spinBrightR.Value;
            if (chkSameRGB.Checked)
            {
                sliderBrightG.Value = sliderBrightR.Value;
                sliderBrightB.Value = sliderBrightR.Value;
            }
            // The controls are updated first so the UI stays in step even during a programmatic
            // load.
            if (isUpdatingBright)
            {
                return;
            }
            SetBright();
        }

        private void spinBrightG_EditValueChanged(object sender, EventArgs e)
        {
            sliderBrightG.Value = (int)spinBrightG.Value;
            if (chkSameRGB.Checked)
            {
                sliderBrightR.Value = sliderBrightG.Value;
                sliderBrightB.Value = sliderBrightG.Value;
            }
            if (isUpdatingBright)
            {
                return;
            }
            SetBright();
        }

        private void spinBrightB_EditValueChanged(object sender, EventArgs e)
        {
            sliderBrightB.Value = (int)spinBrightB.Value;
            if (chkSameRGB.Checked)
            {
                sliderBrightR.Value = sliderBrightB.Value;
                sliderBrightG.Value = sliderBrightB.Value;
            }
            if (isUpdatingBright)
            {
                return;
            }
            SetBright();
        }

        /// <summary>
        /// Only copies the slider to its spin editor; the spin handler does the sending.
        /// </summary>
        private void sliderBrightR_EditValueChanged(object sender, EventArgs e)
        {
            spinBrightR.Value = sliderBrightR.Value;
        }

        private void sliderBrightG_EditValueChanged(object sender, EventArgs e)
        {
            spinBrightG.Value = sliderBrightG.Value;
        }

        private void sliderBrightB_EditValueChanged(object sender, EventArgs e)
        {
            spinBrightB.Value = sliderBrightB.Value;
        }

        private void tabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Reads the device brightness the first time the brightness tab is shown, not when the
            // form opens.
            if (e.Page == pageBright && needGetBright)
            {
                needGetBright = false;
                GetVcmBright();
            }
        }

        /// <summary>
        /// Saves VCM parameters to the device with a 5000 ms timeout behind a wait form; the
        /// current brightness is assumed to be already on the device through the timer.
        /// </summary>
        private void btnSaveBright_Click(object sender, EventArgs e)
        {
            if (!conn.IsProcessorConnected)
            {
                Util.ShowErrorMessage("未连接设备", "错误", System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            UserWaitForm waitForm = new UserWaitForm();

            List<Task> tasks = new List<Task> {
                new Task((Callback cb)=> {
                    sendcard.SaveVcmParam(cb, 5000);
                }, "")
            };
            Util.RunTasks(tasks, (ret, obj) =>
            {
                this.BeginInvoke(new Action(() =>
                {
                    waitForm.Close();
                    if (!ret)
                    {
                        Util.ShowErrorMessage(obj as string, "错误", System.Windows.Forms.MessageBoxIcon.Error);
                        return;
                    }
                    Util.ScheduleCallbackEx(this, 0, () =>
                    {
                        Util.ShowInfoMessage("固化参数成功", "提示", System.Windows.Forms.MessageBoxIcon.Information);
                    });
                }));
            });
            waitForm.ShowDialog();
        }
    }
}
