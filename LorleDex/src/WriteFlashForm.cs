/*
 * Lets the user pick a file, a flash address and a length, then hands that many bytes of the file
 * to a FlashController, which erases and writes them while one progress bar tracks both phases.
 * Picking a file fills the length box with the file's size. Pressing the button validates address,
 * length and file in that order, reads the data into dataBuf and starts WriteData. The
 * controller's events come back through Util.PostToUi: EraseOver switches the bar's caption from
 * erase to write, and WriteOver clears the writing flag and reports the result. While a write
 * runs, the same button cancels it.
 */
using System;
using System.Globalization;
using System.IO;
using Renriria.UsbUtil;

using DevExpress.XtraEditors;

namespace LorleDex
{
    public class WriteFlashForm : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraEditors.LabelControl lblAddress;
        private DevExpress.XtraEditors.TextEdit tbAddress;
        private DevExpress.XtraEditors.LabelControl lblFile;
        private DevExpress.XtraEditors.ButtonEdit tbFile;
        private DevExpress.XtraEditors.ProgressBarControl pbProgress;
        private DevExpress.XtraEditors.SimpleButton btnWrite;
        private DevExpress.XtraEditors.LabelControl lblLength;
        private DevExpress.XtraEditors.TextEdit tbLength;

        /// <summary>
        /// Set by ValidateAddress, ValidateLength and ValidateFile just before a write starts.
        /// </summary>
        private int address;
        private int length;
        private string filename;
        /// <summary>
        /// Decides whether btnWrite starts a write or cancels the running one.
        /// </summary>
        private bool writing;
        private PipeServer pipe;
        private FlashController flash;
        private byte[] dataBuf;

        private System.ComponentModel.IContainer components;

        public WriteFlashForm(PipeServer pipeServer)
        {
            InitializeComponent();

            pipe = pipeServer;
            address = 0;
            filename = "";
            writing = false;

            flash = new FlashController(pipe);
            flash.EraseProgress += (m, n) => Util.PostToUi(this, new Action(() =>
            {
                // Both phases map progress n of m onto 0 to 100; with m = 200 and n = 50 the bar
                // shows 25.
                int percent = n * 100 / m;
                pbProgress.Position = percent;
            }));
            flash.WriteProgress += (m, n) => Util.PostToUi(this, new Action(() =>
            {
                int percent = n * 100 / m;
                pbProgress.Position = percent;
            }));
            flash.EraseOver += (r) => Util.PostToUi(this, new Action(() =>
            {
                pbProgress.Position = 0;
                pbProgress.Properties.DisplayFormat.FormatString = "写入{0}%";
            }));
            flash.WriteOver += (r) => Util.PostToUi(this, new Action(() =>
            {
                // The flag and button text are reset before any message box, so the button starts
                // a new write again whatever the outcome.
                writing = false;
                btnWrite.Text = "确定";
                // Only Success, Error and Timeout show a message; any other result just restores
                // the button.
                if (r == OperationResult.Success)
                {
                    WriteDone();
                }
                else if (r == OperationResult.Error)
                {
                    Util.ShowErrorMessage("通信错误", "错误", System.Windows.Forms.MessageBoxIcon.Error);
                }
                else if (r == OperationResult.Timeout)
                {
                    Util.ShowErrorMessage("超时", "错误", System.Windows.Forms.MessageBoxIcon.Error);
                }
            }));
            // A write still running when the dialog closes is cancelled, since its results have no
            // form left to show on.
            FormClosed += (o, e) => { if (writing) flash.Cancel(); };
        }

