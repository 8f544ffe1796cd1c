/*
 * Drives a multi-page wizard that sets up an LED display: choosing the sender mode, querying
 * receiving cards, picking a module, arranging modules per receiving card, sizing the screen,
 * checking display effect and sending per-port parameters. Nearly all routing between pages
 * happens in wizardControl1_SelectedPageChanging, which validates input, sends data and can cancel
 * a move or send it to another page. PageInit handlers copy form fields into controls, and
 * PageCommit handlers or the changing handler copy control values back into fields. Several values
 * are saved through UserConfig and restored when the form is built. The isUpdating flags stop
 * change handlers from reacting while code refills lists or controls.
 */
using System;
using System.Linq;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.ComponentModel;

using System.Drawing;
using System.Windows.Forms;


using Renriria.UsbUtil;
using DevExpress.XtraWizard;

namespace LorleDex
{
    public partial class LedWizardForm : XtraForm
    {
        /// <summary>
        /// Copy of modulePath taken when the module page opens; the commit handler compares it with
        /// modulePath to tell whether the user picked a different module.
        /// </summary>
        private string tmpModulePath = "";
        private List<VcsPosInfo> vcsPosList = new List<VcsPosInfo>();

        /// <summary>
        /// InitializeComponent has to run before any control is touched. Fields get hard-coded
        /// defaults first, and LoadDefaultValue then overwrites them with saved values, using each
        /// default as its fallback.
        /// </summary>
        public LedWizardForm(ConnectHelper connectHelper, SendCardController sendcardController, IProcessorController processorController)
        {
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            InitializeComponent();
            resources = new System.ComponentModel.ComponentResourceManager(typeof(LedWizardForm));
            ModuleLibrary.Load();
            conn = connectHelper;
            sendcard = sendcardController;
            processor = processorController;

            // One-shot timer: 3000 ms after Start it hides lblStatus and stops itself, so the
            // status text disappears after three seconds.
            statusTimer = new System.Windows.Forms.Timer();
            statusTimer.Interval = 3000;
            statusTimer.Tick += (o, e) =>
            {
                lblStatus.Visible = false;
                statusTimer.Stop();
            };
            SetConnectionStatus(conn.IsProcessorConnected);
            // When a processor is already connected, the status label is hidden at once instead of
            // waiting for the timer.
            if (conn.IsProcessorConnected)
            {
                statusTimer.Stop();
                lblStatus.Visible = false;
            }

            // The form unsubscribes in LedWizardForm_FormClosed, so the connection helper stops
            // calling a closed form.
            conn.StatusChanged += OnStatusChanged;
            effectPanel.Setup(conn, sendcard);

            InitConnectionButtons();

            moduleVendor = "";
            moduleName = "";
            // modulePath, moduleWidth, moduleHeight and groupNum are not restored by
            // LoadDefaultValue; they stay at these values until the module page is committed and
            // the module info is read.
            modulePath = "";
            moduleWidth = 64;
            moduleHeight = 32;
            groupNum = 2;  // 非扫描模式默认为双通道模式
            moduleRow = 1;
            moduleCol = 1;
            sectorNum = 1;
            moduleDirection = ModuleDirection.RightToLeft;
            screenWidth = 0;
            screenHeight = 0;
            cardConnection = RxCardConnectionType.H11;
            screenPosEn = false;
            screenX = 0;
            screenY = 0;
            // Has to come after the assignments above, because each current field value is the
            // fallback when the key is missing from UserConfig.
            LoadDefaultValue();

            // 隐藏Gold模式，切换按钮排版
            cbModeRenriria.Text = "恒远";
            // The order matters: cbModeN takes cbModeL's old Top before cbModeL moves into the
            // hidden gold box's slot, so the two boxes do not end up on the same row.
            cbModeRenririaGold.Visible = false;
            cbModeN.Top = cbModeL.Top;
            cbModeL.Top = cbModeRenririaGold.Top;

        }

