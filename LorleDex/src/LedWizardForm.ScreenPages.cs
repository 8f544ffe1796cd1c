/*
 * Drives the screen-size, receiver-connection, effect and completion pages of the installation
 * wizard, along with module-file management and the routines that push screen, box and backup data
 * to the controller. The screen-size page keeps pixel sizes and module counts in step, and its
 * commit sets isVcsLayoutChanged, which the connection page reads on entry. Device work is split
 * into lists of Task steps passed to Util.RunTasks while a modal UserWaitForm blocks the UI. Each
 * completion callback closes that form through BeginInvoke, reports errors and resets the
 * saved-state flags. Most device steps report success without sending anything when no processor
 * is connected.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Scaleform = System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using DevExpress.Utils.Animation;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using System.Security.Cryptography;
using System.Threading;
using System.IO;
using Newtonsoft.Json;
using LEDChipEncapsulationLib;

namespace LorleDex
{
    // 定制控制卡安装向导窗体
    public partial class LedWizardForm : XtraForm
    {
        /// <summary>
        /// Clamps the stored screen size to at least one box and at most 4096 pixels, then loads
        /// the four size spins and the offset controls. For example, with moduleWidth 64 and
        /// moduleCol 2, boxWidth is 128: a stored width of 100 becomes 128, and 5000 becomes 4096.
        /// </summary>
        private void pageScreenSize_PageInit(object sender, EventArgs e)
        {
            boxWidth = moduleWidth * moduleCol;
            if (screenWidth < boxWidth)
            {
                screenWidth = boxWidth;
            }
            else if (screenWidth > 4096)
            {
                screenWidth = 4096;
            }
            boxHeight = moduleHeight * moduleRow;
            if (screenHeight < boxHeight)
            {
                screenHeight = boxHeight;
            }
            else if (screenHeight > 4096)
            {
                screenHeight = 4096;
            }
            
            // Setting spin values raises their EditValueChanged handlers, and each handler would
            // recompute the other spin. The flag makes those handlers return until all four spins
            // hold consistent values.
            isUpdatingScreenSize = true;
            spinScreenWidth.Properties.MinValue = boxWidth;
            spinScreenWidth.Properties.MaxValue = 4096;
            // The arrows then step the width by one module.
            spinScreenWidth.Properties.Increment = moduleWidth;
            spinScreenWidth.Value = screenWidth;
            
            spinScreenHeight.Properties.MinValue = boxHeight;
            spinScreenHeight.Properties.MaxValue = 4096;
            spinScreenHeight.Properties.Increment = moduleHeight;
            spinScreenHeight.Value = screenHeight;
            
            {
                // Ceiling division gives the number of modules needed to cover the width. With
                // screenWidth 200 and moduleWidth 64, (200 + 63) / 64 = 4, and the maximum is
                // (4096 + 63) / 64 = 64.
                int value = (screenWidth + moduleWidth - 1) / moduleWidth;
                int maxValue = (4096 + moduleWidth - 1) / moduleWidth;
        
                // One box's worth of modules is the smallest count allowed, which matches the
                // pixel minimum of boxWidth.
                spinModuleHCount.Properties.MinValue = moduleCol;
                spinModuleHCount.Properties.MaxValue = maxValue;
                spinModuleHCount.Value = value;
            }
            {
                int value = (screenHeight + moduleHeight - 1) / moduleHeight;
                int maxValue = (4096 + moduleHeight - 1) / moduleHeight;
                
                spinModuleVCount.Properties.MinValue = moduleRow;
                spinModuleVCount.Properties.MaxValue = maxValue;
                spinModuleVCount.Value = value;
            }
            isUpdatingScreenSize = false;

            // Runs only after isUpdatingScreenSize is cleared, so it enables whichever spin pair
            // matches the current radio choice.
            UpdateRadioScreenSize();

            cbScreenPos.Checked = screenPosEn;
            spinScreenX.Value = screenX;
            spinScreenY.Value = screenY;
            
            UpdateOffset();
        }

        /// <summary>
        /// Reads the spins back, marks the receiver layout stale when the size differs from the
        /// stored one, derives the box grid and persists the values.
        /// </summary>
        private void pageScreenSize_PageCommit(object sender, EventArgs e)
        {
            int screenW = (int)spinScreenWidth.Value;
            int screenH = (int)spinScreenHeight.Value;
            
            // The comparison must come before the fields are overwritten.
            // pageScreenConnection_PageInit uses isVcsLayoutChanged to drop a Customized
            // connection that was laid out for the old size.
            if (screenW != screenWidth || screenH != screenHeight)
            {
                isVcsLayoutChanged = true;
            }
            
            screenWidth = screenW;
            screenHeight = screenH;
            
            // Ceiling division counts boxes, including a partial last one. With screenWidth 300
            // and boxWidth 128, vcsCol is 3, and CreateTempVcsLayout trims the third column to 44
            // pixels.
            vcsCol = (screenWidth + boxWidth - 1) / boxWidth;
            vcsRow = (screenHeight + boxHeight - 1) / boxHeight;

            screenPosEn = cbScreenPos.Checked;
            screenX = (int)spinScreenX.Value;
            screenY = (int)spinScreenY.Value;

            UserConfig.SetItem("screenWidth", screenWidth);
            UserConfig.SetItem("screenHeight", screenHeight);
            UserConfig.SetItem("screenX", screenX);
            UserConfig.SetItem("screenY", screenY);
        }
        
        /// <summary>
        /// Index 1 means the pixel size is typed in and the module counts follow. Any other index
        /// means module counts are edited and the pixel size follows. Only one pair is editable at
        /// a time, so changes flow in one direction.
        /// </summary>
        private void UpdateRadioScreenSize()
        {
            int index = radioScreenSize.SelectedIndex;
            if (index == 1)
            {
                spinScreenWidth.Enabled = true;
                spinScreenHeight.Enabled = true;
                spinModuleHCount.Enabled = false;
                spinModuleVCount.Enabled = false;
            }
            else
            {
                spinScreenWidth.Enabled = false;
                spinScreenHeight.Enabled = false;
                spinModuleHCount.Enabled = true;
                spinModuleVCount.Enabled = true;
            }
        }

        private void radioScreenSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateRadioScreenSize();
        }

        /// <summary>
        /// Acts only in pixel mode (index 1). UpdateBoxCol then sets spinModuleHCount, whose own
        /// handler returns because it acts only in mode 0, so the two spins do not update each
        /// other in a loop.
        /// </summary>
        private void spinScreenWidth_EditValueChanged(object sender, EventArgs e)
        {
            if (isUpdatingScreenSize)
            {
                return;
            }
            
            int index = radioScreenSize.SelectedIndex;
            if (index != 1)
            {
                return;
            }
            
            UpdateBoxCol();
        }

        private void spinScreenHeight_EditValueChanged(object sender, EventArgs e)
        {
            if (isUpdatingScreenSize)
            {
                return;
            }
            
            int index = radioScreenSize.SelectedIndex;
            if (index != 1)
            {
                return;
            }
            
            UpdateBoxRow();
        }

        /// <summary>
        /// Acts only in module-count mode (index 0). The width it writes is ignored by
        /// spinScreenWidth_EditValueChanged, which acts only in mode 1.
        /// </summary>
        private void spinModuleHCount_EditValueChanged(object sender, EventArgs e)
        {
            if (isUpdatingScreenSize)
            {
                return;
            }
            
            int index = radioScreenSize.SelectedIndex;
            if (index != 0)
            {
                return;
            }
            
            UpdateScreenWidth();
        }

        private void spinModuleVCount_EditValueChanged(object sender, EventArgs e)
        {
            if (isUpdatingScreenSize)
            {
                return;
            }
            
            int index = radioScreenSize.SelectedIndex;
            if (index != 0)
            {
                return;
            }
            
            UpdateScreenHeight();
        }

        private void cbScreenPos_EditValueChanged(object sender, EventArgs e)
        {
            UpdateOffset();
        }

        /// <summary>
        /// The X and Y offset spins can be edited only while the screen-position checkbox is
        /// ticked. Their values are still committed either way, but ShowBoxLayout and SetScreenRect
        /// use them only when screenPosEn is set.
        /// </summary>
        private void UpdateOffset()
        {
            bool enabled = cbScreenPos.Checked;
            if (enabled)
            {
                spinScreenX.Enabled = true;
                spinScreenY.Enabled = true;
            }
            else
            {
                spinScreenX.Enabled = false;
                spinScreenY.Enabled = false;
            }
        }

        /// <summary>
        /// Rounds up so that a partial module still counts. A width of 130 with moduleWidth 64
        /// gives (130 + 63) / 64 = 3.
        /// </summary>
        private void UpdateBoxCol()
        {
            int w = (int)spinScreenWidth.Value;
            int value = (w + moduleWidth - 1) / moduleWidth;
            spinModuleHCount.Value = value;
        }

        private void UpdateBoxRow()
        {
            int h = (int)spinScreenHeight.Value;
            int value = (h + moduleHeight - 1) / moduleHeight;
            spinModuleVCount.Value = value;
        }
        
        /// <summary>
        /// Produces an exact multiple of the module width. For example, 3 columns of 64 gives 192
        /// pixels.
        /// </summary>
        private void UpdateScreenWidth()
        {
            int col = (int)spinModuleHCount.Value;
            int value = col * moduleWidth;
            spinScreenWidth.Value = value;
        }
        
        private void UpdateScreenHeight()
        {
            int row = (int)spinModuleVCount.Value;
            int value = row * moduleHeight;
            spinScreenHeight.Value = value;
        }

        /* 连接设置页面
         * =======================================
         */
        private void pageScreenConnection_PageInit(object sender, EventArgs e)
        {
            // A Customized connection is replaced by H11 only when the screen size changed on the
            // previous page. In both branches the selection is reapplied, which recomputes and
            // resends the layout for preset types.
            if (isVcsLayoutChanged)
            {
                isVcsLayoutChanged = false;
                if (cardConnection == RxCardConnectionType.Customized)
                {
                    cardConnection = RxCardConnectionType.H11;
                }
                UpdateConnectionType(cardConnection);
            }
            else
            {
                UpdateConnectionType(cardConnection);
            }
        }

        private void pageScreenConnection_PageCommit(object sender, EventArgs e)
        {
            // Only preset connection types are stored, so a value read back from UserConfig is
            // never Customized.
            if (cardConnection != RxCardConnectionType.Customized)
            {
                UserConfig.SetItem("cardConnection", cardConnection);
            }
        }
        
        /// <summary>
        /// Highlights the button whose Tag equals the type. Every button in connectionButtons must
        /// carry an RxCardConnectionType tag, or the cast throws. The highlighted button stops
        /// using its pressed and hover back colors, so it keeps the orange color under the mouse.
        /// </summary>
        private void UpdateConnectionType(RxCardConnectionType type)
        {
            foreach (SimpleButton button in connectionButtons)
            {
                RxCardConnectionType t = (RxCardConnectionType)button.Tag;
                if (t == type)
                {
                    button.Appearance.BackColor = Color.FromArgb(255, 173, 86);
                    button.AppearancePressed.Options.UseBackColor = false;
                    button.AppearanceHovered.Options.UseBackColor = false;
                }
                else
                {
                    button.Appearance.BackColor = Color.Silver;
                    button.AppearancePressed.Options.UseBackColor = true;
                    button.AppearanceHovered.Options.UseBackColor = true;
                }
            }
            
            // A customized layout is sent elsewhere. Here it only invalidates device and save
            // state, and only when ShowBoxLayout recorded an edit.
            if (type == RxCardConnectionType.Customized)
            {
                cardConnection = type;
                if (isBoxLayoutChanged)
                {
                    isBoxLayoutChanged = false;
                    isVcmInited = false;
                    isScreenParamSaved = false;
                    isTempScreenFileSaved = false;
                    isScreenFileSaved = false;
                    UpdateFinalButtonStatus();
                }
            }
            else
            {
                // A preset type rebuilds vcsLayout and sends it to the device behind a modal wait
                // form. boxLayout is then cleared, so the next ShowBoxLayout starts from vcsLayout
                // and not from a stale manual edit.
                cardConnection = type;
                CalcVcsLayout();
                SendScreenData();
                boxLayout = null;
            }
        }

        /// <summary>
        /// Opens the box layout editor and returns false if the user cancels. The starting layout
        /// is taken from the last accepted edit, then from vcsLayout if it has any ports, and
        /// otherwise from a temporary serpentine layout. The offset is passed only when screenPosEn
        /// is set.
        /// </summary>
        private bool ShowBoxLayout()
        {
            int screenX = screenPosEn ? this.screenX : 0;
            int screenY = screenPosEn ? this.screenY : 0;
            BoxLayoutForm form = new BoxLayoutForm(conn, sendcard, screenX, screenY, screenWidth, screenHeight);
            if (boxLayout != null)
            {
                form.InitBoxLayout(boxLayout);
            }
            else if (vcsLayout.Keys.Count > 0)
            {
                form.InitBoxLayout(modulePath, moduleCol, moduleRow, groupNum, sectorNum, moduleWidth, moduleHeight, moduleDirection, vcsLayout);
            }
            else
            {
                Dictionary<int, List<Rect>> layout = CreateTempVcsLayout();
                form.InitBoxLayout(modulePath, moduleCol, moduleRow, groupNum, sectorNum, moduleWidth, moduleHeight, moduleDirection, layout);
            }
            
            if (form.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            
            // Edits are detected by comparing JSON text. A confirmed but unchanged layout leaves
            // isBoxLayoutChanged as it was, so UpdateConnectionType does not reset the saved state
            // for it.
            string s1 = Util.ToJson(boxLayout);
            string s2 = Util.ToJson(form.BoxLayout);
            if (s1 != s2)
            {
                boxLayout = Util.JsonCopy(form.BoxLayout);
                isBoxLayoutChanged = true;
            }

            return true;
        }
        
        /// <summary>
        /// Builds a single-port (key 0) serpentine chain. Even rows run left to right and odd rows
        /// right to left, and boxes past the screen edge are trimmed. With screenWidth 300,
        /// boxWidth 128 and vcsCol 3, row 0 gets x = 0, 128, 256 with widths 128, 128, 44, and row
        /// 1 gets x = 256, 128, 0.
        /// </summary>
        private Dictionary<int, List<Rect>> CreateTempVcsLayout()
        {
            Dictionary<int, List<Rect>> layout = new Dictionary<int, List<Rect>>();
            layout[0] = new List<Rect>();
            for (int r = 0; r < vcsRow; r++)
            {
                int py = boxHeight * r;
                int ph = boxHeight;
                // Only the last row can overflow, because vcsRow was computed by ceiling division.
                if (py + ph > screenHeight)
                {
                    ph = screenHeight - py;
                }
                for (int c = 0; c < vcsCol; c++)
                {
                    int px;
                    if (r % 2 == 0)
                    {
                        px = boxWidth * c;
                    }
                    else
                    {
                        px = boxWidth * (vcsCol - 1 - c);
                    }
                    int pw = boxWidth;
                    if (px + pw > screenWidth)
                    {
                        pw = screenWidth - px;
                    }
                    
                    Rect rect = Rect.Create(px, py, pw, ph);
                    layout[0].Add(rect);
                }
            }
            return layout;
        }

        /* 显示特效页面
         * =======================================
         */
        private void pageSimpleEffect_PageInit(object sender, EventArgs e)
        {

        }

        private void pageSimpleEffect_PageCommit(object sender, EventArgs e)
        {

        }
        
        private void pageDisplayEffect_PageInit(object sender, EventArgs e)
        {
            effectPanel.Init();
        }

        private void pageDisplayEffect_PageCommit(object sender, EventArgs e)
        {

        }

        /* 完成页面
         * =======================================
         */
        private void pageComplete_PageInit(object sender, EventArgs e)
        {

        }

        private void pageComplete_PageCommit(object sender, EventArgs e)
        {

        }

        /* 控制事件
         * =======================================
         */
        private void ShowModuleInfo()
        {
            // modulePath is kept as a field because ShowBoxLayout passes it to the layout editor.
            modulePath = ModuleLibrary.GetModuleFile(moduleVendor, moduleName);

            tbModuleInfo.Text = Util.GetModuleInfoText(modulePath);
        }
        
        private void btnAddModule_Click(object sender, EventArgs e)
        {
            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "模组文件(*.mdr)|*.mdr";
            fd.FilterIndex = 0;
            fd.RestoreDirectory = true;
            if (fd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            
            // keepName is true, so the vendor and name stored in the chosen file are kept.
            AddModuleFile(fd.FileName, true);
        }

        private void btnDeleteModule_Click(object sender, EventArgs e)
        {
            // Nothing is selected, so there is nothing to delete.
            if (moduleVendor == "" || moduleName == "")
            {
                return;
            }

            if (Util.ShowQuestionMessage("确定删除模组文件？", "提示", Scaleform.MessageBoxIcon.Question))
            {
                ModuleLibrary.RemoveModule(moduleVendor, moduleName);
                // Both lists are rebuilt because the removed module may have been its vendor's
                // last entry.
                UpdateVendorList();
                UpdateModuleList();
            }
        }

        /// <summary>
        /// Runs the external setup tool, which should write a module file to the temporary path. It
        /// then test-sends that module, registers it and moves to the next page. Each later step is
        /// skipped if an earlier one fails or the tool writes no file.
        /// </summary>
        private void btnSmartWizard_Click(object sender, EventArgs e)
        {
            // 生成模组文件
            string mdr = Util.GetTempModuleFile();
            
            bool succ = false;
            string err = "";
            List<Task> tasks = new List<Task>() {
                new Task((cb) => {
                    bool ok = true;
                    string msg = "";
                    try {
                        const string exe = @"LEDChipControl\Startup.exe";
                        string path = Environment.CurrentDirectory + "\\" + exe;
                        Process process = new Process();
                        // Any previous file is deleted first, so the File.Exists check below can
                        // only succeed if this run of the tool wrote the file.
                        File.Delete(mdr);
                        process.StartInfo.FileName = path;
                        process.StartInfo.Arguments = "-r -p=\"'" + mdr + "'\"";
                        process.StartInfo.UseShellExecute = false;
                        process.Start();
                        // Blocks this task step until the tool exits. The UI stays modal behind
                        // the wait form for that whole time.
                        process.WaitForExit();
                    }
                    catch (Exception exc) {   
                        // A start failure, such as a missing executable or insufficient rights, is
                        // turned into the user message below instead of ending the wizard.
                        Console.WriteLine("Exception: {0}", exc.Message);
                        ok = false;
                        msg = "无法运行智能设置，请使用管理员权限运行本程序";
                    }
                    
                    cb(ok, msg);
                })
            };

            UserWaitForm form = new UserWaitForm();
            form.StartPosition = Scaleform.FormStartPosition.Manual;
            // The wait form still blocks input to the wizard, but it is moved above the visible
            // area so it does not cover the tool's own window.
            form.Top = -1000;
            Util.RunTasks(tasks, (ret, obj) => {
                // succ and err are set inside the same UI-thread action that closes the dialog.
                // That action finishes before ShowDialog returns, so both values are ready when
                // they are read below.
                BeginInvoke(new Action(() => {
                    form.Close();
                    
                    succ = ret;
                    err = obj as string;
                }));
            });
            form.ShowDialog();

            if (!succ)
            {
                Util.ShowErrorMessage(err, "错误", Scaleform.MessageBoxIcon.Error);
                return;
            }

            // The tool exited without writing a module file, so the wizard stays on this page
            // without an error.
            if (!File.Exists(mdr))
            {
                return;
            }

            TestBoxFile(mdr);

            if (!AddModuleFile(mdr, false))
            {
                return;
            }

            wizardControl1.SetNextPage();
        }

        /// <summary>
        /// Reads the module's width, height and group count, builds a box file for a single module
        /// from them and sends it with full initialization. The values start at 16, 16 and 1 and
        /// are passed to Util.ParseInt as fallbacks.
        /// </summary>
        private void TestBoxFile(string mdr)
        {
            int width = 16;
            int height = 16;
            int groupNum = 1;
            try {
                Dictionary<string, string> info = Util.GetModuleInfo(mdr);
                width = Util.ParseInt(info["width"], width);
                height = Util.ParseInt(info["height"], height);
                groupNum = Util.ParseInt(info["group_num"], groupNum);
            }
            catch (Exception e) {
                Util.ShowDebugError("TestBoxFile error: " + e.Message);
                return;
            }
            
            string bdt = Util.GetBoxFile();
            // A false result is reported as a load-capacity overflow, and nothing is sent.
            if (!Util.CreateBDT(bdt, mdr,
                1, 1, groupNum, 1, width, height, ModuleDirection.RightToLeft)) {
                Util.ShowDebugError("超出带载");
                return;
            }
            
            SendBoxData(bdt, true);
        }
        
        //
        // 添加一个模组文件
        //
        // file: 文件绝对路径，厂家和型号通过文件内容获取，忽略用户选择。
        // keepName: 保留文件的厂家和名称。
        //
        private bool AddModuleFile(string file, bool keepName)
        {
            // AddModuleForm loads the file and lets the user confirm or edit vendor and name. The
            // selection fields are updated only after the dialog returns OK.
            AddModuleForm addForm = new AddModuleForm();
            if (!addForm.SetModulePath(file, keepName))
            {
                Util.ShowErrorMessage("加载模组文件失败", "错误", Scaleform.MessageBoxIcon.Error);
                return false;
            }
            if (addForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }
            moduleVendor = addForm.VendorName;
            moduleName = addForm.ModuleName;
            
            UpdateVendorList();
            UpdateModuleList();

            return true;
        }

        private void searchBox_EditValueChanged(object sender, EventArgs e)
        {
            // This local is assigned anew on every call, so the null check below always creates a
            // fresh delegate.
            Action showSearchList = null;

            string key = searchBox.Text;
            // Clearing the text hides the list at once and drops its selection.
            if (key == "")
            {
                lstSearch.Visible = false;
                lstSearch.SelectedIndex = -1;
                return;
            }

            if (!lstSearch.Visible)
            {
                // Showing the list is delayed by 150 ms. The callback checks the text again, so a
                // box cleared during the delay leaves the list hidden.
                const int Timeout = 150;
                if (showSearchList == null)
                {
                    showSearchList = () => {
                        BeginInvoke(new Action(() => {
                            if (searchBox.Text != "")
                            {
                                lstSearch.Visible = true;
                            }
                        }));
                    };
                }
                Util.ScheduleCallback(Timeout, showSearchList);
            }
        }

        /// <summary>
        /// Selects the vendor whose name matches the picked search entry. Text with no match in the
        /// vendor list changes nothing. Programmatic refills of the list are skipped through
        /// isUpdatingSearchList.
        /// </summary>
        private void lstSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (isUpdatingSearchList)
            {
                return;
            }
            
            if (lstSearch.SelectedIndex == -1)
            {
                return;
            }

            List<string> vendors = ModuleLibrary.GetVendorList();
            string key = lstSearch.Text;
            int index = vendors.IndexOf(key);
            if (index >= 0)
            {
                cboVendor.SelectedIndex = index;
            }
            
            // Clearing the text calls searchBox_EditValueChanged, which hides the list.
            searchBox.Text = "";
            searchBox.Properties.Items.Clear();
        }

        //
        // file: 绝对路径
        //
        private void SendBoxData(string file, bool needInit, Action<bool> callback = null)
        {
            // A null or empty path fails at once through callback, without showing the wait form
            // or touching the device.
            if (file == null || file == "")
            {
                if (callback != null) callback(false);
                return;
            }
            
            // The steps are test mode off, optional VCM and VCS initialization (when needInit is
            // set), and then the box file. The last step is tagged "STA", and SendBoxFile may
            // create a COM object when Constants.SendBdtByCom is set.
            UserWaitForm form = new UserWaitForm();
            List<Task> tasks = new List<Task>
            {
                new Task(TurnOffTestMode),
                new Task((cb) =>
                {
                    if (needInit)
                    {
                        InitVcm(cb);
                    }
                    else
                    {
                        cb(true, "");
                    }
                }),
                new Task((cb) =>
                {
                    if (needInit)
                    {
                        InitVcs(cb);
                    }
                    else
                    {
                        cb(true, "");
                    }
                }),
                new Task((cb) =>
                {
                    SendBoxFile(file, cb);
                }, "STA")
            };

            Util.RunTasks(tasks, (ret, obj) =>
            {
                BeginInvoke(new Action(() => {
                    form.Close();

                    // Errors are shown before callback runs. Both happen on the UI thread through
                    // BeginInvoke.
                    if (!ret)
                    {
                        Util.ShowErrorMessage(obj as string, "错误", Scaleform.MessageBoxIcon.Error);
                    }

                    if (callback != null)
                    {
                        callback(ret);
                    }
                }));
            });
            form.ShowDialog();
        }

        /// <summary>
        /// Sends the screen rectangle, the window rectangle and the receiver positions with test
        /// mode off. The saved flags are reset whether or not the send succeeds.
        /// </summary>
        private void SendScreenData()
        {
            UserWaitForm form = new UserWaitForm();
            List<Task> tasks = new List<Task>
            {
                new Task(TurnOffTestMode),
                new Task(SetScreenRect),
                new Task(SetWindowRect),
                new Task((cb) =>
                {
                    SetVcsPos(false, cb);
                }),
            };

            Util.RunTasks(tasks, (ret, obj) =>
            {
                BeginInvoke(new Action(() => {
                    form.Close();

                    // After new screen data, VCM must be reinitialized and all parameters saved
                    // again, so the completion buttons are refreshed from these flags.
                    isVcmInited = false;
                    isScreenParamSaved = false;
                    isTempScreenFileSaved = false;
                    isScreenFileSaved = false;
                    UpdateFinalButtonStatus();

                    if (!ret)
                    {
                        Util.ShowErrorMessage(obj as string, "错误", Scaleform.MessageBoxIcon.Error);
                    }
                }));
            });
            form.ShowDialog();
        }

        /// <summary>
        /// Without a connected processor this step succeeds at once, so a task list can still run
        /// offline.
        /// </summary>
        private void TurnOffTestMode(Callback cb)
        {
            if (!conn.IsProcessorConnected)
            {
                cb(true, "");
                return;
            }
            sendcard.SetVcsTestMode(-1, 4095, VcsTestMode.NONE, cb);
        }
        
        /// <summary>
        /// Unlike the individual steps, this entry point treats a missing connection as an error
        /// and shows it. The steps are VCM parameters, receiver positions, VCS parameters, then
        /// backups of the VCS and VCM data.
        /// </summary>
        private void SaveParamToDevice(Action<bool> callback = null)
        {
            if (!conn.IsProcessorConnected)
            {
                Util.ShowErrorMessage("未连接设备", "错误", Scaleform.MessageBoxIcon.Error);
                if (callback != null) callback(false);
                return;
            }
            
            // In modes other than Renriria, nothing is written and success is reported.
            if (!Util.IsRenririaMode(sendcard.Mode))
            {
                if (callback != null) callback(true);
                return;
            }

            UserWaitForm form = new UserWaitForm();
            List<Task> tasks = new List<Task>
            {
                new Task(SaveVcmParam),
                new Task((cb) =>
                {
                    SetVcsPos(true, cb);
                }),
                new Task(SaveVcsParam, "STA"),
                new Task(BackupVcsParam, "STA"),
                new Task(BackupVcmParam)
            };

            Util.RunTasks(tasks, (ret, obj) =>
            {
                BeginInvoke(new Action(() => {
                    form.Close();

                    if (!ret)
                    {
                        Util.ShowErrorMessage(obj as string, "错误", Scaleform.MessageBoxIcon.Error);
                    }
                    
                    if (callback != null)
                    {
                        callback(ret);
                    }
                }));
            });
            form.ShowDialog();
        }
        
        /// <summary>
        /// Splits the saved box file into its box and dynamic parts and writes them to the
        /// receivers. The steps are dynamic data, 60 FPS, a save of box.Length bytes, a verify and
        /// a flash execute. A box file that cannot be parsed fails the step with a message.
        /// </summary>
        private void SaveVcsParam(Callback callback)
        {
            if (!conn.IsProcessorConnected)
            {
                callback(true, "");
                return;
            }
            
            string bdt = Util.GetBoxFile();

            byte[] box;
            byte[] dyn;
            short fps, fport;
            try {
                Util.ExtractBDT(bdt, out box, out dyn, out fps, out fport);
            }
            catch (Exception exc) {
                Console.WriteLine(">>>> Exception: {0}", exc.Message);
                callback(false, "解析接收卡文件失败");
                return;
            }

            List<Task> tasks = new List<Task>
            {
                new Task((cb) =>
                {
                    sendcard.SendVcsDynData(-1, 4095, true, dyn, cb);
                }),
                new Task((cb) =>
                {
                    sendcard.SetVcsFPS(-1, 4095, true, 60, cb);
                }),
                new Task((cb) =>
                {
                    sendcard.SetVcsSaveBoxData(-1, 4095, box.Length, cb);
                }),
                new Task((cb) =>
                {
                    // The verify is delayed by Constants.SaveVcsBoxTime so the receivers can
                    // finish storing the box data. The sleep blocks this task's thread.
                    Thread.Sleep(Constants.SaveVcsBoxTime);
                    sendcard.VerifyVcsBoxData(-1, 4095, cb);
                }),
                new Task((cb) =>
                {
                    sendcard.SetVcsExecuteFlash(-1, 4095, cb);
                })
            };

            Util.RunTasks(tasks, callback);
        }

        /// <summary>
        /// Packs the box data, dynamic data and receiver positions into one checksummed image,
        /// writes it to flash at Constants.VcsBackupAddr and waits for the write or verify result.
        /// </summary>
        private void BackupVcsParam(Callback callback)
        {
            if (!conn.IsProcessorConnected)
            {
                callback(true, "");
                return;
            }
            
            string bdt = Util.GetBoxFile();

            byte[] box;
            byte[] dyn;
            short fps, fport;
            try {
                Util.ExtractBDT(bdt, out box, out dyn, out fps, out fport);
            }
            catch (Exception exc) {
                Console.WriteLine(">>>> Exception: {0}", exc.Message);
                callback(false, "解析接收卡文件失败");
                return;
            }
            
            // The layout is a 4-byte marker, a 4-byte length and the box data, a 4-byte length and
            // the dynamic data, a 2-byte count, 6 bytes per position and a 4-byte sum. With box
            // 100, dyn 20 and 3 positions: 8 + 100 + 4 + 20 + 18 + 2 + 4 = 156.
            int totalLen = 8 + box.Length + 4 + dyn.Length + 6 * vcsPosList.Count + 2 + 4;
            byte[] data = new byte[totalLen];
            data[0] = (byte)0x55;
            data[1] = (byte)0xAA;
            data[2] = (byte)0x55;
            data[3] = (byte)0xAA;
            int index = 4;
            
            Util.IntToByteArrayBE(box.Length, data, index);
            index += 4;
            Array.Copy(box, 0, data, index, box.Length);
            index += box.Length;

            Util.IntToByteArrayBE(dyn.Length, data, index);
            index += 4;
            Array.Copy(dyn, 0, data, index, dyn.Length);
            index += dyn.Length;

            int px_cnt = vcsPosList.Count();
            // Big-endian 16-bit count. Counts above 65535 keep only their low 16 bits.
            data[index++] = (byte)((px_cnt >> 8) & 0xFF);
            data[index++] = (byte)((px_cnt >> 0) & 0xFF);
            foreach (VcsPosInfo info in vcsPosList)
            {
                // px and id keep their low byte only, and x and y keep their low 16 bits, in
                // big-endian order.
                data[index++] = (byte)info.px;
                data[index++] = (byte)info.id;
                data[index++] = (byte)((info.x >> 8) & 0xFF);
                data[index++] = (byte)((info.x >> 0) & 0xFF);
                data[index++] = (byte)((info.y >> 8) & 0xFF);
                data[index++] = (byte)((info.y >> 0) & 0xFF);
            }

            // The sum adds every byte before it as an unsigned value and is stored as a big-endian
            // int.
            int sum = 0;
            for (int i = 0; i < index; i++)
            {
                sum += data[i];
            }
            data[index++] = (byte)((sum >> 24) & 0xFF);
            data[index++] = (byte)((sum >> 16) & 0xFF);
            data[index++] = (byte)((sum >>  8) & 0xFF);
            data[index++] = (byte)((sum >>  0) & 0xFF);
            
            // An image larger than Constants.VcsBackupMaxSize is not written, but success is still
            // reported so the save sequence goes on.
            if (totalLen > Constants.VcsBackupMaxSize)
            {
                callback(true, "");
                return;
            }

            FlashController flash = new FlashController(conn.Pipe);
            bool pending = true;
            bool succ = false;
            string msg = "";
            // Both handlers write the same result fields, and the first to fire ends the wait
            // below. The loop has no timeout of its own, so it depends on one of them firing.
            flash.WriteOver += r => {
                if (r == OperationResult.Success)
                {
                    succ = true;
                }
                else if (r == OperationResult.Error)
                {
                    msg = "通信错误";
                }
                else if (r == OperationResult.Timeout)
                {
                    msg = "通信超时";
                }
                else
                {
                    msg = "通信错误";
                }
                pending = false;
            };
            flash.VerifyOver += r => {
                if (r == OperationResult.Success)
                {
                    succ = true;
                }
                else if (r == OperationResult.Error)
                {
                    msg = "校验失败";
                }
                else if (r == OperationResult.Timeout)
                {
                    msg = "通信超时";
                }
                else
                {
                    msg = "通信错误";
                }
                pending = false;
            };
            flash.WriteData(Constants.VcsBackupAddr, data, true);
            while (pending)
            {
                Thread.Sleep(1);
            }
            callback(succ, msg);
        }

        /// <summary>
        /// Copies Constants.VcmBackupMaxSize bytes of VCM parameters, starting at
        /// Constants.VcmParamAddr, into receiver flash at Constants.VcmBackupAddr. The three steps
        /// share data, so the checksum step must follow the read.
        /// </summary>
        private void BackupVcmParam(Callback callback)
        {
            if (!conn.IsProcessorConnected)
            {
                callback(true, "");
                return;
            }
            
            byte[] data = new byte[Constants.VcmBackupMaxSize];
            List<Task> tasks = new List<Task>
            {
                new Task((cb) => {
                    sendcard.ReadVcmEx((uint)Constants.VcmParamAddr, data, cb);
                }),
                new Task((cb) => {
                    int sum = 0;
                    // The last four bytes are excluded from the sum and then overwritten by it as
                    // a big-endian int.
                    for (int i = 0; i < data.Length - 4; i++)
                    {
                        sum += data[i];
                    }
                    Util.IntToByteArrayBE(sum, data, data.Length - 4);
                    cb(true, "");
                }),
                new Task((cb) => {
                    sendcard.WriteVcsFlash(-1, 4095, Constants.VcmBackupAddr, data, cb);
                })
            };
            
            Util.RunTasks(tasks, callback);
        }

        /// <summary>
        /// When Constants.SendBdtByCom is set, the file goes through a COM component created by
        /// class ID. Otherwise it goes through sendcard.
        /// </summary>
        private void SendBoxFile(string file, Callback cb)
        {
            if (!conn.IsProcessorConnected)
            {
                cb(true, "");
                return;
            }
            
            if (Constants.SendBdtByCom)
            {
                ChipInterface chip = (ChipInterface)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("DAB1B2BB-783A-44E6-92AE-4A2FE05FA7A8")));
                int localIndex = 0;
                string result = "";
                chip.SendBDTParam(-1, -1, file, localIndex, out result);
                // The COM object is released straight after the call, before its text result is
                // parsed into success or failure.
                Marshal.ReleaseComObject(chip);
                if (Util.ParseComResult(result, null))
                {
                    cb(true, "");
                }
                else
                {
                    cb(false, "发送接收卡数据失败");
                }
                return;
            }
            
            sendcard.SendBDTParam(-1, 4095, file, cb);
        }
        
        /// <summary>
        /// Sets a fixed 768 by 768 display rectangle. It then sets the window and offset of each of
        /// ports 0 to 3, giving that rectangle to ports present in vcsLayout and an empty list to
        /// the rest. The first failure stops the run with its message.
        /// </summary>
        private void InitVcm(Callback cb)
        {
            if (!conn.IsProcessorConnected)
            {
                cb(true, "");
                return;
            }

            string msg = "";
            
            const int charW = 768;
            const int charH = 768;
            Rect rect = Rect.Create(0, 0, charW, charH);
            bool pending = true;
            bool error = false;
            // Each asynchronous device call is made blocking here: the callback clears pending,
            // and this thread polls every millisecond.
            sendcard.SetVcmDisplayRect(rect, (ret, obj) => {
                if (!ret)
                {
                    msg = obj as string;
                    error = true;
                }
                pending = false;
            });
            while (pending)
            {
                Thread.Sleep(1);
            }
            if (error)
            {
                cb(false, msg);
                return;
            }
            
            for (int i = 0; i < 4; i++)
            {
                List<Rect> rectList = new List<Rect>();
                if (vcsLayout.ContainsKey(i))
                {
                    rectList.Add(rect);
                }
                
                pending = true;
                error = false;
                sendcard.SetVcmPxWindow(i, rectList, (ret, obj) => {
                    if (!ret)
                    {
                        msg = obj as string;
                        error = true;
                    }
                    pending = false;
                });
                while (pending)
                {
                    Thread.Sleep(1);
                }
                if (error)
                {
                    cb(false, msg);
                    return;
                }
                
                pending = true;
                error = false;
                sendcard.SetVcmPxOffset(i, rectList, (ret, obj) => {
                    if (!ret)
                    {
                        msg = obj as string;
                        error = true;
                    }
                    pending = false;
                });
                while (pending)
                {
                    Thread.Sleep(1);
                }
                if (error)
                {
                    cb(false, msg);
                    return;
                }
            }
            
            // Set only after all nine calls succeed. SendScreenData clears it again.
            isVcmInited = true;
            cb(true, "");
        }

        /// <summary>
        /// Resets the receivers' display position to 0, 0. isVcsInited is set only on success, and
        /// the result is passed through unchanged.
        /// </summary>
        private void InitVcs(Callback cb)
        {
            if (!conn.IsProcessorConnected)
            {
                cb(true, "");
                return;
            }
            
            sendcard.SetVcsDisplayPos(-1, 4095, false, 0, 0, (ret, obj) => {
                if (ret)
                {
                    isVcsInited = true;
                }
                cb(ret, obj);
            });
        }
        
        private void SetScreenRect(Callback cb)
        {
            if (!conn.IsProcessorConnected)
            {
                cb(true, "");
                return;
            }
            
            // The offset applies only when screen positioning is enabled. Otherwise the rectangle
            // starts at the origin, using the committed screen size.
            int x = screenPosEn ? this.screenX : 0;
            int y = screenPosEn ? this.screenY : 0;
            int w = screenWidth;
            int h = screenHeight;
            Rect rect = Rect.Create(x, y, w, h);

            sendcard.SetVcmDisplayRect(rect, cb);
        }
    }
}