        /// <summary>
        /// tbFile is read-only, so this picker is the only way to set the path. The length box gets
        /// the exact byte count, which ValidateLength then accepts unless the file is empty or 32
        /// MiB or larger.
        /// </summary>
        private void tbFile_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
            dlg.Filter = "数据文件(*.bin)|*.bin";
            dlg.FilterIndex = 0;
            dlg.RestoreDirectory = true;
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            tbFile.Text = dlg.FileName;
            long v = new System.IO.FileInfo(dlg.FileName).Length;
            tbLength.Text = v.ToString();
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            // A click during a write only requests cancellation; state is restored when WriteOver
            // arrives.
            if (writing)
            {
                flash.Cancel();
                return;
            }
            if (!ValidateAddress())
            {
                return;
            }
            if (!ValidateLength())
            {
                return;
            }
            if (!ValidateFile())
            {
                return;
            }
            // The buffer is sized by the validated length, not the file size, and any part that
            // Read leaves unfilled stays zero.
            dataBuf = new byte[length];
            using (BinaryReader reader = new BinaryReader(File.Open(filename, FileMode.Open, FileAccess.Read)))
            {
                reader.Read(dataBuf, 0, length);
            }
            writing = true;
            btnWrite.Text = "取消";
            pbProgress.Position = 0;
            // Each write starts in the erase phase; EraseOver later switches the caption to the
            // write phase.
            pbProgress.Properties.DisplayFormat.FormatString = "擦除{0}%";
            flash.WriteData(address, dataBuf, false);
        }

        private bool ValidateAddress()
        {
            // Accepts hex with or without a 0x prefix, in any case; "1000" and "0X1000" both parse
            // to 4096.
            string addrStr = tbAddress.Text.ToLower().Trim();
            if (addrStr.Length >= 2 && addrStr.Substring(0, 2) == "0x")
            {
                addrStr = addrStr.Substring(2);
            }
            if (!int.TryParse(addrStr, NumberStyles.HexNumber, null, out address))
            {
                Util.ShowErrorMessage("地址格式错误", "错误", System.Windows.Forms.MessageBoxIcon.Error);
                tbAddress.Focus();
                tbAddress.SelectAll();
                return false;
            }
            // Echoes the parsed value back as six lowercase hex digits, so 4096 shows as 0x001000.
            tbAddress.Text = string.Format("0x{0:x6}", address);
            return true;
        }

        private bool ValidateLength()
        {
            string lengthStr = tbLength.Text.ToLower().Trim();
            if (lengthStr.Length <= 0)
            {
                Util.ShowErrorMessage("长度格式错误", "错误", System.Windows.Forms.MessageBoxIcon.Error);
                tbLength.Focus();
                tbLength.SelectAll();
                return false;
            }
            // A trailing k or m multiplies by 1024 or 1048576; "4k" gives 4096 and "2m" gives
            // 2097152.
            string lastChar = lengthStr.Substring(lengthStr.Length - 1);
            int times = 1;
            if (lastChar == "k")
            {
                times = 1024;
                lengthStr = lengthStr.Substring(0, lengthStr.Length - 1);
            }
            else if (lastChar == "m")
            {
                times = 1048576;
                lengthStr = lengthStr.Substring(0, lengthStr.Length - 1);
            }
            int len;
            if (!int.TryParse(lengthStr, out len))
            {
                Util.ShowErrorMessage("长度格式错误", "错误", System.Windows.Forms.MessageBoxIcon.Error);
                tbLength.Focus();
                tbLength.SelectAll();
                return false;
            }
            length = len * times;
            // The upper limit 0x2000000 is 32 MiB, so "31m" passes but "32m" is rejected.
            if (length <= 0 || length >= 0x2000000)
            {
                Util.ShowErrorMessage("长度错误", "错误", System.Windows.Forms.MessageBoxIcon.Error);
                tbLength.Focus();
                tbLength.SelectAll();
                return false;
            }
            return true;
        }

        private bool ValidateFile()
        {
            string fileStr = tbFile.Text.Trim();
            if (fileStr.Length <= 0)
            {
                Util.ShowErrorMessage("文件不能为空", "错误", System.Windows.Forms.MessageBoxIcon.Error);
                tbFile.Focus();
                tbFile.SelectAll();
                return false;
            }
            // Only checks that a path is present; an unreadable path makes File.Open throw in
            // btnWrite_Click.
            filename = fileStr;
            return true;
        }

        private void WriteDone()
        {
            Util.ShowInfoMessage("写入数据成功", "提示", System.Windows.Forms.MessageBoxIcon.Information);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the controls. The defaults "0x000000" and "1k" already pass the validators. The
        /// bar starts with the write caption, which btnWrite_Click swaps to the erase caption when
        /// a write begins.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblAddress = new DevExpress.XtraEditors.LabelControl();
            this.tbAddress = new DevExpress.XtraEditors.TextEdit();
            this.lblFile = new DevExpress.XtraEditors.LabelControl();
            this.tbFile = new DevExpress.XtraEditors.ButtonEdit();
            this.pbProgress = new DevExpress.XtraEditors.ProgressBarControl();
            this.btnWrite = new DevExpress.XtraEditors.SimpleButton();
            this.lblLength = new DevExpress.XtraEditors.LabelControl();
            this.tbLength = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbProgress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbLength.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAddress
            // 
            this.lblAddress.Location = new System.Drawing.Point(12, 12);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(24, 14);
            this.lblAddress.TabIndex = 0;
            this.lblAddress.Text = "地址";
            // 
            // tbAddress
            // 
            this.tbAddress.EditValue = "0x000000";
            this.tbAddress.Location = new System.Drawing.Point(42, 11);
            this.tbAddress.Name = "tbAddress";
            this.tbAddress.Size = new System.Drawing.Size(68, 20);
            this.tbAddress.TabIndex = 1;
            // 
            // lblFile
            // 
            this.lblFile.Location = new System.Drawing.Point(233, 12);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(24, 14);
            this.lblFile.TabIndex = 0;
            this.lblFile.Text = "文件";
            // 
            // tbFile
            // 
            this.tbFile.Location = new System.Drawing.Point(263, 9);
            this.tbFile.Name = "tbFile";
            this.tbFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tbFile.Properties.ReadOnly = true;
            this.tbFile.Size = new System.Drawing.Size(81, 20);
            this.tbFile.TabIndex = 3;
            this.tbFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.tbFile_ButtonClick);
            // 
            // pbProgress
            // 
            this.pbProgress.Location = new System.Drawing.Point(12, 46);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Properties.DisplayFormat.FormatString = "写入{0}%";
            this.pbProgress.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.pbProgress.Properties.ShowTitle = true;
            this.pbProgress.Size = new System.Drawing.Size(285, 18);
            this.pbProgress.TabIndex = 3;
            // 
            // btnWrite
            // 
            this.btnWrite.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.btnWrite.Appearance.Options.UseFont = true;
            this.btnWrite.Location = new System.Drawing.Point(303, 47);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new System.Drawing.Size(41, 17);
            this.btnWrite.TabIndex = 4;
            this.btnWrite.Text = "确定";
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // lblLength
            // 
            this.lblLength.Location = new System.Drawing.Point(122, 12);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(24, 14);
            this.lblLength.TabIndex = 0;
            this.lblLength.Text = "长度";
            // 
            // tbLength
            // 
            this.tbLength.EditValue = "1k";
            this.tbLength.Location = new System.Drawing.Point(152, 9);
            this.tbLength.Name = "tbLength";
            this.tbLength.Size = new System.Drawing.Size(68, 20);
            this.tbLength.TabIndex = 2;
            // 
            // WriteFlashForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(361, 78);
            this.Controls.Add(this.btnWrite);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.tbFile);
            this.Controls.Add(this.tbLength);
            this.Controls.Add(this.tbAddress);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.lblLength);
            this.Controls.Add(this.lblAddress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WriteFlashForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "写FLASH";
            ((System.ComponentModel.ISupportInitialize)(this.tbAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbProgress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbLength.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