        /// <summary>
        /// Each UserConfig.GetItem call gets the current field value as its default, so a key that
        /// was never saved leaves the field unchanged.
        /// </summary>
        private void LoadDefaultValue()
        {
            moduleVendor = UserConfig.GetItem<string>("moduleVendor", moduleVendor);
            moduleName = UserConfig.GetItem<string>("moduleName", moduleName);
            moduleRow = UserConfig.GetItem<int>("moduleRow", moduleRow);
            moduleCol = UserConfig.GetItem<int>("moduleCol", moduleCol);
            sectorNum = UserConfig.GetItem<int>("sectorNum", sectorNum);
            moduleDirection = UserConfig.GetItem<ModuleDirection>("moduleDirection", moduleDirection);
            screenWidth = UserConfig.GetItem<int>("screenWidth", screenWidth);
            screenHeight = UserConfig.GetItem<int>("screenHeight", screenHeight);
            cardConnection = UserConfig.GetItem<RxCardConnectionType>("cardConnection", cardConnection);
            screenX = UserConfig.GetItem<int>("screenX", screenX);
            screenY = UserConfig.GetItem<int>("screenY", screenY);
        }

        /// <summary>
        /// Creates one empty Rect per receiving card for every port that reports a non-zero count;
        /// ports with zero cards get no dictionary entry. It then builds a tooltip line per port
        /// and sums the cards. Example: CardNumByPort = [2, 0, 3] with PortNum 3 gives keys 0 and 2
        /// holding 2 and 3 rects, totalVcsNum 5, and tooltip lines P1 2, P2 0, P3 3.
        /// </summary>
        private void InitVcsInfo()
        {
            vcsLayout = new Dictionary<int, List<Rect>>();
            for (int i = 0; i < sendcard.VcsInfo.CardNumByPort.Count; i++)
            {
                int n = sendcard.VcsInfo.CardNumByPort[i];
                if (n > 0)
                {
                    vcsLayout[i] = new List<Rect>();
                    for (int j = 0; j < n; j++)
                    {
                        vcsLayout[i].Add(new Rect());
                    }
                }
            }

            string s = "";
            totalVcsNum = 0;
            // The tooltip and the total cover the first PortNum ports, while the layout loop above
            // covers the whole CardNumByPort list.
            for (int i = 0; i < sendcard.PortNum; i++)
            {
                s += string.Format("P{0}接收卡数量: {1}\r\n", i + 1, sendcard.VcsInfo.CardNumByPort[i]);
                totalVcsNum += sendcard.VcsInfo.CardNumByPort[i];
            }
            defaultToolTipController1.SetToolTip(picStatus, s);
            // Refreshes the status label from the totalVcsNum just computed.
            ShowTotalVcsNum();
        }

        /// <summary>
        /// Shows the card count only while connected and in a Renriria mode; in other modes the
        /// label is cleared. The timer is stopped so the count stays visible.
        /// </summary>
        private void ShowTotalVcsNum()
        {
            // While disconnected, the label is left exactly as it was.
            if (!isConnected)
            {
                return;
            }

            if (!Util.IsRenririaMode(sendcard.Mode))
            {
                lblStatus.Text = "";
                return;
            }

            if (totalVcsNum > 0)
            {
                lblStatus.Text = string.Format("检测到{0}张接收卡", totalVcsNum);
                // A non-zero count is shown in near-white, and zero is shown in red.
                lblStatus.ForeColor = Color.FromArgb(240, 240, 240);
                lblStatus.Visible = true;
                statusTimer.Stop();
            }
            else
            {
                lblStatus.Text = string.Format("未检测到接收卡", 0);
                lblStatus.ForeColor = Color.FromArgb(255, 0, 0);
                lblStatus.Visible = true;
                statusTimer.Stop();
            }
        }

        /// <summary>
        /// Gate used after a mode switch. It returns true, letting the wizard continue, when
        /// disconnected or in a non-Renriria mode. With cards found it returns the user's yes or no
        /// answer to the count. With zero cards it shows an error and returns false, so the caller
        /// cancels the page move.
        /// </summary>
        private bool CheckVcsCount()
        {
            if (!isConnected)
            {
                return true;
            }

            if (!Util.IsRenririaMode(sendcard.Mode))
            {
                return true;
            }

            if (totalVcsNum > 0)
            {
                string s = string.Format("检测到{0}张接收卡，请确认数量是否正确？", totalVcsNum);
                bool ret = Util.ShowQuestionMessage(s, "提示", MessageBoxIcon.Question);
                return ret;
            }
            else
            {
                Util.ShowErrorMessage("未检测到接收卡，请检查系统连接", "错误", MessageBoxIcon.Stop);
                return false;
            }
        }

        private void LedWizardForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Matches the subscription made in the constructor.
            conn.StatusChanged -= OnStatusChanged;
        }

