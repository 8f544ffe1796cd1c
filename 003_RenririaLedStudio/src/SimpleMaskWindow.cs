using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    /// <summary>
    /// 简易模式画布锁定时的遮罩窗口。
    /// A borderless top-most form laid over a locked simple canvas. It is almost fully
    /// transparent and takes the mouse input; drag and drop events are raised on it, and the
    /// canvas subscribes to them to handle drops as its own.
    /// </summary>
    public class SimpleMaskWindow : Form
    {
        private System.ComponentModel.IContainer components = null;

        public SimpleMaskWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Showing the mask must not take the focus from the tool box.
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
            // SimpleMaskWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(200, 200);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SimpleMaskWindow";
            this.Opacity = 0.01D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SimpleMaskWindow";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
