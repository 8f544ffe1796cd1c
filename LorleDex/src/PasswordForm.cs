/*
 * Asks for an administrator password in a modal dialog and reports whether it matches one entry of
 * an accepted-password list. ShowPrompt builds a fresh form and never calls SetPasswords, so it
 * checks against the initial list. A caller that needs another list must create the form, call
 * SetPasswords, then show it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace LorleDex
{
    public partial class PasswordForm : DevExpress.XtraEditors.XtraForm
    {
        private List<string> passwords = new List<string> { "<ADMIN_PASSWORD_1>", "<ADMIN_PASSWORD_2>", "<ADMIN_PASSWORD_3>", "<ADMIN_PASSWORD_4>" };
        public PasswordForm()
        {
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            InitializeComponent();
        }

        public void SetPasswords(List<string> pass)
        {
            // A null or empty list is ignored, so the current passwords stay in place rather than
            // leaving nothing to match.
            if (pass == null || pass.Count <= 0)
            {
                return;
            }

            passwords.Clear();
            foreach (var p in pass)
            {
                passwords.Add(p);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string pass = tbPassword.Text;
            // An empty entry shows an error but leaves DialogResult unset, so the dialog stays
            // open for another try; a wrong entry closes it with Cancel.
            if (pass == null || pass == "")
            {
                Util.ShowErrorMessage("密码不能为空", "错误", MessageBoxIcon.Hand);
                return;
            }
            // List.IndexOf compares strings exactly and case-sensitively, and setting DialogResult
            // on the modal form closes it.
            if (passwords.IndexOf(pass) >= 0)
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
            Util.ShowErrorMessage("密码错误", "错误", MessageBoxIcon.Hand);
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        public static bool ShowPrompt()
        {
            PasswordForm form = new PasswordForm();
            return form.ShowDialog() == DialogResult.OK;
        }
    }
}