        /// <summary>
        /// Each button's Tag holds its connection type, and each Click handler applies that type
        /// through UpdateConnectionType.
        /// </summary>
        private void InitConnectionButtons()
        {
            connectionButtons = new List<SimpleButton>()
            {
                btnH00, btnH01, btnH10, btnH11, 
                btnV00, btnV01, btnV10, btnV11,
                btnCustom,
            };
            btnH00.Tag = RxCardConnectionType.H00;
            btnH01.Tag = RxCardConnectionType.H01;
            btnH10.Tag = RxCardConnectionType.H10;
            btnH11.Tag = RxCardConnectionType.H11;
            btnV00.Tag = RxCardConnectionType.V00;
            btnV01.Tag = RxCardConnectionType.V01;
            btnV10.Tag = RxCardConnectionType.V10;
            btnV11.Tag = RxCardConnectionType.V11;
            btnCustom.Tag = RxCardConnectionType.Customized;

            btnH00.Click += (o, e) => { UpdateConnectionType(RxCardConnectionType.H00); };
            btnH01.Click += (o, e) => { UpdateConnectionType(RxCardConnectionType.H01); };
            btnH10.Click += (o, e) => { UpdateConnectionType(RxCardConnectionType.H10); };
            btnH11.Click += (o, e) => { UpdateConnectionType(RxCardConnectionType.H11); };
            btnV00.Click += (o, e) => { UpdateConnectionType(RxCardConnectionType.V00); };
            btnV01.Click += (o, e) => { UpdateConnectionType(RxCardConnectionType.V01); };
            btnV10.Click += (o, e) => { UpdateConnectionType(RxCardConnectionType.V10); };
            btnV11.Click += (o, e) => { UpdateConnectionType(RxCardConnectionType.V11); };
            // The custom type is applied only when ShowBoxLayout returns true; otherwise the
            // current connection type is kept.
            btnCustom.Click += (o, e) =>
            {
                if (ShowBoxLayout())
                {
                    UpdateConnectionType(RxCardConnectionType.Customized);
                }
            };
        }

