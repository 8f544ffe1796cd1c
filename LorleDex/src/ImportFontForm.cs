/*
 * Lets the user pick a font library .bin file, checks it, and writes it to device flash through a
 * FlashController built on the shared pipe. The write button starts the job and, while the writing
 * flag is set, cancels it instead. FlashController reports erase progress, the end of erasing,
 * write progress and the final result through events. Each handler queues its work onto the UI
 * thread with BeginInvoke before it touches the progress bar, the button or the flag.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using Renriria.UsbUtil;
using DevExpress.XtraEditors;

namespace LorleDex
{
    public partial class ImportFontForm : XtraForm
    {
        private int address;
        private int length;
        private string filename;
        /// <summary>
        /// True from the start of a write until WriteOver arrives, and decides whether the button
        /// starts a write or cancels one.
        /// </summary>
        private bool writing;

        private PipeServer pipe;
        private FlashController flash;

        private byte[] dataBuf;


        public ImportFontForm(PipeServer pipeServer)
        {
            InitializeComponent();
            pipe = pipeServer;

            address = Constants.FontAddr;
            filename = "";
            writing = false;

            flash = new FlashController(pipe);
            flash.EraseProgress += (m, n) =>
            {
                this.BeginInvoke(new Action(() =>
                {
                    // Integer percentage of done over total, e.g. 50 of 200 gives 25.
                    var p = n * 100 / m;
                    this.pbProgress.Position = p;
                }));
            };
            flash.WriteProgress += (m, n) =>
            {
                this.BeginInvoke(new Action(() =>
                {
                    var p = n * 100 / m;
                    this.pbProgress.Position = p;
                }));
            };
            flash.EraseOver += r =>
            {
                this.BeginInvoke(new Action(() =>
                {
                    // Erasing has finished, so the bar restarts at zero and takes back the write
                    // label that btnWrite_Click swapped for the erase label.
                    this.pbProgress.Position = 0;
                    this.pbProgress.Properties.DisplayFormat.FormatString = "写入{0}%";
                }));
            };
            flash.WriteOver += r =>
            {
                this.BeginInvoke(new Action(() =>
                {
                    writing = false;
                    this.btnWrite.Text = "导入";
                    // Results other than these three leave the form idle with no message.
                    if (r == OperationResult.Success)
                        Util.ShowInfoMessage("写入数据成功", "提示", MessageBoxIcon.Information);
                    else if (r == OperationResult.Error)
                        Util.ShowErrorMessage("通信错误", "错误", MessageBoxIcon.Error);
                    else if (r == OperationResult.Timeout)
                        Util.ShowErrorMessage("超时", "错误", MessageBoxIcon.Error);
                }));
            };

            // A font.bin in the working directory is preselected without checking it, and is
            // validated only when the write starts.
            var path = Environment.CurrentDirectory + "\\font.bin";
            if (File.Exists(path))
            {
                this.tbFile.Text = path;
                filename = path;
            }
        }

        private void tbFile_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            var dialog = new OpenFileDialog();
            dialog.Filter = "数据文件(*.bin)|*.bin";
            dialog.FilterIndex = 0;
            dialog.RestoreDirectory = true;
            if (File.Exists(this.tbFile.Text))
            {
                dialog.InitialDirectory = Path.GetDirectoryName(this.tbFile.Text);
                dialog.FileName = Path.GetFileName(this.tbFile.Text);
            }
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return;

            // A file that fails validation is rejected, so the previous choice stays in place.
            if (!ValidateFile(dialog.FileName))
                return;

            this.tbFile.Text = dialog.FileName;
            filename = dialog.FileName;
        }

        /// <summary>
        /// Shows an error and returns false for an empty path, an unreadable file, a file over
        /// Constants.FontMaxSize bytes, or one whose first two bytes are not 0xAA then 0x21. The
        /// length check comes before indexing, so a file of fewer than two bytes is refused instead
        /// of throwing.
        /// </summary>
        private bool ValidateFile(string file)
        {
            if (file.Length <= 0)
            {
                Util.ShowErrorMessage("文件不能为空", "错误", MessageBoxIcon.Error);
                return false;
            }

            int length;
            byte[] typeData;
            try
            {
                length = (int)(new System.IO.FileInfo(file).Length);
                typeData = new byte[length]; //声明存放字库文件数据的数组
                using (BinaryReader binRead = new BinaryReader(System.IO.File.Open(file, FileMode.Open, FileAccess.Read)))
                {
                    binRead.Read(typeData, 0, length);
                }
            }
            catch (Exception ex)
            {
                Util.ShowErrorMessage("读取字库文件失败", "错误", MessageBoxIcon.Error);
                Console.WriteLine(">>>> {0}", ex.Message);
                return false;
            }

            if (length > Constants.FontMaxSize)
            {
                Util.ShowErrorMessage("字库文件太大", "错误", MessageBoxIcon.Error);
                return false;
            }

            //判断文件头是否AA21
            if (length < 2 || typeData[0] != 0xAA || typeData[1] != 0x21)
            {
                Util.ShowErrorMessage("字库文件格式错误", "错误", MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            // A second click while writing asks the controller to cancel. The flag and label are
            // reset only by WriteOver.
            if (writing)
            {
                //取消
                flash.Cancel();
                return;
            }

            //验证字库文件合法性
            if (!ValidateFile(filename))
                return;

            //开始擦除 和 写入 字库
            length = (int)(new System.IO.FileInfo(filename).Length);
            // Validation reads the file into a local buffer that it then discards, so the bytes
            // are read again here into dataBuf for the write.
            dataBuf = new byte[length];
            using (BinaryReader reader = new BinaryReader(System.IO.File.Open(filename, FileMode.Open, FileAccess.Read)))
            {
                reader.Read(dataBuf, 0, length);
            }

            // State and labels change before WriteData, so the first erase events find the bar at
            // zero under the erase label.
            writing = true;
            this.btnWrite.Text = "取消";
            this.pbProgress.Position = 0;
            this.pbProgress.Properties.DisplayFormat.FormatString = "擦除{0}%";
            flash.WriteData(address, dataBuf, false);
        }
    }
}
