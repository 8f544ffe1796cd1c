/*
 * Main window of an LED screen control tool. The constructor starts the external UsbComm.exe
 * process and connects to it over a named pipe. That pipe is handed to the connection tracker, the
 * send-card controller, the processor controller and the flash-related dialogs, so all device
 * traffic shares the one channel. Docked console, property and layout panels are bound to the
 * processor controller, and preview frames arrive from a UDP receiver that runs between Load and
 * FormClosed. Ribbon menu handlers open settings dialogs, many of them guarded by password prompts
 * or connection checks, and run device commands through Util task lists behind modal wait forms.
 * The remaining private methods run device round-trip tests (write, read back, compare) and log
 * their results to the console.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using Ionic.Zip;
using Renriria.UsbUtil;
using Newtonsoft.Json;

namespace LorleDex
{
    public partial class MainForm : RibbonForm
    {
        /// <summary>
        /// The one pipe to UsbComm.exe, created in SetupUsbHost. Every controller and dialog below
        /// is built on it, and FormClosed destroys it and sets it to null.
        /// </summary>
        PipeServer pipe;
        /// <summary>
        /// Tracks the device connection over the pipe; its StatusChanged event drives
        /// OnStatusChanged.
        /// </summary>
        ConnectHelper conn;
        SendCardController sendcard;
        /// <summary>
        /// Processor controller shared by the console, property and layout panels and by the
        /// settings dialogs. Init binds it to the pipe.
        /// </summary>
        IProcessorController controller;
        ConsolePanel console;
        PropertyPanel property;
        
        /// <summary>
        /// The order of setup matters. The pipe must exist before ConnectHelper, SendCardController
        /// and controller.Init use it; the controller must be initialised before the panels bind to
        /// it; the property panel must exist before SetupLayoutPanel hands it to the layout panel.
        /// </summary>
        public MainForm()
        {
            // Uses the executable's own associated icon as the window icon.
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            InitializeComponent();
            StartPosition = FormStartPosition.CenterScreen;
            // If the helper process does not connect, the error is shown and construction carries
            // on, so the rest of the form is still built on the unconnected pipe.
            if (!SetupUsbHost())
            {
                Util.ShowErrorMessage("无法启动通信服务程序", "错误", MessageBoxIcon.Hand);
            }
            SetupConnectHelper();
            sendcard = new SendCardController(pipe);
            controller = new KS600PlusController();
            controller.Init(pipe);
            SetupConsolePanel();
            SetupPropertyPanel();
            SetupLayoutPanel();
            // Only creates the receiver and hooks its event. Receiving starts in MainForm_Load and
            // stops in MainForm_FormClosed.
            SetupUdpReceiver();
            SetupAgent();

            // InitializeComponent has already added and linked these items, so removing them has
            // to come after it. The matching click handlers stay wired but are not reached through
            // these items.
            ribbonControl1.Items.Remove(menuDebug);
            ribbonControl1.Items.Remove(menuTask);
            ribbonControl1.Items.Remove(menuSendScreenFile);
            ribbonControl1.Items.Remove(menuNetLedWizard);
            ribbonControl1.Items.Remove(menuKSys);
        }

        /// <summary>
        /// Creates the pipe server, launches UsbComm.exe with the pipe's full path as its only
        /// argument, then waits for the process to connect back.
        /// </summary>
        bool SetupUsbHost()
        {
            pipe = new PipeServer();
            pipe.PacketReceived += HandlePacket;
            // The helper is looked up in the current working directory, not necessarily beside the
            // executable.
            var path = Environment.CurrentDirectory + @"\UsbComm.exe";
            Process proc = new Process();
            // The pipe name is prefixed with the local named-pipe namespace. For example, a pipe
            // named "abc" is passed as \\.\pipe\abc.
            var pipeName = @"\\.\pipe\" + pipe.Name;
            proc.StartInfo.FileName = path;
            proc.StartInfo.Arguments = pipeName;
            proc.StartInfo.UseShellExecute = false;
            proc.Start();

            // Polls up to 100 times with a 10 ms sleep between checks, which gives the helper
            // roughly one second to connect. The UI thread is blocked while it waits.
            var count = 100;
            while (count > 0 && !pipe.Connected)
            {
                count--;
                System.Threading.Thread.Sleep(10);
            }
            if (!pipe.Connected)
            {
                return false;
            }
            return true;
        }

        void SetupConnectHelper()
        {
            conn = new ConnectHelper(pipe);
            conn.StatusChanged += OnStatusChanged;
        }

        /// <summary>
        /// Docks a ConsolePanel into the designer's console dock panel and binds it to the
        /// controller. OnStatusChanged later pushes connection state into it.
        /// </summary>
        void SetupConsolePanel()
        {
            console = new ConsolePanel();
            consolePanel.Controls.Add(console);
            console.Dock = DockStyle.Fill;
            console.SetController(controller);
        }

        void SetupPropertyPanel()
        {
            property = new PropertyPanel();
            propertyPanel.Controls.Add(property);
            property.Dock = DockStyle.Fill;
            property.SetController(controller);
        }

        /// <summary>
        /// Passes the property panel to the layout panel, so property must already be set by
        /// SetupPropertyPanel.
        /// </summary>
        void SetupLayoutPanel()
        {
            layoutPanel.SetController(controller);
            layoutPanel.SetPropertyPanel(property);
        }

        void SetupUdpReceiver()
        {
            udp = new UdpReceiver();
            // Frames may be raised off the UI thread, so setting the preview image is posted
            // through BeginInvoke. The receiver's callback runs only after the image has been
            // handed to the layout panel.
            udp.FrameReceived += (Bitmap bmp, Action cb) => {
                BeginInvoke(new Action(() => {
                    layoutPanel.SetPreviewImage(bmp);
                    cb();
                }));
            };
        }

        void SetupAgent()
        {
        }

        void HandlePacket(PipePacket packet)
        {
        }
        
        /// <summary>
        /// Raised by ConnectHelper. The label text is built from Connected and Device; for example,
        /// a connected, recognised device gives "已连接: " followed by its type. Only
        /// IsProcessorConnected decides what the console and controller are told.
        /// </summary>
        void OnStatusChanged()
        {
            string status;
            if (!conn.Connected)
            {
                status = "未连接";
            }
            else
            {
                status = "已连接";
                if (conn.Device != DeviceType.Invalid)
                {
                    status += ": " + conn.Device;
                }
            }

            // Marshalled to the UI thread because console is a control. On a processor connection
            // the controller is also told to Sync, so its state is pulled as soon as the link
            // comes up.
            BeginInvoke(new Action(() => {
                if (conn.IsProcessorConnected)
                {
                    console.SetConnectionStatus(true);
                    controller.SetConnectionStatus(true);
                    controller.Sync();
                }
                else
                {
                    console.SetConnectionStatus(false);
                    controller.SetConnectionStatus(false);
                }
            }));
        }

        /// <summary>
        /// Created in SetupUdpReceiver from the constructor, so it is never null when Load or
        /// FormClosed run.
        /// </summary>
        UdpReceiver udp;

        private void MainForm_Load(object sender, EventArgs e)
        {
            udp.Run();
        }

        /// <summary>
        /// Tears down the pipe and the UDP receiver when the window closes. Nothing later may use
        /// pipe, since it is set to null here.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            pipe.Destroy();
            pipe = null;
            udp.Stop();
        }
        
        /// <summary>
        /// The flash dialogs receive the raw pipe and do no connection check first.
        /// </summary>
        private void menuReadFlash_ItemClick(object sender, ItemClickEventArgs e)
        {
            ReadFlashForm form = new ReadFlashForm(pipe);
            form.ShowDialog();
        }

        private void menuWriteFlash_ItemClick(object sender, ItemClickEventArgs e)
        {
            WriteFlashForm form = new WriteFlashForm(pipe);
            form.ShowDialog();
        }
        
        /// <summary>
        /// Opens the LED wizard after the shared password prompt. Without a device the user can
        /// still go ahead. With a device, the send-card mode is queried first, but a failed query
        /// is only logged and the wizard opens anyway.
        /// </summary>
        private void menuWizard_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!PasswordForm.ShowPrompt())
            {
                return;
            }
            
            if (!conn.Connected)
            {
                if (!Util.ShowQuestionMessage("未检测到设备，是否继续？", "信息提示", MessageBoxIcon.Hand))
                {
                    return;
                }
                LedWizardForm form = new LedWizardForm(conn, sendcard, controller);
                form.ShowDialog();
            }
            else
            {
                // The callback closes this form through BeginInvoke. BeginInvoke only posts the
                // Close, so it is handled inside the modal loop that ShowDialog starts below; even
                // a task that finishes at once cannot close the form before it is shown.
                UserWaitForm waitForm = new UserWaitForm();
                waitForm.SetDescription("正在查询设备信息...");
                var tasks = new List<Task> {
                    new Task((cb) => { sendcard.QueryMode(cb, Constants.DefaultWaitTime); }, "")
                };
                Util.RunTasks(tasks, (bool ret, object obj) => {
                    BeginInvoke(new Action(() => {
                        waitForm.Close();
                        if (!ret)
                        {
                            Console.WriteLine("查询模式失败: " + (obj as string));
                        }
                        // The wizard is opened through a zero-delay scheduled call, not directly
                        // from inside the callback that closes the wait form.
                        Util.ScheduleCallbackEx(this, 0, () => {
                            LedWizardForm form = new LedWizardForm(conn, sendcard, controller);
                            form.ShowDialog();
                        });
                    }));
                });
                waitForm.ShowDialog();
            }
        }

        private void menuLedNetWizard_ItemClick(object sender, ItemClickEventArgs e)
        {
            
        }

        /// <summary>
        /// Expert setup needs the password. Without a device it can still open after confirmation.
        /// With a device, it runs the three-step check described below before opening
        /// LedSettingForm.
        /// </summary>
        private void menuExpert_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!PasswordForm.ShowPrompt())
            {
                return;
            }
            // Every path that ends in the setting dialog goes through this deferred opener.
            System.Action showSettingUI = () =>
            {
                Util.ScheduleCallbackEx(this, 0, () =>
                {
                    LedSettingForm form = new LedSettingForm(conn, sendcard);
                    form.ShowDialog();
                });
            };
            if (!conn.Connected)
            {
                if (!Util.ShowQuestionMessage("未检测到设备，是否继续？", "信息提示", MessageBoxIcon.Hand))
                {
                    return;
                }
                showSettingUI();
                return;
            }
            // Three device steps run in order behind the same wait form: query the mode, switch to
            // RENRIRIA if needed, then query the receiver cards. Each callback sets error on the UI
            // thread just before it closes the form, so error is settled by the time ShowDialog
            // returns.
            UserWaitForm waitForm = new UserWaitForm();
            waitForm.SetDescription("正在查询设备信息...");
            var tasks = new List<Task> {
                new Task((cb) => { sendcard.QueryMode(cb, Constants.DefaultWaitTime); }, "")
            };
            // Shared by all three steps and reset before each one. A step's callback sets it
            // before closing the wait form, so it is read only after ShowDialog returns.
            bool error = false;
            Util.RunTasks(tasks, (bool ret, object obj) => {
                BeginInvoke(new Action(() => {
                    waitForm.Close();
                    if (!ret)
                    {
                        Util.ShowErrorMessage("查询控制系统失败", "错误", MessageBoxIcon.Hand);
                        error = true;
                    }
                }));
            });
            // The same waitForm instance is shown again for each step. A form closed after
            // ShowDialog is hidden rather than disposed, so it can be shown again with a new
            // description.
            waitForm.ShowDialog();
            if (error)
            {
                return;
            }
            // sendcard.Mode was filled in by the QueryMode step above. Any mode that
            // Util.IsRenririaMode rejects leads to the offer to switch.
            if (!Util.IsRenririaMode(sendcard.Mode))
            {
                if (!Util.ShowQuestionMessage("专家调屏只支持在博远系统下使用，是否切换到博远系统？", "提示", MessageBoxIcon.Question))
                {
                    return;
                }
                // Runs only when the user accepts the switch. Declining returns without touching
                // the device.
                waitForm.SetDescription("正在切换控制系统...");
                tasks = new List<Task> {
                    new Task((cb) => { sendcard.SwitchMode(SenderMode.RENRIRIA, cb, Constants.DefaultWaitTime); }, "")
                };
                error = false;
                Util.RunTasks(tasks, (bool ret, object obj) => {
                    BeginInvoke(new Action(() => {
                        waitForm.Close();
                        if (!ret)
                        {
                            Util.ShowErrorMessage("切换控制系统失败", "错误", MessageBoxIcon.Hand);
                            error = true;
                        }
                    }));
                });
                waitForm.ShowDialog();
                if (error)
                {
                    return;
                }
            }
            waitForm.SetDescription("正在检测接收卡...");
            tasks = new List<Task> {
                new Task((cb) => { sendcard.QueryVcsInfo(cb, Constants.DefaultWaitTime); }, "")
            };
            error = false;
            Util.RunTasks(tasks, (bool ret, object obj) => {
                BeginInvoke(new Action(() => {
                    waitForm.Close();
                    if (!ret)
                    {
                        Util.ShowErrorMessage("检测接收卡失败", "错误", MessageBoxIcon.Hand);
                        error = true;
                    }
                    else
                    {
                        // For example, TotalCards = 12 asks the user to confirm twelve receiver
                        // cards. Zero or less asks whether to go on without any. In both cases a
                        // "no" sets error, so the setting dialog is not opened.
                        string msg = "";
                        if (sendcard.VcsInfo.TotalCards <= 0)
                        {
                            msg = "未检测到接收卡，是否继续进行专家调屏？";
                        }
                        else
                        {
                            msg = string.Format("检测到{0}张接收卡，请确认数量是否正确？", sendcard.VcsInfo.TotalCards);
                        }
                        if (!Util.ShowQuestionMessage(msg, "提示", MessageBoxIcon.Question))
                        {
                            error = true;
                        }
                    }
                }));
            });
            waitForm.ShowDialog();
            if (error)
            {
                return;
            }
            showSettingUI();
        }

        private void menuAbout_ItemClick(object sender, ItemClickEventArgs e)
        {
            AppAboutBox form = new AppAboutBox();
            form.ShowDialog();
        }

        private void menuAudioSetting_ItemClick(object sender, ItemClickEventArgs e)
        {
            AudioSettingForm form = new AudioSettingForm(controller);
            form.ShowDialog();
        }

        /// <summary>
        /// Brightness, contrast and sharpness share ImageSettingForm. The string passed to
        /// SetInitPage chooses which page opens first.
        /// </summary>
        private void menuBrightness_ItemClick(object sender, ItemClickEventArgs e)
        {
            ImageSettingForm form = new ImageSettingForm(controller);
            form.SetInitPage("Brightness");
            form.ShowDialog();
        }

        private void menuContrast_ItemClick(object sender, ItemClickEventArgs e)
        {
            ImageSettingForm form = new ImageSettingForm(controller);
            form.SetInitPage("Contrast");
            form.ShowDialog();
        }

        /// <summary>
        /// Config export, config import, font import, box-list export, factory reset and VCM init
        /// all refuse to run unless ConnectHelper reports a processor connection.
        /// </summary>
        private void menuExportConfig_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!conn.IsProcessorConnected)
            {
                Util.ShowErrorMessage("未连接设备", "错误", MessageBoxIcon.Hand);
                return;
            }
            ExportConfigForm form = new ExportConfigForm(pipe);
            form.ShowDialog();
        }

        private void menuImportConfig_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!conn.IsProcessorConnected)
            {
                Util.ShowErrorMessage("未连接设备", "错误", MessageBoxIcon.Hand);
                return;
            }
            ImportConfigForm form = new ImportConfigForm(pipe);
            form.ShowDialog();
        }

        /// <summary>
        /// Guarded only by the shared password prompt; this dialog takes no connection object.
        /// </summary>
        private void menuModuleMangement_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!PasswordForm.ShowPrompt())
            {
                return;
            }
            ModuleManageForm form = new ModuleManageForm();
            form.ShowDialog();
        }

        private void menuImportFont_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!conn.IsProcessorConnected)
            {
                Util.ShowErrorMessage("未连接设备", "错误", MessageBoxIcon.Hand);
                return;
            }
            ImportFontForm form = new ImportFontForm(pipe);
            form.ShowDialog();
        }

        /// <summary>
        /// Password-guarded like expert setup, but each step uses Util.RunSingleTask, which shows
        /// its own wait text and returns the result together with a message.
        /// </summary>
        private void menuMVC_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!PasswordForm.ShowPrompt())
            {
                return;
            }

            var showUI = new Action(() => {
                Util.ScheduleCallbackEx(this, 0, () => {
                    MVCForm form = new MVCForm(conn, sendcard);
                    form.ShowDialog();
                });
            });
            
            // With no device the user may still open the dialog, skipping every device query
            // below.
            if (!conn.Connected)
            {
                if (!Util.ShowQuestionMessage("未检测到设备，是否继续？", "信息提示", MessageBoxIcon.Hand))
                {
                    return;
                }
                showUI();
                return;
            }
            string msg = "";
            var task = new Task((cb) => { sendcard.QueryMode(cb, Constants.DefaultWaitTime); }, "");
            if (!Util.RunSingleTask(this, "正在查询设备信息...", task, out msg))
            {
                Util.ShowErrorMessage("查询控制系统失败", "错误", MessageBoxIcon.Hand);
                return;
            }
            // Unlike expert setup, no switch is offered: a mode that Util.IsRenririaMode rejects
            // simply stops here.
            if (!Util.IsRenririaMode(sendcard.Mode))
            {
                Util.ShowErrorMessage("多功能卡只支持在博远系统下使用", "错误", MessageBoxIcon.Hand);
                return;
            }
            task = new Task((cb) => { sendcard.QueryVcsInfo(cb, Constants.DefaultWaitTime); }, "");
            if (!Util.RunSingleTask(this, "正在检测多功能卡...", task, out msg))
            {
                Util.ShowErrorMessage("检测多功能卡失败", "错误", MessageBoxIcon.Hand);
                return;
            }
            // A failed read of the card data is reported only through ShowDebugError, and the
            // dialog still opens.
            task = new Task((cb) => { sendcard.SyncMvc(cb, Constants.DefaultWaitTime); }, "");
            if (!Util.RunSingleTask(this, "正在读取多功能卡数据...", task, out msg))
            {
                Util.ShowDebugError("读取多功能卡数据失败");
            }
            showUI();
        }

        private void menuOutputResolution_ItemClick(object sender, ItemClickEventArgs e)
        {
            OutputResolutionForm form = new OutputResolutionForm(controller);
            form.ShowDialog();
        }

        /// <summary>
        /// The import dialog receives the pipe and no connection check is done here, unlike export.
        /// </summary>
        private void menuImportBoxList_ItemClick(object sender, ItemClickEventArgs e)
        {
            ImportBoxListForm form = new ImportBoxListForm(pipe);
            form.ShowDialog();
        }

        private void menuNewBoxList_ItemClick(object sender, ItemClickEventArgs e)
        {
            CreateBoxListForm form = new CreateBoxListForm();
            form.ShowDialog();
        }

        private void menuExportBoxList_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!conn.IsProcessorConnected)
            {
                Util.ShowErrorMessage("未连接设备", "错误", MessageBoxIcon.Hand);
                return;
            }
            // The file name is asked for before any device read, so cancelling costs no traffic.
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "箱体文件列表(*.blst)|*.blst";
            dlg.FilterIndex = 0;
            dlg.RestoreDirectory = true;
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The whole box list area is read. BoxList then keeps only the header, index and data
            // it names, so the file holds exactly what ImportBoxListForm would write back.
            byte[] data = new byte[Constants.BoxListMaxSize];
            FlashController flash = new FlashController(pipe);
            // Turns the flash controller's ReadOver event into a task result: Success maps to
            // true, Timeout gives "超时", and any other result gives "通信错误". That message becomes
            // msg after RunSingleTask returns.
            var task = new Task((cb) => {
                flash.ReadOver += (r) => {
                    cb(r == OperationResult.Success, r == OperationResult.Timeout ? "超时" : "通信错误");
                };
                flash.ReadData(Constants.BoxListAddr, data);
            }, "");
            string msg;
            bool ok = Util.RunSingleTask(this, "正在读取箱体文件列表...", task, out msg);
            // The flash controller is destroyed right after the read, before ok is checked, so it
            // is released on both success and failure.
            flash.Destroy();
            if (!ok)
            {
                Util.ShowErrorMessage(msg, "错误", MessageBoxIcon.Hand);
                return;
            }
            // A null result means no box list could be found in the data read, which the next
            // check reports to the user.
            BoxList list = BoxList.LoadFromBinary(data);
            if (list == null)
            {
                Util.ShowErrorMessage("设备中没有箱体文件列表", "错误", MessageBoxIcon.Hand);
                return;
            }
            list.SaveToFile(dlg.FileName);
            Util.ShowInfoMessage("数据已保存到" + dlg.FileName, "提示", MessageBoxIcon.Asterisk);
        }

        private void menuSendScreenFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            
        }

        private void menuSharpness_ItemClick(object sender, ItemClickEventArgs e)
        {
            ImageSettingForm form = new ImageSettingForm(controller);
            form.SetInitPage("Sharpness");
            form.ShowDialog();
        }

        private void menuSwitchEffect_ItemClick(object sender, ItemClickEventArgs e)
        {
            SwitchEffectForm form = new SwitchEffectForm(controller);
            form.ShowDialog();
        }

        /// <summary>
        /// No dialog is opened: the click only asks the controller to sync its schedule.
        /// </summary>
        private void menuTask_ItemClick(object sender, ItemClickEventArgs e)
        {
            controller.SyncSchedule();
        }

        private void menuUsbPlayPos_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowUsbSettingForm("UsbResume");
        }

        private void menuUsbPlayType_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowUsbSettingForm("UsbType");
        }

        private void menuUsbFileList_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowUsbSettingForm("UsbFile");
        }

        /// <summary>
        /// Shared by the three USB menu items. The page key ("UsbFile", "UsbType" or "UsbResume")
        /// selects the tab that opens first.
        /// </summary>
        private void ShowUsbSettingForm(string page)
        {
            UsbSettingForm form = new UsbSettingForm(controller);
            form.SetInitPage(page);
            form.ShowDialog();
        }

        private void menuVgaSetting_ItemClick(object sender, ItemClickEventArgs e)
        {
            VgaSettingForm form = new VgaSettingForm(controller);
            form.ShowDialog();
        }

        /// <summary>
        /// Restores factory settings behind a wait form, then re-syncs the controller after a fixed
        /// wait.
        /// </summary>
        private void menuFactorySetting_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!conn.IsProcessorConnected)
            {
                Util.ShowErrorMessage("未连接设备", "错误", MessageBoxIcon.Hand);
                return;
            }

            UserWaitForm form = new UserWaitForm();
            form.SetDescription("正在恢复出厂设置...");
            List<Task> tasks = new List<Task>
            {
                new Task((cb) =>
                {
                    // The task runs a fixed sequence: send the restore command, wait 100 ms, pause
                    // the pipe for ten seconds, resume it, then Sync. It calls back with true once
                    // Sync has been called.
                    controller.RestoreFactorySetting();
                    System.Threading.Thread.Sleep(100);
                    pipe.Pause();
                    System.Threading.Thread.Sleep(10000);
                    pipe.Resume();
                    controller.Sync();
                    cb(true, "");
                }, "")
            };
            Util.RunTasks(tasks, (bool ret, object obj) => {
                BeginInvoke(new Action(() => {
                    form.Close();
                    if (!ret)
                    {
                        Util.ShowErrorMessage(obj as string, "错误", MessageBoxIcon.Hand);
                    }
                }));
            });
            form.ShowDialog();
        }

        private void menuUpgradeVcs_ItemClick(object sender, ItemClickEventArgs e)
        {
            TestForm form = new TestForm(sendcard);
            form.ShowDialog();
        }

        /// <summary>
        /// Unlike the prompts that use PasswordForm.ShowPrompt, this builds a PasswordForm that
        /// accepts only the passwords in the list given to SetPasswords. menuAdvancedSetting uses
        /// the same list.
        /// </summary>
        private void menuUpgradeVcsMCU_ItemClick(object sender, ItemClickEventArgs e)
        {
            PasswordForm pf = new PasswordForm();
            pf.SetPasswords(new List<string> { Constants.UpgradeVcsPassword });

            if (pf.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            UpgradeVcsForm form = new UpgradeVcsForm(sendcard);
            form.ShowDialog();
        }
        
        private void menuSync_ItemClick(object sender, ItemClickEventArgs e)
        {
            controller.Sync();
        }

        /// <summary>
        /// Starts LedStudio\LedStudio.exe from the current directory. When the controller is
        /// connected, the width and height of the screen's first size are passed as arguments; for
        /// example, a first size of 1920×1080 gives the argument string "1920 1080".
        /// </summary>
        private void menuPlayer_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var path = Path.Combine(Environment.CurrentDirectory, "LedStudio", "LedStudio.exe");
                Process p = new Process();
                p.StartInfo.FileName = path;
                // When not connected, the player starts with no arguments.
                if (controller.IsConnected)
                {
                    var screen = controller.GetScreen();
                    var mode = screen.sizes[0];
                    p.StartInfo.Arguments = mode.width + " " + mode.height;
                }
                p.StartInfo.UseShellExecute = false;
                p.Start();
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Exception: {0}", ex.Message);
                return;
            }
            // Reached only when Start did not throw. Any exception, such as a missing executable
            // or an empty sizes list, is logged and leaves the window as it is.
            WindowState = System.Windows.Forms.FormWindowState.Minimized;
        }

        /// <summary>
        /// Writes a stored parameter image, vcm.bin, to the send card and then saves it there. The
        /// file is checked before the user is asked to confirm the overwrite.
        /// </summary>
        private void menuInitVcm_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!conn.IsProcessorConnected)
            {
                Util.ShowErrorMessage("未连接设备", "错误", MessageBoxIcon.Hand);
                return;
            }
            byte[] data;
            try
            {
                var path = Environment.CurrentDirectory + @"\vcm.bin";
                var fi = new FileInfo(path);
                var count = (int)fi.Length;
                // The file must be exactly VcmBackupMaxSize bytes. Any other length is thrown as
                // an exception and reported with the same message as a missing file.
                if (count != Constants.VcmBackupMaxSize)
                {
                    throw new Exception("文件长度错误");
                }
                data = new byte[count];
                using (var reader = new BinaryReader(File.Open(path, FileMode.Open)))
                {
                    reader.Read(data, 0, count);
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("Exception: {0}", ex.Message);
                Util.ShowErrorMessage("数据文件丢失或损毁, 无法进行操作\r\n请尝试重新安装程序", "错误", MessageBoxIcon.Hand);
                return;
            }
            if (!Util.ShowQuestionMessage("本操作会覆盖设备中的数据，确认继续？", "提示", MessageBoxIcon.Question))
            {
                return;
            }
            var form = new UserWaitForm();
            // Two tasks in list order: write the image at VcmParamAddr, then save the parameters
            // with a 5000 ms wait.
            var tasks = new List<Task> {
                new Task((cb) => { sendcard.WriteVcmEx(Constants.VcmParamAddr, data, cb, Constants.DefaultWaitTime); }, ""),
                new Task((cb) => { sendcard.SaveVcmParam(cb, 5000); }, "")
            };
            // Set on the UI thread in the callback just before Close, so both values are final
            // once ShowDialog returns.
            var succ = false;
            var msg = "";
            Util.RunTasks(tasks, (bool ret, object obj) => {
                BeginInvoke(new Action(() => {
                    succ = ret;
                    msg = obj as string;
                    form.Close();
                }));
            });
            form.ShowDialog();
            if (!succ)
            {
                Util.ShowErrorMessage(msg, "错误", MessageBoxIcon.Hand);
                return;
            }
            Util.ShowInfoMessage("操作成功", "提示", MessageBoxIcon.Asterisk);
        }

        private void menuFactoryTest_ItemClick(object sender, ItemClickEventArgs e)
        {
            FactoryTestForm form = new FactoryTestForm(conn, sendcard);
            form.ShowDialog();
        }

        private void menuSZTest_ItemClick(object sender, ItemClickEventArgs e)
        {
            SZTestForm form = new SZTestForm(conn, sendcard);
            form.ShowDialog();
        }

        private void menuAdvancedSetting_ItemClick(object sender, ItemClickEventArgs e)
        {
            PasswordForm pf = new PasswordForm();
            pf.SetPasswords(new List<string> { Constants.UpgradeVcsPassword });

            if (pf.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            AdvancedSettingForm form = new AdvancedSettingForm();
            form.ShowDialog();
        }

        private void menuKSysTool_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        private void menuKSysTxcDebug_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        private void menuKSysDevelopment_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        /// <summary>
        /// Items whose Hint is the "_none_" marker get no tooltip. InitializeComponent puts that
        /// marker on titleLabel and the top-level submenus.
        /// </summary>
        private void defaultToolTipController1_DefaultController_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            var link = e.SelectedObject as DevExpress.XtraBars.BarItemLink;
            if (link != null && link.Item.Hint == "_none_")
            {
                e.Info = null;
            }
        }
        
        /// <summary>
        /// Disposes the customization menu object the event supplies instead of letting it be used.
        /// </summary>
        private void ribbonControl1_ShowCustomizationMenu(object sender, RibbonCustomizationMenuEventArgs e)
        {
            e.CustomizationMenu.Dispose();
        } 
        
        /// <summary>
        /// The custom WM_SHOWME message is handled first. base.WndProc still runs for every
        /// message, including this one.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == NativeMethods.WM_SHOWME)
            {
                ShowMe();
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Restores a minimised window and brings it to the front.
        /// </summary>
        void ShowMe()
        {
            if (WindowState == System.Windows.Forms.FormWindowState.Minimized)
            {
                WindowState = System.Windows.Forms.FormWindowState.Normal;
            }
            // 置顶窗口
            bool top = TopMost;
            // Setting TopMost to true raises the window above the others, and restoring the saved
            // value straight away keeps it from staying topmost.
            TopMost = true;
            TopMost = top;
        }

        /// <summary>
        /// Endless write/read/verify loop on one 1024-byte block at a fixed VCM address. Byte j of
        /// round i is (byte)(j + i); for example, round 3 at j = 254 writes 257, which wraps to 1.
        /// </summary>
        void TestWriteVcm()
        {
            var i = 0;
            var addr = 0xA72400u;
            var wbuf = new byte[1024];
            var rbuf = new byte[1024];
            Action<Callback> writeVcm = (Callback cb) => {
                for (int j = 0; j < 1024; j++)
                {
                    wbuf[j] = (byte)(j + i);
                }
                sendcard.WriteVcm(addr, wbuf, cb, Constants.DefaultWaitTime);
            };
            Action<Callback> readVcm = (Callback cb) => {
                sendcard.ReadVcm(addr, rbuf, cb, Constants.DefaultWaitTime);
            };
            Action test = null;
            // Each round chains write, then read, then compare through callbacks. The loop stops
            // at the first write, read or verify error, after logging the round number i.
            test = () => {
                writeVcm(new Callback((bool ret0, object msg0) => {
                    if (!ret0)
                    {
                        Console.WriteLine(">>>> write error (i = {0}): {1}", i, msg0);
                    }
                    else
                    {
                        readVcm(new Callback((bool ret1, object msg1) => {
                            if (!ret1)
                            {
                                Console.WriteLine(">>>> read error (i = {0}): {1}", i, msg1);
                            }
                            else
                            {
                                int j;
                                for (j = 0; j < 1024; j++)
                                {
                                    if (wbuf[j] != rbuf[j])
                                    {
                                        Console.WriteLine(">>>> verify error (i = {0}): {1}, {2}, {3}", i, j, wbuf[j], rbuf[j]);
                                        break;
                                    }
                                }
                                // j reaches 1024 only if the compare loop never broke, meaning
                                // every byte matched.
                                if (j >= 1024)
                                {
                                    i++;
                                    if (i % 100 == 0)
                                    {
                                        Console.WriteLine(">>>> {0} packets sent", i);
                                    }
                                    // The next round starts on a new thread rather than inside the
                                    // current read callback. A progress line is logged every 100
                                    // good rounds.
                                    Thread nextThread = new Thread(new ThreadStart(test));
                                    nextThread.Start();
                                }
                            }
                        }));
                    }
                }));
            };
            Thread thread = new Thread(new ThreadStart(test));
            thread.Start();
        }

        /// <summary>
        /// Discovers receiver cards first, then runs the same write/read/verify loop as
        /// TestWriteVcm against receiver card 0 on pixel map 0.
        /// </summary>
        void TestWriteVcs()
        {
            // Set from the discovery callback: 0 while pending, 1 on success, -1 on failure. The
            // loop below polls it every 10 ms.
            var flag = 0;
            sendcard.QueryVcsInfo((bool ret, object msg) => {
                if (!ret)
                {
                    Util.ShowErrorMessage(msg as string, "错误", MessageBoxIcon.Hand);
                    flag = -1;
                    return;
                }
                Console.WriteLine("Found {0} receive card(s)", sendcard.VcsInfo.TotalCards);
                flag = 1;
            }, Constants.DefaultWaitTime);
            while (flag == 0)
            {
                System.Threading.Thread.Sleep(10); // 等待接收卡发现完成
            }
            if (flag < 0)
            {
                return;
            }
            var pixelMap = 0;
            var vcs = 0;
            var i = 0;
            var addr = 0xD00B0000;
            var wbuf = new byte[1024];
            var rbuf = new byte[1024];
            Action<Callback> writeVcs = (Callback cb) => {
                for (int j = 0; j < 1024; j++)
                {
                    wbuf[j] = (byte)(j + i);
                }
                Console.WriteLine(">>>> Write {0}", i);
                sendcard.WriteVcsEx(pixelMap, vcs, (uint)addr, wbuf, cb, Constants.DefaultWaitTime);
            };
            Action<Callback> readVcs = (Callback cb) => {
                Console.WriteLine(">>>> Read {0}", i);
                sendcard.ReadVcsEx(pixelMap, vcs, (uint)addr, rbuf, cb, Constants.DefaultWaitTime);
            };
            Action test = null;
            test = () => {
                writeVcs(new Callback((bool ret0, object msg0) => {
                    if (!ret0)
                    {
                        Console.WriteLine(">>>> write error (i = {0}): {1}", i, msg0);
                    }
                    else
                    {
                        // Leaves 50 ms between a successful write and the read-back.
                        System.Threading.Thread.Sleep(50);
                        readVcs(new Callback((bool ret1, object msg1) => {
                            if (!ret1)
                            {
                                Console.WriteLine(">>>> read error (i = {0}): {1}", i, msg1);
                            }
                            else
                            {
                                int j;
                                for (j = 0; j < 1024; j++)
                                {
                                    if (wbuf[j] != rbuf[j])
                                    {
                                        Console.WriteLine(">>>> verify error (i = {0}): {1}, {2}, {3}", i, j, wbuf[j], rbuf[j]);
                                        break;
                                    }
                                }
                                if (j >= 1024)
                                {
                                    i++;
                                    if (i % 100 == 0)
                                    {
                                        Console.WriteLine(">>>> {0} packets sent", i);
                                    }
                                    Thread nextThread = new Thread(new ThreadStart(test));
                                    nextThread.Start();
                                }
                            }
                        }));
                    }
                }));
            };
            Thread thread = new Thread(new ThreadStart(test));
            thread.Start();
        }

        /// <summary>
        /// Writes 1 MiB to flash address 0, reads it back into a zeroed buffer and compares the
        /// two, logging progress and results to the console.
        /// </summary>
        void FlashTest()
        {
            var flash = new FlashController(pipe);
            // Shared by both progress handlers, so a line is printed only when the whole-percent
            // value changes. For example, 524288 of 1048576 bytes gives (524288 × 100) / 1048576 =
            // 50.
            var percent = -1;
            flash.WriteProgress += (int total, int done) => {
                var p = (done * 100) / total;
                if (percent != p)
                {
                    Console.WriteLine("Writing: {0}%", p);
                    percent = p;
                }
            };
            flash.ReadProgress += (int total, int done) => {
                var p = (done * 100) / total;
                if (percent != p)
                {
                    Console.WriteLine("Reading: {0}%", p);
                    percent = p;
                }
            };
            flash.WriteOver += (OperationResult r) => { 
                Console.WriteLine("Write over: {0}", r); 
            };
            flash.ReadOver += (OperationResult r) => { 
                Console.WriteLine("Read over: {0}", r); 
            };
            int addr = 0;
            int len = 1 << 20;
            byte[] writeData = new byte[len];
            byte[] readData = new byte[len];
            // Byte i is (byte)(255 - i): index 0 holds 255, index 255 holds 0, and index 256 wraps
            // back to 255.
            for (int i = 0; i < len; i++)
            {
                writeData[i] = (byte)(255 - i);
                readData[i] = 0;
            }
            // This second WriteOver handler starts the read only after a successful write. Its
            // ReadOver handler is attached just before ReadData, next to the earlier handler that
            // only logs.
            flash.WriteOver += (r) => {
                if (r != OperationResult.Success)
                {
                    return;
                }
                flash.ReadOver += (OperationResult rr) => {
                    if (rr != OperationResult.Success)
                    {
                        return;
                    }
                    var passed = true;
                    for (int i = 0; i < len; i++)
                    {
                        if (readData[i] != writeData[i])
                        {
                            Console.WriteLine("Verify failed");
                            passed = false;
                            break;
                        }
                    }
                    if (passed)
                    {
                        Console.WriteLine("Verify passed");
                    }
                };
                flash.ReadData(addr, readData);
            };
            flash.WriteData(addr, writeData, false);
        }

        /// <summary>
        /// Runs a fixed list of receiver-card commands, from card discovery through lock and
        /// display-position changes. Every task from the fourth on sleeps one second before its
        /// command, and one message box reports the overall result.
        /// </summary>
        void TestTask1()
        {
            List<Task> tasks = new List<Task> {
                new Task((cb) => { sendcard.QueryVcsInfo(cb, Constants.DefaultWaitTime); }, ""),
                new Task((cb) => { sendcard.SetVcsCheckLock(-1, -1, false, cb, Constants.DefaultWaitTime); }, ""), 
                new Task((cb) => { sendcard.SetVcsDisplayPos(0, 0, false, 10, 0, cb, Constants.DefaultWaitTime); }, ""), 
                new Task((cb) => { Thread.Sleep(1000); sendcard.SetVcsDisplayPos(0, 0, false, 10, 10, cb, Constants.DefaultWaitTime); }, ""), 
                new Task((cb) => { Thread.Sleep(1000); sendcard.SetVcsCheckLock(-1, -1, true, cb, Constants.DefaultWaitTime); }, ""), 
                new Task((cb) => { Thread.Sleep(1000); sendcard.SetVcsDisplayPos(0, 0, true, 10, 0, cb, Constants.DefaultWaitTime); }, ""), 
                new Task((cb) => { Thread.Sleep(1000); sendcard.SetVcsDisplayPos(0, 0, true, 10, 10, cb, Constants.DefaultWaitTime); }, ""), 
                new Task((cb) => { Thread.Sleep(1000); sendcard.SetVcsDisplayPos(0, 0, true, 0, 0, cb, Constants.DefaultWaitTime); }, "") 
            };
            Util.RunTasks(tasks, (bool ret, object obj) => {
                MessageBox.Show(ret ? "ok" : "fail");
            });
        }

        /// <summary>
        /// Reads 12288 bytes of receiver-card flash in 1024-byte chunks, which is 12 chunks, and
        /// saves them to 1.gamma in the current directory.
        /// </summary>
        void TestReadGamma()
        {
            // The address starts at 0x804 << 8 = 0x80400 and grows by 0x100 per chunk, while the
            // buffer offset grows by the chunk size. For example, the second chunk reads address
            // 0x80500 into bytes 1024–2047.
            uint addr = 0x804 << 8;
            var len = 12288;
            var buf = new byte[len];
            var n = 0;
            var pixelmapIdx = 0;
            while (len > 0)
            {
                // The final chunk is shorter when fewer than 1024 bytes remain; with 12288 every
                // chunk is a full 1024.
                var count = len < 1024 ? len : 1024;
                var wbuf = new byte[count];
                bool done = false;
                bool error = false;
                sendcard.ReadVcsFlash(0, pixelmapIdx, (uint)addr, wbuf, (bool ret, object msg) => {
                    done = true;
                    error = !ret;
                }, Constants.DefaultWaitTime);
                // Blocks the calling thread until the read callback sets done. An error stops the
                // whole read without saving the file.
                while (!done)
                {
                    Thread.Sleep(1);
                }
                if (error)
                {
                    Util.ShowErrorMessage("读FLASH错误", "错误", MessageBoxIcon.Hand);
                    return;
                }
                Thread.Sleep(100);
                Array.Copy(wbuf, 0, buf, n, count);
                addr += (1 << 8);
                n += count;
                len -= count;
            }
            var path = Environment.CurrentDirectory + @"\1.gamma";
            using (var writer = new BinaryWriter(File.Open(path, FileMode.Create)))
            {
                writer.Write(buf);
            }
            Util.ShowInfoMessage("数据已保存到" + path, "提示", MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Builds a 896 × 512 layout from four rows of seven 128 × 128 rectangles (7 × 128 = 896, 4
        /// × 128 = 512) and opens the box layout dialog with it.
        /// </summary>
        void TestBoxLayout()
        {
            // Rows alternate direction: rows 0 and 2 run from x = 768 down to 0, and rows 1 and 3
            // from 0 up to 768. Row 0 sits at y = 384 and row 3 at y = 0.
            var layout = new Dictionary<int, List<Rect>>();
            layout[0] = new List<Rect>
            {
                Rect.Create(768, 384, 128, 128),
                Rect.Create(640, 384, 128, 128),
                Rect.Create(512, 384, 128, 128),
                Rect.Create(384, 384, 128, 128),
                Rect.Create(256, 384, 128, 128),
                Rect.Create(128, 384, 128, 128),
                Rect.Create(0, 384, 128, 128)
            };
            layout[1] = new List<Rect>
            {
                Rect.Create(0, 256, 128, 128),
                Rect.Create(128, 256, 128, 128),
                Rect.Create(256, 256, 128, 128),
                Rect.Create(384, 256, 128, 128),
                Rect.Create(512, 256, 128, 128),
                Rect.Create(640, 256, 128, 128),
                Rect.Create(768, 256, 128, 128)
            };
            layout[2] = new List<Rect>
            {
                Rect.Create(768, 128, 128, 128),
                Rect.Create(640, 128, 128, 128),
                Rect.Create(512, 128, 128, 128),
                Rect.Create(384, 128, 128, 128),
                Rect.Create(256, 128, 128, 128),
                Rect.Create(128, 128, 128, 128),
                Rect.Create(0, 128, 128, 128),
            };
            layout[3] = new List<Rect>
            {
                Rect.Create(0, 0, 128, 128),
                Rect.Create(128, 0, 128, 128),
                Rect.Create(256, 0, 128, 128),
                Rect.Create(384, 0, 128, 128),
                Rect.Create(512, 0, 128, 128),
                Rect.Create(640, 0, 128, 128),
                Rect.Create(768, 0, 128, 128)
            };
            var path = Environment.CurrentDirectory + @"\1.mdr";
            var boxWidth = 64;
            var boxHeight = 64;
            var boxDir = ModuleDirection.RightToLeft;
            var form = new BoxLayoutForm(conn, sendcard, 0, 0, 896, 512);
            form.InitBoxLayout(path, 2, 2, 2, 1, boxWidth, boxHeight, boxDir, layout);
            form.ShowDialog();
        }

        void TestCOM()
        {
        }

        /// <summary>
        /// Loads a 256-entry table from gamma28.txt and sends it to every receiver card as the red,
        /// green and blue tables.
        /// </summary>
        void TestGamma()
        {
            var gamma = new int[1024];
            var path = Environment.CurrentDirectory + @"\gamma28.txt";
            string input;
            try
            {
                using (StreamReader reader = File.OpenText(path))
                {
                    input = reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                Util.ShowErrorMessage("读取gamma文件失败:" + ex.Message, "错误", MessageBoxIcon.Hand);
                return;
            }
            // Blank lines are dropped, so CRLF and LF files give the same entries. There must be
            // exactly 256 entries left.
            var arr = input.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            if (arr.Length != 256)
            {
                Util.ShowErrorMessage("gamma文件行数错误", "错误", MessageBoxIcon.Hand);
                return;
            }
            for (int i = 0; i < arr.Length; i++)
            {
                int val = 0;
                if (!int.TryParse(arr[i], out val))
                {
                    Util.ShowErrorMessage("第" + (i + 1) + "行数据错误: " + arr[i], "错误", MessageBoxIcon.Hand);
                    return;
                }
                // Each value must lie in 0–65535; a parse failure or out-of-range value reports
                // its 1-based line number.
                if (val < 0 || val > 65535)
                {
                    Util.ShowErrorMessage("第" + (i + 1) + "行数据错误: " + arr[i], "错误", MessageBoxIcon.Hand);
                    return;
                }
                // Each value is scaled by 16 and written into four consecutive slots, filling 256
                // × 4 = 1024 entries. For example, a value of 100 on the first line gives 1600 in
                // gamma[0] through gamma[3].
                val = val * 16;
                gamma[i * 4 + 0] = val;
                gamma[i * 4 + 1] = val;
                gamma[i * 4 + 2] = val;
                gamma[i * 4 + 3] = val;
            }
            var form = new UserWaitForm();
            var tasks = new List<Task> {
                new Task((cb) => { sendcard.SendVcsGamma(-1, 4095, gamma, gamma, gamma, cb, Constants.DefaultWaitTime); }, ""), 
            };
            Util.RunTasks(tasks, (bool ret, object obj) => {
                BeginInvoke(new Action(() => {
                    form.Close();
                    if (!ret)
                    {
                        Util.ShowErrorMessage("发送gamma失败：" + obj, "错误", MessageBoxIcon.Hand);
                        return;
                    }
                    Util.ShowInfoMessage("发送gamma成功", "提示", MessageBoxIcon.Asterisk);
                }));
            });
            form.ShowDialog();
        }

        /// <summary>
        /// Reads VcmBackupMaxSize bytes from VcmParamAddr, the same size and address that
        /// menuInitVcm checks and writes, and saves them to a file.
        /// </summary>
        void TestReadVcm()
        {
            var addr = Constants.VcmParamAddr;
            var data = new byte[Constants.VcmBackupMaxSize];
            var form = new UserWaitForm();
            var tasks = new List<Task> {
                new Task((cb) => { sendcard.ReadVcmEx(addr, data, cb, Constants.DefaultWaitTime); }, ""), 
            };
            var succ = false;
            var msg = "";
            Util.RunTasks(tasks, (bool ret, object obj) => {
                BeginInvoke(new Action(() => {
                    succ = ret;
                    msg = obj as string;
                    form.Close();
                }));
            });
            form.ShowDialog();
            if (!succ)
            {
                Util.ShowErrorMessage(msg, "错误", MessageBoxIcon.Hand);
            }
            var path = @"E:\vcm.bin";
            using (var writer = new BinaryWriter(File.Open(path, FileMode.Create)))
            {
                writer.Write(data);
            }
            Util.ShowInfoMessage("数据已保存到" + path, "提示", MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Enables receiver-card upgrade, loads the font through SimpleHexReader, then disables
        /// upgrade again, as three tasks.
        /// </summary>
        void TestWriteVcsFont()
        {
            var reader = new SimpleHexReader(sendcard);
            // InitFont returns its result directly, so the middle task wraps that value in a
            // callback with an empty message.
            List<Task> tasks = new List<Task> {
                new Task((cb) => { sendcard.SetVcsUpgradeEnable(-1, 4095, true, cb, Constants.DefaultWaitTime); }, ""), 
                new Task((cb) => { cb(reader.InitFont(), ""); }, ""), 
                new Task((cb) => { sendcard.SetVcsUpgradeEnable(-1, 4095, false, cb, Constants.DefaultWaitTime); }, ""), 
            };
            bool pending = true;
            bool succ = false;
            string msg = "";
            // This callback sets the flags without BeginInvoke. The calling thread polls pending
            // every 1 ms until the whole list has finished.
            Util.RunTasks(tasks, (bool ret, object obj) => {
                succ = ret;
                if (!ret)
                {
                    msg = obj as string;
                }
                pending = false;
            });
            while (pending)
            {
                System.Threading.Thread.Sleep(1);
            }
            if (!succ)
            {
                Util.ShowErrorMessage(msg, "错误", MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Sends the execute-flash command to every receiver card behind a wait form and reports
        /// the result in a message box.
        /// </summary>
        void TestExecuteFlash()
        {
            var form = new UserWaitForm();
            var tasks = new List<Task> {
                new Task((cb) => { sendcard.SetVcsExecuteFlash(-1, 4095, cb, Constants.DefaultWaitTime); }, ""), 
            };
            Util.RunTasks(tasks, (bool ret, object obj) => {
                BeginInvoke(new Action(() => {
                    form.Close();
                    if (!ret)
                    {
                        Util.ShowErrorMessage("执行箱体数据失败：" + obj, "错误", MessageBoxIcon.Hand);
                        return;
                    }
                    Util.ShowInfoMessage("执行箱体数据成功", "提示", MessageBoxIcon.Asterisk);
                }));
            });
            form.ShowDialog();
        }
    }
}
