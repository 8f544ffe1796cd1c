/*
 * Picks a box-list file and writes its bytes to device flash at a fixed address, through a
 * FlashController on the given pipe. The file is checked when it is chosen and again before
 * writing. After the user confirms, the whole file is read into dataBuf and passed to WriteData.
 * Erase progress, then write progress and completion, come back through events that BeginInvoke
 * onto the form. The writing flag turns the import button into a cancel button until WriteOver
 * clears it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace LorleDex {
  public partial class ImportBoxListForm : DevExpress.XtraEditors.XtraForm {
    int address;
    int length;
    string filename;
    bool writing;
    Renriria.UsbUtil.PipeServer pipe;
    FlashController flash;
    byte[] dataBuf;
    public ImportBoxListForm(Renriria.UsbUtil.PipeServer pipeServer) {
      InitializeComponent();
      pipe = pipeServer;
      address = Constants.BoxListAddr;
      filename = "";
      writing = false;
      flash = new FlashController(pipe);
      // Progress is n steps out of m, scaled to a percentage; for example, 3 of 12 gives 25.
      flash.EraseProgress += (m,n) => {
        this.BeginInvoke((Action)delegate {
          int p = n * 100/m;
          pbProgress.Position = p;
        });
      };
      flash.WriteProgress += (m, n) => {
        this.BeginInvoke((Action)delegate {
          int p = n * 100 / m;
          pbProgress.Position = p;
        });
      };
      // When erasing finishes, the bar goes back to zero and its label returns to the write
      // format, so the write phase starts at 0%.
      flash.EraseOver += (r) => {
        this.BeginInvoke((Action)delegate {
          pbProgress.Position = 0;
          pbProgress.Properties.DisplayFormat.FormatString = "写入{0}%";
        });
      };
      flash.WriteOver += (r) => {
        this.BeginInvoke((Action)delegate {
          writing = false;
          btnWrite.Text = "导入";
          switch (r) {
            case OperationResult.Success:
              Util.ShowInfoMessage("写入数据成功", "提示", MessageBoxIcon.Information);
              break;
            case OperationResult.Error:
              Util.ShowErrorMessage("通信错误", "错误", MessageBoxIcon.Error);
              break;
            case OperationResult.Timeout:
              Util.ShowErrorMessage("超时", "错误", MessageBoxIcon.Error);
              break;
          }
        });
      };
    }

    private void tbFile_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
      OpenFileDialog dlg = new OpenFileDialog();
      dlg.Filter = "箱体文件列表(*.blst)|*.blst";
      dlg.FilterIndex = 0;
      dlg.RestoreDirectory = true;
      if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK) {
        return;
      }
      if(!ValidateFile(dlg.FileName)) {
        return;
      }
      tbFile.Text = dlg.FileName;
      filename = dlg.FileName;
    }

    /// <summary>
    /// Reads the whole file so that an unreadable file fails here and not during the write. The
    /// size limit is checked only after a successful read. An empty path, meaning nothing has been
    /// chosen yet, is rejected first.
    /// </summary>
    bool ValidateFile(string file) {
      if(file.Length <= 0) {
        Util.ShowErrorMessage("文件不能为空", "错误", MessageBoxIcon.Error);
        return false;
      }
      int len;
      try {
        len = (int)new FileInfo(file).Length;
        byte[] buf = new byte[len];
        using (BinaryReader br = new BinaryReader(File.Open(file, FileMode.Open, FileAccess.Read))) {
          br.Read(buf, 0, len);
        }
      } catch (Exception e) {
        Util.ShowErrorMessage("读取箱体文件列表失败", "错误", MessageBoxIcon.Error);
        Console.WriteLine(">>>> {0}", e.Message);
        return false;
      }
      if(len > Constants.BoxListMaxSize) {
        Util.ShowErrorMessage("文件太大", "错误", MessageBoxIcon.Error);
        return false;
      }
      return true;
    }

    private void btnWrite_Click(object sender, EventArgs e) {
      // During a write this button acts as cancel. The flag and the button label are reset by the
      // WriteOver handler, not here.
      if(writing) {
        flash.Cancel();
        return;
      }
      if(!ValidateFile(filename)) {
        return;
      }
      if(!Util.ShowQuestionMessage("导入箱体文件列表将覆盖设备中的数据，确认继续？", "提示", MessageBoxIcon.Question)) {
        return;
      }
      length = (int)new FileInfo(filename).Length;
      dataBuf = new byte[length];
      using (BinaryReader br = new BinaryReader(File.Open(filename, FileMode.Open, FileAccess.Read))) {
        br.Read(dataBuf, 0, length);
      }
      writing = true;
      btnWrite.Text = "取消";
      pbProgress.Position = 0;
      pbProgress.Properties.DisplayFormat.FormatString = "擦除{0}%";
      flash.WriteData(address, dataBuf, false);
    }
  }
}
