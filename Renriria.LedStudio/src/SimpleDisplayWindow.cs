/*
 * A borderless, topmost form shows one display region whose rectangle is kept relative to an LED
 * canvas and converted to screen position. Four edge panels draw the outline. Four crop panels
 * painted in the transparency key color cut away any part of the window lying outside the canvas,
 * and a DisplayPanel fills the rest. ResizeControls lays out all nine panels after each size
 * change. Hit tests report the window as transparent while drag-and-drop events are passed on to
 * the canvas, and rendering calls go to an optional WindowRenderer that is destroyed when the form
 * closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public class SimpleDisplayWindow : Form, IDisplayWindow
    {
        #region define
        /// <summary>
        /// Values mirror the Win32 hit-test return codes; Ignore is a custom value with no Windows
        /// counterpart.
        /// </summary>
        private enum HitTest : int
        {
            Ignore = -100,        //自定义  
            Caption = 2,
            Transparent = -1, // HTTRANSPARENT - clicks test @ a lower level
            Nowhere = 0,      // HTNOWHERE - NO WINDOW
            Client = 1,       // HTCLIENT
            Left = 10,        // HTLEFT
            Right = 11,       // HTRIGHT
            Top = 12,         // HTTOP
            TopLeft = 13,     // HTTOPLEFT
            TopRight = 14,    // HTTOPRIGHT
            Bottom = 15,      // HTBOTTOM
            BottomLeft = 16,  // HTBOTTOMLEFT
            BottomRight = 17, // HTBOTTOMRIGHT
            Border = 18,      // HTBORDER
        }
        #endregion

        #region field and property

        private IContainer components;

        private Panel[] border;

        /// <summary>
        /// Used as the form's TransparencyKey, so any pixel of exactly this color is drawn
        /// see-through.
        /// </summary>
        public Color TransparentColor
        {
            get { return Color.FromArgb(9, 10, 10); }
        }

        /// <summary>
        /// Differs from TransparentColor by one unit of red, so content can use it without becoming
        /// transparent.
        /// </summary>
        public Color SafeColor
        {
            get { return Color.FromArgb(10, 10, 10); }
        }

        /// <summary>
        /// The getter reads only border[0], while the setter paints all four edges; both require
        /// CreatePanels to have run.
        /// </summary>
        public Color BorderColor
        {
            get { return this.border[0].BackColor; }
            set
            {
                for (int i = 0; i < this.border.Length; i++)
                {
                    this.border[i].BackColor = value;
                }
            }
        }

        public int BorderWidth
        {
            get;
            private set;
        }

        public WindowRenderer Renderer
        {
            get;
            private set;
        }

        private DisplayPanel panel;

        public DisplayPanel Panel
        {
            get { return this.panel; }
        }

        private Color defaultTransparentColor;
        private SimpleLedCanvas ledCanvas;

        public ILedCanvas Canvas
        {
            get { return ledCanvas; }
        }

        public int Id
        {
            get;
            private set;
        }

        public int Group
        {
            get;
            private set;
        }

        /// <summary>
        /// Falls back to "窗口" plus the id, e.g. "窗口3" for Id 3, when no renderer or no current info
        /// is attached.
        /// </summary>
        public string Title
        {
            get {
                if (Renderer == null || Renderer.CurrentInfo == null)
                {
                    return "窗口" + this.Id;
                }
                return Renderer.CurrentInfo.Title;
            }
        }

        #endregion 

        #region init

        /// <summary>
        /// The default TransparencyKey is saved before it is replaced, so the XP video methods can
        /// restore it. The crop panels are created before the other panels so they sit on top in
        /// the z-order, and BorderColor is set only after the edge panels exist.
        /// </summary>
        public SimpleDisplayWindow(SimpleLedCanvas canvas, int id, int group)
        {
            InitializeComponent();
            this.ledCanvas = canvas;
            this.Id = id;
            this.Group = group;
            this.defaultTransparentColor = this.TransparencyKey;
            this.TransparencyKey = TransparentColor;

            CreateCropPanels();

            CreatePanels();

            this.BorderColor = Color.Blue;
            this.BorderWidth = 1;

            this.panel.BackColor = Color.Black;

            this.formLoaded = false;
            this.ResizeControls();

        }

        /// <summary>
        /// Until Load runs, SetDisplayRect records its rectangle in initRect. Load then reapplies
        /// that rectangle if the window's actual one differs.
        /// </summary>
        private bool formLoaded;
        private Rectangle initRect;
        public bool IsLocked = false;

        private void SimpleDisplayWindow_Load(object sender, EventArgs e)
        {
            this.formLoaded = true;
            if (this.GetDisplayRect() != this.initRect)
            {
                this.SetDisplayRect(initRect);
            }
        }

        /// <summary>
        /// Edge panels are 0 left, 1 top, 2 right and 3 bottom. For a 200x100 window with
        /// BorderWidth 1, the right edge sits at x=199 and is 1x100, and the bottom edge sits at
        /// y=99. The display panel covers the whole form beneath them.
        /// </summary>
        private void ResizeControls()
        {
            border[0].Left = 0;
            border[0].Top = 0;
            border[0].Width = BorderWidth;
            border[0].Height = this.Height;

            border[1].Left = 0;
            border[1].Top = 0;
            border[1].Width = this.Width;
            border[1].Height = BorderWidth;

            border[2].Left = this.Width - BorderWidth;
            border[2].Top = 0;
            border[2].Width = BorderWidth;
            border[2].Height = this.Height;

            border[3].Left = 0;
            border[3].Top = this.Height - BorderWidth;
            border[3].Width = this.Width;
            border[3].Height = BorderWidth;

            panel.Left = 0;
            panel.Top = 0;
            panel.Width = this.Width;
            panel.Height = this.Height;

            UpdateCropPanels();
        }

        /// <summary>
        /// Measures how far the window extends past the canvas on each side, clamped at zero. With
        /// the canvas at Left 100 and Width 800 and the window at Left 50 and Width 200, leftWidth
        /// is 50 and rightWidth is 50+200-100-800=-650, which becomes 0. Canvas bounds are compared
        /// directly with the form's Left and Top, the same space SetDisplayRect uses.
        /// </summary>
        public void UpdateCropPanels()
        {
            int leftWidth = this.Canvas.Left - this.Left;
            int rightWidth = this.Left + this.Width - this.Canvas.Left - this.Canvas.Width;
            int topHeight = this.Canvas.Top - this.Top;
            int bottomHeight = this.Top + this.Height - this.Canvas.Top - this.Canvas.Height;
            if (leftWidth < 0)
            {
                leftWidth = 0;
            }
            if (rightWidth < 0)
            {
                rightWidth = 0;
            }
            if (topHeight < 0)
            {
                topHeight = 0;
            }
            if (bottomHeight < 0)
            {
                bottomHeight = 0;
            }

            cropPanels[0].Left = 0;
            cropPanels[0].Top = 0;
            cropPanels[0].Width = leftWidth;
            cropPanels[0].Height = this.Height;

            cropPanels[1].Left = 0;
            cropPanels[1].Top = 0;
            cropPanels[1].Width = this.Width;
            cropPanels[1].Height = topHeight;

            cropPanels[2].Left = this.Width - rightWidth;
            cropPanels[2].Top = 0;
            cropPanels[2].Width = rightWidth;
            cropPanels[2].Height = this.Height;

            cropPanels[3].Left = 0;
            cropPanels[3].Top = this.Height - bottomHeight;
            cropPanels[3].Width = this.Width;
            cropPanels[3].Height = bottomHeight;
        }

        /// <summary>
        /// For message 132 the reply is HitTest.Transparent, so every point of the window reports
        /// as transparent and mouse input is offered to what lies beneath; all other messages go to
        /// the base handler.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == 132)
            {
                HitTest pos = HitTest.Transparent;
                m.Result = new IntPtr((int)pos);
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Edge panels start at zero size until ResizeControls places them.
        /// </summary>
        private void CreatePanels()
        {
            this.border = new Panel[4];

            for (int i = 0; i < this.border.Length; i++)
            {
                Panel panel = new UnclickablePanel();
                panel.Width = 0;
                panel.Height = 0;
                this.border[i] = panel;
                this.Controls.Add(this.border[i]);
            }

            // Added after the edge and crop panels, so it lies beneath them in the z-order.
            this.panel = new DisplayPanel();
            this.Controls.Add(this.panel);
        }

        private Panel[] cropPanels;

        /// <summary>
        /// Each crop panel is painted with TransparentColor, so whatever it covers shows through
        /// the window.
        /// </summary>
        private void CreateCropPanels()
        {
            this.cropPanels = new Panel[4];
            for (int i = 0; i < this.cropPanels.Length; i++)
            {
                Panel panel = new UnclickablePanel();
                panel.BackColor = this.TransparentColor;
                panel.Width = 0;
                panel.Height = 0;
                this.cropPanels[i] = panel;
                this.Controls.Add(this.cropPanels[i]);
            }
        }

        /// <summary>
        /// Converts screen position into canvas-relative coordinates. With the canvas at (100,50)
        /// and a 200x100 window at (130,70), the result is (30,20,200,100).
        /// </summary>
        public Rectangle GetDisplayRect()
        {
            int x = (int)(this.Left - this.Canvas.Left);
            int y = (int)(this.Top - this.Canvas.Top);
            int w = (int)this.Width;
            int h = (int)this.Height;

            if (w < 0)
            {
                w = 0;
            }

            if (h < 0)
            {
                h = 0;
            }

            return new Rectangle(x, y, w, h);
        }

        public void SetDisplayRect(int x, int y, int width, int height)
        {
            SetDisplayRect(new Rectangle(x, y, width, height));
        }

        /// <summary>
        /// Inverse of GetDisplayRect. It assumes the attached renderer's CurrentInfo is set, then
        /// pushes the resulting rectangle to it before relaying out the panels.
        /// </summary>
        public void SetDisplayRect(Rectangle rect)
        {
            if (!this.formLoaded)
            {
                this.initRect = rect;
            }

            this.Left = (int)this.Canvas.Left + rect.X;
            this.Top = (int)this.Canvas.Top + rect.Y;
            this.Width = (int)rect.Width;
            this.Height = (int)rect.Height;

            if (this.Renderer != null) {
                this.Renderer.CurrentInfo.SetRect(this.GetDisplayRect());
            }

            ResizeControls();
        }

        /// <summary>
        /// Unlike SetDisplayRect, this neither updates the renderer's rectangle nor recomputes the
        /// crop panels.
        /// </summary>
        public void MoveWindow(int dx, int dy)
        {
            this.Left = this.Left + dx;
            this.Top = this.Top + dy;
        }

        public void SetWindowRenderer(WindowRenderer renderer)
        {
            this.Renderer = renderer;
        }

        /// <summary>
        /// The renderer is destroyed and cleared before base closing, so later Init and Clean calls
        /// do nothing.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (this.Renderer != null)
            {
                this.Renderer.Destroy();
                this.Renderer = null;
            }

            base.OnFormClosing(e);
        }

        /// <summary>
        /// Keeps drawn content from accidentally matching the transparency key: (9,10,10) becomes
        /// (10,10,10), and any other color passes through unchanged.
        /// </summary>
        public Color GetSafeColor(Color color)
        {
            if (color == this.TransparentColor)
            {
                return this.SafeColor;
            }
            return color;
        }

        #endregion

        #region 显示特效相关

        /// <summary>
        /// A width of 0 collapses all four edge panels; ShowBorder restores a width of 1.
        /// </summary>
        public void HideBorder()
        {
            this.BorderWidth = 0;
            this.ResizeControls();
        }

        public void ShowBorder()
        {
            this.BorderWidth = 1;
            this.ResizeControls();
        }

        #endregion 

        #region 窗口渲染相关

        /// <summary>
        /// Forwarded only when a renderer is attached; Clean below follows the same rule.
        /// </summary>
        public void Init()
        {
            if (this.Renderer != null)
            {
                this.Renderer.Init();
            }
        }

        public void Clean()
        {
            if (this.Renderer != null)
            {
                this.Renderer.Clean();
            }
        }

        /// <summary>
        /// On XP this restores the form's original TransparencyKey, turning the see-through key
        /// off. ReleaseVideoPlayForXP sets it back, so the two calls must be paired.
        /// </summary>
        public void SetupVideoPlayForXP()
        {
            if (Util.IsWinXP())
            {
                this.TransparencyKey = this.defaultTransparentColor;
            }
        }

        public void ReleaseVideoPlayForXP() {
            if (Util.IsWinXP())
            {
                this.TransparencyKey = this.TransparentColor;
            }
        }

        #endregion

        #region 拖拽逻辑
        /// <summary>
        /// All four drag handlers pass the event to the canvas; AllowDrop is enabled in
        /// InitializeComponent.
        /// </summary>
        private void SimpleDisplayWindow_DragDrop(object sender, DragEventArgs e)
        {
            this.ledCanvas.HandleDragDrop(e);
        }

        private void SimpleDisplayWindow_DragEnter(object sender, DragEventArgs e)
        {
            this.ledCanvas.HandleDragEnter(e);
        }

        private void SimpleDisplayWindow_DragLeave(object sender, EventArgs e)
        {
            this.ledCanvas.HandleDragLeave(e);
        }

        private void SimpleDisplayWindow_DragOver(object sender, DragEventArgs e)
        {
            this.ledCanvas.HandleDragOver(e);
        }
        #endregion 

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Manual start position lets the Left and Top values set by SetDisplayRect take effect. No
        /// border and TopMost keep the window as a bare overlay.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SimpleDisplayWindow
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(200, 200);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SimpleDisplayWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SimpleDisplayWindow";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.SimpleDisplayWindow_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.SimpleDisplayWindow_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.SimpleDisplayWindow_DragEnter);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.SimpleDisplayWindow_DragOver);
            this.DragLeave += new System.EventHandler(this.SimpleDisplayWindow_DragLeave);
            this.ResumeLayout(false);
        }

        #endregion

        int IDisplayWindow.Width
        {
            get
            {
                return (int)this.Width;
            }
        }

        void IDisplayWindow.Hide()
        {
            this.Hide();
        }

        /// <summary>
        /// Control.BeginInvoke queues the delegate on the form's UI thread and returns without
        /// waiting.
        /// </summary>
        IAsyncResult IDisplayWindow.BeginInvoke(Delegate a)
        {
            return this.BeginInvoke(a);
        }
    }
}
