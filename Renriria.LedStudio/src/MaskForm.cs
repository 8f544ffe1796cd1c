using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    /// <summary>
    /// 画布锁定时的遮罩窗口。
    /// A borderless top-most form laid over a locked or playing canvas. It is almost fully
    /// transparent, so the canvas stays visible, but it takes the mouse input, so the windows
    /// underneath cannot be selected, moved or resized.
    /// </summary>
    public class MaskForm : Form
    {
        private System.ComponentModel.IContainer components = null;

        public MaskForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Showing the mask must not take the focus from the main window (or the tool box in simple mode).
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
            this.SuspendLayout();
            // 
            // MaskForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(200, 200);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "MaskForm";
            this.Opacity = 0.01D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "MaskForm";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