        #region 点击Next/Prev按钮时触发的函数
        /// <summary>
        /// Runs before every page move. Each region is its own if on PrevPage and Direction, and
        /// they run in order, so one move can meet several regions. A region can set e.Cancel to
        /// stay on the page or set e.Page to jump somewhere other than the default neighbour.
        /// </summary>
        private void wizardControl1_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
        {
            #region 椭球模组向导（选择模组）
            if (e.PrevPage == pageModule && e.Direction == Direction.Forward)
            {
                // Moving forward needs vendor, name and path all non-empty; otherwise the move is
                // cancelled.
                if (moduleVendor == "" || moduleName == "" || modulePath == "")
                {
                    Util.ShowErrorMessage("请选择模组", "错误", MessageBoxIcon.Stop);
                    e.Cancel = true;
                }
            }
            // Going back from the module page always lands on the mode page.
            if (e.PrevPage == pageModule && e.Direction == Direction.Backward)
            {
                e.Page = pageMode;
            }
            #endregion

            #region 椭球模组向导（接收卡排列设置）
            // Each arrangement value that differs from the stored field is copied in and marks the
            // box data and card layout as changed. All four values are then saved, and box data is
            // built from them. An empty result from CreateBoxData cancels the move; otherwise the
            // data is sent before the next page opens.
            if (e.PrevPage == pageRxCardSize && e.Direction == Direction.Forward)
            {
                // 计算并设置BOX数据
                if (moduleRow != (int)spinModuleRowNum.Value)
                {
                    moduleRow = (int)spinModuleRowNum.Value;
                    isBoxDataChanged = true;
                    UpdateFinalButtonStatus();
                    isVcsLayoutChanged = true;
                }
                if (moduleCol != (int)spinModuleColNum.Value)
                {
                    moduleCol = (int)spinModuleColNum.Value;
                    isBoxDataChanged = true;
                    UpdateFinalButtonStatus();
                    isVcsLayoutChanged = true;
                }
                if ((int)moduleDirection != cboModuleConnection.SelectedIndex)
                {
                    moduleDirection = (ModuleDirection)cboModuleConnection.SelectedIndex;
                    isBoxDataChanged = true;
                    UpdateFinalButtonStatus();
                    isVcsLayoutChanged = true;
                }
                // The combo index is zero-based while sectorNum starts at 1, so index 0 means one
                // sector.
                if (sectorNum != (int)cboSectorNum.SelectedIndex + 1)
                {
                    sectorNum = (int)cboSectorNum.SelectedIndex + 1;
                    isBoxDataChanged = true;
                    UpdateFinalButtonStatus();
                    isVcsLayoutChanged = true;
                }

                UserConfig.SetItem<int>("moduleRow", moduleRow);
                UserConfig.SetItem<int>("moduleCol", moduleCol);
                UserConfig.SetItem<int>("sectorNum", sectorNum);
                UserConfig.SetItem<ModuleDirection>("moduleDirection", moduleDirection);
                // The flag is cleared whether or not CreateBoxData below succeeds.
                isBoxDataChanged = false;
                string s = CreateBoxData();
                if (s == "")
                {
                    e.Cancel = true;
                }
                else
                {
                    SendBoxData(s, true);
                    
                }
            }
            #endregion
                        
            #region 椭球模组向导（屏尺寸设置）
            if (e.PrevPage == pageScreenSize && e.Direction == Direction.Forward)
            {
                // Both screen dimensions must be whole multiples of the module size. When they are
                // not, each is rounded up to the next multiple and the move is cancelled, so the
                // user sees the corrected values. Example: width 200 with moduleWidth 64 gives
                // (200 + 63) / 64 * 64 = 256.
                if ((int)spinScreenWidth.Value % moduleWidth != 0 ||
                    (int)spinScreenHeight.Value % moduleHeight != 0)
                {
                    Util.ShowErrorMessage("屏幕宽度/高度必须是模组宽度/高度的整数倍", "错误", MessageBoxIcon.Stop);
                    // 自动修改参数
                    spinScreenWidth.Value = ((int)spinScreenWidth.Value + moduleWidth - 1) / moduleWidth * moduleWidth;
                    spinScreenHeight.Value = ((int)spinScreenHeight.Value + moduleHeight - 1) / moduleHeight * moduleHeight;
                    e.Cancel = true;
                }
            }
            #endregion

            #region 椭球模组向导（接收卡连接方式）
            if (e.PrevPage == pageScreenConnection && e.Direction == Direction.Forward)
            {
                // The user's answer picks the next page and is kept in isDisplayEffectOk, so going
                // back from the completion page returns along the same path.
                if (Util.ShowQuestionMessage("LED显示效果是否满意？", "提示", MessageBoxIcon.Question))
                {
                    isDisplayEffectOk = true;
                    e.Page = pageComplete;
                }
                else
                {
                    isDisplayEffectOk = false;
                    e.Page = pageSimpleEffect;
                }
            }
            #endregion

            #region 椭球模组向导（调屏调色）
            if (e.PrevPage == pageSimpleEffect && e.Direction == Direction.Forward)
            {
                // toDisplayEffect works as a one-shot request: it is cleared here, so the next
                // forward move from the simple effect page goes to completion unless the flag is
                // set again.
                if (toDisplayEffect)
                {
                    toDisplayEffect = false;
                    e.Page = pageDisplayEffect;
                }
                else
                {
                    e.Page = pageComplete;
                }
            }
            if (e.PrevPage == pageDisplayEffect && e.Direction == Direction.Backward)
            {
                e.Page = pageSimpleEffect;
            }
            #endregion

            #region 单串口模式（接收卡信息）
            // Going back from completion depends on the path taken: non-Renriria modes go back to
            // the last port page, and Renriria modes go back to the connection page or the simple
            // effect page.
            if (e.PrevPage == pageComplete && e.Direction == Direction.Backward)
            {
                if (!Util.IsRenririaMode(sendcard.Mode))
                {
                    // portIndex is set to the last port so that pagePort reopens on that port.
                    portIndex = sendcard.PortNum - 1;  // 返回最后一个端口
                    e.Page = pagePort;
                }
                else if (isDisplayEffectOk)
                {
                    e.Page = pageScreenConnection;
                }
                else
                {
                    e.Page = pageSimpleEffect;
                }
            }
            #endregion

            #region 调屏调色（应用提示）
            // With unapplied effect changes, the move is cancelled whatever the user answers. The
            // user stays on the page and must press Next again.
            if(e.PrevPage == pageDisplayEffect && e.Direction == Direction.Forward &&
                effectPanel.IsEffectChanged)
            {
                e.Cancel = true;
                bool ret = Util.ShowQuestionMessage("当前参数已修改，是否应用？", "提示", MessageBoxIcon.Question);
                if (ret)
                {
                    effectPanel.ApplyEffect();
                }
            }
            #endregion

            #region 切换模式
            // The mode is taken from the first checked box in this order; when none is checked,
            // RENRIRIA_GOLD is used, and that value always cancels the move.
            if (e.PrevPage == pageMode && e.Direction == Direction.Forward)
            {
                SenderMode mode;
                if (cbModeM.Checked)
                    mode = SenderMode.M;
                else if (cbModeL.Checked)
                    mode = SenderMode.L;
                else if (cbModeK.Checked)
                    mode = SenderMode.K;
                else if (cbModeN.Checked)
                    mode = SenderMode.N;
                else if (cbModeRenriria.Checked)
                    mode = SenderMode.RENRIRIA;
                else
                    mode = SenderMode.RENRIRIA_GOLD;
                // The first task switches the mode, using SwitchModeFake when no processor is
                // connected. The second task queries receiving-card info, but only when connected
                // and the new mode is a Renriria mode; otherwise it reports success at once. The
                // modal wait form blocks here until the completion callback closes it.
                if (mode != SenderMode.RENRIRIA_GOLD)
                {
                    UserWaitForm form = new UserWaitForm();
                    form.SetDescription("模式切换中...");
                    bool error = false;
                    List<Task> tasks = new List<Task>()
                        {
                            new Task((Callback cb) => 
                            {
                                if(!conn.IsProcessorConnected)
                                {
                                    sendcard.SwitchModeFake(mode, cb);
                                }
                                else
                                {
                                    sendcard.SwitchMode(mode, cb);
                                }
                            }, ""),
                            new Task(delegate(Callback cb)
                            {
                                if(!conn.IsProcessorConnected)
                                {
                                    cb(true, "");
                                    return;
                                }
                                if(Util.IsRenririaMode(mode))
                                {
                                    // The description update is passed to the form's thread with
                                    // BeginInvoke instead of touching the control directly from
                                    // the task.
                                    BeginInvoke(new Action(() => 
                                    {
                                        form.SetDescription("正在查询接收卡信息...");
                                    }));
                                    sendcard.QueryVcsInfo(cb);
                                }
                                else
                                {
                                    cb(true, "");
                                }
                            }, "")
                        };
                    Util.RunTasks(tasks, (ret, obj) =>
                    {
                        // The dialog is closed and error is set in the same UI-thread callback.
                        // Because of that, error already holds its final value when ShowDialog
                        // returns below.
                        BeginInvoke(new Action(() =>
                        {
                            form.Close();
                            if (!ret)
                            {
                                Util.ShowDebugError(obj as string);
                                Util.ShowErrorMessage("切换控制系统失败", "错误", MessageBoxIcon.Stop);
                                error = true;
                            }
                        }));
                    });
                    form.ShowDialog();
                    if (error)
                    {
                        e.Cancel = true;
                    }
                    else
                    {
                        if (Util.IsRenririaMode(mode))
                        {
                            // Card info is rebuilt only for Renriria modes; other modes clear the
                            // tooltip and go to learning (mode N) or the per-port pages.
                            InitVcsInfo();
                            // A false result (no cards, or the user rejects the count) keeps the
                            // wizard on the mode page.
                            if (CheckVcsCount())
                            {
                                e.Page = pageModule;
                            }
                            else
                            {
                                e.Cancel = true;
                            }
                        }
                        else
                        {
                            // Non-Renriria modes have no card info, so the tooltip is removed and
                            // the status label is refreshed, which clears its text in these modes.
                            defaultToolTipController1.SetToolTip(picStatus, null);
                            ShowTotalVcsNum();

                            if (mode == SenderMode.N)
                            {
                                e.Page = pageLearn;
                            }
                            else
                            {
                                e.Page = pagePort;
                            }
                        }
                    }
                }
                else
                {
                    e.Cancel = true;
                }
            }
            #endregion

            #region 接收卡参数配置（发送参数）
            // SendPortParam returning true cancels the move and keeps the current port. Otherwise
            // portIndex moves on, and the last port leads to completion. Example: PortNum 2 and
            // portIndex 1 becomes 2, which is not below 2, so the completion page follows.
            if (e.PrevPage == pagePort && e.Direction == Direction.Forward)
            {
                bool ret = SendPortParam();
                if (ret)
                {
                    e.Cancel = true;
                }
                else
                {
                    portIndex++;
                    if (portIndex >= sendcard.PortNum)
                    {
                        e.Page = pageComplete;
                    }
                    else
                    {
                        e.Page = pagePort;
                    }
                }
            }
            // Going back walks down the ports. Going below port 0 returns to the learning page in
            // mode N, or to the mode page otherwise, which mirrors the forward routing from the
            // mode page.
            if (e.PrevPage == pagePort && e.Direction == Direction.Backward)
            {
                portIndex--;
                if (portIndex < 0)
                {
                    if (sendcard.Mode == SenderMode.N)
                    {
                        e.Page = pageLearn;
                    }
                    else
                    {
                        e.Page = pageMode;
                    }
                }
                else
                {
                    e.Page = pagePort;
                }
            }
            #endregion

            #region 切换后退/下一步按钮
            // The Prev button is hidden on the welcome page; it is shown after leaving it and
            // hidden again when going back from the mode page.
            if (e.PrevPage == pageWelcome && e.Direction == Direction.Forward)
            {
                btnPrevPage.Visible = true;
            }
            if (e.PrevPage == pageMode && e.Direction == Direction.Backward)
            {
                btnPrevPage.Visible = false;
            }
            #endregion
        }

