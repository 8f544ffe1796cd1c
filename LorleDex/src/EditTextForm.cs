/*
 * Shows a modal single-line text prompt. The caller supplies the title, placeholder, starting text
 * and a check callback, then reads TextValue after the dialog closes with OK.
 */
using System.Windows.Forms;

namespace LorleDex {
  public delegate bool TextValidator(string text);
  public partial class EditTextForm : DevExpress.XtraEditors.XtraForm {
    TextValidator validator;
    public string TextValue {
      get {
        return tbText.Text;
      }
    }
    public EditTextForm(string title, string prompt, string initText, TextValidator checker) {
      Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
      InitializeComponent();
      this.Text = title;
      tbText.Properties.NullValuePrompt = prompt;
      this.tbText.Text = initText;
      validator = checker;
    }

    private void btnOk_Click(object sender, System.EventArgs e) {
      // The dialog stays open while the callback rejects the text, and selecting it all lets the
      // user retype at once.
      if(!validator(TextValue)) {
        tbText.SelectAll();
        return;
      }
      DialogResult = DialogResult.OK;
    }
  }
}
