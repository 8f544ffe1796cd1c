using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    /// <summary>
    /// 窗口信息提示框。
    /// A small top-most tip shown next to the cursor; its size follows the text.
    /// </summary>
    public class SimpleInfoWindow : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblInfo;

        public SimpleInfoWindow()
        {
            InitializeComponent();
        }

        public void SetInfoText(string text)
        {
            lblInfo.Text = text;
            ClientSize = new Size(lblInfo.Width + 2, lblInfo.Height + 2);
        }

        /// <summary>
        /// The label leaves a one-pixel margin, where the frame is drawn.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawRectangle(SystemPens.ControlDark, 0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
        }

        /// <summary>
        /// The tip follows the mouse while the user drags a window, so it must never take the
        /// focus.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblInfo = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(1, 1);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Padding = new System.Windows.Forms.Padding(3);
            this.lblInfo.Size = new System.Drawing.Size(6, 18);
            this.lblInfo.TabIndex = 0;
            // 
            // SimpleInfoWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(8, 20);
            this.Controls.Add(this.lblInfo);
            this.ForeColor = System.Drawing.SystemColors.InfoText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SimpleInfoWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SimpleInfoWindow";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