        #endregion



        #region 点击Next/Prev按钮后触发的函数
        private void pageWelcome_PageInit(object sender, EventArgs e)
        {
            // 调屏调色部分直接通过跳转函数实现
        }

        private void pageWelcome_PageCommit(object sender, EventArgs e)
        {
            // 调屏调色部分直接通过跳转函数实现
        }

        /// <summary>
        /// The vendor list is filled first because UpdateModuleList reads moduleVendor, which the
        /// vendor selection sets.
        /// </summary>
        private void pageModule_PageInit(object sender, EventArgs e)
        {
            #region 选择模组
            tmpModulePath = modulePath;
            UpdateVendorList();
            UpdateModuleList();
            #endregion
        }

        /// <summary>
        /// A module change flags both box data and card layout as stale, so the arrangement step
        /// rebuilds them. Size, drive type and group count are then read from the module's info.
        /// Parsed values fall back to the current ones, and a missing key or other exception is
        /// only reported as a debug error, leaving fields assigned before the failure updated and
        /// the rest unchanged. Vendor and name are saved in every case.
        /// </summary>
        private void pageModule_PageCommit(object sender, EventArgs e)
        {
            #region 选择模组
            if (tmpModulePath != modulePath)
            {
                isBoxDataChanged = true;
                UpdateFinalButtonStatus();
                isVcsLayoutChanged = true;
            }
            
            try
            {
                var dict = Util.GetModuleInfo(modulePath);

                moduleWidth = Util.ParseInt(dict["width"], moduleWidth);
                moduleHeight = Util.ParseInt(dict["height"], moduleHeight);
                driveType = dict["drive_type"];
                groupNum = Util.ParseInt(dict["group_num"], groupNum);

                effectPanel.SetDriveType(driveType);
            }
            catch (Exception ex)
            {
                Util.ShowDebugError("pageModule_PageCommit error: " + ex.Message);
            }

            UserConfig.SetItem<string>("moduleVendor", moduleVendor);
            UserConfig.SetItem<string>("moduleName", moduleName);
            #endregion
        }

