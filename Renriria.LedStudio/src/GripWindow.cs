/*
 * Shows a borderless, topmost overlay form above a DisplayWindow on a LedCanvas. Its key-coloured
 * background lets the window show through, while eight white squares mark the corners and edge
 * midpoints. Answering WM_NCHITTEST with edge codes near the rim makes the OS do edge resizing,
 * while the interior and any part beyond the canvas answer transparent. During a drag or resize,
 * the form's bounds minus BORDER on each side become a canvas-relative rectangle that is pushed to
 * the attached window, and the canvas is notified. Until AttachToWindow is called, and after
 * DetachFromWindow, drags are not started and resizes are not passed on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public class GripWindow : Form
    {
        /// <summary>
        /// Side length of each resize square, and the width of the band along each edge that counts
        /// as a resize grip in hit testing.
        /// </summary>
        private const int GRIP = 8;
        /// <summary>
        /// Margin between the form edge and the display rectangle on each side; the form may also
        /// extend this far past each canvas edge.
        /// </summary>
        private const int BORDER = 4;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Key colour assigned to TransparencyKey; the background and crop panels are painted with
        /// it so those areas are not drawn.
        /// </summary>
        private Color TransparentColor
        {
            get
            {
                return Color.FromArgb(0x9, 0xa, 0xa);
            }
        }

        Panel bg;

        /// <summary>
        /// Values from Caption through Border match the Win32 hit-test codes returned from
        /// WM_NCHITTEST; Ignore is a local sentinel that is never sent.
        /// </summary>
        enum HitTest
        {
            Ignore = -100,
            Caption = 2,
            Transparent = -1,
            Nowhere = 0,
            Client = 1,
            Left = 10,
            Right = 11,
            Top = 12,
            TopLeft = 13,
            TopRight = 14,
            Bottom = 15,
            BottomLeft = 16,
            BottomRight = 17,
            Border = 18
        } ;

        /// <summary>
        /// Hit result from the most recent WM_NCHITTEST, read by LimitSize when the following
        /// non-client button-down arrives.
        /// </summary>
        HitTest lastHitResult;

        public LedCanvas Canvas { get; private set; }
        public DisplayWindow Window{ get; private set; }

        bool isMoving;
        bool isResizing;
        Point lastLocation;
        Panel[] resizeNodes;
        Panel[] cropPanels;
        /// <summary>
        /// Display rectangle recorded at the latest Resize during a resize; ResizeEnd restores it
        /// if the final bounds differ.
        /// </summary>
        Rectangle resizeRect;

        /// <summary>
        /// Controls.Add places each new control behind the earlier ones, so this creation order
        /// stacks the crop panels over the resize squares and the background behind both. As a
        /// result, squares lying beyond the canvas are covered.
        /// </summary>
        public GripWindow(LedCanvas canvas)
        {
            InitializeComponent();
            Canvas = canvas;
            TransparencyKey = TransparentColor;
            CreateCropPanels();
            CreateResizeNodes();
            CreatePanels();

            bg.BackColor = TransparentColor;
            ResizeControls();
        }

        /// <summary>
        /// During an interactive resize, each size change is pushed to the window and remembered as
        /// the rectangle to keep at ResizeEnd.
        /// </summary>
        private void GripWindow_Resize(object sender, EventArgs e)
        {
            // Mono auto-scales the form inside InitializeComponent, before the panels exist.
            if (bg == null) return;
            ResizeControls();
            if (isResizing)
            {
                UpdateWindowRect();
                resizeRect = GetDisplayRect();
                Canvas.OnResizeWindow(Window.Id, Window.Group);
            }
        }

        /// <summary>
        /// Only user drags and resizes propagate, so MoveWindow and SetDisplayRect calls do not
        /// echo back to the window.
        /// </summary>
        private void GripWindow_Move(object sender, EventArgs e)
        {
            if (isMoving || isResizing)
            {
                UpdateWindowRect();
                Canvas.OnMoveWindow(Window.Id, Window.Group);
                // While resizing, the Resize handler already refreshes the crop panels through
                // ResizeControls.
                if(!isResizing)
                    this.UpdateCropPanels();
            }
        }

        /// <summary>
        /// With no attached window, isResizing stays false, so the Resize and Move handlers pass
        /// nothing on.
        /// </summary>
        private void GripWindow_ResizeBegin(object sender, EventArgs e)
        {
            if (Window == null)
                return;
            isResizing = true;
            resizeRect = GetDisplayRect();
        }

        private void GripWindow_ResizeEnd(object sender, EventArgs e)
        {
            isResizing = false;
            // If the bounds drifted after the last Resize event, both the form and the window snap
            // back to the last recorded rectangle.
            if (GetDisplayRect() != resizeRect)
            {
                this.SetDisplayRect(resizeRect);
                if (this.Window != null)
                {
                    this.Window.SetDisplayRect(resizeRect);
                }
            }
            // A size of 0 by 0 clears the limit that LimitSize set when the grip was pressed.
            this.MaximumSize = new Size(0, 0);
        }

        public void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (Window == null)
                return;
            // A second press during a drag is ignored, so lastLocation keeps the drag origin.
            if (isMoving)
                return;

            isMoving = true;
            lastLocation = e.Location;

            // The window is raised first so that raising the overlay afterwards keeps it above the
            // window.
            Window.BringToFront();
            this.BringToFront();
        }

        public void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (!isMoving)
                return;
            isMoving = false;
        }

        public void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (isMoving)
            {
                // Pointer offset since the previous event, in the sender's coordinates.
                int dx = e.Location.X - lastLocation.X;
                int dy = e.Location.Y - lastLocation.Y;

                // A form already partly outside the extended canvas moves freely; once fully
                // inside, it is clamped and cannot leave again.
                if (IsInsideCanvas())
                {
                    Rectangle rect = new Rectangle(Left + dx, Top + dy, Width, Height);
                    Rectangle validated = ValidateRect(rect);
                    Left = validated.X;
                    Top = validated.Y;
                }
                else
                {
                    Left += dx;
                    Top += dy;
                }
                lastLocation = e.Location;
            }
        }

        /// <summary>
        /// True when the whole form lies within the canvas bounds widened by BORDER on every side.
        /// </summary>
        private bool IsInsideCanvas()
        {
            int CanvasLeft = Canvas.Left - BORDER;
            int CanvasRight = Canvas.Left + Canvas.Width + BORDER;
            int CanvasTop = Canvas.Top - BORDER;
            int CanvasBottom = Canvas.Top + Canvas.Height + BORDER;
            if (Left < CanvasLeft)
                return false;
            if (Left + Width > CanvasRight)
                return false;
            if (Top < CanvasTop)
                return false;
            if (Top + Height > CanvasBottom)
                return false;
            return true;
        }
        /// <summary>
        /// Shifts the rectangle without resizing it so that it fits the widened canvas. If the
        /// rectangle is wider than the canvas, the left-edge rule wins. Example: with Canvas.Left
        /// 100 and Canvas.Width 200, CanvasRight is 304, so an X of 280 with width 50 becomes 254.
        /// </summary>
        private Rectangle ValidateRect(Rectangle rect)
        {
            int CanvasLeft = Canvas.Left - BORDER;
            int CanvasRight = Canvas.Left + Canvas.Width + BORDER;
            int CanvasTop = Canvas.Top - BORDER;
            int CanvasBottom = Canvas.Top + Canvas.Height + BORDER;
            if (rect.X < CanvasLeft)
            {
                rect.X = CanvasLeft;
            }
            else if (rect.X + rect.Width > CanvasRight)
            {
                rect.X = CanvasRight - rect.Width;
            }
            if (rect.Y < CanvasTop)
            {
                rect.Y = CanvasTop;
            }
            else if (rect.Y + rect.Height > CanvasBottom)
            {
                rect.Y = CanvasBottom - rect.Height;
            }
            return rect;
        }

        /// <summary>
        /// Stretches the background over the client area, then places squares 0 to 2 along the top,
        /// 3 and 4 at mid-height, and 5 to 7 along the bottom. For a 200 by 200 client this gives x
        /// positions 0, 96 and 192.
        /// </summary>
        void ResizeControls()
        {
            bg.Left = 0;
            bg.Top = 0;
            bg.Width = ClientSize.Width;
            bg.Height = ClientSize.Height;

            int left = 0;
            int right = ClientSize.Width - GRIP;
            int top = 0;
            int middleHor = (ClientSize.Width - GRIP) / 2;
            int middleVertical = (ClientSize.Height - GRIP) / 2;
            int bottom = ClientSize.Height - GRIP;

            resizeNodes[0].Left = left;
            resizeNodes[0].Top = top;
            resizeNodes[1].Left = middleHor;
            resizeNodes[1].Top = top;
            resizeNodes[2].Left = right;
            resizeNodes[2].Top = top;

            resizeNodes[3].Left = left;
            resizeNodes[3].Top = middleVertical;
            resizeNodes[4].Left = right;
            resizeNodes[4].Top = middleVertical;

            resizeNodes[5].Left = left;
            resizeNodes[5].Top = bottom;
            resizeNodes[6].Left = middleHor;
            resizeNodes[6].Top = bottom;
            resizeNodes[7].Left = right;
            resizeNodes[7].Top = bottom;

            UpdateCropPanels();
        }

        /// <summary>
        /// Sizes four strips covering how far the form sticks out past each canvas edge; the hit
        /// test treats those strips as transparent. Example: Canvas.Left 100 with Left 90 gives a
        /// 10 pixel left strip, while a negative overhang is treated as 0.
        /// </summary>
        public void UpdateCropPanels()
        {
            int CanvasLeft = Canvas.Left - Left;
            int CanvasRight = Left + Width - (Canvas.Left + Canvas.Width);
            int CanvasTop = Canvas.Top - Top;
            int CanvasBottom = Top + Height - (Canvas.Top + Canvas.Height);
            if (CanvasLeft < 0)
                CanvasLeft = 0;
            if (CanvasRight < 0)
                CanvasRight = 0;
            if (CanvasTop < 0)
                CanvasTop = 0;
            if (CanvasBottom < 0)
                CanvasBottom = 0;
            cropPanels[0].Left = 0;
            cropPanels[0].Top = 0;
            cropPanels[0].Width = CanvasLeft;
            cropPanels[0].Height = Height;
            cropPanels[1].Left = 0;
            cropPanels[1].Top = 0;
            cropPanels[1].Width = Width;
            cropPanels[1].Height = CanvasTop;
            cropPanels[2].Left = Width - CanvasRight;
            cropPanels[2].Top = 0;
            cropPanels[2].Width = CanvasRight;
            cropPanels[2].Height = Height;
            cropPanels[3].Left = 0;
            cropPanels[3].Top = Height - CanvasBottom;
            cropPanels[3].Width = Width;
            cropPanels[3].Height = CanvasBottom;
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if(m.Msg == 0x84) // WM_NCHITTEST
            {
                HitTest hitResult = HitTest.Ignore;
                // The low word is cast to short to keep its sign for screens left of the origin,
                // and the arithmetic shift keeps the sign of the high word; both are screen
                // coordinates.
                Point cursorLocCli = new Point((short)(m.LParam.ToInt32() & 0xffff), m.LParam.ToInt32() >> 16);
                cursorLocCli = PointToClient(cursorLocCli);
                // The overhang strips are tested first, so a grip zone lying outside the canvas is
                // not resizable.
                if (cursorLocCli.X < cropPanels[0].Width)
                {
                    hitResult = HitTest.Transparent;
                }
                else if (cursorLocCli.X > cropPanels[2].Left)
                {
                    hitResult = HitTest.Transparent;
                }
                else if (cursorLocCli.Y < cropPanels[1].Height)
                {
                    hitResult = HitTest.Transparent;
                }
                else if (cursorLocCli.Y > cropPanels[3].Top)
                {
                    hitResult = HitTest.Transparent;
                }
                else if(cursorLocCli.X <= GRIP)
                {
                    if (cursorLocCli.Y <= GRIP)
                    {
                        hitResult = HitTest.TopLeft;
                    }
                    else if (cursorLocCli.Y >= ClientSize.Height - GRIP)
                    {
                        hitResult = HitTest.BottomLeft;
                    }
                    else
                    {
                        hitResult = HitTest.Left;
                    }
                }
                else if (cursorLocCli.X >= ClientSize.Width - GRIP)
                {
                    if (cursorLocCli.Y <= GRIP)
                    {
                        hitResult = HitTest.TopRight;
                    }
                    else if (cursorLocCli.Y >= ClientSize.Height - GRIP)
                    {
                        hitResult = HitTest.BottomRight;
                    }
                    else
                    {
                        hitResult = HitTest.Right;
                    }
                }
                else if (cursorLocCli.Y <= GRIP)
                {
                    hitResult = HitTest.Top;
                }
                else if (cursorLocCli.Y >= ClientSize.Height - GRIP)
                {
                    hitResult = HitTest.Bottom;
                }
                else
                {
                    // The interior answers transparent, which passes the mouse to the window
                    // beneath in the same thread.
                    hitResult = HitTest.Transparent;
                }
                lastHitResult = hitResult;
                if (hitResult != HitTest.Ignore)
                {
                    m.Result = new IntPtr((int)hitResult);
                    return;
                }
            }
            if (m.Msg == 0xA1) // WM_NCLBUTTONDOWN
            {
                // Pressing a grip caps the size for this resize according to which edge was hit.
                LimitSize();
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Borderless forms have no separate frame, so this panel sized to ClientSize fills the
        /// whole form.
        /// </summary>
        private void CreatePanels()
        {
            // panel
            bg = new UnclickablePanel();
            this.Controls.Add(bg);
        }

        private void CreateCropPanels()
        {
            cropPanels = new Panel[4];
            for (int i = 0; i < cropPanels.Length; i++)
            {
                Panel panel = new UnclickablePanel();
                panel.BackColor = TransparentColor;
                panel.Width = 0;
                panel.Height = 0;
                cropPanels[i] = panel;
                this.Controls.Add(cropPanels[i]);
            }
        }

        private void CreateResizeNodes()
        {
            resizeNodes = new Panel[8];
            for (int i = 0; i < resizeNodes.Length; i++)
            {
                Panel panel = new UnclickablePanel();
                panel.BackColor = Color.White;
                panel.Left = 0;
                panel.Top = 0;
                panel.Width = GRIP;
                panel.Height = GRIP;
                panel.BorderStyle = BorderStyle.FixedSingle;
                resizeNodes[i] = panel;
                this.Controls.Add(resizeNodes[i]);
            }
        }

        /// <summary>
        /// Caps the size so that the dragged edge cannot pass the canvas edge widened by BORDER,
        /// while the opposite edge stays put. Example: Canvas.Left 100, Left 150 and Width 60 give
        /// a maxWidth of 114 for a left drag, so the left edge stops at 96. Any other hit result
        /// leaves 0 by 0, which means no limit.
        /// </summary>
        private void LimitSize()
        {
            int maxWidth = 0;
            int maxHeight = 0;
            switch (lastHitResult)
            {
                case HitTest.Left:
                    maxWidth = Width + Left - Canvas.Left + BORDER;
                    maxHeight = Height;
                    break;
                case HitTest.Right:
                    maxWidth = Canvas.Left + Canvas.Width + BORDER - Left;
                    maxHeight = Height;
                    break;
                case HitTest.Top:
                    maxWidth = Width;
                    maxHeight = Height + Top - Canvas.Top + BORDER;
                    break;
                case HitTest.Bottom:
                    maxWidth = Width;
                    maxHeight = Canvas.Top + Canvas.Height + BORDER - Top;
                    break;
                case HitTest.TopLeft:
                    maxWidth = Width + Left - Canvas.Left + BORDER;
                    maxHeight = Height + Top - Canvas.Top + BORDER;
                    break;
                case HitTest.TopRight:
                    maxWidth = Canvas.Left + Canvas.Width + BORDER - Left;
                    maxHeight = Height + Top - Canvas.Top + BORDER;
                    break;
                case HitTest.BottomLeft:
                    maxWidth = Width + Left - Canvas.Left + BORDER;
                    maxHeight = Canvas.Top + Canvas.Height + BORDER - Top;
                    break;
                case HitTest.BottomRight:
                    maxWidth = Canvas.Left + Canvas.Width + BORDER - Left;
                    maxHeight = Canvas.Top + Canvas.Height + BORDER - Top;
                    break;
            }
            MaximumSize = new Size(maxWidth, maxHeight);
        }

        /// <summary>
        /// Inverse of SetDisplayRect. Example: Canvas.Left 100 and Left 106 give an x of 10; a
        /// Width of 58 gives a width of 50. Sizes are clamped at 0 if the form is smaller than both
        /// borders.
        /// </summary>
        Rectangle GetDisplayRect()
        {
            int w = Left - Canvas.Left + BORDER;
            int h = Top - Canvas.Top + BORDER;
            int width = Width - BORDER * 2;
            int height = Height - BORDER * 2;
            if (width < 0)
                width = 0;
            if (height < 0)
                height = 0;
            return new Rectangle(w, h, width, height);
        }

        public void SetDisplayRect(int x, int y, int width, int height)
        {
            SetDisplayRect(new Rectangle(x, y, width, height));
        }
        /// <summary>
        /// Maps a canvas-relative rectangle to form bounds by adding BORDER around it. Setting
        /// these properties raises Move and Resize, but they propagate only during a drag or
        /// resize.
        /// </summary>
        public void SetDisplayRect(Rectangle rect)
        {
            Left = Canvas.Left - BORDER + rect.X;
            Top = Canvas.Top - BORDER + rect.Y;
            Width = rect.Width + BORDER * 2;
            Height = rect.Height + BORDER * 2;
        }

        /// <summary>
        /// Shifts only the form; because no drag or resize is active, the Move handler does not
        /// update the window.
        /// </summary>
        public void MoveWindow(int dx, int dy)
        {
            Left += dx;
            Top += dy;
        }

        void UpdateWindowRect()
        {
            if (Window == null)
                return;
            Window.SetDisplayRect(GetDisplayRect());
        }

        /// <summary>
        /// A null argument leaves any current attachment unchanged.
        /// </summary>
        public void AttachToWindow(DisplayWindow window)
        {
            if (window == null)
                return;
            Window = window;
            this.SetDisplayRect(Window.GetDisplayRect());
            ResizeControls();
            this.Refresh();
            this.Show();
            this.BringToFront();
        }

        /// <summary>
        /// Once Window is cleared, later drags and resizes are not started.
        /// </summary>
        public void DetachFromWindow()
        {
            Window = null;
            this.Hide();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Makes the form borderless, topmost, hidden from the taskbar and manually positioned, and
        /// wires the four move and resize handlers. Autoscaling here can raise Resize before the
        /// panels exist.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GripWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(200, 200);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "GripWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "GripWindow";
            this.TopMost = true;
            this.ResizeBegin += new System.EventHandler(this.GripWindow_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.GripWindow_ResizeEnd);
            this.Move += new System.EventHandler(this.GripWindow_Move);
            this.Resize += new System.EventHandler(this.GripWindow_Resize);
            this.ResumeLayout(false);
        }
    }
}
