/*
 * Implements a borderless, always-on-top canvas form on which separate display windows are placed,
 * selected, stacked and resized, and through which their renderers are played, paused and stopped.
 * WndProc answers hit tests itself, so interior clicks reach the mouse handlers as client input,
 * and those handlers drive canvas dragging, window selection through the shared grip window, and
 * the context menu. The windows list holds the stacking order with index 0 in front, and
 * RefreshWindowOrders reapplies that order after anything that can disturb it. Moving, hiding and
 * backstage mode all shift the canvas and its windows together through MoveCanvas, while Rect
 * reports the position without those offsets. Interactive and dialog-driven resizes rescale every
 * window from a snapshot of rectangles taken before the resize starts.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Renriria.LedStudio {

    public class SimpleLedCanvas : Form, ILedCanvas {

        /// <summary>
        /// Width in pixels of the edge band that WndProc reports as a resize border; with a 320x240
        /// client, x &lt;= 8 or x &gt;= 312 falls on a left or right edge.
        /// </summary>
        private const int BORDER = 8;

        private System.ComponentModel.IContainer components;


        #region window field

        /// <summary>
        /// Overlay that attaches to one display window at a time to mark it as selected and to
        /// carry its move and resize drags; its Window is null when nothing is selected.
        /// </summary>
        SimpleEditWindow gripWindow;
        /// <summary>
        /// Floating window that ShowInfo fills with the position or size while the canvas is
        /// dragged or resized.
        /// </summary>
        SimpleInfoWindow infoWindow;
        /// <summary>
        /// Window that Lock lays over the whole canvas; the constructor forwards its drag events so
        /// drops are still handled while it covers the canvas.
        /// </summary>
        SimpleMaskWindow maskWindow;
        /// <summary>
        /// Display windows in stacking order: index 0 is frontmost, because AddWindow inserts at 0
        /// and RefreshWindowOrders brings them forward from the last index down to the first.
        /// </summary>
        List<SimpleDisplayWindow> windows;

        #endregion


        #region tips_label field

        Label lblTips;

        #endregion


        #region move field

        /// <summary>
        /// True between a left press on empty canvas and its release; while set, MouseMove moves
        /// the canvas.
        /// </summary>
        bool isMoving;
        /// <summary>
        /// Set by ResizeBegin and cleared by ResizeEnd, so the Resize handler rescales windows only
        /// during an interactive border drag.
        /// </summary>
        bool isResizing;
        /// <summary>
        /// True while a left drag that started on a display window is being forwarded to the grip
        /// window.
        /// </summary>
        bool isMovingWindow;
        /// <summary>
        /// Client point where the canvas drag began; it is never updated, because the form follows
        /// the cursor and so brings the cursor back to this client point after each move.
        /// </summary>
        Point lastLocation;

        #endregion


        #region hide field

        /// <summary>
        /// True while HideCanvas has parked the canvas above the screen; realLocation then holds
        /// the on-screen location to return to.
        /// </summary>
        bool isHidden;
        /// <summary>
        /// True while the canvas and its windows are shifted right by one primary-screen width;
        /// Rect removes that shift and SetCanvasRect adds it back.
        /// </summary>
        bool isBackstage;
        Point realLocation;
        /// <summary>
        /// While set, AddWindow creates windows without TopMost; ShowWindows clears it and makes
        /// every window topmost again.
        /// </summary>
        bool isHidingWindows;

        #endregion


        /// <summary>
        /// Owner of the message box shown when a drop is refused in play mode.
        /// </summary>
        private SimpleToolBox toolBox;
        /// <summary>
        /// Context menu that is initialised for the clicked window, or for null, on every right
        /// click.
        /// </summary>
        private SimpleCanvasMenu menu;


        #region Intialize

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Configures a borderless, topmost, double-buffered 320x240 form that accepts drops, stays
        /// out of the taskbar and is positioned manually, then wires the mouse, drag and resize
        /// handlers.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleLedCanvas));
            this.SuspendLayout();
            // 
            // SimpleLedCanvas
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(320, 240);
            this.ControlBox = false;
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SimpleLedCanvas";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "SimpleLedCanvas";
            this.TopMost = true;
            this.ResizeBegin += new EventHandler(SimpleLedCanvas_ResizeBegin);
            this.ResizeEnd += new EventHandler(SimpleLedCanvas_ResizeEnd);
            this.DragDrop += new DragEventHandler(SimpleLedCanvas_DragDrop);
            this.DragEnter += new DragEventHandler(SimpleLedCanvas_DragEnter);
            this.DragOver += new DragEventHandler(SimpleLedCanvas_DragOver);
            this.DragLeave += new EventHandler(SimpleLedCanvas_DragLeave);
            this.MouseDown += new MouseEventHandler(SimpleLedCanvas_MouseDown);
            this.MouseMove += new MouseEventHandler(SimpleLedCanvas_MouseMove);
            this.MouseUp += new MouseEventHandler(SimpleLedCanvas_MouseUp);

            this.Resize += new EventHandler(SimpleLedCanvas_Resize);

            this.ResumeLayout(false);
        }

        /// <summary>
        /// Id, Title and IsLocked are set before InitializeComponent, and the helper windows are
        /// created after it, so a new canvas starts unlocked, movable and resizable, showing the
        /// hint label over the tiled pattern.
        /// </summary>
        public SimpleLedCanvas(SimpleToolBox parent, int id, string title) {

            toolBox = parent;

            this.Id = id;
            this.Title = title;
            this.IsLocked = false;

            InitializeComponent();


            CreateTipsLabel();

            // Only the grip window receives this canvas; the info, mask and display-window helpers
            // are created without it.
            gripWindow = new SimpleEditWindow(this);
            infoWindow = new SimpleInfoWindow();
            windows = new List<SimpleDisplayWindow>();
            menu = new SimpleCanvasMenu();
            maskWindow = new SimpleMaskWindow();

            // Interactive border resizes are bounded below by these constants, and
            // UpdateCanvasRect rejects anything smaller.
            this.MinimumSize = new Size(Constants.CANVAS_MIN_WIDTH, Constants.CANVAS_MIN_HEIGHT);

            // Drops that land on the mask go through the same handlers as drops on the canvas
            // itself, so covering the canvas does not hide drag-and-drop from it; HandleDragDrop
            // still refuses drops in play mode.
            maskWindow.AllowDrop = true;
            maskWindow.DragEnter += (object o, DragEventArgs e) => {
                HandleDragEnter(e);
            };
            maskWindow.DragLeave += (object o, EventArgs e) => {
                HandleDragLeave(e);
            };
            maskWindow.DragOver += (object o, DragEventArgs e) => {
                HandleDragOver(e);
            };
            maskWindow.DragDrop += (object o, DragEventArgs e) => {
                HandleDragDrop(e);
            };

            CanMove = true;
            CanResize = true;

            ShowCleanCanvas();
        }

        /// <summary>
        /// Fills the canvas with a label whose background has zero alpha, so the tiled pattern
        /// stays visible behind the hint text.
        /// </summary>
        private void CreateTipsLabel() {
            lblTips = new UnclickableLabel();
            lblTips.Dock = DockStyle.Fill;
            lblTips.BackColor = Color.FromArgb(0, 0, 0, 0);
            lblTips.ForeColor = Color.White;
            lblTips.Text = "将文件或工具箱中的图标拖拽到这里";
            lblTips.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(lblTips);
        }

        /// <summary>
        /// Shows the hint only when the canvas is not playing and has no windows; it is called
        /// after every change to the window list and to the play state.
        /// </summary>
        private void UpdateTipsLabel() {
            if (IsPlaying || windows.Count > 0) {
                lblTips.Visible = false;
            } else {
                lblTips.Visible = true;
            }
        }

        /// <summary>
        /// Codes returned for WM_NCHITTEST. Apart from Ignore they match the Win32 hit-test values
        /// (HTTRANSPARENT, HTNOWHERE, HTCLIENT, HTCAPTION, HTLEFT through HTBOTTOMRIGHT, HTBORDER);
        /// Ignore is a local sentinel that is never returned to Windows.
        /// </summary>
        private enum HitTest {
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
        }

        /// <summary>
        /// Answers hit tests itself: edge bands become resize codes so Windows runs the border drag
        /// and raises ResizeBegin, Resize and ResizeEnd, and the interior becomes Client so mouse
        /// events reach the handlers that move the canvas by hand. Every branch assigns a code
        /// other than Ignore, so base.WndProc never sees this message; other messages pass straight
        /// through.
        /// </summary>
        protected override void WndProc(ref Message m) {
            const int MARGIN = BORDER;
            const int WM_NCHITTEST = 0x0084;

            if (m.Msg == WM_NCHITTEST) {
                HitTest ht = HitTest.Ignore;
                // LParam packs the cursor's screen X in its low word and Y in its high word; the
                // short casts keep coordinates negative on monitors left of or above the primary
                // one.
                Point p = new Point((short)(m.LParam.ToInt32() & 0xFFFF), (short)(m.LParam.ToInt32() >> 16));
                p = PointToClient(p);

                // A locked canvas reports Client everywhere, so no border resize is offered.
                if (IsLocked) {
                    ht = HitTest.Client;
                } else if (CanResize) {
                    // Corners take priority over edges: with a 320x240 client and MARGIN 8, point
                    // (5,100) gives Left, (5,3) gives TopLeft and (315,235) gives BottomRight.
                    if (p.X <= MARGIN) {
                        if (p.Y <= MARGIN) {
                            ht = HitTest.TopLeft;
                        } else if (p.Y >= ClientSize.Height - MARGIN) {
                            ht = HitTest.BottomLeft;
                        } else {
                            ht = HitTest.Left;
                        }
                    } else if (p.X >= ClientSize.Width - MARGIN) {
                        if (p.Y <= MARGIN) {
                            ht = HitTest.TopRight;
                        } else if (p.Y >= ClientSize.Height - MARGIN) {
                            ht = HitTest.BottomRight;
                        } else {
                            ht = HitTest.Right;
                        }
                    } else if (p.Y <= MARGIN) {
                        ht = HitTest.Top;
                    } else if (p.Y >= ClientSize.Height - MARGIN) {
                        ht = HitTest.Bottom;
                    } else if (CanMove) {
                        ht = HitTest.Client;
                    } else {
                        ht = HitTest.Nowhere;
                    }
                } else if (CanMove) {
                    ht = HitTest.Client;
                } else {
                    ht = HitTest.Nowhere;
                }

                if (ht != HitTest.Ignore) {
                    m.Result = new IntPtr((int)ht);
                    return;
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// 获取焦点时的操作
        /// </summary>
        public void OnGetFocus() {
            // Invokes every FocusGot subscriber through the fx delegate; does nothing when none
            // are attached.
            if (fx != null) {
                fx();
            }
        }

        /// <summary>
        /// A left press on a display window attaches the grip and hands the press to it to start a
        /// window drag; elsewhere it clears the selection and, unless the canvas is locked or
        /// cannot move, starts a canvas drag. A right press selects the window under the cursor, or
        /// clears the selection, before showing the context menu.
        /// </summary>
        private void SimpleLedCanvas_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                // A second press is ignored while a window drag is still in progress.
                if (isMovingWindow) {
                    return;
                }

                SimpleDisplayWindow window = GetWindowAtPoint(e.Location);
                if (window != null) {
                    isMovingWindow = true;
                    gripWindow.AttachToWindow(window);
                    gripWindow.OnMouseDown(sender, e);
                    // Reapplies the stacking order so the grip sits above the newly selected
                    // window.
                    RefreshWindowOrders();
                    return;
                } else {
                    if (gripWindow.Window != null) {
                        gripWindow.DetachFromWindow();
                        RefreshWindowOrders();
                    }
                }

                // A locked canvas only lowers TopMost for the press; MouseUp restores it and
                // reapplies the stacking order.
                if (IsLocked) {
                    // temporary trick, dismiss topmost temporarily
                    this.TopMost = false;
                    return;
                }

                if (!CanMove || isMoving) {
                    return;
                }
                isMoving = true;
                lastLocation = e.Location;

                // TopMost is lowered for the whole drag and restored in MouseUp.
                this.TopMost = false;
            } else if (e.Button == MouseButtons.Right) {
                SimpleDisplayWindow window = GetWindowAtPoint(e.Location);
                if (window != null) {
                    gripWindow.AttachToWindow(window);
                } else {
                    gripWindow.DetachFromWindow();
                }
                RefreshWindowOrders();
                // The menu receives the window under the cursor, which is null when the click was
                // on empty canvas.
                menu.Initialize(this, window);
                menu.Show(this, e.Location);
            }
        }

        /// <summary>
        /// Ends whichever left drag MouseDown began, checked in the same priority: a window drag
        /// first, then the locked case, then a canvas drag.
        /// </summary>
        private void SimpleLedCanvas_MouseUp(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                if (isMovingWindow) {
                    gripWindow.OnMouseUp(sender, e);
                    isMovingWindow = false;
                    return;
                }

                if (IsLocked) {
                    this.TopMost = true;
                    RefreshWindowOrders();
                    OnGetFocus();
                    return;
                }

                if (!CanMove || !isMoving) {
                    return;
                }
                isMoving = false;

                // Restoring TopMost can change where the form sits relative to its windows, so the
                // stacking order is reapplied right after.
                this.TopMost = true;
                RefreshWindowOrders();
                HideInfo();
                OnGetFocus();
            } else if (e.Button == MouseButtons.Right) {
                // handled by context menu
            }
        }

        /// <summary>
        /// Forwards to the grip during a window drag; during a canvas drag it moves canvas and
        /// windows by the cursor's offset from the grab point. Example: grab at (50,40) and cursor
        /// now at (53,38) give dx 3 and dy -2; once the form has moved by that offset the cursor is
        /// back at (50,40) in client terms.
        /// </summary>
        private void SimpleLedCanvas_MouseMove(object sender, MouseEventArgs e) {
            if (isMovingWindow) {
                gripWindow.OnMouseMove(sender, e);
                return;
            }

            if (isMoving) {
                Point currentLocation = e.Location;
                int dx = currentLocation.X - lastLocation.X;
                int dy = currentLocation.Y - lastLocation.Y;
                if (dx != 0 || dy != 0) {
                    MoveCanvas(dx, dy);
                    ShowInfo(Rect.X + "," + Rect.Y);
                }
            }
        }

        /// <summary>
        /// Runs on every size step of a border drag and maps each window from the ResizeBegin
        /// snapshot by scaling its edges, not its size, with integer division. Example: canvas
        /// 320x240 to 640x480 turns edges L40 T30 R200 B150 into 80, 60, 400, 300, a 320x240 window
        /// at (80,60). Each step scales from the snapshot, not from the previous step's result.
        /// </summary>
        private void SimpleLedCanvas_Resize(object sender, EventArgs e) {
            if (!isResizing) {
                return;
            }

            // window redraw events SHOULD be woken up after form has been resized
            for (int i = 0; i < windows.Count; i++) {
                // oldWindowRect[i] has to belong to windows[i], so the window list must not change
                // between ResizeBegin and ResizeEnd.
                int x = oldWindowRect[i].Left * this.Width / oldCanvasRect.Width;
                int y = oldWindowRect[i].Top * this.Height / oldCanvasRect.Height;
                int r = oldWindowRect[i].Right * this.Width / oldCanvasRect.Width;
                int b = oldWindowRect[i].Bottom * this.Height / oldCanvasRect.Height;
                windows[i].SetDisplayRect(x, y, r - x, b - y);
            }
            ShowInfo(Rect.Width + "x" + Rect.Height);
        }

        /// <summary>
        /// Clears the selection, lowers TopMost for the drag and snapshots the canvas and window
        /// rectangles that the Resize handler scales from; a repeated begin during a resize is
        /// ignored.
        /// </summary>
        private void SimpleLedCanvas_ResizeBegin(object sender, EventArgs e) {
            if (!CanResize || isResizing) {
                return;
            }
            if (gripWindow.Window != null) {
                gripWindow.DetachFromWindow();
                RefreshWindowOrders();
            }
            isResizing = true;
            this.TopMost = false;

            oldCanvasRect = this.Rect;
            oldWindowRect = new List<Rectangle>();
            foreach (SimpleDisplayWindow window in windows) {
                oldWindowRect.Add(window.GetDisplayRect());
            }
        }

        /// <summary>
        /// Asks renderers to resize only when the final size differs from the snapshot, so a drag
        /// released at the original size skips that step; it then restores TopMost and the stacking
        /// order and hides the info window.
        /// </summary>
        private void SimpleLedCanvas_ResizeEnd(object sender, EventArgs e) {
            if (!CanResize || !isResizing) {
                return;
            }

            if (oldCanvasRect.Width != this.Width || oldCanvasRect.Height != this.Height) {
                foreach (SimpleDisplayWindow window in windows) {
                    if (window.Renderer != null) {
                        window.Renderer.SimpleResize();
                    }
                }
            }
            isResizing = false;
            this.TopMost = true;
            RefreshWindowOrders();

            HideInfo();
        }
        #endregion Intialize


        #region ShowInfo

        /// <summary>
        /// 显示窗口信息
        /// </summary>
        /// <param name="text"></param>
        public void ShowInfo(string text) {
            // Shows the info window on first use and places it 15 pixels right of the cursor on
            // every call, so it trails the pointer during drags.
            if (!infoWindow.Visible) {
                infoWindow.Show();
            }
            infoWindow.SetInfoText(text);

            infoWindow.Left = Cursor.Position.X + 15;
            infoWindow.Top = Cursor.Position.Y;
        }

        #endregion


        #region HideInfo

        public void HideInfo() {
            infoWindow.Hide();
        }

        #endregion


        #region Window Operation

        /// <summary>
        /// Rebuilds the stacking order bottom to top: display windows from the last index to the
        /// first, which leaves index 0 frontmost, then the grip if attached, then the info window,
        /// and last the mask if it is visible, so the mask covers everything while the canvas is
        /// locked.
        /// </summary>
        private void RefreshWindowOrders() {
            for (int i = windows.Count - 1; i >= 0; i--) {
                windows[i].BringToFront();
            }
            if (gripWindow.Window != null) {
                gripWindow.BringToFront();
            }
            if (infoWindow.Visible) {
                infoWindow.BringToFront();
            }
            if (maskWindow.Visible) {
                maskWindow.BringToFront();
            }
        }

        /// <summary>
        /// Moves the form, every display window and the grip by the same offset so their relative
        /// layout is kept; dragging, hiding, backstage mode and UpdateCanvasRect all relocate the
        /// canvas through here.
        /// </summary>
        private void MoveCanvas(int dx, int dy) {
            Left += dx;
            Top += dy;
            foreach (SimpleDisplayWindow window in windows) {
                window.MoveWindow(dx, dy);
            }
            gripWindow.MoveWindow(dx, dy);
        }

        /// <summary>
        /// Turns a client point into screen coordinates by adding the form's Left and Top, which
        /// match the client origin because the form has no border. The selected window is tested
        /// first, so it stays grabbable when another window overlaps it; the rest are tested front
        /// to back. Returns null on empty canvas.
        /// </summary>
        private SimpleDisplayWindow GetWindowAtPoint(Point location) {
            location.X += Left;
            location.Y += Top;
            if (gripWindow.Window != null && IsInsideWindow(location, gripWindow.Window)) {
                return gripWindow.Window;
            }
            foreach (SimpleDisplayWindow window in windows) {
                if (IsInsideWindow(location, window)) {
                    return window;
                }
            }
            return null;
        }

        /// <summary>
        /// Half-open test: the left and top edges count as inside and the right and bottom edges do
        /// not, so a 100-wide window at Left 0 covers X 0 to 99.
        /// </summary>
        private bool IsInsideWindow(Point location, SimpleDisplayWindow window) {
            if (location.X < window.Left) {
                return false;
            }
            if (location.X >= window.Left + window.Width) {
                return false;
            }
            if (location.Y < window.Top) {
                return false;
            }
            if (location.Y >= window.Top + window.Height) {
                return false;
            }
            return true;
        }
        #endregion Window Operation


        #region Getter

        // properties
        public bool CanMove {
            // Cleared by Lock and set again by Unlock and Reset; WndProc and the mouse handlers
            // read it.
            get;
            private set;
        }
        public bool CanResize {
            // Cleared by Lock and set again by Unlock and Reset; it gates the edge hit codes and
            // the resize handlers.
            get;
            private set;
        }

        // getters
        public int Id {
            get;
            private set;
        }
        public string Title {
            get;
            private set;
        }
        public bool IsBackStage {
            get { return isBackstage; }
        }

        /// <summary>
        /// Describes the background for saving: a solid color when no image file is recorded,
        /// otherwise the color, the file path and the layout name. BackgroundImageLayout is turned
        /// back into the same names SetBackImage accepts, with Stretch and any other layout giving
        /// the default name. The tiled pattern from ShowCleanCanvas records no file, so it is
        /// reported as a solid color.
        /// </summary>
        public NormalProgram GetProgramInfo() {
            NormalProgram info = NormalProgram.Create();
            if (backImageFile == "") {
                info.UseBackImage = false;
                info.BackColor = BackColor;
            } else {
                info.UseBackImage = true;
                info.BackColor = this.BackColor;
                info.BackImage = backImageFile;
                switch (BackgroundImageLayout) {
                    case ImageLayout.Center:
                        info.BackImageLayout = "居中";
                        break;
                    case ImageLayout.Tile:
                        info.BackImageLayout = "平铺";
                        break;
                    case ImageLayout.Zoom:
                        info.BackImageLayout = "缩放";
                        break;
                    default:
                        info.BackImageLayout = "拉伸";
                        break;
                }
            }
            return info;
        }

        /// <summary>
        /// Position as the saved program sees it: while hidden it uses realLocation instead of the
        /// parked location, and in backstage mode it subtracts one primary-screen width. Example:
        /// with a 1920-wide screen, a backstage canvas at Left 2020 reports X 100. SetCanvasRect
        /// applies the reverse mapping.
        /// </summary>
        public Rectangle Rect {
            get {
                int x = isHidden ? realLocation.X : Left;
                int y = isHidden ? realLocation.Y : Top;
                int w = Width;
                int h = Height;
                if (isBackstage) {
                    int width = Util.GetPrimaryScreenBounds().Width;
                    x -= width;
                }
                return new Rectangle(x, y, w, h);
            }
        }
        #endregion Getter


        #region Window Management

        /// <summary>
        /// Throws on a duplicate id. The new window is shown and inserted at index 0, so it becomes
        /// frontmost; while HideWindows is in effect it is created without TopMost.
        /// </summary>
        public SimpleDisplayWindow AddWindow(int id, Rectangle rect) {
            if (GetWindowById(id) != null) {
                throw new Exception("Duplicated window: id = " + id);
            }
            SimpleDisplayWindow window = new SimpleDisplayWindow(this, id, 0);
            if (isHidingWindows) {
                window.TopMost = false;
            }
            window.SetDisplayRect(rect);
            window.Show();
            window.BringToFront();
            windows.Insert(0, window);
            UpdateTipsLabel();
            return window;
        }

        /// <summary>
        /// Throws when no window has the id; otherwise closes the window, drops it from the list
        /// and updates the hint.
        /// </summary>
        public void RemoveWindow(int id) {
            SimpleDisplayWindow window = GetWindowById(id);
            if (window == null) {
                throw new Exception("Cannot find display window: id = " + id);
            }
            window.Close();
            windows.Remove(window);
            UpdateTipsLabel();
        }

        /// <summary>
        /// Closes each window and empties the list; unlike Reset it does not call SimpleStop on
        /// renderers first.
        /// </summary>
        public void RemoveAllWindows() {
            foreach (SimpleDisplayWindow window in windows) {
                window.Close();
            }
            windows.Clear();
            UpdateTipsLabel();
        }

        public int GetWindowCount() {
            return windows.Count;
        }

        /// <summary>
        /// The index follows stacking order, with 0 frontmost; an out-of-range index throws rather
        /// than returning null.
        /// </summary>
        public SimpleDisplayWindow GetWindowByIndex(int index) {
            if (index < 0 || index >= windows.Count) {
                throw new Exception("Index is out of range");
            }

            return windows[index];
        }

        /// <summary>
        /// Returns null when no window has the id; callers that need a window throw or return early
        /// on that.
        /// </summary>
        public SimpleDisplayWindow GetWindowById(int id) {
            return windows.Find(x => x.Id == id);
        }

        /// <summary>
        /// Swaps the window with its neighbour at index - 1, one step toward the front; a frontmost
        /// window stays put, but the order is still reapplied. An unknown id throws.
        /// </summary>
        public void MoveWindowUp(int id) {
            SimpleDisplayWindow window = GetWindowById(id);
            if (window == null) {
                throw new Exception("Cannot find display window: id = " + id);
            }
            int index = windows.IndexOf(window);
            if (index > 0) {
                int anotherIndex = index - 1;
                windows[index] = windows[anotherIndex];
                windows[anotherIndex] = window;
            }
            RefreshWindowOrders();
        }

        /// <summary>
        /// Swaps with the neighbour at index + 1, one step toward the back; the last window stays
        /// put. An unknown id throws.
        /// </summary>
        public void MoveWindowDown(int id) {
            SimpleDisplayWindow window = GetWindowById(id);
            if (window == null) {
                throw new Exception("Cannot find display window: id = " + id);
            }
            int index = windows.IndexOf(window);
            if (index < windows.Count - 1) {
                int anotherIndex = index + 1;
                windows[index] = windows[anotherIndex];
                windows[anotherIndex] = window;
            }
            RefreshWindowOrders();
        }

        /// <summary>
        /// Moves the window to index 0, making it frontmost while the others keep their relative
        /// order.
        /// </summary>
        public void MoveWindowTop(int id) {
            SimpleDisplayWindow window = GetWindowById(id);
            if (window == null) {
                throw new Exception("Cannot find display window: id = " + id);
            }
            int index = windows.IndexOf(window);
            if (index > 0) {
                windows.Remove(window);
                windows.Insert(0, window);
            }
            RefreshWindowOrders();
        }

        /// <summary>
        /// Moves the window to the last index, behind all others, keeping their relative order.
        /// </summary>
        public void MoveWindowBottom(int id) {
            SimpleDisplayWindow window = GetWindowById(id);
            if (window == null) {
                throw new Exception("Cannot find display window: id = " + id);
            }
            int index = windows.IndexOf(window);
            if (index < windows.Count - 1) {
                windows.Remove(window);
                windows.Add(window);
            }
            RefreshWindowOrders();
        }


        /// <summary>
        /// Picks the smallest free id counting up from 1 and makes a window half the canvas size,
        /// centred on the client point and clamped inside the canvas. Example: 320x240 canvas and
        /// drop at (300,20) give size 160x120; x 220 is pulled back to 160 and y -40 to 0, giving
        /// (160,0,160,120).
        /// </summary>
        private SimpleDisplayWindow CreateWindow(int x, int y) {
            int windowId = 1;
            while (GetWindowById(windowId) != null) {
                windowId++;
            }
            int width = this.Width / 2, height = this.Height / 2;
            x -= width / 2;
            y -= height / 2;
            if (x < 0) {
                x = 0;
            } else if (x + width > this.Width) {
                x = this.Width - width;
            }
            if (y < 0) {
                y = 0;
            } else if (y + height > this.Height) {
                y = this.Height - height;
            }
            SimpleDisplayWindow window = AddWindow(windowId, new Rectangle(x, y, width, height));
            return window;
        }

        #endregion Window Management


        /// <summary>
        /// Closes the display windows and the grip, info and mask windows before the canvas form
        /// itself closes.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e) {
            foreach (SimpleDisplayWindow window in windows) {
                window.Close();
            }
            gripWindow.Close();
            infoWindow.Close();
            maskWindow.Close();
            base.OnFormClosing(e);
        }


        #region Shortcuts

        /// <summary>
        /// Disables canvas moving and resizing, clears the selection and lays the mask over the
        /// canvas bounds. It leaves IsLocked unchanged; only OnMenuLockCanvas sets that.
        /// </summary>
        public void Lock() {
            CanMove = false;
            CanResize = false;
            gripWindow.DetachFromWindow();
            RefreshWindowOrders();
            maskWindow.Left = Left;
            maskWindow.Top = Top;
            maskWindow.Width = Width;
            maskWindow.Height = Height;
            maskWindow.Show();
        }

        /// <summary>
        /// Reverses Lock's move, resize and mask changes; the earlier selection is not restored.
        /// </summary>
        public void Unlock() {
            CanMove = true;
            CanResize = true;
            maskWindow.Hide();
        }

        #endregion Shortcuts


        #region Background

        /// <summary>
        /// Path passed to the last SetBackImage call; SetBackColor resets it, after which
        /// GetProgramInfo reports a solid color.
        /// </summary>
        string backImageFile = "";

        /// <summary>
        /// The previous image is disposed before being replaced. A file that cannot be loaded
        /// leaves the background image null, yet the path and layout are still recorded, so
        /// GetProgramInfo reports that file. Unknown layout names select Stretch.
        /// </summary>
        public void SetBackImage(string filename, string layout) {
            Image backImage = null;
            try {
                backImage = Image.FromFile(filename);
            } catch (Exception) { }
            if (BackgroundImage != null) {
                BackgroundImage.Dispose();
            }
            BackgroundImage = backImage;
            backImageFile = filename;
            switch (layout) {
                case "居中":
                    BackgroundImageLayout = ImageLayout.Center;
                    break;
                case "平铺":
                    BackgroundImageLayout = ImageLayout.Tile;
                    break;
                case "缩放":
                    BackgroundImageLayout = ImageLayout.Zoom;
                    break;
                default:
                    BackgroundImageLayout = ImageLayout.Stretch;
                    break;
            }
        }

        /// <summary>
        /// Disposes any background image and forgets the recorded file, so only the solid color
        /// remains.
        /// </summary>
        public void SetBackColor(Color color) {
            if (BackgroundImage != null) {
                BackgroundImage.Dispose();
            }
            BackgroundImage = null;
            backImageFile = "";
            BackColor = color;
        }

        /// <summary>
        /// Tiles a fresh copy of the canvas_pattern resource as the background without recording a
        /// file name.
        /// </summary>
        public void ShowCleanCanvas() {
            Bitmap tileImage = new Bitmap(Properties.Resources.canvas_pattern);
            BackgroundImage = tileImage;
            BackgroundImageLayout = ImageLayout.Tile;
        }

        #endregion Background


        #region more props

        public string PublicWindowFileName {
            get;
            set;
        }

        /// <summary>
        /// Set only through OnMenuLockCanvas; while true, WndProc offers no resizing and a left
        /// press on empty canvas does not start a canvas drag.
        /// </summary>
        public bool IsLocked {
            get;
            private set;
        }

        #endregion More props


        #region Properties

        /// <summary>
        /// Parks the canvas and its windows above the screen: the offset -(Top + Height + 1000)
        /// makes the new Top -(Height + 1000), so the bottom edge sits 1000 pixels above the screen
        /// top. realLocation keeps the place to return to, and a second call does nothing.
        /// </summary>
        public void HideCanvas() {
            if (isHidden) {
                return;
            }
            isHidden = true;
            realLocation = this.Location;
            int dy = -(Top + Height + 1000); // move canvas out of screen
            MoveCanvas(0, dy);
        }

        /// <summary>
        /// Moves everything back by the difference between realLocation and the parked location;
        /// does nothing when not hidden.
        /// </summary>
        public void ShowCanvas() {
            if (!isHidden) {
                return;
            }
            isHidden = false;
            int dx = realLocation.X - Location.X;
            int dy = realLocation.Y - Location.Y;
            MoveCanvas(dx, dy);
        }

        public void SetTitle(string title) {
            Title = title;
        }

        /// <summary>
        /// Takes a rectangle in Rect's coordinates and adds the backstage shift back. While hidden
        /// it stores the target in realLocation and re-parks using the new height; otherwise it
        /// sets the form's Left and Top directly rather than going through MoveCanvas.
        /// </summary>
        public void SetCanvasRect(Rectangle rect) {
            Width = rect.Width;
            Height = rect.Height;
            if (isBackstage) {
                int width = Util.GetPrimaryScreenBounds().Width;
                rect.X += width;
            }
            if (isHidden) {
                realLocation = new Point(rect.X, rect.Y);
                int dy = -(Top + Height + 1000); // move canvas out of screen
                MoveCanvas(0, dy);
            } else {
                Left = rect.X;
                Top = rect.Y;
            }
        }

        /// <summary>
        /// Shifts the canvas one primary-screen width to the right; while hidden only realLocation
        /// changes, so ShowCanvas later returns to the shifted place. A visible mask is realigned
        /// to the new bounds.
        /// </summary>
        public void EnableBackstage() {
            if (isBackstage) {
                return;
            }
            isBackstage = true;
            int width = Util.GetPrimaryScreenBounds().Width;
            if (isHidden) {
                realLocation.X += width;
            } else {
                MoveCanvas(width, 0); // move right
            }
            if (maskWindow.Visible) {
                maskWindow.Left = Left;
                maskWindow.Top = Top;
                maskWindow.Width = Width;
                maskWindow.Height = Height;
            }
            OnGetFocus();
        }

        /// <summary>
        /// Undoes EnableBackstage's shift by moving one primary-screen width to the left, with the
        /// same hidden and mask handling.
        /// </summary>
        public void DisableBackstage() {
            if (!isBackstage) {
                return;
            }
            isBackstage = false;
            int width = -Util.GetPrimaryScreenBounds().Width;
            if (isHidden) {
                realLocation.X += width;
            } else {
                MoveCanvas(width, 0); // move left
            }
            if (maskWindow.Visible) {
                maskWindow.Left = Left;
                maskWindow.Top = Top;
                maskWindow.Width = Width;
                maskWindow.Height = Height;
            }
            OnGetFocus();
        }

        #endregion Properties


        #region Operations

        /// <summary>
        /// Stops each renderer before closing its window, then returns to an empty, stopped,
        /// movable and resizable canvas with no selection and no mask.
        /// </summary>
        public void Reset() {
            foreach (SimpleDisplayWindow window in windows) {
                if (window.Renderer != null) {
                    window.Renderer.SimpleStop();
                }
                window.Close();
            }
            windows.Clear();
            IsPlaying = false;
            IsPaused = false;
            CanMove = true;
            CanResize = true;
            gripWindow.DetachFromWindow();
            maskWindow.Hide();

            UpdateTipsLabel();
        }

        /// <summary>
        /// Affects only windows added afterwards; existing windows keep their TopMost state.
        /// </summary>
        public void HideWindows() {
            isHidingWindows = true;
        }

        /// <summary>
        /// Makes every current window topmost again and reapplies the stacking order.
        /// </summary>
        public void ShowWindows() {
            isHidingWindows = false;
            foreach (SimpleDisplayWindow window in windows) {
                window.TopMost = true;
            }
            RefreshWindowOrders();
        }

        /// <summary>
        /// Applies a rectangle in Rect's coordinates: it is ignored when smaller than the minimum,
        /// the canvas moves first through MoveCanvas so windows follow, and nothing more happens
        /// when the size is unchanged. Otherwise it resizes and rescales every window from
        /// oldCanvasRect and oldWindowRect, which OnMenuCanvasSetting captures, so that snapshot
        /// must match the current window list.
        /// </summary>
        public void UpdateCanvasRect(Rectangle rect) {
            // ensure rect is valid
            if (rect.Width < Constants.CANVAS_MIN_WIDTH) {
                return;
            }
            if (rect.Height < Constants.CANVAS_MIN_HEIGHT) {
                return;
            }

            // move it first
            int dx = rect.X - Rect.X;
            // Both sides of the difference come from Rect, so the backstage shift cancels out and
            // a pure move behaves the same in either mode.
            int dy = rect.Y - Rect.Y;
            if (dx != 0 || dy != 0) {
                MoveCanvas(dx, dy);
            }

            // then check size
            if (rect.Width == Rect.Width && rect.Height == Rect.Height) {
                return;
            }
            this.Width = rect.Width;
            this.Height = rect.Height;

            // window redraw events SHOULD be woken up after form has been resized
            for (int i = 0; i < windows.Count; i++) {
                // Same edge scaling as the Resize handler, followed here by a renderer resize for
                // each window because no ResizeEnd follows this path.
                int x = oldWindowRect[i].Left * this.Width / oldCanvasRect.Width;
                int y = oldWindowRect[i].Top * this.Height / oldCanvasRect.Height;
                int r = oldWindowRect[i].Right * this.Width / oldCanvasRect.Width;
                int b = oldWindowRect[i].Bottom * this.Height / oldCanvasRect.Height;
                windows[i].SetDisplayRect(x, y, r - x, b - y);
                if (windows[i].Renderer != null) {
                    windows[i].Renderer.SimpleResize();
                }

            }
            RefreshWindowOrders();
        }
        #endregion Operations


        #region Drag

        /// <summary>
        /// Unlike the mask's forwarded drop, a drop on the canvas itself also raises focus
        /// afterwards.
        /// </summary>
        void SimpleLedCanvas_DragDrop(object sender, DragEventArgs e) {
            HandleDragDrop(e);
            // handled, set the focus
            OnGetFocus();
        }
        void SimpleLedCanvas_DragEnter(object sender, DragEventArgs e) {
            HandleDragEnter(e);
        }
        void SimpleLedCanvas_DragLeave(object sender, EventArgs e) {
            HandleDragLeave(e);
        }
        void SimpleLedCanvas_DragOver(object sender, DragEventArgs e) {
            HandleDragOver(e);
        }

        /// <summary>
        /// Refuses drops in play mode. Otherwise the work runs inside FpsController.Pause's
        /// callback and is queued with BeginInvoke onto this form's thread: the drop becomes a
        /// WindowInfo, a camera drop is rejected when a camera renderer already exists, and a new
        /// window is created at the drop point, given a renderer built from the info, and selected.
        /// </summary>
        public void HandleDragDrop(DragEventArgs e) {
            if (IsPlaying) {
                MessageBox.Show(toolBox, "播放模式下无法编辑，请先停止", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            FpsController.Pause(() => {
                BeginInvoke((Action)delegate () {
                    // A drop DropHelper cannot turn into a WindowInfo yields null and is ignored.
                    WindowInfo info = DropHelper.CreateWindowInfoForDrop(e);
                    if (info == null) {
                        return;
                    }
                    if (info is VideoInputInfo) {
                        // camera only support one window
                        foreach (SimpleDisplayWindow window in windows) {
                            if (window.Renderer is VideoInputRenderer) {
                                MessageBox.Show("只能添加一个摄像头窗口", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                    }
                    // DragEventArgs reports screen coordinates; subtracting Left and Top gives the
                    // client point that CreateWindow centres on.
                    int x = e.X - Left;
                    int y = e.Y - Top;
                    SimpleDisplayWindow window1 = CreateWindow(x, y);
                    // The info takes the new window's id and its clamped rectangle, so the
                    // renderer is built for where the window actually landed rather than for the
                    // raw drop point.
                    info.Id = window1.Id;
                    info.SetRect(window1.GetDisplayRect());
                    // Any renderer already on the window is destroyed and detached before the new
                    // one is created.
                    if (window1.Renderer != null) {
                        window1.Renderer.Destroy();
                        window1.Renderer.DetachFromWindow();
                    }
                    WindowRenderer renderer = Util.CreateRendererForWindow(window1, info);
                    // delayed preview (hack?)
                    Util.ScheduleAction(1, () => {
                        renderer.SimplePreview();
                    });
                    gripWindow.AttachToWindow(window1);
                });
            });
        }
        /// <summary>
        /// Offers Copy only for data DropHelper recognizes; for anything else the effect is left
        /// unchanged.
        /// </summary>
        public void HandleDragEnter(DragEventArgs e) {
            if (DropHelper.GetDropItem(e) != null) {
                e.Effect = DragDropEffects.Copy;
            }
        }
        public void HandleDragLeave(EventArgs e) {
        }
        public void HandleDragOver(DragEventArgs e) {
        }

        #endregion Drag


        #region Operation - Play

        public bool IsPlaying {
            get;
            private set;
        }
        public bool IsPaused {
            get;
            private set;
        }

        /// <summary>
        /// Does nothing when already playing. Reapplies the stacking order, hides each window's
        /// border, stops and then plays every renderer, and locks the canvas under the mask before
        /// raising focus and hiding the hint.
        /// </summary>
        public void Play() {
            if (IsPlaying) {
                return;
            }
            // put windows to right order
            RefreshWindowOrders();
            foreach (SimpleDisplayWindow window in windows) {
                window.HideBorder();
                if (window.Renderer != null) {
                    window.Renderer.SimpleStop();
                    window.Renderer.SimplePlay();
                }
            }
            Lock();
            IsPlaying = true;
            IsPaused = false;
            // set focus
            OnGetFocus();

            // update tips label
            UpdateTipsLabel();
        }

        /// <summary>
        /// Has no playing guard: each call shows borders, stops every renderer and puts it back
        /// into preview, unlocks the canvas and clears both play flags.
        /// </summary>
        public void Stop() {
            foreach (SimpleDisplayWindow window in windows) {
                window.ShowBorder();
                if (window.Renderer != null) {
                    window.Renderer.SimpleStop();
                    window.Renderer.SimplePreview();
                }
            }
            Unlock();
            IsPlaying = false;
            IsPaused = false;

            // update tips label
            UpdateTipsLabel();
        }

        /// <summary>
        /// Acts only while playing and not already paused, so repeated calls do not pause renderers
        /// twice.
        /// </summary>
        public void Pause() {
            if (IsPlaying && !IsPaused) {
                foreach (SimpleDisplayWindow window in windows) {
                    if (window.Renderer != null) {
                        window.Renderer.SimplePause();
                    }
                }
                IsPaused = true;
            }
        }
        /// <summary>
        /// Acts only while playing and paused, the mirror of Pause's guard.
        /// </summary>
        public void Resume() {
            if (IsPlaying && IsPaused) {
                foreach (SimpleDisplayWindow window in windows) {
                    if (window.Renderer != null) {
                        window.Renderer.SimpleResume();
                    }
                }
                IsPaused = false;
            }
        }

        #endregion Operation - Play


        #region CanvasMenu

        /// <summary>
        /// Snapshot taken by ResizeBegin and OnMenuCanvasSetting; its Width and Height are the
        /// divisors when windows are scaled.
        /// </summary>
        Rectangle oldCanvasRect;
        /// <summary>
        /// Window rectangles in the order the windows list had when the snapshot was taken.
        /// </summary>
        List<Rectangle> oldWindowRect;


        /// <summary>
        /// Delegate behind FocusGot; OnGetFocus invokes it.
        /// </summary>
        private Action fx;
        /// <summary>
        /// The custom accessors swap the delegate with Interlocked.CompareExchange and retry
        /// whenever another add or remove replaced fx between the read and the swap, so no
        /// subscription is lost.
        /// </summary>
        public event Action FocusGot
        {
            add
            {
                Action a, b;
                do
                {
                    a = this.fx;
                    b = (Action)Delegate.Combine(a, value);
                } while (System.Threading.Interlocked.CompareExchange(ref fx, b, a) != a);
            }
            remove
            {
                Action a, b;
                do
                {
                    a = this.fx;
                    b = (Action)Delegate.Remove(a, value);
                } while (System.Threading.Interlocked.CompareExchange(ref fx, b, a) != a);
            }
        }

        /// <summary>
        /// Layer commands ignore a null window, which the menu passes for empty canvas; they
        /// reorder by id and then raise focus.
        /// </summary>
        public void OnMenuLayerUp(SimpleDisplayWindow window) {
            if (window == null) {
                return;
            }
            MoveWindowUp(window.Id);
            // set focus
            OnGetFocus();
        }

        public void OnMenuLayerDown(SimpleDisplayWindow window) {
            if (window == null) {
                return;
            }
            MoveWindowDown(window.Id);
            // set focus
            OnGetFocus();
        }

        public void OnMenuLayerTop(SimpleDisplayWindow window) {
            if (window == null) {
                return;
            }
            MoveWindowTop(window.Id);
            // set focus
            OnGetFocus();
        }

        public void OnMenuLayerBottom(SimpleDisplayWindow window) {
            if (window == null) {
                return;
            }
            MoveWindowBottom(window.Id);
            // set focus
            OnGetFocus();
        }

        /// <summary>
        /// Centres by integer division: a 100x50 window on a 320x240 canvas gets X 110 and Y 95.
        /// </summary>
        public void OnMenuLocationCenter(SimpleDisplayWindow window) {
            if (window == null) {
                return;
            }
            Rectangle windowRect = window.GetDisplayRect();
            windowRect.X = (this.Width - windowRect.Width) / 2;
            windowRect.Y = (this.Height - windowRect.Height) / 2;
            SetWindowRect(window, windowRect);
        }

        public void OnMenuLocationHCenter(SimpleDisplayWindow window) {
            if (window == null) {
                return;
            }
            Rectangle windowRect = window.GetDisplayRect();
            windowRect.X = (this.Width - windowRect.Width) / 2;
            SetWindowRect(window, windowRect);
        }

        public void OnMenuLocationVCenter(SimpleDisplayWindow window) {
            if (window == null) {
                return;
            }
            Rectangle windowRect = window.GetDisplayRect();
            windowRect.Y = (this.Height - windowRect.Height) / 2;
            SetWindowRect(window, windowRect);
        }

        public void OnMenuLocationLeft(SimpleDisplayWindow window) {
            if (window == null) {
                return;
            }
            Rectangle windowRect = window.GetDisplayRect();
            windowRect.X = 0;
            SetWindowRect(window, windowRect);
        }

        public void OnMenuLocationRight(SimpleDisplayWindow window) {
            if (window == null) {
                return;
            }
            Rectangle windowRect = window.GetDisplayRect();
            // Right-aligns the window: a 100-wide window on a 320-wide canvas gets X 220.
            windowRect.X = this.Width - windowRect.Width;
            SetWindowRect(window, windowRect);
        }

        public void OnMenuLocationTop(SimpleDisplayWindow window) {
            if (window == null) {
                return;
            }
            Rectangle windowRect = window.GetDisplayRect();
            windowRect.Y = 0;
            SetWindowRect(window, windowRect);
        }

        public void OnMenuLocationBottom(SimpleDisplayWindow window) {
            if (window == null) {
                return;
            }
            Rectangle windowRect = window.GetDisplayRect();
            windowRect.Y = this.Height - windowRect.Height;
            SetWindowRect(window, windowRect);
        }

        public void OnMenuSizeFull(SimpleDisplayWindow window) {
            if (window == null) {
                return;
            }
            // Fills the whole canvas from the origin, whatever the window's previous rectangle
            // was.
            Rectangle windowRect = new Rectangle(0, 0, this.Width, this.Height);
            SetWindowRect(window, windowRect);
        }

        /// <summary>
        /// The width becomes the full canvas width, so any positive X is pulled back to 0.
        /// </summary>
        public void OnMenuSizeH1(SimpleDisplayWindow window) {
            if (window == null) {
                return;
            }
            Rectangle windowRect = window.GetDisplayRect();
            windowRect.Width = this.Width / 1;
            if (windowRect.X + windowRect.Width > this.Width) {
                windowRect.X = this.Width - windowRect.Width;
            }
            SetWindowRect(window, windowRect);
        }

        public void OnMenuSizeH2(SimpleDisplayWindow window) {
            if (window == null) {
                return;
            }
            Rectangle windowRect = window.GetDisplayRect();
            windowRect.Width = this.Width / 2;
            if (windowRect.X + windowRect.Width > this.Width) {
                windowRect.X = this.Width - windowRect.Width;
            }
            SetWindowRect(window, windowRect);
        }

        /// <summary>
        /// On a 320-wide canvas the width becomes 106; a window at X 250 would end at 356, so it is
        /// shifted left to X 214.
        /// </summary>
        public void OnMenuSizeH3(SimpleDisplayWindow window) {
            if (window == null) {
                return;
            }
            Rectangle windowRect = window.GetDisplayRect();
            windowRect.Width = this.Width / 3;
            if (windowRect.X + windowRect.Width > this.Width) {
                windowRect.X = this.Width - windowRect.Width;
            }
            SetWindowRect(window, windowRect);
        }

        public void OnMenuSizeH4(SimpleDisplayWindow window) {
            if (window == null) {
                return;
            }
            Rectangle windowRect = window.GetDisplayRect();
            windowRect.Width = this.Width / 4;
            if (windowRect.X + windowRect.Width > this.Width) {
                windowRect.X = this.Width - windowRect.Width;
            }
            SetWindowRect(window, windowRect);
        }

        public void OnMenuSizeV1(SimpleDisplayWindow window) {
            if (window == null) {
                return;
            }
            Rectangle windowRect = window.GetDisplayRect();
            windowRect.Height = this.Height / 1;
            if (windowRect.Y + windowRect.Height > this.Height) {
                windowRect.Y = this.Height - windowRect.Height;
            }
            SetWindowRect(window, windowRect);
        }

        /// <summary>
        /// The same rule applied vertically: on a 240-high canvas the height becomes 120, and a
        /// window at Y 200 moves up to Y 120.
        /// </summary>
        public void OnMenuSizeV2(SimpleDisplayWindow window) {
            if (window == null) {
                return;
            }
            Rectangle windowRect = window.GetDisplayRect();
            windowRect.Height = this.Height / 2;
            if (windowRect.Y + windowRect.Height > this.Height) {
                windowRect.Y = this.Height - windowRect.Height;
            }
            SetWindowRect(window, windowRect);
        }

        public void OnMenuSizeV3(SimpleDisplayWindow window) {
            if (window == null) {
                return;
            }
            Rectangle windowRect = window.GetDisplayRect();
            windowRect.Height = this.Height / 3;
            if (windowRect.Y + windowRect.Height > this.Height) {
                windowRect.Y = this.Height - windowRect.Height;
            }
            SetWindowRect(window, windowRect);
        }

        public void OnMenuSizeV4(SimpleDisplayWindow window) {
            if (window == null) {
                return;
            }
            Rectangle windowRect = window.GetDisplayRect();
            windowRect.Height = this.Height / 4;
            if (windowRect.Y + windowRect.Height > this.Height) {
                windowRect.Y = this.Height - windowRect.Height;
            }
            SetWindowRect(window, windowRect);
        }

        /// <summary>
        /// Applies a rectangle in canvas coordinates to the window and, when that window is the
        /// selected one, to the grip as well so its handles stay aligned; both refresh their crop
        /// panels.
        /// </summary>
        private void SetWindowRect(SimpleDisplayWindow window, Rectangle rect) {
            if (window == null) {
                return;
            }
            window.SetDisplayRect(rect);
            window.UpdateCropPanels();
            if (gripWindow.Window == window) {
                gripWindow.SetDisplayRect(rect);
                gripWindow.UpdateCropPanels();
            }
            // set focus
            OnGetFocus();
        }

        /// <summary>
        /// Asks for confirmation on the form's thread inside FpsController.Pause; on Yes it clears
        /// the selection before removing, so the grip is not left on a closed window. Focus is
        /// raised either way.
        /// </summary>
        public void OnMenuDeleteWindow(SimpleDisplayWindow window) {
            if (window == null) {
                return;
            }

            FpsController.Pause(() => {
                BeginInvoke((Action)delegate () {
                    DialogResult result = MessageBox.Show("确认删除窗口?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes) {
                        gripWindow.DetachFromWindow();
                        RemoveWindow(window.Id);
                    }
                    // set focus
                    OnGetFocus();
                });
            });
        }

        /// <summary>
        /// Same confirmation flow as a single delete, but on Yes closes every window through
        /// RemoveAllWindows.
        /// </summary>
        public void OnMenuDeleteAllWindows() {

            FpsController.Pause(() => {
                BeginInvoke((Action)delegate () {
                    DialogResult result = MessageBox.Show("确认删除所有窗口?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes) {
                        gripWindow.DetachFromWindow();
                        RemoveAllWindows();
                    }
                    // set focus
                    OnGetFocus();
                });
            });
        }

        /// <summary>
        /// Binds a new settings form to the window and clears the selection before the form is
        /// shown modally.
        /// </summary>
        public void OnMenuWindowSetting(SimpleDisplayWindow window) {
            if (window == null) {
                return;
            }
            SimpleWindowSettingForm form = new SimpleWindowSettingForm();
            form.AttachToWindow(window);
            form.TopMost = true;
            gripWindow.DetachFromWindow();

            FpsController.Pause(() => {
                BeginInvoke((Action)delegate () {
                    form.ShowDialog();
                    // set focus
                    OnGetFocus();
                });
            });
        }

        /// <summary>
        /// Snapshots the canvas and window rectangles that UpdateCanvasRect scales from, then shows
        /// the canvas settings form modally.
        /// </summary>
        public void OnMenuCanvasSetting(SimpleDisplayWindow window) {
            oldCanvasRect = Rect;
            oldWindowRect = new List<Rectangle>();
            foreach (SimpleDisplayWindow item in windows) {
                oldWindowRect.Add(item.GetDisplayRect());
            }
            SimpleCanvasSettingForm form = new SimpleCanvasSettingForm(this);
            form.TopMost = true;

            FpsController.Pause(() => {
                BeginInvoke((Action)delegate () {
                    form.ShowDialog();
                    // set focus
                    OnGetFocus();
                });
            });
        }

        #endregion CanvasMenu


        #region Callback for toolmenu

        /// <summary>
        /// An unknown id is ignored; otherwise the window is selected without reapplying the
        /// stacking order.
        /// </summary>
        public void OnMenuSelectWindow(int id) {
            SimpleDisplayWindow window = GetWindowById(id);
            if (window == null) {
                return;
            }
            gripWindow.AttachToWindow(window);
        }

        /// <summary>
        /// Stores the lock flag on the window and lets the grip refresh for it.
        /// </summary>
        public void OnMenuLockWindow(SimpleDisplayWindow window, bool locked) {
            if (window == null) {
                return;
            }
            window.IsLocked = locked;
            gripWindow.UpdateLock();
        }

        /// <summary>
        /// The only setter of IsLocked; it neither shows the mask nor changes CanMove or CanResize.
        /// </summary>
        public void OnMenuLockCanvas(bool locked) {
            IsLocked = locked;
        }

        #endregion Callback for toolmenu

        #region Callback for hotkey

        /// <summary>
        /// Ignored during play; with no selection the null window makes OnMenuDeleteWindow return
        /// at once.
        /// </summary>
        public void OnKeyDelete() {
            if (IsPlaying) {
                return;
            }
            OnMenuDeleteWindow(gripWindow.Window);
        }
        #endregion Callback for hotkey


        #region public interface for LedCanvas

        /// <summary>
        /// These interface members return the form's screen bounds, which include the backstage
        /// shift and the hide parking, unlike Rect.
        /// </summary>
        int ILedCanvas.Left { get { return Left; } }
        int ILedCanvas.Top { get { return Top; } }
        int ILedCanvas.Width { get { return Width; } }
        int ILedCanvas.Height { get { return Height; } }

        #endregion

    }
}