        #region 选择模组
        /// <summary>
        /// The saved vendor is selected when it is still listed; otherwise the first vendor is
        /// chosen, or none when the list is empty. The search list is refilled under
        /// isUpdatingSearchList so that its change handler can ignore the refill.
        /// </summary>
        private void UpdateVendorList()
        {
            var lst = ModuleLibrary.GetVendorList();

            cboVendor.Properties.Items.Clear();
            foreach(var s in lst)
            {
                cboVendor.Properties.Items.Add(s);
            }

            if(lst.Contains(moduleVendor))
            {
                cboVendor.SelectedIndex = lst.IndexOf(moduleVendor);
            }
            else if(lst.Count > 0)
            {
                cboVendor.SelectedIndex = 0;
            }
            else
            {
                cboVendor.SelectedIndex = -1;
            }

            isUpdatingSearchList = true;
            lstSearch.Items.Clear();
            foreach (var s in lst)
            {
                lstSearch.Items.Add(s);
            }
            lstSearch.SelectedIndex = -1;
            isUpdatingSearchList = false;
        }

        /// <summary>
        /// isUpdatingModuleList keeps lstModuleName_SelectedIndexChanged from reacting while the
        /// list is rebuilt, which is why ShowModuleInfo is called directly at the end. A saved name
        /// that is not in the new vendor's list is replaced by the first module, or by "" when the
        /// vendor has none.
        /// </summary>
        private void UpdateModuleList()
        {
            isUpdatingModuleList = true;
            lstModuleName.Items.Clear();
            List<string> lst = ModuleLibrary.GetModuleList(moduleVendor);
            foreach(string s in lst)
            {
                lstModuleName.Items.Add(s);
            }
            
            if(lst.Contains(moduleName))
            {
                lstModuleName.SelectedIndex = lst.IndexOf(moduleName);
            }
            else if(lst.Count > 0)
            {
                lstModuleName.SelectedIndex = 0;
                moduleName = lst[0];
            }
            else
            {
                lstModuleName.SelectedIndex = -1;
                moduleName = "";
            }
            ShowModuleInfo();

            isUpdatingModuleList = false;
        }

