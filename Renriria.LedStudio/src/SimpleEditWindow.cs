/*
 * Gives a borderless, topmost form that frames one SimpleDisplayWindow so the user can move it and
 * resize it inside a SimpleLedCanvas. Its outer edge sits BORDER pixels outside the window's
 * display rect, and GetDisplayRect and SetDisplayRect convert between the two. Moving is driven by
 * the canvas through OnMouseDown, OnMouseMove and OnMouseUp. Resizing goes through WndProc hit
 * testing, where LimitSize caps the size at the start and the Resize and ResizeEnd handlers sync
 * the window. AttachToWindow must run before any of this: while Window is null, the mouse and
 * resize entry points return early.
 */
using Renriria.LedStudio.Properties;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Renriria.LedStudio
{
    /// <summary>
    /// A form use to adjust size and positionof a SimpleDisplayWindow
    /// </summary>
    public class SimpleEditWindow : Form
    {
        /// <summary>
        /// Side length of each resize node and width of the edge zones that WndProc reports as
        /// resize hits.
        /// </summary>
        private const int GRIP = 8;
        /// <summary>
        /// Margin between the form's outer edge and the display rect; the canvas bounds used for
        /// clamping are also widened by this amount.
        /// </summary>
        private const int BORDER = 4;

        /// <summary>
        /// Used both as TransparencyKey and as the back colour of bg and the crop panels, so areas
        /// painted with it are see-through.
        /// </summary>
        private Color TransparentColor
        {
            get
            {
                return System.Drawing.Color.FromArgb(9, 10, 10);
            }
        }

        /// <summary>
        /// Container of this window
        /// </summary>
        public SimpleLedCanvas Canvas { get; private set; }

        /// <summary>
        /// The window that cropped by this form
        /// </summary>
        public SimpleDisplayWindow Window { get; private set; }

        /// <summary>
        /// A helper to transform a single click to double click
        /// </summary>
        private DateTime lastHitTime = DateTime.Now;

        /// <summary>
        /// Applied to the attached window's BorderColor while it is being edited; the window's own
        /// colour is kept in orignalBorderColor.
        /// </summary>
        private readonly Color BorderColor = Color.Red;

        /// <summary>
        /// Initialize the edit window
        /// </summary>
        /// <param name="canvas">Container</param>
        public SimpleEditWindow(SimpleLedCanvas canvas)
        {
            // The order matters: ResizeControls at the end reads cropPanels, resizeNodes and bg,
            // so all three must exist first. WinForms puts earlier-added controls on top, so the
            // crop panels end up above the nodes and bg sits at the back.
            InitializeComponent();
            Canvas = canvas;
            TransparencyKey = TransparentColor;

            CreateCropPanels();
            CreateResizeNodes();
            CreatePanels();

            // style
            bg.BackColor = TransparentColor;
            ResizeControls();
        }

        private void SimpleEditWindow_Resize(object sender, EventArgs e)
        {
            // Mono's font autoscale resizes the form inside InitializeComponent, before the panels
            // exist.
            if (bg == null)
                return;
            // Keeps the nodes and crop panels in step with each size change.
            ResizeControls();

            // Only a user resize pushes the new rect to Window; resizeRect tracks the latest size,
            // and ResizeEnd compares against it.
            if (isResizing)
            {
                UpdateWindowRect();
                resizeRect = GetDisplayRect();
                Canvas.ShowInfo(String.Format("{0}x{1}", resizeRect.Width, resizeRect.Height));
            }
        }

        private void SimpleEditWindow_Move(object sender, EventArgs e)
        {
            if (isMoving || isResizing)
            {
                UpdateWindowRect();
                // During a resize, the Resize handler already refreshes the crop panels through
                // ResizeControls, so a plain move is the only case that needs it here.
                if (!isResizing)
                {
                    UpdateCropPanels();
                }
            }
        }

        private void SimpleEditWindow_ResizeBegin(object sender, EventArgs e)
        {
            // With nothing attached there is nothing to resize, so isResizing stays false and the
            // Resize handler does not sync anything.
            if (Window == null) { return; }
            isResizing = true;
            resizeRect = GetDisplayRect();
        }

        private void SimpleEditWindow_ResizeEnd(object sender, EventArgs e)
        {
            isResizing = false;
            // If the final form rect differs from the last one recorded during the resize, the
            // form and the window are both set back to resizeRect so they agree.
            if (GetDisplayRect() != resizeRect)
            {
                SetDisplayRect(resizeRect);
                if (Window != null) { Window.SetDisplayRect(resizeRect); }
            }

            if (Window.Renderer != null) { Window.Renderer.SimpleResize(); }

            // The window size could be changed by user in the Edit panel while this SimpleEditWindow form is still alive. Therefore, restore MaximumSize to default (0, 0) after each resizing.
            MaximumSize = new Size(0, 0);

            // Hide info and refocus
            Canvas.HideInfo();
            Canvas.OnGetFocus();
        }

        /// <summary>
        /// Invoked from SimpleLedCanvas when the bg panel received mouse down event.
        /// A parameter of MouseEventArgs passed by panel's handler will be ignored here.
        /// </summary>
        /// <param name="sender">Event sender normally null</param>
        /// <param name="e">Event arguments, could be null</param>
        public void OnMouseDown(object sender, MouseEventArgs e)
        {
            // Clicks are ignored while no window is attached.
            if (Window == null) { return; }

            // A press within 300 ms of the previous press marks a double click. For example,
            // presses at t=0 and t=250 set doubleClick.
            if ((DateTime.Now - lastHitTime).TotalMilliseconds <= 300)
            {
                doubleClick = true;
            }
            // The time is recorded before the lock check, so presses on a locked window still
            // count toward a double click.
            lastHitTime = DateTime.Now;

            // A locked window can be clicked but not dragged.
            if (Window.IsLocked) { return; }

            if (isMoving)
            {
                return;
            }

            isMoving = true;
            lastLocation = e.Location;
        }

        /// <summary>
        /// Invoked from SimpleLedCanvas when bg panel received mouse up event
        /// A parameter of MouseEventArgs passed by panel's handler will be ignored here.
        /// </summary>
        /// <param name="sender">Event sender normally null</param>
        /// <param name="e">Event arguments, could be null</param>
        public void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Ignores a release that was not preceded by an accepted press.
            if (isMoving == false) { return; }
            isMoving = false;

            // Hide info and refocus
            Canvas.HideInfo();
            Canvas.OnGetFocus();

            // Handle double click
            if (doubleClick)
            {
                // The release must also come within 150 ms of the second press. With the second
                // press at t=250 and the release at t=350, the gap is 100 ms, so the settings
                // dialog opens. With the release at t=450, it does not.
                if ((DateTime.Now - lastHitTime).TotalMilliseconds <= 150)
                {
                    if (Canvas != null) { Canvas.OnMenuWindowSetting(Window); }
                }
            }
            doubleClick = false;
        }

        /// <summary>
        /// Invoked from SimpleLedCanvas when bg panel received mouse move event
        /// A parameter of MouseEventArgs will simply move the form without resize.
        /// </summary>
        /// <param name="sender">Event sender normally null</param>
        /// <param name="e">Event arguments, could be null</param>
        public void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (isMoving)
            {
                // Get distance to move
                Point now = e.Location;
                // The offset is measured from the previous move event, not from the press, so each
                // event adds only its own step.
                int dx = now.X - lastLocation.X;
                int dy = e.Location.Y - lastLocation.Y;
                if (dx != 0 || dy != 0)
                {
                    // While the form is fully inside the widened canvas, the new position is
                    // clamped by ValidateRect. Once it is outside, it moves freely.
                    if (IsInsideCanvas())
                    {
                        // Check if it can move to the new location
                        Rectangle newRect = new Rectangle(Left + dx, Top + dy, Width, Height);
                        Rectangle validRect = ValidateRect(newRect);
                        this.Left = validRect.X;
                        this.Top = validRect.Y;
                    }
                    else
                    {
                        this.Left += dx;
                        this.Top += dy;
                    }

                    // Updated only when the form moved, so zero-distance events leave the anchor
                    // unchanged.
                    lastLocation = e.Location;

                    // Show info
                    Rectangle rect = Window.GetDisplayRect();
                    Canvas.ShowInfo(rect.X + "," + rect.Y);
                }
            }
        }

        /// <summary>
        /// Tests whether the whole form lies within the canvas rect widened by BORDER on every
        /// side.
        /// </summary>
        private bool IsInsideCanvas()
        {
            int leftB = Canvas.Left - BORDER;
            int rightB = Canvas.Left + Canvas.Width + BORDER;
            int topB = Canvas.Top - BORDER;
            int bottomB = Canvas.Top + Canvas.Height + BORDER;

            // If current window is out of canvas, we should allow it to move back
            if (this.Left < leftB) return false;
            if (this.Left + this.Width > rightB) return false;
            if (this.Top < topB) return false;
            if (this.Top + this.Height > bottomB) return false;

            return true;
        }

        // Rect location need to be substracted with canvas's UL to get real position
        private Rectangle ValidateRect(Rectangle rect)
        {
            // Clamps only the position, never the size. Example: with canvas Left=100 and
            // Width=200, the right limit is 304. A rect at X=300 with Width=50 becomes X=254.
            int leftBorder = Canvas.Left - BORDER;
            int rightBorder = Canvas.Left + Canvas.Width + BORDER;
            int topBorder = Canvas.Top - BORDER;
            int bottomBorder = Canvas.Top + Canvas.Height + BORDER;

            // The else-if means a rect wider than the allowed span is pinned to the left or top
            // limit.
            if (rect.X < leftBorder) { rect.X = leftBorder; }
            else if (rect.X + rect.Width > rightBorder) { rect.X = rightBorder - rect.Width; }
            if (rect.Y < topBorder) { rect.Y = topBorder; }
            else if (rect.Y + rect.Height > bottomBorder) { rect.Y = bottomBorder - rect.Height; }
            return rect;
        }

        /// <summary>
        /// Stretches bg over the whole client area, then places the eight nodes.
        /// </summary>
        private void ResizeControls()
        {
            // bg panel
            bg.Left = 0;
            bg.Top = 0;
            bg.Width = ClientSize.Width;
            bg.Height = ClientSize.Height;

            int x0 = 0;
            int x1, x2;
            int y0 = 0;
            int y1, y2;

            // x1 and y1 are the far-edge positions and x2 and y2 the centred ones. With ClientSize
            // 200x200, x1=y1=192 and x2=y2=96.
            x1 = ClientSize.Width - GRIP;
            x2 = (ClientSize.Width - GRIP) / 2;
            y1 = ClientSize.Height - GRIP;
            y2 = (ClientSize.Height - GRIP) / 2;

            // Move the nodes around
            resizeNodes[0].Left = x0; resizeNodes[0].Top = y0;
            // Node order is row by row: 0-2 along the top, 3 and 4 at mid-left and mid-right, 5-7
            // along the bottom.
            resizeNodes[1].Left = x2; resizeNodes[1].Top = y0;
            resizeNodes[2].Left = x1; resizeNodes[2].Top = y0;
            resizeNodes[3].Left = x0; resizeNodes[3].Top = y2;
            resizeNodes[4].Left = x1; resizeNodes[4].Top = y2;
            resizeNodes[5].Left = x0; resizeNodes[5].Top = y1;
            resizeNodes[6].Left = x2; resizeNodes[6].Top = y1;
            resizeNodes[7].Left = x1; resizeNodes[7].Top = y1;

            // Crop panels depend on the form size, so they are refreshed here too.
            UpdateCropPanels();
        }

        /// <summary>
        /// Covers whatever part of the form sticks out past the canvas with TransparentColor
        /// panels, so that part is invisible.
        /// </summary>
        public void UpdateCropPanels()
        {
            // Each value is how far the form extends past that side of the canvas. Values that
            // would be negative, because the form is inside, are set to 0. Example: canvas
            // Left=100 and form Left=80 give left=20.
            int left = Canvas.Left - this.Left;
            int right = this.Left + this.Width - Canvas.Left - Canvas.Width;
            int top = Canvas.Top - this.Top;
            int bottom = this.Top + this.Height - Canvas.Top - Canvas.Height;
            if (left < 0) left = 0;
            if (right < 0) right = 0;
            if (top < 0) top = 0;
            if (bottom < 0) bottom = 0;

            // Crop panels
            cropPanels[0].Left = 0;
            // Panels 0 and 2 are full-height strips on the left and right, and panels 1 and 3 are
            // full-width strips on the top and bottom.
            cropPanels[0].Top = 0;
            cropPanels[0].Width = left;
            cropPanels[0].Height = this.Height;
            cropPanels[1].Left = 0;
            cropPanels[1].Top = 0;
            cropPanels[1].Width = this.Width;
            cropPanels[1].Height = top;
            cropPanels[2].Left = this.Width - right;
            cropPanels[2].Top = 0;
            cropPanels[2].Width = right;
            cropPanels[2].Height = this.Height;
            cropPanels[3].Left = 0;
            cropPanels[3].Top = this.Height - bottom;
            cropPanels[3].Width = this.Width;
            cropPanels[3].Height = bottom;
        }

        protected override void WndProc(ref Message m)
        {
            // WM_NCHITTEST
            if (m.Msg == 0x84)
            {
                // Ignore means "not decided here": only other values are returned directly, and
                // Ignore falls through to base.WndProc.
                HitTest hit = HitTest.Ignore;
                Point screenPoint;
                IntPtr lParam = m.LParam;
                // LParam holds screen X in the low 16 bits and Y in the high 16 bits. The short
                // cast and the arithmetic shift keep negative coordinates from multi-monitor
                // layouts.
                screenPoint = new Point((short)(lParam.ToInt32() & 0xffff), m.LParam.ToInt32() >> 16);

                Point point = PointToClient(screenPoint);

                // Transparet region on all edges
                if (Window == null || Window.IsLocked)
                {
                    // A detached or locked window gets no resize zones at all.
                    hit = HitTest.Transparent;
                }
                else if (point.X < cropPanels[0].Width) { hit = HitTest.Transparent; }
                else if (point.X > cropPanels[2].Left) { hit = HitTest.Transparent; }
                else if (point.Y < cropPanels[1].Height) { hit = HitTest.Transparent; }
                else if (point.Y > cropPanels[3].Top) { hit = HitTest.Transparent; }
                // Nomral move and resize
                else if (point.X <= GRIP)
                {
                    // A point within GRIP of two edges counts as a corner, so corners take
                    // priority over the plain edges.
                    if (point.Y <= GRIP) { hit = HitTest.TopLeft; }
                    else if (point.Y >= ClientSize.Height - GRIP) { hit = HitTest.BottomLeft; }
                    else { hit = HitTest.Left; }
                }
                else if (point.X >= ClientSize.Width - GRIP)
                {
                    if (point.Y <= GRIP) { hit = HitTest.TopRight; }
                    else if (point.Y >= ClientSize.Height - GRIP) { hit = HitTest.BottomRight; }
                    else { hit = HitTest.Right; }
                }
                else if (point.Y <= GRIP) { hit = HitTest.Top; }
                else if (point.Y >= ClientSize.Height - GRIP) { hit = HitTest.Bottom; }
                else { hit = HitTest.Transparent; }

                // record last hit result
                lastHitResult = hit;

                // return result
                if (hit != HitTest.Ignore)
                {
                    // The HitTest value is cast straight to the message result, so the enum values
                    // must match the system's hit-test codes.
                    m.Result = new IntPtr((int)hit);
                    return;
                }
            }

            // For message 0xA1, the maximum size is set from lastHitResult before the base handler
            // acts on it.
            if (m.Msg == 0xA1)
            {
                LimitSize();
            }

            base.WndProc(ref m);
        }

        #region Panels

        /// <summary>
        /// Disposes the designer container that owns imageList, then lets Form dispose the child
        /// panels.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void CreatePanels()
        {
            // bg uses UnclickablePanel, as do the crop panels and nodes.
            bg = new UnclickablePanel();
            Controls.Add(bg);
        }

        private void CreateCropPanels()
        {
            // Starts at zero size; UpdateCropPanels later sets the real bounds.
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

        private void CreateResizeNodes()
        {
            // The nodes are only visual markers: resizing comes from WndProc hit testing near the
            // edges, not from the panels.
            resizeNodes = new Panel[8];
            for (int i = 0; i < resizeNodes.Length; i++)
            {
                Panel p = new UnclickablePanel();

                p.BackColor = Color.White;
                p.Left = 0;
                p.Top = 0;
                p.Width = GRIP;
                p.Height = GRIP;
                p.BorderStyle = BorderStyle.FixedSingle;

                resizeNodes[i] = p;
                Controls.Add(resizeNodes[i]);
            }
        }

        /// <summary>
        /// Caps the form's size so the dragged edge cannot cross the widened canvas bound, while
        /// the opposite edge stays where it is.
        /// </summary>
        private void LimitSize()
        {
            int maxW = 0;
            int maxH = 0;

            // Example for Right: canvas Left=100, Width=200, form Left=250 gives
            // maxW=100+200+4-250=54. Any hit result not listed leaves 0x0, which Form treats as no
            // maximum.
            switch (lastHitResult)
            {
                case HitTest.Left:
                    maxW = Width + Left - Canvas.Left + BORDER;
                    maxH = Height;
                    break;

                case HitTest.Right:
                    maxW = Canvas.Left + Canvas.Width + BORDER - Left;
                    maxH = Height;
                    break;

                case HitTest.Top:
                    maxW = Width;
                    maxH = Height + Top - Canvas.Top + BORDER;
                    break;

                case HitTest.Bottom:
                    maxW = Width;
                    maxH = Canvas.Top + Canvas.Height + BORDER - Top;
                    break;

                case HitTest.TopLeft:
                    maxW = Width + Left - Canvas.Left + BORDER;
                    maxH = Height + Top - Canvas.Top + BORDER;
                    break;

                case HitTest.TopRight:
                    maxW = Canvas.Left + Canvas.Width + BORDER - Left;
                    maxH = Height + Top - Canvas.Top + BORDER;
                    break;

                case HitTest.BottomLeft:
                    maxW = Width + Left - Canvas.Left + BORDER;
                    maxH = Canvas.Top + Canvas.Height + BORDER - Top;
                    break;

                case HitTest.BottomRight:
                    maxW = Canvas.Left + Canvas.Width + BORDER - Left;
                    maxH = Canvas.Top + Canvas.Height + BORDER - Top;
                    break;
            }

            // This stays in effect after the resize until ResizeEnd resets it.
            MaximumSize = new Size(maxW, maxH);
        }

        #endregion

        #region Convert between rect and size and position

        /// <summary>
        /// Converts the form bounds to the window's rect relative to the canvas. Example: canvas
        /// Left=100, form Left=96 and Width=58 give x=0 and w=50. Sizes below 2*BORDER are set to
        /// 0.
        /// </summary>
        private Rectangle GetDisplayRect()
        {
            int x = Left - Canvas.Left + BORDER;
            int y = Top - Canvas.Top + BORDER;
            int w = Width - BORDER * 2;
            int h = Height - BORDER * 2;
            if (w < 0) { w = 0; }
            if (h < 0) { h = 0; }

            return new Rectangle(x, y, w, h);
        }

        public void SetDisplayRect(int x, int y, int width, int height)
        {
            SetDisplayRect(new Rectangle(x, y, width, height));
        }

        /// <summary>
        /// Exact inverse of GetDisplayRect: the rect is offset by the canvas origin and grown by
        /// BORDER on each side.
        /// </summary>
        public void SetDisplayRect(Rectangle rect)
        {
            Left = Canvas.Left - BORDER + rect.X;
            Top = Canvas.Top - BORDER + rect.Y;
            Width = rect.Width + BORDER * 2;
            Height = rect.Height + BORDER * 2;
        }

        /// <summary>
        /// Move the edit window to another location
        /// </summary>
        /// <param name="dx">Movement in x coordinate</param>
        /// <param name="dy">Movement in y coordinate</param>
        public void MoveWindow(int dx, int dy)
        {
            // Move it
            Left += dx;
            // Moves only the form. Window follows only through the Move handler, and only while
            // isMoving or isResizing is set.
            Top += dy;
        }

        #endregion

        #region Sync with display window


        /// <summary>
        /// Pushes the form's current rect to the attached window; it does nothing when detached.
        /// </summary>
        private void UpdateWindowRect()
        {
            if (Window == null) { return; }

            Window.SetDisplayRect(GetDisplayRect());
        }

        /// <summary>
        /// Attach to a display window
        /// </summary>
        /// <param name="window">Existing SimpleDisplayWindow</param>
        public void AttachToWindow(SimpleDisplayWindow window)
        {
            // Re-attaching the same window returns early, so its saved border colour is not
            // overwritten with the edit colour.
            if (window == null) { return; }
            if (Window == window) { return; }

            // Detaching first restores the previous window's border colour before the new one is
            // saved.
            if (Window != null) { DetachFromWindow(); }

            Window = window;
            SetDisplayRect(Window.GetDisplayRect());

            // Saved here and restored by DetachFromWindow.
            orignalBorderColor = Window.BorderColor;
            Window.BorderColor = BorderColor;

            ResizeControls();

            this.Refresh();

            // Showing, bringing to front and the lock overlay are passed to Util.ScheduleAction
            // with 1 rather than run inline.
            Util.ScheduleAction(1, () =>
            {
                Show();
                BringToFront();
                UpdateLock();
            });
            
        }

        /// <summary>
        /// Detach from current display window
        /// </summary>
        public void DetachFromWindow()
        {
            // Restores the border colour that AttachToWindow saved.
            if (Window != null)
            {
                Window.BorderColor = orignalBorderColor;
            }
            Window = null;
            // Resetting the time keeps the first click after re-attaching from counting as the
            // second half of a double click.
            lastHitTime = new DateTime(0);
            UpdateLock();
            Hide();
        }

        /// <summary>
        /// Update UI according to lock status of display window
        /// </summary>
        public void UpdateLock()
        {
            // A locked window gets the lock image centred on bg; otherwise the image is cleared so
            // the frame stays see-through.
            if (Window != null && Window.IsLocked)
            {
                bg.BackgroundImage = Resources.lock_window;
                bg.BackgroundImageLayout = ImageLayout.Center;
            }
            else
            {
                bg.BackgroundImage = null;
            }
        }

        #endregion


        /// <summary>
        /// isMoving is set on press and cleared on release; isResizing spans ResizeBegin to
        /// ResizeEnd.
        /// </summary>
        private bool isMoving;
        private bool isResizing;
        private Point lastLocation;
        private bool doubleClick;

        /// <summary>
        /// Both arrays are filled in the constructor and indexed by fixed positions in
        /// ResizeControls, UpdateCropPanels and WndProc.
        /// </summary>
        private Panel[] resizeNodes;
        private Panel[] cropPanels;
        /// <summary>
        /// The latest display rect seen during the current resize.
        /// </summary>
        private Rectangle resizeRect;

        /// <summary>
        /// Drag-and-drop over the frame is forwarded to the canvas.
        /// </summary>
        private void SimpleEditWindow_DragDrop(object sender, DragEventArgs e)
        {
            Canvas.HandleDragDrop(e);
        }

        private void SimpleEditWindow_DragEnter(object sender, DragEventArgs e)
        {
            Canvas.HandleDragEnter(e);
        }

        private void SimpleEditWindow_DragLeave(object sender, EventArgs e)
        {
            Canvas.HandleDragLeave(e);
        }

        private void SimpleEditWindow_DragOver(object sender, DragEventArgs e)
        {
            Canvas.HandleDragOver(e);
        }


        #region Windows Form Designer generated code

        private ImageList imageList;
        private System.ComponentModel.IContainer components;
        private Panel bg;

        /// <summary>
        /// The Resize and Move handlers are subscribed here, while the constructor's bg null check
        /// in the Resize handler covers size changes made before the panels exist.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleEditWindow));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "close_button.png");
            this.imageList.Images.SetKeyName(1, "down_button.png");
            this.imageList.Images.SetKeyName(2, "up_button.png");
            this.imageList.Images.SetKeyName(3, "edit_button.png");
            // 
            // SimpleEditWindow
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(200, 200);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SimpleEditWindow";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SimpleEditWindow";
            this.TopMost = true;
            this.ResizeBegin += new System.EventHandler(this.SimpleEditWindow_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.SimpleEditWindow_ResizeEnd);
            this.DragDrop += this.SimpleEditWindow_DragDrop;
            this.DragEnter += this.SimpleEditWindow_DragEnter;
            this.DragOver += this.SimpleEditWindow_DragOver;
            this.DragLeave += this.SimpleEditWindow_DragLeave;
            this.Move += new System.EventHandler(this.SimpleEditWindow_Move);
            this.Resize += new System.EventHandler(this.SimpleEditWindow_Resize);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Values returned from WndProc as hit-test results; the named codes match those the system
        /// expects.
        /// </summary>
        private enum HitTest
        {
            /// <summary>
            /// Marker used only inside WndProc.
            /// </summary>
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
            Border = 18,
        }

        /// <summary>
        /// Holds the colour the attached window had before editing; lastHitResult holds the last
        /// WndProc hit result, which LimitSize reads to choose which edges to cap.
        /// </summary>
        private Color orignalBorderColor;

        /// <summary>
        /// The last hit test result
        /// </summary>
        private HitTest lastHitResult;
    }
}
