/*
 * Shows a notice strip as a borderless, topmost form with no taskbar entry, placed along the
 * bottom of a LedCanvas. Its width comes from the canvas and the notice margins, and its height
 * comes from the measured text. Pixels in the key color show through. Four edge panels in that
 * color hide any part of the window that lies outside the canvas. The constructor sets Canvas
 * before Initialize runs, because Initialize ends in UpdateCropPanels, which reads Canvas. Closing
 * the form destroys the attached renderer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public class NoticeWindow : Form
    {
        private System.ComponentModel.IContainer components;
        private DisplayPanel panel;

        public Color TransparentColor { get { return Color.FromArgb(163, 1, 77); } }
        /// <summary>
        /// Differs from the key color by one green unit, so it looks the same but is not made
        /// see-through.
        /// </summary>
        public Color SafeColor { get { return Color.FromArgb(163, 0, 77); } }
        private Panel[] cropPanels;

        public NoticeRenderer Renderer { get; private set; }
        public NoticeInfo Noticeinfo { get; private set; }
        public DisplayPanel Panel { get { return panel; } }
        public LedCanvas Canvas { get; private set; }

        public int Id { get; private set; }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // NoticeWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 16);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "NoticeWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "NoticeWindow";
            this.TopMost = true;
            this.ResumeLayout(false);
        }

        public NoticeWindow(LedCanvas canvas, NoticeInfo info)
        {
            InitializeComponent();
            Canvas = canvas;

            Initialize(info);
        }

        public void Initialize(NoticeInfo info)
        {
            TransparencyKey = TransparentColor;

            CreateCropPanels();
            CreatePanels();

            panel.BackColor = TransparentColor;

            Noticeinfo = info;
            Renderer = new NoticeRenderer();
            // Runs after Noticeinfo is set, so the renderer is given the current notice.
            Renderer.AttachToWindow(this, Noticeinfo);

            UpdatePanelColor();
            ResizeControls();
        }

        private void UpdatePanelColor()
        {
            panel.BackColor = Noticeinfo.BackColor;
        }

        private void ResizeControls()
        {
            panel.Left = 0;
            panel.Top = 0;
            panel.Width = Width;
            panel.Height = Height;

            UpdateCropPanels();
        }

        /// <summary>
        /// Each gap is how far the window reaches past one canvas edge, clamped to zero. Example:
        /// canvas Left 100 and Width 300, window Left 80 and Width 380, give left 20 and right
        /// 80+380-100-300 = 60. The left panel then covers x 0 to 20, and the right panel covers x
        /// 320 to 380.
        /// </summary>
        public void UpdateCropPanels()
        {
            int left = Canvas.Left - Left;
            int right = Left + Width - Canvas.Left - Canvas.Width;
            int top = Canvas.Top - Top;
            int bottom = Top + Height - Canvas.Top - Canvas.Height;

            if (left < 0) { left = 0; }
            if (right < 0) { right = 0; }
            if (top < 0) { top = 0; }
            if (bottom < 0) { bottom = 0; }

            cropPanels[0].Left = 0;
            cropPanels[0].Top = 0;
            cropPanels[0].Width = left;
            cropPanels[0].Height = Height;

            cropPanels[1].Left = 0;
            cropPanels[1].Top = 0;
            cropPanels[1].Width = Width;
            cropPanels[1].Height = top;

            cropPanels[2].Left = Width - right;
            cropPanels[2].Top = 0;
            cropPanels[2].Width = right;
            cropPanels[2].Height = Height;

            cropPanels[3].Left = 0;
            cropPanels[3].Top = Height - bottom;
            cropPanels[3].Width = Width;
            cropPanels[3].Height = bottom;
        }

        /// <summary>
        /// 0x84 is WM_NCHITTEST, and -1 is HTTRANSPARENT, so the form does not take mouse hits
        /// itself.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x84)
            {
                m.Result = new IntPtr(-1);
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        private void CreatePanels()
        {
            panel = new DisplayPanel();
            Controls.Add(panel);
        }

        private void CreateCropPanels()
        {
            cropPanels = new Panel[4];
            for (int i = 0; i < cropPanels.Length; ++i)
            {
                // Starts at zero size in the key color, so it is invisible until UpdateCropPanels
                // sizes it.
                System.Windows.Forms.Panel newPanel = new UnclickablePanel();
                newPanel.BackColor = TransparentColor;
                newPanel.Width = 0;
                newPanel.Height = 0;
                cropPanels[i] = newPanel;
                Controls.Add(cropPanels[i]);
            }
        }

        /// <summary>
        /// Example: a canvas width of 400 with margins of 10 and 10 gives a width of 380. Top is
        /// chosen so the window's bottom edge sits BottomMargin above the canvas bottom.
        /// </summary>
        public void UpdateRect()
        {
            Width = Canvas.Width - Noticeinfo.LeftMargin - Noticeinfo.RightMargin;

            Graphics g = CreateGraphics();
            SizeF size = g.MeasureString(Noticeinfo.Text, new Font(Noticeinfo.FontName, Noticeinfo.FontSize));
            Height = (int)size.Height;

            Left = Canvas.Left + Noticeinfo.LeftMargin;
            Top = Canvas.Top + Canvas.Height - Height - Noticeinfo.BottomMargin;

            ResizeControls();
        }

        public void SetWindowRenderer(NoticeRenderer renderer)
        {
            Renderer = renderer;
        }

        /// <summary>
        /// The crop panels are not recomputed here, so call UpdateCropPanels if the overlap with
        /// the canvas changes.
        /// </summary>
        public void MoveWindow(int dx, int dy)
        {
            Left += dx;
            Top += dy;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (Renderer != null)
            {
                Renderer.Destroy();
                // Cleared so a later close does not destroy the same renderer twice.
                Renderer = null;
            }
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Swaps only an exact key-color match, so drawn content does not turn transparent by
        /// accident.
        /// </summary>
        public Color GetSafeColor(Color color)
        {
            if (color == TransparentColor)
            {
                return SafeColor;
            }
            return color;
        }
    }
}