        /// <summary>
        /// No selection means an empty vendor. Any vendor change rebuilds the module list, which
        /// may change moduleName.
        /// </summary>
        private void cboVendor_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboVendor.SelectedIndex < 0)
                moduleVendor = "";
            else
                moduleVendor = cboVendor.Text;
            UpdateModuleList();
        }

        private void lstModuleName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while UpdateModuleList refills the list, because that method sets moduleName
            // itself.
            if (isUpdatingModuleList)
            {
                return;
            }
            if (lstModuleName.SelectedIndex < 0)
                moduleName = "";
            else
                moduleName = lstModuleName.Text;
            ShowModuleInfo();
        }
        #endregion

        #region 接收卡排列设置
        /// <summary>
        /// The controls are loaded from the fields with isUpdatingModuleCount set, so the four
        /// change handlers do not redraw once per control; the preview and size are drawn once
        /// afterwards. moduleDirection's numeric value is used directly as the combo index, and
        /// sectorNum - 1 is the sector combo index.
        /// </summary>
        private void pageRxCardSize_PageInit(object sender, EventArgs e)
        {
            isUpdatingModuleCount = true;

            spinModuleRowNum.Value = moduleRow;
            spinModuleColNum.Value = moduleCol;
            cboModuleConnection.SelectedIndex = (int)moduleDirection;
            cboSectorNum.SelectedIndex = sectorNum - 1;

            DrawModuleLayout();
            ShowBoxSize();
            
            isUpdatingModuleCount = false;
        }

        /// <summary>
        /// The preview and box size are rebuilt from the live control values; the fields only
        /// change when the user presses Next on this page.
        /// </summary>
        private void spinModuleColNum_ValueChanged(object sender, EventArgs e)
        {
            if (isUpdatingModuleCount)
            {
                return;
            }
            DrawModuleLayout();
            ShowBoxSize();
        }

        private void spinModuleRowNum_ValueChanged(object sender, EventArgs e)
        {
            if (isUpdatingModuleCount)
            {
                return;
            }
            DrawModuleLayout();
            ShowBoxSize();
        }

        private void cboSectorNum_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isUpdatingModuleCount)
            {
                return;
            }
            DrawModuleLayout();
            ShowBoxSize();
        }

        private void cboModuleConnection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isUpdatingModuleCount)
            {
                return;
            }
            DrawModuleLayout();
            ShowBoxSize();
        }

        /// <summary>
        /// Draws the module arrangement into a new bitmap the size of the picture box. It draws a
        /// red grid of cols + 1 vertical and rows + 1 horizontal lines, inset by half the line
        /// width. Only for dual-group modules with a layout, it adds white arrows between
        /// consecutive modules in each chain and a JP label on the chain's first cell. Example:
        /// width 404 with 4 columns gives dx = 100 and vertical lines at x = 2, 102, 202, 302 and
        /// 402.
        /// </summary>
        private void DrawModuleLayout()
        {
            int w = picModuleLayout.Width;
            int h = picModuleLayout.Height;
            Bitmap bmp = new Bitmap(w, h);
            int rows = (int)spinModuleRowNum.Value;
            int cols = (int)spinModuleColNum.Value;

            Color bgColor = Color.Gray;
            Color lineColor = Color.Red;
            int lineWidth = 4;

            Color textColor = Color.White;
            Color arrowColor = Color.White;
            int arrowWidth = 3;

            float dx = (float)(w - lineWidth) / cols;
            float dy = (float)(h - lineWidth) / rows;

            using (Graphics g = Graphics.FromImage(bmp))
            {
                // 背景
                g.Clear(bgColor);

                // 红色网格
                using (Pen ps = new Pen(lineColor, (float)lineWidth))
                {
                    for (int i = 0; i <= cols; i++)
                    {
                        // The multiply happens before the integer division, so lines land on exact
                        // pixel positions without drift. The last line sits at w - lineWidth / 2
                        // and stays inside the bitmap.
                        int x = (int)((w - lineWidth) * i / cols) + lineWidth / 2;
                        g.DrawLine(ps, x, 0, x, h);
                    }
                    for (int i = 0; i <= rows; i++)
                    {
                        int y = (int)((h - lineWidth) * i / rows) + lineWidth / 2;
                        g.DrawLine(ps, 0, y, w, y);
                    }
                }

                int sector = cboSectorNum.SelectedIndex + 1;
                ModuleDirection dir = (ModuleDirection)cboModuleConnection.SelectedIndex;

                // The layout is computed from the unsaved control values (sector and direction),
                // together with the module path, module size and group count.
                var layout = Util.GetModuleLayout(
                    modulePath,
                    cols, rows,
                    groupNum, sector,
                    moduleWidth, moduleHeight,
                    dir);

                // 箭头
                if (groupNum == 2 && layout != null)
                {
                    // Label font size is 30% of the cell height, capped at 18 points; for example
                    // dy = 100 gives 30, which is capped to 18.
                    int fontSize = (int)(dy * 0.3f);
                    if (fontSize > 18)
                    {
                        fontSize = 18;
                    }
                    Font font = new Font("Arial", fontSize, FontStyle.Bold);

                    StringFormat sFormat = new StringFormat();
                    sFormat.Alignment = StringAlignment.Center;
                    sFormat.LineAlignment = StringAlignment.Center;

                    using (SolidBrush bs = new SolidBrush(textColor))
                    {
                        foreach (var kv in layout)
                        {
                            // Layout keys start at 0, so the first chain is labelled JP1.
                            int p = kv.Key + 1;
                            var nodeList = kv.Value;
                            for (int i = 0; i < nodeList.Count; i++)
                            {
                                ModuleNode node = nodeList[i];

                                // 网口后面的带箭头的直线
                                if (i < nodeList.Count - 1)
                                {
                                    ModuleNode node2 = nodeList[i + 1];

                                    // 换算绝对像素
                                    int row1 = node.x / moduleWidth;
                                    int col1 = node.y / moduleHeight;
                                    float x1 = (float)(row1 + 0.5) * dx + lineWidth / 2;
                                    float y1 = (float)(col1 + 0.5) * dy + lineWidth / 2;

                                    int row2 = node2.x / moduleWidth;
                                    int col2 = node2.y / moduleHeight;
                                    float x2 = (float)(row2 + 0.5) * dx + lineWidth / 2;
                                    float y2 = (float)(col2 + 0.5) * dy + lineWidth / 2;

                                    float deltaX = x2 - x1;
                                    float deltaY = y2 - y1;
                                    // Each arrow loses 30% of its length at both ends and keeps
                                    // the middle 40%. Example: centres at x 50 and 150 give an
                                    // arrow from 80 to 120.
                                    float margin = 0.3f;
                                    x1 += margin * deltaX;
                                    y1 += margin * deltaY;
                                    x2 -= margin * deltaX;
                                    y2 -= margin * deltaY;

                                    using (Pen pa = new Pen(arrowColor, (float)arrowWidth))
                                    {
                                        pa.CustomEndCap = new System.Drawing.Drawing2D.AdjustableArrowCap(3, 5);
                                        g.DrawLine(pa, x1, y1, x2, y2);
                                    }
                                }

                                // 序号文本
                                if (i == 0)
                                {
                                    int row = node.x / moduleWidth;
                                    int col = node.y / moduleHeight;
                                    float x = (float)(row) * dx + lineWidth / 2;
                                    float y = (float)(col) * dy + lineWidth / 2;
                                    string str = "JP" + p;
                                    g.DrawString(str, font, bs,
                                        new RectangleF(x, y, dx, dy),
                                        sFormat);
                                }
                            }
                        }
                    }
                }

            }
            picModuleLayout.Image = bmp;
        }

        /// <summary>
        /// The box pixel size is columns times module width by rows times module height; for
        /// example 4 columns and 2 rows of 64x32 modules show "256x64".
        /// </summary>
        private void ShowBoxSize()
        {
            int rows = (int)spinModuleRowNum.Value;
            int cols = (int)spinModuleColNum.Value;

            int w = cols * moduleWidth;
            int h = rows * moduleHeight;
            string s = string.Format("{0}x{1}", w, h);

            lblBoxSize.Text = s;
        }
        #endregion

        #region 接收卡连接方式
        private void pageRxCardLineOrder_PageInit(object sender, EventArgs e)
        {
            
        }

        private void pageRxCardLineOrder_PageCommit(object sender, EventArgs e)
        {
            
        }
        #endregion

        #endregion
    }
}
