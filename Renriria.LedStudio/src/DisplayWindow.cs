/*
 * Shows a borderless, topmost overlay window whose position is given relative to an LED canvas and
 * whose pixels in TransparentColor are keyed out by the form's TransparencyKey. The construction
 * order sets this up in steps: the canvas, id and group are stored, the four crop panels are
 * created and then the display panel and border. The border is painted around the display panel,
 * the crop panels hide any part of the window outside the canvas, and ResizeControls recomputes
 * all of these whenever the rectangle or border width changes. Every non-client hit test answers
 * transparent, so the mouse passes through the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public class DisplayWindow : Form, IDisplayWindow
    {
        /// <summary>
        /// Win32 WM_NCHITTEST result codes; WndProc only ever returns Transparent.
        /// </summary>
        private enum HitTest
        {
            Ignore = -100,
            Caption = 0x2,
            Transparent = -1,
            Nowhere = 0x0,
            Client = 0x1,
            Left = 0xA,
            Right = 0xB,
            Top = 0xC,
            TopLeft = 0xD,
            TopRight = 0xE,
            Bottom = 0xF,
            BottomLeft = 0x10,
            BottomRight = 0x11,
            Border = 0x12
        }

        /// <summary>
        /// The colour keyed out by TransparencyKey, so the display panel and crop panels painted
        /// with it are see-through.
        /// </summary>
        public Color TransparentColor
        {
            get
            {
                return Color.FromArgb(9, 10, 10);
            }
        }

        /// <summary>
        /// Differs from TransparentColor only in the red component, so it looks the same but is
        /// drawn instead of keyed out.
        /// </summary>
        public Color SafeColor
        {
            get
            {
                return Color.FromArgb(10, 10, 10);
            }
        }

        public Color BorderColor
        {
            get
            {
                return border.BackColor;
            }
            set
            {
                border.BackColor = value;
            }
        }

        public int BorderWidth { get; private set; }
        /// <summary>
        /// Holds the last width set by the constructor or SetBorder, so ShowBorder can restore it
        /// after HideBorder set BorderWidth to 0.
        /// </summary>
        public int TemBorderWidth { get; private set; }

        public WindowRenderer Renderer { get; private set; }
        public DisplayPanel Panel
        {
            get { return panel; }
        }

        public ILedCanvas Canvas { get; private set; }
        public int Id { get; private set; }
        public int Group { get; private set; }


        private Panel border;
        private DisplayPanel panel;
        private Color defaultTransparentColor;
        /// <summary>
        /// Holds the left, top, right and bottom masks, in that order.
        /// </summary>
        private Panel[] cropPanels;

        private bool formLoaded;
        /// <summary>
        /// Holds the rectangle requested before Load, so it can be applied again once the form is
        /// loaded.
        /// </summary>
        private Rectangle initRect;

        private System.ComponentModel.IContainer components;

        public DisplayWindow(LedCanvas canvas, int id, int group)
        {
            InitializeComponent();
            Canvas = canvas;
            Id = id;
            Group = group;
            // Keeps the original key so SetupVideoPlayForXP can restore it.
            defaultTransparentColor = TransparencyKey;
            TransparencyKey = TransparentColor;
            // Crop panels are added to Controls first, so they sit above the display panel and
            // border in the z-order.
            CreateCropPanels();
            CreatePanels();
            BorderColor = Color.Blue;
            BorderWidth = 1;
            TemBorderWidth = BorderWidth;
            panel.BackColor = TransparentColor;
            formLoaded = false;
            ResizeControls();
        }

        private void DisplayWindow_Load(object sender, EventArgs e)
        {
            formLoaded = true;
            // Re-applies the rectangle given before loading if the window's position or size no
            // longer matches it.
            if (GetDisplayRect() != initRect)
            {
                SetDisplayRect(initRect);
            }
        }

        private void ResizeControls()
        {
            border.Left = 0;
            border.Top = 0;
            border.Width = ClientSize.Width;
            border.Height = ClientSize.Height;
            panel.Left = border.Left + BorderWidth;
            panel.Top = border.Top + BorderWidth;
            // With a 200-pixel-wide client and BorderWidth 1, the panel starts at 1 and is 198
            // wide; a client narrower than twice the border gives 0.
            panel.Width = border.Width < 2 * BorderWidth ? 0 : border.Width - 2 * BorderWidth;
            panel.Height = border.Height < 2 * BorderWidth ? 0 : border.Height - 2 * BorderWidth;
            UpdateCropPanels();
        }

        public void UpdateCropPanels()
        {
            // Each difference is how far the window sticks out past that canvas edge; for canvas
            // Left 100, Width 500 and window Left 80, Width 200, leftDiff is 20 and rightDiff is
            // -320, clamped to 0, so only a 20-pixel left strip is masked.
            int leftDiff = Canvas.Left - Left;
            int rightDiff = Left + Width - Canvas.Left - Canvas.Width;
            int topDiff = Canvas.Top - Top;
            int bottomDiff = Top + Height - Canvas.Top - Canvas.Height;
            if (leftDiff < 0)
            {
                leftDiff = 0;
            }
            if (rightDiff < 0)
            {
                rightDiff = 0;
            }
            if (topDiff < 0)
            {
                topDiff = 0;
            }
            if (bottomDiff < 0)
            {
                bottomDiff = 0;
            }
            cropPanels[0].Left = 0;
            cropPanels[0].Top = 0;
            cropPanels[0].Width = leftDiff;
            cropPanels[0].Height = Height;
            cropPanels[1].Left = 0;
            cropPanels[1].Top = 0;
            cropPanels[1].Width = Width;
            cropPanels[1].Height = topDiff;
            cropPanels[2].Left = Width - rightDiff;
            cropPanels[2].Top = 0;
            cropPanels[2].Width = rightDiff;
            cropPanels[2].Height = Height;
            cropPanels[3].Left = 0;
            cropPanels[3].Top = Height - bottomDiff;
            cropPanels[3].Width = Width;
            cropPanels[3].Height = bottomDiff;
        }

        // Handles NCHITTEST for all child control
        protected override void WndProc(ref Message m)
        {
            const int WM_NCHITTEST = 0x0084;

            if (m.Msg == WM_NCHITTEST)
            {
                // Whole form is transparent for mouse actions
                var result = HitTest.Transparent;

                m.Result = (IntPtr)result;
            }
            else
            {
                // Continue with standard processing
                base.WndProc(ref m);
            }
        }

        private void CreatePanels()
        {
            // Create Components
            border = new UnclickablePanel();
            panel = new DisplayPanel();

            // Create Controls
            Controls.Add(panel);
            // Added last, the border is at the bottom of the z-order, and the inset panel shows
            // above it, leaving only a BorderWidth-wide frame visible.
            Controls.Add(border);
        }


        private void CreateCropPanels()
        {
            cropPanels = new Panel[4];
            for (int i = 0; i < cropPanels.Length; i++)
            {
                Panel p = new UnclickablePanel();
                p.BackColor = TransparentColor;
                p.Width = 0;
                p.Height = 0;
                cropPanels[i] = p;
                Controls.Add(cropPanels[i]);
            }
        }

        public Rectangle GetDisplayRect()
        {
            // Converts screen coordinates to coordinates relative to the canvas origin, the
            // inverse of SetDisplayRect.
            int x = Left - Canvas.Left;
            int y = Top - Canvas.Top;
            int width = Width;
            int height = Height;
            if (width < 0)
            {
                width = 0;
            }
            if (height < 0)
            {
                height = 0;
            }
            return new Rectangle(x, y, width, height);
        }

        public void SetDisplayRect(int x, int y, int width, int height)
        {
            SetDisplayRect(new Rectangle(x, y, width, height));
        }

        public void SetDisplayRect(Rectangle rect)
        {
            // Before Load, the rectangle is recorded so DisplayWindow_Load can apply it again.
            if (!formLoaded)
            {
                initRect = rect;
            }
            Left = Canvas.Left + rect.X;
            Top = Canvas.Top + rect.Y;
            Width = rect.Width;
            Height = rect.Height;

            ResizeControls();
        }

        public void MoveWindow(int dx, int dy)
        {
            Left += dx;
            Top += dy;
        }

        public void SetWindowRenderer(WindowRenderer renderer)
        {
            Renderer = renderer;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Physic Destroy
            if (Renderer != null)
            {
                // Renderer is cleared after Destroy, so Init and Clean do nothing after closing.
                Renderer.Destroy();
                Renderer = null;
            }
            base.OnFormClosing(e);
        }

        public Color GetSafeColor(Color color)
        {
            // Keeps a chosen colour from matching the transparency key, which would make it
            // invisible.
            return color == TransparentColor ? SafeColor : color;
        }

        public void SetBorder(int width, Color color)
        {
            BorderWidth = width;
            // Records the new width as the one ShowBorder will restore.
            TemBorderWidth = BorderWidth;
            BorderColor = GetSafeColor(color);
            ResizeControls();
        }

        public void HideBorder()
        {
            // TemBorderWidth is left as it is, so ShowBorder can bring back the previous width.
            BorderWidth = 0;
            ResizeControls();
        }

        public void ShowBorder()
        {
            BorderWidth = TemBorderWidth;
            ResizeControls();
        }

        public void Init()
        {
            if (Renderer != null)
            {
                Renderer.Init();
            }
        }

        public void Clean()
        {
            if (Renderer != null)
            {
                Renderer.Clean();
            }
        }

        public void SetupVideoPlayForXP()
        {
            // On Windows XP only, the original key is put back during video playback, and
            // ReleaseVideoPlayForXP re-applies TransparentColor afterwards.
            if (Util.IsWinXP())
            {
                TransparencyKey = defaultTransparentColor;
            }
        }

        public void ReleaseVideoPlayForXP()
        {
            if (Util.IsWinXP())
            {
                TransparencyKey = TransparentColor;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up a borderless, topmost form with manual start position, hidden from the taskbar,
        /// and hooks Load to DisplayWindow_Load.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(200, 200);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.None;
            Name = "DisplayWindow";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "DisplayWindow";
            TopMost = true;
            Load += new EventHandler(DisplayWindow_Load);
            ResumeLayout(false);
        }
    }
}
