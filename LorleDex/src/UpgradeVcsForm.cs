/*
 * Two fixed-size maintenance dialogs drive hardware through controllers passed in by the caller.
 * UpgradeVcsForm turns each button press into a list of callback-style Task steps that share one
 * SendCardController. It hands the list to Util.RunTasks and blocks in a modal UserWaitForm until
 * the completion callback closes it through BeginInvoke; that callback then reports the outcome.
 * ImportConfigForm checks that a chosen file has exactly Constants.ConfigMaxSize bytes and reads
 * it into a buffer. It starts FlashController.WriteData and then follows the erase and write
 * progress through events that are wired once in its constructor. Its writing flag, set when the
 * write starts and cleared by WriteOver, decides whether the single button imports or cancels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Controls;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using System.Threading;
using DevExpress.XtraEditors;

namespace LorleDex
{
    /// <summary>
    /// Every button handler follows the same pattern: build the steps, run them with Util.RunTasks,
    /// and show a wait dialog that the completion callback closes on the UI thread.
    /// </summary>
    public class UpgradeVcsForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set once by the constructor and used by every operation on this form, either directly or
        /// through a SimpleHexReader built around it.
        /// </summary>
        private SendCardController sendcard = null;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton btnUpgradeCPU0;
        private DevExpress.XtraEditors.SimpleButton btnUpgradeCPU1;
        private DevExpress.XtraEditors.LabelControl lblWarning;
        private DevExpress.XtraEditors.SimpleButton btnFont;
        private DevExpress.XtraEditors.SimpleButton btnReset;
        private DevExpress.XtraEditors.SimpleButton btnQueryVcsVersion;

        public UpgradeVcsForm(SendCardController controller)
        {
            // The window icon is taken from the running executable's associated icon.
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            InitializeComponent();
            this.sendcard = controller;
        }

        /// <summary>
        /// Both upgrade buttons pass false for check, so neither click path asks for a checked
        /// download.
        /// </summary>
        private void btnUpgradeCPU0_Click(object sender, EventArgs e)
        {
            // An empty string means the file dialog was cancelled.
            string hexFile = ChooseHexFile("cpu0"); if (hexFile == "") return;

            Upgrade0(hexFile, false);
        }

        private void btnUpgradeCPU1_Click(object sender, EventArgs e)
        {
            string hexFile = ChooseHexFile("cpu1"); if (hexFile == "") return;

            Upgrade1(hexFile, false);
        }

        /// <summary>
        /// Returns the full path of the chosen file, or "" when the dialog is not confirmed with
        /// OK. Callers compare against "" to stop early.
        /// </summary>
        private string ChooseHexFile(string type)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // For type "cpu0" this gives "CPU0文件(*.cpu0)|*.cpu0".
            openFileDialog.Filter = string.Format("{0}文件(*.{1})|*.{1}", type.ToUpper(), type);
            openFileDialog.FilterIndex = 0;
            openFileDialog.RestoreDirectory = true;
            if (openFileDialog.ShowDialog() != DialogResult.OK) {
                return "";
            }

            return openFileDialog.FileName;
        }

        /// <summary>
        /// One SimpleHexReader is created for each upgrade and shared by all six steps, so the file
        /// loaded by LoadHexFileCPU0 is what DownloadCPU0 then sends. check is passed through
        /// unchanged to DownloadCPU0.
        /// </summary>
        private void Upgrade0(string hexFile, bool check)
        {
            SimpleHexReader reader = new SimpleHexReader(sendcard);
            UserWaitForm waitForm = new UserWaitForm();
            waitForm.SetDescription("正在升级CPU0...");
            // The steps run in this order: brightness, card type, font and gamma are all set up
            // before the hex file is loaded and downloaded. The first failing step reports its own
            // message through cb.
            List<Task> taskList = new List<Task> {
                new Task(new Action<Callback>((cb) => {
                    if (!reader.InitBrightness()) { cb(false, "初始化亮度错误"); return; }
                    cb(true, "");
                }), ""),
                new Task(new Action<Callback>((cb) => {
                    if (!reader.InitCardType()) { cb(false, "初始化类型错误"); return; }
                    cb(true, "");
                }), ""),
                new Task(new Action<Callback>((cb) => {
                    if (!reader.InitFont()) { cb(false, "烧写字库错误"); return; }
                    cb(true, "");
                }), ""),
				new Task(new Action<Callback>((cb) => {
					// This path uses the process working directory, which is not necessarily the
					// executable's folder.
					string gammaFile = System.Environment.CurrentDirectory + "\\1.gamma";
					if (!reader.InitGamma(gammaFile)) { cb(false, "初始化gamma错误"); return; }
					cb(true, "");
				}), ""),
				new Task(new Action<Callback>((cb) => {
                    if (!reader.LoadHexFileCPU0(hexFile)) { cb(false, "载入文件失败"); return; }
                    cb(true, "");
                }), ""),
                new Task(new Action<Callback>((cb) => {
                    if (!reader.DownloadCPU0(check)) { cb(false, "升级失败"); return; }
                    cb(true, "");
                }), ""),
            };

            // ret is the overall result and obj carries the failure text. obj is cast with as, so
            // anything that is not a string reaches the error box as null.
            Util.RunTasks(taskList, (ret, obj) => {
                // BeginInvoke posts the close to the form's message queue. If the tasks finish
                // before ShowDialog starts, the dialog's modal loop still picks up the close.
                this.BeginInvoke(new Action(() => {
                    waitForm.Close();
                    if (!ret) { Util.ShowErrorMessage(obj as string, "错误", MessageBoxIcon.Error); return; }
                    Util.ShowInfoMessage("升级成功", "提示", MessageBoxIcon.Information);
                }));
            });
            // This blocks until the completion callback closes the wait form.
            waitForm.ShowDialog();
        }

        /// <summary>
        /// Unlike Upgrade0, this path does no brightness, card-type, font or gamma setup; it only
        /// loads the file and downloads it.
        /// </summary>
        private void Upgrade1(string hexFile, bool check)
        {
            SimpleHexReader reader = new SimpleHexReader(sendcard);
            UserWaitForm waitForm = new UserWaitForm();
            waitForm.SetDescription("正在升级CPU1...");
            List<Task> taskList = new List<Task> {
                new Task(new Action<Callback>((cb) => {
                    if (!reader.LoadHexFileCPU1(hexFile)) { cb(false, "载入文件失败"); return; }
                    cb(true, "");
                }), ""),
                new Task(new Action<Callback>((cb) => {
                    if (!reader.DownloadCPU1(check)) { cb(false, "升级失败"); return; }
                    cb(true, "");
                }), ""),
            };
            Util.RunTasks(taskList, (ret, obj) => {
                this.BeginInvoke(new Action(() => {
                    waitForm.Close();
                    if (!ret) { Util.ShowErrorMessage(obj as string, "错误", MessageBoxIcon.Error); return; }
                    Util.ShowInfoMessage("升级成功", "提示", MessageBoxIcon.Information);
                }));
            });
            waitForm.ShowDialog();
        }

        /// <summary>
        /// Runs the same InitFont step that Upgrade0 runs third, on its own. The success text here
        /// is the generic "操作成功" rather than "升级成功".
        /// </summary>
        private void btnFont_Click(object sender, EventArgs e)
        {
            SimpleHexReader reader = new SimpleHexReader(sendcard);
            UserWaitForm waitForm = new UserWaitForm();
            waitForm.SetDescription("正在烧写字库...");
            List<Task> taskList = new List<Task> {
				new Task(new Action<Callback>((cb) => {
                    if (!reader.InitFont()) { cb(false, "烧写字库错误"); return; }
                    cb(true, "");
                }), ""),
            };

            Util.RunTasks(taskList, (ret, obj) => {
                this.BeginInvoke(new Action(() => {
                    waitForm.Close();
                    if (!ret) { Util.ShowErrorMessage(obj as string, "错误", MessageBoxIcon.Error); return; }
                    Util.ShowInfoMessage("操作成功", "提示", MessageBoxIcon.Information);
                }));
            });
            waitForm.ShowDialog();
        }

        /// <summary>
        /// No SimpleHexReader is needed here, because the single step calls the controller
        /// directly.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            UserWaitForm waitForm = new UserWaitForm();
            waitForm.SetDescription("正在复位接收卡...");
            List<Task> taskList = new List<Task> {
                new Task(new Action<Callback>((cb) => {
                    // cb is passed straight through, so ResetVcsCPU reports this task's result
                    // itself.
                    sendcard.ResetVcsCPU(-1, 0xFFFF, 0, cb, 1000);
                }), "")
            };

            Util.RunTasks(taskList, (ret, obj) => {
                this.BeginInvoke(new Action(() => {
                    waitForm.Close();
                    // Here the result message is passed to Util.ScheduleCallbackEx with 0 instead
                    // of being shown directly in the BeginInvoke callback, as the other handlers
                    // do.
                    Util.ScheduleCallbackEx(this, 0, () => {
                        if (!ret) { Util.ShowErrorMessage(obj as string, "错误", MessageBoxIcon.Error); return; }
                        Util.ShowInfoMessage("操作成功", "提示", MessageBoxIcon.Information);
                    });
                }));
            });
            waitForm.ShowDialog();
        }

        /// <summary>
        /// Runs in two phases. It first queries the card layout and versions behind the wait
        /// dialog, then saves the text to a file and offers to open it, all on the UI thread after
        /// the dialog closes.
        /// </summary>
        private void btnQueryVcsVersion_Click(object sender, EventArgs e)
        {
            UserWaitForm waitForm = new UserWaitForm();
            waitForm.SetDescription("正在查询接收卡信息...");
            // The second step's lambda writes this local through QueryVcsVersion's out parameter,
            // so the text is ready once ShowDialog returns.
            string result = "";
            List<Task> taskList = new List<Task> {
                new Task(new Action<Callback>((cb) => {
                    // QueryVcsVersion reads sendcard.VcsInfo.CardNumByPort, so this query comes
                    // before it in the list.
                    sendcard.QueryVcsInfo(cb, 1000);
                }), ""),
                new Task(new Action<Callback>((cb) => {
                    QueryVcsVersion(cb, out result);
                }), ""),
            };

            bool succ = false;
            string msg = "";
            Util.RunTasks(taskList, (ret, obj) => {
                this.BeginInvoke(new Action(() => {
                    waitForm.Close();
                    // These are set in the same UI-thread callback that closes the wait dialog, so
                    // they hold the result by the time ShowDialog returns.
                    succ = ret;
                    msg = obj as string;
                }));
            });
            waitForm.ShowDialog();

            // On failure msg holds the text from whichever step reported false. Nothing is written
            // to disk in that case.
            if (!succ) {
                Util.ShowErrorMessage("查询失败: "+ msg, "错误", MessageBoxIcon.Error);
                return;
            }

            // File.CreateText replaces any earlier card_version.txt in the working directory.
            string curDir = System.Environment.CurrentDirectory + "\\card_version.txt";
            try {
                using (StreamWriter writer = File.CreateText(curDir)) {
                    writer.WriteLine(result);
                }
            }
            catch (Exception exp){
                Console.WriteLine(">>>> Exception: {0}", exp.Message);
                Util.ShowErrorMessage("保存结果失败", "错误", MessageBoxIcon.Error);
                // If saving fails, the query result is still shown so it is not lost.
                Util.ShowInfoMessage(result, "提示", MessageBoxIcon.Information);
                return;
            }

            // The question gives the full path, so the user can find the file even if they decline
            // to open it.
            string qstr = string.Format("结果已保存到'{0}'，是否打开", curDir);
            if (Util.ShowQuestionMessage(qstr, "提示", MessageBoxIcon.Question)) {
                try {
                    System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
                    startInfo.FileName = "notepad.exe";
                    startInfo.Arguments = curDir;
                    // With UseShellExecute false, notepad.exe is started directly and the path is
                    // passed as its argument.
                    startInfo.UseShellExecute = false;
                    System.Diagnostics.Process.Start(startInfo);
                }
                catch (Exception exp) {
                    // A failed launch is only written to the console, and the user sees no
                    // message.
                    Console.WriteLine(">>>> Exception: {0}", exp.Message);
                }
            }
        }

        /// <summary>
        /// Builds a text report of one line per card, grouped under a heading for each port that
        /// has cards. Ports and cards are numbered from 1. For example, CardNumByPort {2, 0, 1}
        /// gives "网口1" with cards 1 and 2, no heading for the second port, and "网口3" with card 1.
        /// The cards are read one after another, each waiting for its own reply before the next is
        /// read.
        /// </summary>
        private void QueryVcsVersion(Callback cb, out string result)
        {
            result = "";
            for (int port = 0; port < sendcard.VcsInfo.CardNumByPort.Count; port++)
            {
                int cardNum = sendcard.VcsInfo.CardNumByPort[port];
                // Ports with no cards get no heading at all.
                if (cardNum <= 0) continue;

                result += String.Format("网口{0}\r\n", port + 1);

                for (int card = 0; card < cardNum; card++) {
                    bool pending = true;
                    bool succ = false;

                    // A new 16-byte buffer is used for each card, so a failed read never shows an
                    // earlier card's bytes. ReadVcsReg is handed register 14 and this buffer.
                    byte[] buffer = new byte[16];
                    // The callback writes the loop's own locals through the closure. They are
                    // fresh for each card, so a late callback cannot mark a later card as done.
                    sendcard.ReadVcsReg(port, card, 14, buffer, (ret, obj) => {
                        succ = ret;
                        pending = false;
                    }, 1000);
                    // This loop blocks until the ReadVcsReg callback clears pending, so that
                    // callback has to run on every outcome, timeout included. The 1000 goes to
                    // ReadVcsReg; the loop has no timeout of its own.
                    while (pending) {
                        Thread.Sleep(1);
                    }

                    var desc = "查询失败";
                    if (succ) {
                        // The 16 bytes are two 8-byte halves: CPU0 uses bytes 0-7 and CPU1 uses
                        // bytes 8-15, and bytes 4-5 and 12-13 are not shown. Bytes 12 34 56 78 ??
                        // ?? 03 0a print as "1234.56.78 v3.0a", because {4:x} has no width.
                        desc = String.Format("CPU0 - {0:x2}{1:x2}.{2:x2}.{3:x2} v{4:x}.{5:x2}, ",
                            buffer[0], buffer[1], buffer[2], buffer[3], buffer[6], buffer[7]);
                        desc += String.Format("CPU1 - {0:x2}{1:x2}.{2:x2}.{3:x2} v{4:x}.{5:x2}",
                            buffer[8], buffer[9], buffer[10], buffer[11], buffer[14], buffer[15]);
                    }
                    // A typical line is "  接收卡1: CPU0 - …, CPU1 - …", with two leading spaces and
                    // the card index counted from 1.
                    result += String.Format("  接收卡{0}: {1}\r\n", card + 1, desc);
                }
            }
            // This always reports success. A card that fails shows up as "查询失败" in the text, not
            // as a task error.
            cb(true, result);
        }

        /// <summary>
        /// Releases the designer's component container, if one was created, before the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout with buttons of 184×82 in a grid. CPU0 and CPU1 sit in the top row, font
        /// and reset in the middle row, and the version query alone on the left of the bottom row.
        /// The red warning label sits below them in a 488×385 client area.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnUpgradeCPU0 = new DevExpress.XtraEditors.SimpleButton();
            this.btnUpgradeCPU1 = new DevExpress.XtraEditors.SimpleButton();
            this.lblWarning = new DevExpress.XtraEditors.LabelControl();
            this.btnFont = new DevExpress.XtraEditors.SimpleButton();
            this.btnReset = new DevExpress.XtraEditors.SimpleButton();
            this.btnQueryVcsVersion = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // btnUpgradeCPU0
            // 
            this.btnUpgradeCPU0.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnUpgradeCPU0.Appearance.Options.UseFont = true;
            this.btnUpgradeCPU0.Location = new System.Drawing.Point(45, 36);
            this.btnUpgradeCPU0.Name = "btnUpgradeCPU0";
            this.btnUpgradeCPU0.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnUpgradeCPU0.Size = new System.Drawing.Size(184, 82);
            this.btnUpgradeCPU0.TabIndex = 1;
            this.btnUpgradeCPU0.Text = "升级CPU0";
            this.btnUpgradeCPU0.Click += new System.EventHandler(this.btnUpgradeCPU0_Click);
            // 
            // btnUpgradeCPU1
            // 
            this.btnUpgradeCPU1.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnUpgradeCPU1.Appearance.Options.UseFont = true;
            this.btnUpgradeCPU1.Location = new System.Drawing.Point(265, 36);
            this.btnUpgradeCPU1.Name = "btnUpgradeCPU1";
            this.btnUpgradeCPU1.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnUpgradeCPU1.Size = new System.Drawing.Size(184, 82);
            this.btnUpgradeCPU1.TabIndex = 2;
            this.btnUpgradeCPU1.Text = "升级CPU1";
            this.btnUpgradeCPU1.Click += new System.EventHandler(this.btnUpgradeCPU1_Click);
            // 
            // lblWarning
            // 
            this.lblWarning.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.lblWarning.Appearance.ForeColor = System.Drawing.Color.Red;
            this.lblWarning.Location = new System.Drawing.Point(115, 354);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new System.Drawing.Size(272, 19);
            this.lblWarning.TabIndex = 1;
            this.lblWarning.Text = "警告：非专业人员请勿进行本操作！";
            // 
            // btnFont
            // 
            this.btnFont.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnFont.Appearance.Options.UseFont = true;
            this.btnFont.Location = new System.Drawing.Point(45, 140);
            this.btnFont.Name = "btnFont";
            this.btnFont.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnFont.Size = new System.Drawing.Size(184, 82);
            this.btnFont.TabIndex = 3;
            this.btnFont.Text = "烧写字库";
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // btnReset
            // 
            this.btnReset.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnReset.Appearance.Options.UseFont = true;
            this.btnReset.Location = new System.Drawing.Point(265, 140);
            this.btnReset.Name = "btnReset";
            this.btnReset.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnReset.Size = new System.Drawing.Size(184, 82);
            this.btnReset.TabIndex = 4;
            this.btnReset.Text = "复位接收卡";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnQueryVcsVersion
            // 
            this.btnQueryVcsVersion.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnQueryVcsVersion.Appearance.Options.UseFont = true;
            this.btnQueryVcsVersion.Location = new System.Drawing.Point(45, 246);
            this.btnQueryVcsVersion.Name = "btnQueryVcsVersion";
            this.btnQueryVcsVersion.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnQueryVcsVersion.Size = new System.Drawing.Size(184, 82);
            this.btnQueryVcsVersion.TabIndex = 4;
            this.btnQueryVcsVersion.Text = "查询接收卡版本";
            this.btnQueryVcsVersion.Click += new System.EventHandler(this.btnQueryVcsVersion_Click);
            // 
            // UpgradeVcsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(488, 385);
            this.Controls.Add(this.lblWarning);
            this.Controls.Add(this.btnUpgradeCPU1);
            this.Controls.Add(this.btnQueryVcsVersion);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnFont);
            this.Controls.Add(this.btnUpgradeCPU0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpgradeVcsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "升级接收卡程序";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// This dialog imports a configuration file that must be exactly Constants.ConfigMaxSize bytes.
    /// It writes the file to flash at Constants.ConfigAddr, showing erase progress first and then
    /// write progress. While a write is running, the same button cancels it.
    /// </summary>
    public class ImportConfigForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Always Constants.ConfigAddr, set in the constructor. WriteData uses this as its target
        /// address.
        /// </summary>
        private int address;
        /// <summary>
        /// Taken from the file size when the write starts, and used as the size of dataBuf.
        /// </summary>
        private int length;
        /// <summary>
        /// Stays "" until the picker accepts a file that passes ValidateFile. A rejected file
        /// leaves the previous choice in place.
        /// </summary>
        private string filename;
        /// <summary>
        /// This is true from the WriteData call until WriteOver. While it is set, btnWrite acts as
        /// Cancel.
        /// </summary>
        private bool writing;

        private Renriria.UsbUtil.PipeServer pipe;
        /// <summary>
        /// One controller lives as long as the form. Its four events are subscribed once, so
        /// repeated imports reuse the same handlers.
        /// </summary>
        private FlashController flash;
        /// <summary>
        /// A new array is allocated for each import and then handed to WriteData.
        /// </summary>
        private byte[] dataBuf;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.ButtonEdit tbFile;
        private DevExpress.XtraEditors.LabelControl lblFile;
        private DevExpress.XtraEditors.SimpleButton btnWrite;
        private DevExpress.XtraEditors.ProgressBarControl pbProgress;

        /// <summary>
        /// The handlers must be attached here, before any WriteData call. Each one uses BeginInvoke
        /// so that it changes controls on the form's thread, whichever thread raises the event.
        /// </summary>
        public ImportConfigForm(Renriria.UsbUtil.PipeServer pipeServer)
        {
            InitializeComponent();

            pipe = pipeServer;
            address = Constants.ConfigAddr;
            filename = "";
            writing = false;

            flash = new FlashController(pipe);
            flash.EraseProgress += new Action<int, int>((total, progress) => {
                BeginInvoke(new Action(() => {
                    // Integer percent: total 256 with progress 64 gives 25. total must be nonzero,
                    // and progress * 100 stays within int only up to about 21 million.
                    int p = progress * 100 / total;
                    pbProgress.Position = p;
                }));
            });
            // Same percent calculation as for the erase phase, but shown under the write-phase
            // label.
            flash.WriteProgress += new Action<int, int>((total, progress) => {
                BeginInvoke(new Action(() => {
                    int p = progress * 100 / total;
                    pbProgress.Position = p;
                }));
            });
            flash.EraseOver += new Action<OperationResult>((r) => {
                BeginInvoke(new Action(() => {
                    // Erase is done, so the bar restarts at 0 and the label switches to the write
                    // phase.
                    pbProgress.Position = 0;
                    pbProgress.Properties.DisplayFormat.FormatString = "写入{0}%";
                }));
            });
            // This is the only place that clears writing and restores the button text, so the
            // button stays in Cancel mode until this event arrives.
            flash.WriteOver += new Action<OperationResult>((r) => {
                BeginInvoke(new Action(() => {
                    // The busy state is cleared before any message, whatever the outcome. Results
                    // other than Success, Error and Timeout show nothing.
                    writing = false;
                    btnWrite.Text = "导入";
                    if (r == OperationResult.Success) {
                        Util.ShowInfoMessage("写入数据成功", "提示", MessageBoxIcon.Information);
                        return;
                    }
                    else if (r == OperationResult.Error) {
                        Util.ShowErrorMessage("通信错误", "错误", MessageBoxIcon.Error);
                        return;
                    }
                    else if (r == OperationResult.Timeout) {
                        Util.ShowErrorMessage("超时", "错误", MessageBoxIcon.Error);
                    }
                }));
            });
        }

        /// <summary>
        /// tbFile is read-only, so this button is the only way to set filename. Cancelling the
        /// dialog or failing validation leaves both the text box and filename unchanged.
        /// </summary>
        private void tbFile_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "数据文件(*.bin)|*.bin";
            openFileDialog.FilterIndex = 0;
            openFileDialog.RestoreDirectory = true;
            if (openFileDialog.ShowDialog() != DialogResult.OK) {
                return;
            }

            if (!ValidateFile(openFileDialog.FileName)) return;

            tbFile.Text = openFileDialog.FileName;
            filename = openFileDialog.FileName;
        }

        /// <summary>
        /// Shows its own error message for each rejection. Callers only test the result, and it
        /// returns true just for a readable file of exactly Constants.ConfigMaxSize bytes.
        /// </summary>
        private bool ValidateFile(string file)
        {
            // filename starts as "", so pressing Import before choosing a file ends up here.
            if (file.Length <= 0) {
                Util.ShowErrorMessage("文件不能为空", "错误", MessageBoxIcon.Error);
                return false;
            }

            int fileLen;
            try {
                fileLen = (int)new FileInfo(file).Length;
                // The whole file is read once to confirm it can be opened and read. The bytes are
                // thrown away, and only the length is checked.
                byte[] content = new byte[fileLen];
                using (BinaryReader reader = new BinaryReader(File.Open(file, FileMode.Open, FileAccess.Read))) {
                    int n = reader.Read(content, 0, fileLen);
                }
            }
            catch (Exception exp) {
                Util.ShowErrorMessage("读取配置文件失败", "错误", MessageBoxIcon.Error);
                Console.WriteLine(">>>> {0}", exp.Message);
                return false;
            }

            // The size must match exactly; a shorter file is rejected too.
            if (fileLen != Constants.ConfigMaxSize) {
                Util.ShowErrorMessage("文件大小不正确", "错误", MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            // Cancel only forwards the request. The writing flag and the button text stay as they
            // are until WriteOver arrives.
            if (writing) {
                flash.Cancel();
                return;
            }

            // The check runs again because the file may have changed or been removed since it was
            // chosen.
            if (!ValidateFile(filename)) return;

            // Declining here leaves everything untouched: no buffer is read and no flash call is
            // made.
            if (!Util.ShowQuestionMessage("导入设置将覆盖设备中的数据，确认继续？", "提示", MessageBoxIcon.Question)) return;

            // After validation this equals Constants.ConfigMaxSize, unless the file changed
            // between the check and this read.
            length = (int)new FileInfo(filename).Length;
            dataBuf = new byte[length];
            using (BinaryReader reader = new BinaryReader(File.Open(filename, FileMode.Open, FileAccess.Read))) {
                // The data passed to flash is read here, separately from the read done by
                // ValidateFile.
                int n = reader.Read(dataBuf, 0, length);
            }

            writing = true;
            btnWrite.Text = "取消";
            // The label starts in the erase phase. EraseOver switches it to the write phase.
            pbProgress.Position = 0; pbProgress.Properties.DisplayFormat.FormatString = "擦除{0}%";
            // Progress and completion come back through the flash events that were wired up in the
            // constructor.
            flash.WriteData(address, dataBuf, false);
        }

        /// <summary>
        /// Releases the designer's component container, if one was created, before the base form is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The progress bar uses a custom format that shows its percent in the "写入{0}%" pattern by
        /// default. btnWrite_Click and EraseOver swap that pattern between the erase and write
        /// phases.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbFile = new DevExpress.XtraEditors.ButtonEdit();
            this.lblFile = new DevExpress.XtraEditors.LabelControl();
            this.btnWrite = new DevExpress.XtraEditors.SimpleButton();
            this.pbProgress = new DevExpress.XtraEditors.ProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.tbFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbProgress.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tbFile
            // 
            this.tbFile.Location = new System.Drawing.Point(143, 25);
            this.tbFile.Name = "tbFile";
            this.tbFile.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.tbFile.Properties.Appearance.Options.UseFont = true;
            this.tbFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tbFile.Properties.ReadOnly = true;
            this.tbFile.Size = new System.Drawing.Size(268, 26);
            this.tbFile.TabIndex = 5;
            this.tbFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.tbFile_ButtonClick);
            // 
            // lblFile
            // 
            this.lblFile.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblFile.Location = new System.Drawing.Point(35, 28);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(112, 19);
            this.lblFile.TabIndex = 4;
            this.lblFile.Text = "选择配置文件：";
            // 
            // btnWrite
            // 
            this.btnWrite.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnWrite.Appearance.Options.UseFont = true;
            this.btnWrite.Location = new System.Drawing.Point(342, 69);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(69, 28);
            this.btnWrite.TabIndex = 7;
            this.btnWrite.Text = "导入";
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // pbProgress
            // 
            this.pbProgress.Location = new System.Drawing.Point(35, 69);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.pbProgress.Properties.DisplayFormat.FormatString = "写入{0}%";
            this.pbProgress.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.pbProgress.Properties.ShowTitle = true;
            this.pbProgress.Size = new System.Drawing.Size(290, 28);
            this.pbProgress.TabIndex = 6;
            // 
            // ImportConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(443, 120);
            this.Controls.Add(this.btnWrite);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.tbFile);
            this.Controls.Add(this.lblFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportConfigForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "导入配置";
            ((System.ComponentModel.ISupportInitialize)(this.tbFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbProgress.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
