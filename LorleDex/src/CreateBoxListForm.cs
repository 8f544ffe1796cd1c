using System;
using System.IO;
using System.Windows.Forms;

namespace LorleDex {
  /// <summary>
  /// Builds a box list (.blst) from .bdt files, each under a name the user gives, and saves it in
  /// BoxList's image format, the one ImportBoxListForm writes to flash. A box is refused when the
  /// list would no longer fit there.
  /// </summary>
  public partial class CreateBoxListForm : DevExpress.XtraEditors.XtraForm {
    /// <summary>
    /// BoxList stores the names in 44 bytes of GB2312 and the entry count in one byte.
    /// </summary>
    const int NAME_BYTES = 44;
    const int MAX_COUNT = 255;
    const int INDEX_BYTES = 64;
    BoxList boxList;

    public CreateBoxListForm() {
      Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
      InitializeComponent();
      boxList = new BoxList();
      UpdateList();
    }

    private void btnAdd_Click(object sender, EventArgs e) {
      OpenFileDialog dlg = new OpenFileDialog();
      dlg.Filter = "接收卡文件(*.bdt)|*.bdt";
      dlg.FilterIndex = 0;
      dlg.RestoreDirectory = true;
      if (dlg.ShowDialog() != DialogResult.OK) {
        return;
      }
      EditTextForm form = new EditTextForm("箱体名称", "输入箱体文件名称", Path.GetFileNameWithoutExtension(dlg.FileName), ValidateName);
      if (form.ShowDialog() != DialogResult.OK) {
        return;
      }
      AddBoxFile(dlg.FileName, form.TextValue);
    }

    /// <summary>
    /// A name must be given, be new in the list and fit the name field.
    /// </summary>
    bool ValidateName(string text) {
      if (text.Trim().Length <= 0) {
        Util.ShowErrorMessage("名称不能为空", "错误", MessageBoxIcon.Error);
        return false;
      }
      if (boxList.IsNameExisted(text)) {
        Util.ShowErrorMessage("名称已存在", "错误", MessageBoxIcon.Error);
        return false;
      }
      if (Util.EncodeGB2312(text).Length > NAME_BYTES) {
        Util.ShowErrorMessage("名称太长", "错误", MessageBoxIcon.Error);
        return false;
      }
      return true;
    }

    /// <summary>
    /// Adds the card data of a box file; false, with the reason shown, when it cannot be read or
    /// the list would be past Constants.BoxListMaxSize or 255 entries.
    /// </summary>
    bool AddBoxFile(string file, string name) {
      BoxItem item = new BoxItem();
      try {
        Util.ExtractBDT(file, out item.box, out item.dyn, out item.width, out item.height);
      } catch (Exception e) {
        Console.WriteLine(">>>> {0}", e.Message);
        Util.ShowErrorMessage("解析接收卡文件失败", "错误", MessageBoxIcon.Error);
        return false;
      }
      if (boxList.ItemCount >= MAX_COUNT ||
          boxList.TotalBytes + INDEX_BYTES + item.box.Length + item.dyn.Length > Constants.BoxListMaxSize) {
        Util.ShowErrorMessage("超出箱体文件列表容量", "错误", MessageBoxIcon.Error);
        return false;
      }
      item.name = name;
      item.info = file;
      boxList.AddItem(item);
      UpdateList();
      lstBox.SelectedIndex = boxList.ItemCount - 1;
      return true;
    }

    private void btnRemove_Click(object sender, EventArgs e) {
      int index = lstBox.SelectedIndex;
      boxList.RemoveItem(index);
      UpdateList();
      lstBox.SelectedIndex = Math.Min(index, boxList.ItemCount - 1);
    }

    private void btnUp_Click(object sender, EventArgs e) {
      int index = lstBox.SelectedIndex;
      if (index <= 0) {
        return;
      }
      boxList.MoveItemUp(index);
      UpdateList();
      lstBox.SelectedIndex = index - 1;
    }

    private void btnDown_Click(object sender, EventArgs e) {
      int index = lstBox.SelectedIndex;
      if (index < 0 || index >= boxList.ItemCount - 1) {
        return;
      }
      boxList.MoveItemDown(index);
      UpdateList();
      lstBox.SelectedIndex = index + 1;
    }

    private void btnSave_Click(object sender, EventArgs e) {
      if (boxList.ItemCount <= 0) {
        Util.ShowErrorMessage("请先添加箱体文件", "错误", MessageBoxIcon.Error);
        return;
      }
      SaveFileDialog dlg = new SaveFileDialog();
      dlg.Filter = "箱体文件列表(*.blst)|*.blst";
      dlg.FilterIndex = 0;
      dlg.RestoreDirectory = true;
      if (dlg.ShowDialog() != DialogResult.OK) {
        return;
      }
      if (SaveBoxList(dlg.FileName)) {
        Util.ShowInfoMessage("文件保存成功", "提示", MessageBoxIcon.Information);
      }
    }

    bool SaveBoxList(string file) {
      try {
        boxList.SaveToFile(file);
      } catch (Exception ex) {
        Console.WriteLine(">>>> {0}", ex.Message);
        Util.ShowErrorMessage("保存文件失败", "错误", MessageBoxIcon.Error);
        return false;
      }
      return true;
    }

    /// <summary>
    /// One line per box in list order: name and size.
    /// </summary>
    void UpdateList() {
      lstBox.Items.Clear();
      for (int i = 0; i < boxList.ItemCount; i++) {
        BoxItem item = boxList.GetItem(i);
        lstBox.Items.Add(string.Format("{0}  ({1}x{2})", item.name, item.width, item.height));
      }
      lblSize.Text = string.Format("共{0}个箱体，{1}KB / {2}KB", boxList.ItemCount,
        (boxList.TotalBytes + 1023) / 1024, Constants.BoxListMaxSize / 1024);
    }
  }
}
