/*
 * Reads a block of device flash through a FlashController bound to the given PipeServer and saves
 * it as a .bin file. Clicking the button checks the address, then the length, then the file name,
 * each storing its parsed value in a field, then allocates dataBuf and starts ReadData. While a
 * read runs, the same button cancels it. Progress and completion arrive as events and are posted
 * to the UI thread. On completion the reading flag is cleared, and on success dataBuf is written
 * to the chosen file.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.IO;
using System.Globalization;
using Renriria.UsbUtil;

namespace LorleDex
{
    /// <summary>
    /// 读FLASH界面
    /// </summary>
    public partial class ReadFlashForm : XtraForm
    {
        #region 属性
        private PipeServer pipe;
        /// <summary>
        /// Created once in the constructor, so its event handlers are attached only once and serve
        /// every read this form starts.
        /// </summary>
        private FlashController flash;
        /// <summary>
        /// 地址
        /// </summary>
        private int address;
        /// <summary>
        /// 长度
        /// </summary>
        private int length;
        /// <summary>
        /// 文件名
        /// </summary>
        private string filename;
        /// <summary>
        /// 是否正在读
        /// </summary>
        private bool reading;
        /// <summary>
        /// 数据缓存
        /// </summary>
        private byte[] dataBuf;
        #endregion 属性

        #region 构造函数
        /// <summary>
        /// 读FLASH界面
        /// </summary>
        public ReadFlashForm(PipeServer pipeServer)
        {
            InitializeComponent();
            pipe = pipeServer;
            address = 0;
            filename = "";
            reading = false;
            flash = new FlashController(pipe);
            flash.ReadProgress += (m, n) =>
            {
                // The handler touches controls, so the update is posted to the form's UI thread,
                // while the form still has one.
                Util.PostToUi(this, new Action(() =>
                {
                    // m is the total and n the amount done; multiplying before dividing keeps
                    // integer precision, e.g. m=1024, n=256 gives 25.
                    int pos = n * 100 / m;
                    pbProgress.Position = pos;
                }));
            };
            flash.ReadOver += r =>
            {
                Util.PostToUi(this, new Action(() =>
                {
                    // Cleared before the result is examined, so the button returns to start mode
                    // whatever the outcome; results other than the three checked show no message.
                    reading = false;
                    btnRead.Text = "确定";
                    if (r == OperationResult.Success)
                    {
                        SaveFile();
                    }
                    else if (r == OperationResult.Error)
                    {
                        Util.ShowErrorMessage("通信错误", "错误", MessageBoxIcon.Hand);
                    }
                    else if (r == OperationResult.Timeout)
                    {
                        Util.ShowErrorMessage("超时", "错误", MessageBoxIcon.Hand);
                    }
                }));
            };
            // A read still running when the dialog closes is cancelled.
            FormClosed += (o, e) => { if (reading) flash.Cancel(); };
        }
        #endregion 构造函数

        #region 事件
        /// <summary>
        /// 选择文件
        /// </summary>
        private void tbFile_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "数据文件(*.bin)|*.bin";
            dlg.FilterIndex = 0;
            dlg.RestoreDirectory = true;
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            tbFile.Text = dlg.FileName;
        }
        /// <summary>
        /// 读FLASH
        /// </summary>
        private void btnRead_Click(object sender, EventArgs e)
        {
            // During a read the button acts as cancel; the ReadOver callback, not this handler,
            // resets the flag and button text.
            if (reading)
            {
                flash.Cancel();
                return;
            }
            // Stops at the first failing check, which has already shown an error and focused its
            // own box.
            if (!ValidateAddress()) return;
            if (!ValidateLength()) return;
            if (!ValidateFile()) return;
            // A fresh buffer sized to the validated length is made for each read; ReadData fills
            // it and SaveFile later writes all of it.
            dataBuf = new byte[length];
            reading = true;
            btnRead.Text = "取消";
            pbProgress.Position = 0;
            flash.ReadData(address, dataBuf);
        }
        #endregion 事件

        #region 函数
        /// <summary>
        /// 验证地址格式
        /// </summary>
        /// <returns></returns>
        private bool ValidateAddress()
        {
            string text = tbAddress.Text.ToLower().Trim();
            // HexNumber parsing does not accept a 0x prefix, so it is stripped first, e.g.
            // "0x1F00" becomes "1f00", which parses to 7936.
            if (text.Length >= 2 && text.Substring(0, 2) == "0x") text = text.Substring(2);
            if (!Int32.TryParse(text, NumberStyles.HexNumber, null, out address))
            {
                Util.ShowErrorMessage("地址格式错误", "错误", MessageBoxIcon.Hand);
                tbAddress.Focus();
                tbAddress.SelectAll();
                return false;
            }
            // Normalises the box to 0x plus at least six lowercase hex digits, e.g. 7936 becomes
            // "0x001f00".
            tbAddress.Text = string.Format("0x{0:x6}", address);
            return true;
        }
        /// <summary>
        /// 验证长度
        /// </summary>
        /// <returns></returns>
        private bool ValidateLength()
        {
            string text = tbLength.Text.ToLower().Trim();
            if (text.Length <= 0)
            {
                Util.ShowErrorMessage("长度格式错误", "错误", MessageBoxIcon.Hand);
                tbLength.Focus();
                tbLength.SelectAll();
                return false;
            }
            // A trailing k multiplies by 1024 and m by 1048576, e.g. "1k" gives 1024 and "2m"
            // gives 2097152; anything else is read as a plain byte count.
            string endc = text.Substring(text.Length - 1);
            int cmul = 1;
            if (endc == "k")
            {
                cmul = 1024;
                text = text.Substring(0, text.Length - 1);
            }
            else if (endc == "m")
            {
                cmul = 1024 * 1024;
                text = text.Substring(0, text.Length - 1);
            }
            int len;
            // Plain decimal parse, so a bare "k" leaves an empty string and is rejected here.
            if (!Int32.TryParse(text, out len))
            {
                Util.ShowErrorMessage("长度格式错误", "错误", MessageBoxIcon.Hand);
                tbLength.Focus();
                tbLength.SelectAll();
                return false;
            }
            length = len * cmul;
            // Accepts 1 byte up to one byte under 32 MiB, so "32m" is rejected.
            if (length <= 0 || length >= 32 * 1024 * 1024)
            {
                Util.ShowErrorMessage("长度错误", "错误", MessageBoxIcon.Hand);
                tbLength.Focus();
                tbLength.SelectAll();
                return false;
            }
            return true;
        }
        /// <summary>
        /// 验证文件名
        /// </summary>
        /// <returns></returns>
        private bool ValidateFile()
        {
            string text = tbFile.Text.Trim();
            if (text.Length <= 0)
            {
                Util.ShowErrorMessage("文件不能为空", "错误", MessageBoxIcon.Hand);
                tbFile.Focus();
                tbFile.SelectAll();
                return false;
            }
            filename = text;
            return true;
        }
        /// <summary>
        /// 保存文件
        /// </summary>
        private void SaveFile()
        {
            // FileMode.Create replaces any existing file at this path.
            using (BinaryWriter bw = new BinaryWriter(File.Open(filename, FileMode.Create)))
            {
                bw.Write(dataBuf);
            }
            Util.ShowInfoMessage("数据已保存到" + filename, "提示", MessageBoxIcon.Asterisk);
        }
        #endregion 函数
    }
}
