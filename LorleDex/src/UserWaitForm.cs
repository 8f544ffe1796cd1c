using System.Drawing;
using System.Windows.Forms;

namespace LorleDex
{
    /// <summary>
    /// Modal "please wait" box shown while tasks run. Its handle is made in the constructor, so
    /// another thread may BeginInvoke on it, even before ShowDialog. The user cannot close it; the
    /// task's callback does.
    /// </summary>
    public class UserWaitForm : DevExpress.XtraEditors.XtraForm
    {
        private Label lblDescription;
        private ProgressBar progressBar;

        public UserWaitForm()
        {
            InitializeComponent();
            CreateHandle();
        }

        public void SetDescription(string text)
        {
            lblDescription.Text = text;
        }

        private void InitializeComponent()
        {
            lblDescription = new Label();
            progressBar = new ProgressBar();
            SuspendLayout();

            lblDescription.Location = new Point(12, 12);
            lblDescription.Size = new Size(296, 24);
            lblDescription.Text = "请稍候...";
            lblDescription.TextAlign = ContentAlignment.MiddleLeft;

            progressBar.Location = new Point(12, 44);
            progressBar.Size = new Size(296, 16);
            progressBar.Style = ProgressBarStyle.Marquee;

            ClientSize = new Size(320, 72);
            Controls.Add(lblDescription);
            Controls.Add(progressBar);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "请稍候";
            ResumeLayout(false);
        }
    }
}
