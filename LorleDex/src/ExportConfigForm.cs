/*
 * A dialog that copies the device's configuration area from flash into a file over the given pipe.
 * tbFile_ButtonClick sets the target path, and btnRead_Click allocates dataBuf and starts
 * FlashController.ReadData. The controller's ReadProgress and ReadOver events are passed to the UI
 * thread with BeginInvoke before they touch any control. ReadOver calls SaveFile on success, and
 * the reading flag set by the click handler and cleared by that callback switches the button
 * between start and cancel.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace LorleDex
{
    /// <summary>
    /// The reverse of ImportConfigForm: reads the Constants.ConfigMaxSize bytes of configuration at
    /// Constants.ConfigAddr from flash and saves them to the chosen .bin file, so that file can be
    /// imported again as it is. While a read is running, the same button cancels it.
    /// </summary>
    public class ExportConfigForm : DevExpress.XtraEditors.XtraForm
    {
        private int address;
        private int length;
        private string filename;
        /// <summary>
        /// This is true from the ReadData call until ReadOver. While it is set, btnRead acts as
        /// Cancel.
        /// </summary>
        private bool reading;

        private Renriria.UsbUtil.PipeServer pipe;
        private FlashController flash;
        private byte[] dataBuf;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.ButtonEdit tbFile;
        private DevExpress.XtraEditors.LabelControl lblFile;
        private DevExpress.XtraEditors.SimpleButton btnRead;
        private DevExpress.XtraEditors.ProgressBarControl pbProgress;

        public ExportConfigForm(Renriria.UsbUtil.PipeServer pipeServer)
        {
            InitializeComponent();

            pipe = pipeServer;
            address = Constants.ConfigAddr;
            length = Constants.ConfigMaxSize;
            filename = "";
            reading = false;

            flash = new FlashController(pipe);
            // The percentage is progress times 100 divided by total in integer maths, so it
            // truncates: total 4096 and progress 1024 give 25, and progress 1000 gives 24.
            flash.ReadProgress += new Action<int, int>((total, progress) => {
                BeginInvoke(new Action(() => {
                    pbProgress.Position = progress * 100 / total;
                }));
            });
            // Any result other than Success, Error or Timeout only restores the button and shows
            // no message.
            flash.ReadOver += new Action<OperationResult>((r) => {
                BeginInvoke(new Action(() => {
                    // The busy state is cleared before any message, whatever the outcome. The
                    // file is written only when the whole area was read.
                    reading = false;
                    // Restores the idle label that InitializeComponent sets.
                    btnRead.Text = "导出";
                    if (r == OperationResult.Success) {
                        SaveFile();
                    }
                    else if (r == OperationResult.Error) {
                        Util.ShowErrorMessage("通信错误", "错误", MessageBoxIcon.Error);
                    }
                    else if (r == OperationResult.Timeout) {
                        Util.ShowErrorMessage("超时", "错误", MessageBoxIcon.Error);
                    }
                }));
            });
        }

        private void tbFile_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "数据文件(*.bin)|*.bin";
            saveFileDialog.FilterIndex = 0;
            saveFileDialog.RestoreDirectory = true;
            // A cancelled dialog keeps the previously chosen path.
            if (saveFileDialog.ShowDialog() != DialogResult.OK) {
                return;
            }
            tbFile.Text = saveFileDialog.FileName;
            filename = saveFileDialog.FileName;
        }

        private void btnRead_Click(object sender, EventArgs e)
        {
            // Cancel only makes the request; reading stays true and the button keeps its cancel
            // label until ReadOver arrives.
            if (reading) {
                flash.Cancel();
                return;
            }
            // filename starts empty and is set only by the save dialog, so no read starts before a
            // file is chosen.
            if (filename.Length <= 0) {
                Util.ShowErrorMessage("文件不能为空", "错误", MessageBoxIcon.Error);
                return;
            }

            // A fresh buffer per read, so a cancelled or failed read never leaves part of an
            // earlier one behind.
            dataBuf = new byte[length];
            reading = true;
            btnRead.Text = "取消";
            pbProgress.Position = 0;
            // No byte count is passed, and dataBuf was sized to length just above; the controller
            // fills it in place before raising ReadOver.
            flash.ReadData(address, dataBuf);
        }

        private void SaveFile()
        {
            try {
                // WriteAllBytes creates the file or overwrites an existing one with exactly the
                // bytes read.
                File.WriteAllBytes(filename, dataBuf);
            }
            catch (Exception exp) {
                // On failure the error goes to the console and a message box, and the success
                // notice is skipped.
                Console.WriteLine(">>>> {0}", exp.Message);
                Util.ShowErrorMessage("保存配置文件失败", "错误", MessageBoxIcon.Error);
                return;
            }
            Util.ShowInfoMessage("数据已保存到" + filename, "提示", MessageBoxIcon.Information);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tbFile = new DevExpress.XtraEditors.ButtonEdit();
            this.lblFile = new DevExpress.XtraEditors.LabelControl();
            this.btnRead = new DevExpress.XtraEditors.SimpleButton();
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
            this.lblFile.Text = "保存配置文件：";
            // 
            // btnRead
            // 
            this.btnRead.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnRead.Appearance.Options.UseFont = true;
            this.btnRead.Location = new System.Drawing.Point(342, 69);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(69, 28);
            this.btnRead.TabIndex = 7;
            this.btnRead.Text = "导出";
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // pbProgress
            // 
            this.pbProgress.Location = new System.Drawing.Point(35, 69);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.pbProgress.Properties.DisplayFormat.FormatString = "读取{0}%";
            this.pbProgress.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.pbProgress.Properties.ShowTitle = true;
            this.pbProgress.Size = new System.Drawing.Size(290, 28);
            this.pbProgress.TabIndex = 6;
            // 
            // ExportConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(443, 120);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.tbFile);
            this.Controls.Add(this.lblFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportConfigForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "导出配置";
            ((System.ComponentModel.ISupportInitialize)(this.tbFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbProgress.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
