/*
 * Hosts a borderless, always-on-top canvas form that stands for one LED screen and keeps its
 * display windows, a grip window, an optional notice window and a mask form in step with it.
 * Display windows are kept per group in a dictionary; one group at a time is the current group,
 * which receives clicks and restacking, while a global group can stay visible over normal
 * programs. Mouse handlers either drag the canvas itself or hand the press to the grip window
 * attached to the clicked display window. Moving the canvas moves every companion window by the
 * same delta, because each is a separate form placed in screen coordinates. Changes are reported
 * to the host through the Window* and Canvas* events and FocusGot, and canvas events fire only
 * while the user is dragging or resizing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Renriria.LedStudio.Properties;

namespace Renriria.LedStudio
{
    public class LedCanvas : Form, ILedCanvas, ICanvasControl
    {
        /// <summary>
        /// Width in pixels of the edge zone that the hit-test answer treats as a resize border or
        /// corner.
        /// </summary>
        private const int BORDER = 8;

        public bool CanMove { get; private set; }

        public bool CanResize { get; private set; }

        public int Id { get; private set; }

        public string Title { get; private set; }

        /// <summary>
        /// Reports the canvas position as callers set it, undoing both the hidden offset and the
        /// backstage shift; for example, with a primary screen 1920 wide and a backstage canvas at
        /// Left 2020, X comes back as 100.
        /// </summary>
        public Rectangle Rect {
            get {
                // While hidden the form sits far above the screen, so the saved location is used
                // instead of the live one.
                int org_x = isHidden ? realLocation.X : Left;
                int org_y = isHidden ? realLocation.Y : Top;
                int width = Width;
                int height = Height;

                // EnableBackstage moved the form right by the primary screen's width, so the same
                // amount is taken off here.
                if (isBackstage) {
                    int left = Util.GetPrimaryScreenBounds().Width;
                    org_x -= left;
                }

                return new Rectangle(org_x, org_y, width, height);
            }
        }

        int ILedCanvas.Left {
            get { return this.Left; }
        }

        int ILedCanvas.Top {
            get { return this.Top; }
        }

        int ILedCanvas.Width {
            get { return this.Width; }
        }

        int ILedCanvas.Height {
            get { return this.Height; }
        }

        /* 消息定义 */
        private enum HitTest
        {
            /// <summary>
            /// These values go back to the system unchanged as the message result, so each must
            /// equal the number the system expects; Ignore is an internal marker meaning no answer
            /// was chosen.
            /// </summary>
            Ignore = -100,          // 忽略消息
            Caption = 2,            // 标题象素
            Transparent = -1,       // 透明性
            Nowhere = 0,            // 无象素
            Client = 1,             // 内容象素
            Left = 10,              // 左边框象素
            Right = 11,             // 右边框象素
            Top = 12,               // 上边框象素
            TopLeft = 13,           // 左上角象素
            TopRight = 14,          // 右上角象素
            Bottom = 15,            // 下边框象素
            BottomLeft =16,         // 左下角象素
            BottomRight=17,         // 右下角象素
            Border = 18,            // 非缩放边框象素
        }

        // handle move event
        public event CanvasEventHandler WindowMoved;

        // handle resize event
        public event CanvasEventHandler WindowResized;

        // handle window select event
        public event CanvasEventHandler WindowSelected;

        // handle window layer event
        public event CanvasEventHandler WindowLayerChanged;

        // handle move canvas event
        public event CanvasEventHandler CanvasMoved;

        // handle resize canvas event
        public event CanvasEventHandler CanvasResized;

        // handle canvas select event
        public event CanvasEventHandler CanvasSelected;

        // handle get focus event
        public event Action FocusGot;

        // 边缘拖拽指示
        private GripWindow gripWindow;

        // all display windows
        private Dictionary<int, List<DisplayWindow>> windows;

        // Canvas menu
        private CanvasMenu menu;

        // mask form
        private MaskForm maskForm;

        // display window title labels
        private Label[] titleLabels;

        /// <summary>
        /// isMoving marks a canvas drag, isResizing a system resize, and isMovingWindow a drag
        /// handed to the grip window; the mouse handlers check these so that one press starts only
        /// one kind of drag.
        /// </summary>
        private bool isMoving, isResizing, isMovingWindow;
        /// <summary>
        /// Client point where the canvas drag began; it is never updated, because the form follows
        /// the cursor and brings that point back under it.
        /// </summary>
        private Point lastLocation;

        // used for show/hide
        private bool isHidden;
        /// <summary>
        /// Set while the canvas is shifted right by the primary screen's width; the shift is added
        /// to and removed from positions in Rect, SetCanvasRect and the backstage methods.
        /// </summary>
        private bool isBackstage;
        /// <summary>
        /// Location to return to when the canvas is shown again; valid only while isHidden is true.
        /// </summary>
        private Point realLocation;

        // group信息规定
        // -1: clean状态
        // 0: 常驻节目的特殊group
        // 其他: 正常节目的group
        private int globalGroup;
        /// <summary>
        /// Group whose windows are hit-tested on click and restacked after drags; -1 when no group
        /// is shown.
        /// </summary>
        private int currentGroup;

        // notice window
        private NoticeWindow noticeWin;

        /// <summary>
        /// Disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 窗体构造
        /// </summary>
        public LedCanvas(int id, string title)
        {
            Id = id;
            Title = title;

            // Both groups start at -1, the state with no program shown.
            globalGroup = -1;
            currentGroup = -1;
            // Must run before the companion forms and labels are created; the Resize handler
            // relies on titleLabels still being null at that point.
            InitializeComponent();

            gripWindow = new GripWindow(this);
            windows = new Dictionary<int, List<DisplayWindow>>();
            menu = new CanvasMenu();
            maskForm = new MaskForm();

            this.MinimumSize = new Size(16, 16);

            SetupTitleLabels();

            CanMove = true;
            CanResize = true;

            // Puts the canvas in its empty state: no group shown, the tiled pattern background and
            // the title labels in place.
            ShowCleanCanvas();
        }

        /// <summary>
        /// Creates five labels with the canvas title and adds them to this form; UpdateTitleLabels
        /// places them at the four corners and the centre.
        /// </summary>
        private void SetupTitleLabels()
        {
            titleLabels = new Label[5];
            for (int i = 0; i < titleLabels.Length; i++) {
                // UnclickableLabel is used for these labels.
                UnclickableLabel label = new UnclickableLabel();
                label.Text = Title;
                label.ForeColor = Color.White;
                label.BackColor = Color.Transparent;
                label.AutoSize = true;
                this.Controls.Add(label);

                titleLabels[i] = label;
            }
        }

        /// <summary>
        /// 重载窗口消息定义
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // Answers message 0x0084 itself, telling the system which part of the borderless form
            // lies under the cursor so that edge drags resize it.
            if (m.Msg == 0x0084)
            {
                HitTest result = HitTest.Ignore;
                Point local;
                
                IntPtr ms = m.LParam;
                // The low 16 bits hold X as a signed value and the high bits hold Y, both in
                // screen coordinates.
                local=new Point((short)(ms.ToInt32() & 0xFFFF), m.LParam.ToInt32() >> 16);
                // The edge tests below need client coordinates.
                local = this.PointToClient(local);
                // With resizing on, points within BORDER of an edge map to that edge or corner;
                // for example, with a 320x240 client area, (5, 235) gives BottomLeft because 5 <=
                // 8 and 235 >= 232.
                if (CanResize)
                {
                    if (local.X <= BORDER)
                    {
                        if (local.Y <= BORDER)
                        {
                            result = HitTest.TopLeft;
                        }
                        else if (local.Y >= (ClientSize.Height - BORDER))
                        {
                            result = HitTest.BottomLeft;
                        }
                        else
                        {
                            result = HitTest.Left;
                        }
                    }
                    else
                    {
                        if (local.X >= (ClientSize.Width - BORDER))
                        {
                            if (local.Y <= BORDER)
                            {
                                result = HitTest.TopRight;
                            }
                            else if (local.Y >= (ClientSize.Height - BORDER))
                            {
                                result = HitTest.BottomRight;
                            }
                            else
                            {
                                result = HitTest.Right;
                            }
                        }
                        else
                        {
                            if (local.Y <= BORDER)
                            {
                                result = HitTest.Top;
                            }
                            else
                            {
                                if (local.Y >= (ClientSize.Height - BORDER))
                                {
                                    result = HitTest.Bottom;
                                }
                                else if (CanMove)
                                {
                                    // Client lets the press reach the MouseDown handler, which
                                    // starts the canvas drag or picks a display window; Nowhere
                                    // stops it.
                                    result = HitTest.Client;
                                }
                                else
                                {
                                    result = HitTest.Nowhere;
                                }
                            }
                        }
                    }
                }
                else if (CanMove)
                {
                    // Without resizing, the whole surface is either Client or Nowhere depending on
                    // CanMove.
                    result = HitTest.Client;
                }
                else
                {
                    result = HitTest.Nowhere;
                }

                if (result != HitTest.Ignore)
                {
                    // Returning here skips the base handler, so the answer above is the one the
                    // system uses.
                    m.Result = new IntPtr(((int)result));
                    return;
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// 鼠标点击事件处理
        /// </summary>
        private void LedCanvas_MouseDown(object sender, MouseEventArgs e)
        {
            // Raises CanvasSelected for any button before the press is handled further.
            OnSelectCanvas();

            if (e.Button == MouseButtons.Left) {
                // A grip drag already in progress ignores further left presses until MouseUp
                // clears the flag.
                if (isMovingWindow)
                    return;
                var window = GetWindowAtPoint(e.Location);
                if (window != null) {
                    isMovingWindow = true;
                    // The grip window is attached to the clicked window and given the press, so
                    // the drag that follows moves or sizes that display window.
                    gripWindow.AttachToWindow(window);
                    gripWindow.OnMouseDown(sender, e);
                    OnSelectWindow(window.Id, window.Group);
                    // Restacks the current group so that the selected window and its grip end up
                    // above the others.
                    RefreshWindowOrders(currentGroup);
                    OnGetFocus();
                } else {
                    // A press on empty canvas starts a canvas drag only when moving is allowed and
                    // no drag is running.
                    if (!CanMove || isMoving)
                        return;
                    isMoving = true;
                    lastLocation = e.Location;
                    // TopMost is dropped during the drag and restored on MouseUp.
                    TopMost = false;
                }
            } else if (e.Button == MouseButtons.Right) {
                // A right click on a window selects it, attaches the grip and opens the canvas
                // menu for it; on empty canvas it only restacks and reports focus.
                var window = GetWindowAtPoint(e.Location);
                if (window != null) {
                    OnSelectWindow(window.Id, window.Group);
                    RefreshWindowOrders(currentGroup);
                    gripWindow.AttachToWindow(window);
                    gripWindow.BringToFront();

                    // The menu is told the canvas and the window, and its commands come back
                    // through the OnMenu* methods below.
                    menu.Initialize(this, window);
                    menu.Show(this, e.Location);
                } else {
                    RefreshWindowOrders(currentGroup);
                    OnGetFocus();
                }
            }
        }

        private void LedCanvas_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) {
                // A grip drag ends here and returns before the canvas-drag branch.
                if (isMovingWindow) {
                    gripWindow.OnMouseUp(sender, e);
                    isMovingWindow = false;
                    return;
                }
                if (!CanMove || !isMoving)
                    return;
                isMoving = false;
                // Restores TopMost and then restacks, because the display windows must be raised
                // above the canvas again.
                TopMost = true;

                RefreshWindowOrders(currentGroup);
                OnGetFocus();
            }
        }

        private void LedCanvas_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMovingWindow) {
                gripWindow.OnMouseMove(sender, e);
            } else if (isMoving) {
                // The delta is measured against the start point, not the previous event: grabbing
                // at (50, 40) and moving to (53, 38) moves the form by (3, -2), which puts the
                // start point back under the cursor.
                int dx = e.Location.X - lastLocation.X;
                int dy = e.Location.Y - lastLocation.Y;

                MoveCanvas(dx, dy);
            }
        }

        /// <summary>
        /// Resize事件处理
        /// </summary>
        private void LedCanvas_Resize(object sender, EventArgs e)
        {
            // Mono's font autoscale resizes the form inside InitializeComponent, before the labels
            // and window lists exist.
            if (titleLabels == null)
                return;
            // Each display window redoes its crop panels against the new canvas size.
            foreach (var key in windows.Keys) {
                foreach (var window in windows[key]) {
                    window.UpdateCropPanels();
                }
            }

            if (noticeWin != null) {
                noticeWin.UpdateRect();
            }

            // Raises CanvasResized only during a user resize, as OnResizeCanvas checks isResizing.
            OnResizeCanvas();

            UpdateTitleLabels();
        }

        private void LedCanvas_ResizeBegin(object sender, EventArgs e)
        {
            // Ignored when resizing is locked, so Lock also stops TopMost from being toggled here.
            if (!CanResize || isResizing)
                return;
            isResizing = true;
            TopMost = false;
        }

        private void LedCanvas_ResizeEnd(object sender, EventArgs e)
        {
            if (!CanResize || !isResizing)
                return;
            isResizing = false;
            // TopMost and the stacking are restored once the user releases the edge.
            TopMost = true;

            RefreshWindowOrders(currentGroup);
            OnGetFocus();
        }

        /// <summary>
        /// Index 0 of a group list is the top layer: the loop raises windows from the last index to
        /// the first, so the first one raised last ends up in front.
        /// </summary>
        private void RefreshWindowOrders(int group)
        {
            if (!windows.ContainsKey(group))
                return;
            var list = windows[group];

            // The window under the grip is skipped here and raised afterwards with the grip above
            // it.
            for (int i = list.Count - 1; i >= 0; i--) {
                if (gripWindow.Window != list[i])
                    list[i].BringToFront();
            }
            // The attached window, then the grip, go above the rest of the group.
            if (gripWindow.Window != null) {
                gripWindow.Window.BringToFront();
                gripWindow.BringToFront();
            }
            // The notice window and a visible mask stay above every display window, in that order.
            if (noticeWin != null)
                noticeWin.BringToFront();
            if (maskForm.Visible)
                maskForm.BringToFront();
        }

        /// <summary>
        /// 移动窗体
        /// </summary>
        private void MoveCanvas(int dx, int dy)
        {
            // Display, grip and notice windows are separate forms in screen coordinates, so each
            // has to be moved by the same delta as the canvas.
            this.Left += dx;
            this.Top += dy;

            // Windows of every group move, hidden ones included, so their positions stay correct
            // when they are shown later.
            foreach (var key in windows.Keys) {
                foreach (var window in windows[key]) {
                    window.MoveWindow(dx, dy);
                }
            }

            gripWindow.MoveWindow(dx, dy);

            if (noticeWin != null) {
                noticeWin.MoveWindow(dx, dy);
            }

            // Raises CanvasMoved only while the user drags or resizes; moves from HideCanvas,
            // SetCanvasRect or the backstage methods stay silent.
            OnMoveCanvas();
        }

        /// <summary>
        /// 获取点击下的显示窗口
        /// </summary>
        private DisplayWindow GetWindowAtPoint(Point location)
        {
            // 计算绝对坐标
            location.X += this.Left;
            // Client and screen coordinates differ only by Left and Top because the form has no
            // border.
            location.Y += this.Top;

            // The window under the grip is tested first, so it wins over other windows that
            // overlap it.
            if (gripWindow.Window != null && IsInsideWindow(location, gripWindow.Window)) {
                return gripWindow.Window;
            } else if (!windows.ContainsKey(currentGroup)) {
                return null;
            } else {
                // The current group is searched from index 0, the top layer, so the topmost window
                // under the point is returned.
                foreach (var window in windows[currentGroup]) {
                    if (IsInsideWindow(location, window))
                        return window;
                }
            }

            return null;
        }

        /// <summary>
        /// Uses half-open bounds: a window at Left 100 with Width 50 contains X from 100 to 149.
        /// </summary>
        private bool IsInsideWindow(Point location, DisplayWindow window)
        {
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

        #region 接口函数 - 窗体

        public DisplayWindow AddWindow(int id, int group, Rectangle rect)
        {
            // A repeated id within a group is rejected; the same id in another group is allowed.
            if (GetWindow(id, group) != null) {
                throw new Exception("Duplicated window: id = " + id + ", group = " + group);
            }

            DisplayWindow window = new DisplayWindow(this, id, group);

            window.SetDisplayRect(rect);
            // The group must already exist through AddGroup, otherwise the dictionary indexer
            // throws KeyNotFoundException.
            windows[group].Add(window);

            return window;
        }

        /// <summary>
        /// Throws when the window is not in that group.
        /// </summary>
        public void RemoveWindow(int id, int group)
        {
            DisplayWindow target = GetWindow(id, group);
            if (target == null) {
                throw new Exception("Cannot find display window: id = " + id + ", group = " + group);
            }

            // The grip is detached first so it does not stay attached to a closed window.
            if (gripWindow.Window == target) {
                gripWindow.DetachFromWindow();
            }
            target.Close();
            windows[group].Remove(target);
        }

        public DisplayWindow GetWindow(int id, int group)
        {
            if (!windows.ContainsKey(group))
                return null;

            // Returns null when the group is missing or has no window with that id.
            return windows[group].Find(x => x.Id == id);
        }

        /// <summary>
        /// Swaps the window with its neighbour one step toward index 0, the top layer; [A, B, C]
        /// with C moved up becomes [A, C, B].
        /// </summary>
        public void MoveWindowUp(int id, int group)
        {
            List<DisplayWindow> list = windows[group];

            var win = list.Find(x => x.Id == id);
            // An unknown id makes Find return null and IndexOf return -1, so nothing changes.
            int idx = list.IndexOf(win);
            if (idx > 0) {
                int pre = idx - 1;
                // Only the list order changes; the windows are restacked on screen at the next
                // RefreshWindowOrders.
                list[idx] = list[pre];
                list[pre] = win;
            }
        }

        /// <summary>
        /// Swaps the window one step toward the end of the list, the bottom layer; the last window
        /// and unknown ids are left alone.
        /// </summary>
        public void MoveWindowDown(int id, int group)
        {
            List<DisplayWindow> list = windows[group];

            var win = list.Find(x => x.Id == id);
            int idx = list.IndexOf(win);
            if (idx >= 0 && idx < list.Count - 1)
            {
                int post = idx + 1;
                list[idx] = list[post];
                list[post] = win;
            }
        }

        /// <summary>
        /// Moves the window to index 0, the top layer.
        /// </summary>
        public void MoveWindowTop(int id, int group)
        {
            List<DisplayWindow> list = windows[group];

            var win = list.Find(x => x.Id == id);
            int idx = list.IndexOf(win);
            if (idx > 0) {
                list.Remove(win);
                list.Insert(0, win);
            }
        }

        /// <summary>
        /// Moves the window to the end of the list, the bottom layer.
        /// </summary>
        public void MoveWindowBottom(int id, int group)
        {
            List<DisplayWindow> list = windows[group];

            var win = list.Find(x => x.Id == id);
            int idx = list.IndexOf(win);
            if (idx >= 0 && idx < list.Count - 1)
            {
                list.Remove(win);
                list.Add(win);
            }
        }

        /// <summary>
        /// Makes the group current and shows only its windows; every window in every group is
        /// cleaned, before hiding or after showing.
        /// </summary>
        public void ShowGroup(int group)
        {
            currentGroup = group;
            foreach (var key in windows.Keys) {
                List<DisplayWindow> list = windows[key];
                foreach (var window in list) {
                    if (key == group) {
                        window.Show();
                        window.Clean();
                    } else {
                        window.Clean();
                        window.Hide();
                    }
                }
            }

            // The grip is detached so no window of the previous group stays selected.
            gripWindow.DetachFromWindow();
            RefreshWindowOrders(group);
            OnGetFocus();
        }

        /// <summary>
        /// Like ShowGroup, but only the named window is initialised, raised and given the grip
        /// while the rest of its group is cleaned; the others are not restacked.
        /// </summary>
        public void ShowWindow(int id, int group)
        {
            currentGroup = group;
            foreach (var key in windows.Keys) {
                List<DisplayWindow> list = windows[key];
                foreach (var window in list) {
                    if (key != group) {
                        window.Clean();
                        window.Hide();
                    } else {
                        window.Show();
                        if (window.Id == id) {
                            window.Init();
                            window.BringToFront();
                            gripWindow.AttachToWindow(window);
                        } else {
                            window.Clean();
                        }
                    }
                }
            }

            OnGetFocus();
        }

        /// <summary>
        /// Creates an empty list, replacing any list already stored under that number without
        /// closing its windows.
        /// </summary>
        public void AddGroup(int group)
        {
            windows[group] = new List<DisplayWindow>();
        }

        /// <summary>
        /// Throws KeyNotFoundException when the group was never added.
        /// </summary>
        public void RemoveGroup(int group)
        {
            List<DisplayWindow> list = windows[group];

            // 关闭节目中的窗口
            foreach (var window in list) {
                window.Close();
            }

            windows.Remove(group);

            // Clicks then find no group until another one is shown.
            if (currentGroup == group) {
                currentGroup = -1;
            }
        }

        #endregion

        #region 主窗体事件响应

        /// <summary>
        /// The window events carry the canvas Id, the group and the window id, with no mode text.
        /// </summary>
        public void OnResizeWindow(int id, int group)
        {
            if (WindowResized != null) {
                WindowResized(Id, group, id, null);
            }
        }

        public void OnMoveWindow(int id, int group)
        {
            if (WindowMoved != null) {
                WindowMoved(Id, group, id, null);
            }
        }

        public void OnSelectWindow(int id, int group)
        {
            if (WindowSelected != null) {
                WindowSelected(Id, group, id, null);
            }
        }

        public void OnChangeWindowLayer(int id, int group, string mode)
        {
            if (WindowLayerChanged != null) {
                WindowLayerChanged(Id, group, id, mode);
            }
        }

        /// <summary>
        /// Silent outside a user resize, so size changes made through code raise nothing.
        /// </summary>
        public void OnResizeCanvas()
        {
            if (!isResizing)
                return;
            if (CanvasResized != null) {
                CanvasResized(Id, -1, -1, null);
            }
        }

        public void OnMoveCanvas()
        {
            // Silent unless a drag or resize is running, so only user moves are reported.
            if (!isMoving && !isResizing)
                return;
            if (CanvasMoved != null) {
                CanvasMoved(Id, -1, -1, null);
            }
        }

        private void OnSelectCanvas()
        {
            if (CanvasSelected != null) {
                CanvasSelected(Id, -1, -1, null);
            }
        }

        private void OnGetFocus()
        {
            if (FocusGot != null) {
                FocusGot();
            }
        }

        /// <summary>
        /// Companion forms are separate top-level forms, so each is closed here instead of with the
        /// canvas.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Child windows, the grip and the notice are closed here, before the canvas. Each is
            // enabled first: Mono ignores Close on a form disabled by an open dialog.
            foreach (var key in windows.Keys) {
                List<DisplayWindow> list = windows[key];
                foreach (var window in list) {
                    window.Enabled = true;
                    window.Close();
                }
            }

            gripWindow.Enabled = true;
            gripWindow.Close();

            if (noticeWin != null) {
                noticeWin.Enabled = true;
                noticeWin.Close();
            }

            base.OnFormClosing(e);
        }

        #endregion

        #region 接口函数 - 画布

        /// <summary>
        /// Detaches the grip, turns off moving and resizing, and shows the mask form over the
        /// canvas at its current size.
        /// </summary>
        public void Lock()
        {
            gripWindow.DetachFromWindow();
            CanMove = false;
            CanResize = false;

            // The mask is placed once; it is not moved by MoveCanvas.
            maskForm.Left = this.Left;
            maskForm.Top = this.Top;
            maskForm.Width = this.Width;
            maskForm.Height = this.Height;
            maskForm.Show();
        }

        /// <summary>
        /// The mask is hidden and not closed, so the next Lock shows the same form again.
        /// </summary>
        public void Unlock()
        {
            CanMove = true;
            CanResize = true;
            maskForm.Hide();
        }

        /// <summary>
        /// A file that cannot be loaded leaves the background empty, because the old image is
        /// disposed and null is assigned.
        /// </summary>
        public void SetBackImage(string filename, string layout)
        {
            Image tmp = null;
            try {
                tmp = Image.FromFile(filename);
            } catch (Exception) {
            }

            if (BackgroundImage != null) {
                BackgroundImage.Dispose();
            }
            BackgroundImage = tmp;

            // The four layout names map to Stretch, Center, Tile and Zoom; any other value, null
            // included, falls back to Stretch.
            switch (layout) {
                case "拉伸":
                    BackgroundImageLayout = ImageLayout.Stretch;
                    break;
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

            HideTitleLabels();
        }

        /// <summary>
        /// Drops and disposes any background image so the colour shows, and hides the title labels.
        /// </summary>
        public void SetBackColor(Color color)
        {
            if (BackgroundImage != null) {
                BackgroundImage.Dispose();
            }

            BackgroundImage = null;
            BackColor = color;

            HideTitleLabels();
        }

        /// <summary>
        /// Shows group -1, which no AddGroup call is expected to create, so every display window is
        /// hidden before the pattern is tiled.
        /// </summary>
        public void ShowCleanCanvas()
        {
            ShowGroup(-1);

            // The bitmap is a copy of the resource, not the resource object itself.
            Bitmap tiny = new Bitmap(Resources.canvas_pattern);
            BackgroundImage = tiny;
            BackgroundImageLayout = ImageLayout.Tile;

            ShowTitleLabels();
        }

        private void ShowTitleLabels()
        {
            for (int i = 0; i < titleLabels.Length; i++) {
                titleLabels[i].Show();
            }

            UpdateTitleLabels();
        }

        private void HideTitleLabels()
        {
            for (int i = 0; i < titleLabels.Length; i++) {
                titleLabels[i].Hide();
            }
        }

        /// <summary>
        /// All labels are assumed to share the size of the first, since they hold the same text.
        /// </summary>
        private void UpdateTitleLabels()
        {
            int w = titleLabels[0].Width;
            int h = titleLabels[0].Height;

            int x = 0;
            int y = 0;

            // Example: on a 320x240 canvas with 60x12 labels, x_end is 260 and y_end is 228, so
            // the centre label goes to (130, 114).
            int x_end = Width - w;
            int y_end = Height - h;

            titleLabels[0].Left = x;
            titleLabels[0].Top = y;

            titleLabels[1].Left = x_end;
            titleLabels[1].Top = y;

            titleLabels[2].Left = x;
            titleLabels[2].Top = y_end;

            titleLabels[3].Left = x_end;
            titleLabels[3].Top = y_end;

            titleLabels[4].Left = x_end / 2;
            titleLabels[4].Top = y_end / 2;
        }

        /// <summary>
        /// Calling this twice does nothing more, which keeps realLocation from being overwritten by
        /// the hidden position.
        /// </summary>
        public void HideCanvas()
        {
            if (isHidden)
                return;
            isHidden = true;
            realLocation = Location;
            // Moves the canvas up so that its bottom edge ends 1000 pixels above screen row 0;
            // with Top 100 and Height 200, dy is -1300 and Top becomes -1200.
            int dy = -(Top + Height + 1000);
            MoveCanvas(0, dy);
        }

        /// <summary>
        /// Moves back by the difference to the saved location, taking every companion window along.
        /// </summary>
        public void ShowCanvas()
        {
            if (!isHidden)
                return;
            isHidden = false;
            // Uses Location rather than a fixed offset, because SetCanvasRect may have moved the
            // hidden form since HideCanvas.
            int dx = realLocation.X - Location.X;
            int dy = realLocation.Y - Location.Y;
            MoveCanvas(dx, dy);
        }

        public void SetCanvasRect(Rectangle rect)
        {
            Width = rect.Width;
            Height = rect.Height;

            // rect uses the unshifted coordinates that Rect reports, so the backstage shift is
            // added back here.
            if (isBackstage) {
                int left = Util.GetPrimaryScreenBounds().Width;
                rect.X += left;
            }
            
            // While hidden only the saved location changes, and the hidden offset is worked out
            // again for the new height: at Top -1200 with Height now 300, dy is -100 and the
            // bottom stays at -1000.
            if (isHidden) {
                realLocation = new Point(rect.X, rect.Y);
                int dy = -(Top + Height + 1000);
                MoveCanvas(0, dy);
            } else {
                MoveCanvas(rect.X - Left, rect.Y - Top);
            }
        }

        /// <summary>
        /// Shifts the canvas and its windows right by the primary screen's width; when hidden, only
        /// the saved location is shifted, so ShowCanvas lands in the shifted place.
        /// </summary>
        public void EnableBackstage()
        {
            if (isBackstage)
                return;
            isBackstage = true;
            int dx = Util.GetPrimaryScreenBounds().Width;
            if (isHidden) {
                realLocation.X += dx;
            } else {
                MoveCanvas(dx, 0);
            }
        }

        /// <summary>
        /// Undoes EnableBackstage by the primary screen's width as measured now.
        /// </summary>
        public void DisableBackstage()
        {
            if (!isBackstage)
                return;
            isBackstage = false;
            int dx = -Util.GetPrimaryScreenBounds().Width;
            if (isHidden) {
                realLocation.X += dx;
            } else {
                MoveCanvas(dx, 0);
            }
        }

        #endregion

        #region 接口函数 - 节目播放

        /// <summary>
        /// Program ids are used as group numbers here; returns null when no such window exists.
        /// </summary>
        public IWindowPlayer GetWindowPlayer(int programId, int windowId)
        {
            DisplayWindow window = GetWindow(windowId, programId);
            if (window == null) {
                return null;
            } else {
                return window.Renderer;
            }
        }

        public void ShowGlobalProgram(int programId)
        {
            // 只叠加播放
            globalGroup = programId;

            // Windows of every other group are hidden, including those of a normal program on
            // show.
            foreach (var key in windows.Keys) {
                List<DisplayWindow> list = windows[key];
                foreach (var window in list) {
                    if (key == programId) {
                        window.Show();
                    } else {
                        window.Hide();
                    }
                }
            }

            gripWindow.DetachFromWindow();
            RefreshWindowOrders(programId);
            OnGetFocus();
        }

        /// <summary>
        /// Sets a plain background colour, then shows the program over it.
        /// </summary>
        public void ShowNormalProgram(int programId, Color color)
        {
            SetBackColor(color);
            ShowNormalProgramWindows(programId);
        }

        public void ShowNormalProgram(int programId, string image, string layout)
        {
            SetBackImage(image, layout);
            ShowNormalProgramWindows(programId);
        }

        /// <summary>
        /// Neither currentGroup nor globalGroup is changed here, so clicks are still hit-tested
        /// against the current group.
        /// </summary>
        private void ShowNormalProgramWindows(int programId)
        {
            foreach (var key in windows.Keys) {
                List<DisplayWindow> list = windows[key];
                foreach (var window in list) {
                    if (key == programId) {
                        window.Show();
                    } else if (key != globalGroup) {
                        window.Hide();
                    }
                }
            }

            gripWindow.DetachFromWindow();
            RefreshWindowOrders(programId);
            // Restacking the global group second puts its windows above those of the program.
            RefreshWindowOrders(globalGroup);
            OnGetFocus();
        }

        /// <summary>
        /// Applies HideBorder to the windows of all groups, hidden ones included.
        /// </summary>
        public void HideWindowBorder()
        {
            foreach (var key in windows.Keys) {
                List<DisplayWindow> list = windows[key];
                foreach (var window in list) {
                    window.HideBorder();
                }
            }
        }

        public void ShowWindowBorder()
        {
            foreach (var key in windows.Keys) {
                List<DisplayWindow> list = windows[key];
                foreach (var window in list) {
                    window.ShowBorder();
                }
            }
        }

        #endregion

        #region 接口函数 - 插播播放

        /// <summary>
        /// Only one notice window exists at a time; an earlier one is closed before the new one
        /// replaces it.
        /// </summary>
        public void NewNoticeWindow(NoticeInfo info)
        {
            if (noticeWin != null) {
                noticeWin.Close();
            }

            noticeWin = new NoticeWindow(this, info);
        }

        /// <summary>
        /// Needs a notice window from NewNoticeWindow first, because noticeWin is used without a
        /// null check.
        /// </summary>
        public void NoticeWindowPalyer()
        {
            noticeWin.Renderer.Play();
        }

        /// <summary>
        /// Does nothing when no notice window was ever created.
        /// </summary>
        public void NoticeWindowStop()
        {
            if (noticeWin == null)
                return;
            noticeWin.Renderer.Stop();
        }

        /// <summary>
        /// Needs NewNoticeWindow first; UpdateRect runs after Show.
        /// </summary>
        public void ShowNoticeWindow()
        {
            noticeWin.Show();
            noticeWin.UpdateRect();
        }

        /// <summary>
        /// Stops playback before hiding, and does nothing when no notice window exists.
        /// </summary>
        public void HideNoticeWindow()
        {
            if (noticeWin == null)
                return;
            noticeWin.Renderer.Stop();
            noticeWin.Hide();
        }

        #endregion

        /// <summary>
        /// Unknown windows are skipped without an error; the grip is resized too when it is
        /// attached to this window.
        /// </summary>
        public void UpdateWindowRect(int windowId, int programId, Rectangle rect)
        {
            DisplayWindow window = GetWindow(windowId, programId);
            if (window == null)
                return;
            window.SetDisplayRect(rect);
            if (gripWindow.Window == window) {
                gripWindow.SetDisplayRect(rect);
            }
        }

        #region 右键菜单响应

        /// <summary>
        /// The layer commands only raise WindowLayerChanged with a mode of up, down, top or bottom;
        /// they reorder nothing here.
        /// </summary>
        public void OnMenuLayerUp(DisplayWindow window)
        {
            OnChangeWindowLayer(window.Id, window.Group, "up");
            OnGetFocus();
        }

        public void OnMenuLayerDown(DisplayWindow window)
        {
            OnChangeWindowLayer(window.Id, window.Group, "down");
            OnGetFocus();
        }

        public void OnMenuLayerTop(DisplayWindow window)
        {
            OnChangeWindowLayer(window.Id, window.Group, "top");
            OnGetFocus();
        }

        public void OnMenuLayerBottom(DisplayWindow window)
        {
            OnChangeWindowLayer(window.Id, window.Group, "bottom");
            OnGetFocus();
        }

        public void OnMenuLocationCenter(DisplayWindow window)
        {
            Rectangle rect = window.GetDisplayRect();
            // Centres the window on the canvas: a 100-wide window on a 320-wide canvas gets X =
            // 110.
            rect.X = (Width - rect.Width) / 2;
            rect.Y = (Height - rect.Height) / 2;
            SetWindowRect(window, rect);
        }

        public void OnMenuLocationHCenter(DisplayWindow window)
        {
            Rectangle rect = window.GetDisplayRect();
            rect.X = (Width - rect.Width) / 2;
            SetWindowRect(window, rect);
        }

        public void OnMenuLocationVCenter(DisplayWindow window)
        {
            Rectangle rect = window.GetDisplayRect();
            rect.Y = (Height - rect.Height) / 2;
            SetWindowRect(window, rect);
        }

        public void OnMenuLocationLeft(DisplayWindow window)
        {
            Rectangle rect = window.GetDisplayRect();
            rect.X = 0;
            SetWindowRect(window, rect);
        }

        /// <summary>
        /// Aligns the right edge of the window with the right edge of the canvas.
        /// </summary>
        public void OnMenuLocationRight(DisplayWindow window)
        {
            Rectangle rect = window.GetDisplayRect();
            rect.X = Width - rect.Width;
            SetWindowRect(window, rect);
        }

        public void OnMenuLocationTop(DisplayWindow window)
        {
            Rectangle rect = window.GetDisplayRect();
            rect.Y = 0;
            SetWindowRect(window, rect);
        }

        public void OnMenuLocationBottom(DisplayWindow window)
        {
            Rectangle rect = window.GetDisplayRect();
            rect.Y = Height - rect.Height;
            SetWindowRect(window, rect);
        }

        /// <summary>
        /// Covers the whole canvas from the origin.
        /// </summary>
        public void OnMenuSizeFull(DisplayWindow window)
        {
            Rectangle rect = new Rectangle(0, 0, Width, Height);
            SetWindowRect(window, rect);
        }

        public void OnMenuSizeH1(DisplayWindow window)
        {
            Rectangle rect = window.GetDisplayRect();
            rect.Width = Width / 1;
            if (rect.X + rect.Width > Width) {
                rect.X = Width - rect.Width;
            }
            SetWindowRect(window, rect);
        }

        /// <summary>
        /// The width becomes half the canvas width, and the window is pushed left when it would
        /// stick out: on a 320-wide canvas with X 200, the new width is 160 and X becomes 160.
        /// </summary>
        public void OnMenuSizeH2(DisplayWindow window)
        {
            Rectangle rect = window.GetDisplayRect();
            rect.Width = Width / 2;
            if (rect.X + rect.Width > Width) {
                rect.X = Width - rect.Width;
            }
            SetWindowRect(window, rect);
        }

        public void OnMenuSizeH3(DisplayWindow window)
        {
            Rectangle rect = window.GetDisplayRect();
            rect.Width = Width / 3;
            if (rect.X + rect.Width > Width) {
                rect.X = Width - rect.Width;
            }
            SetWindowRect(window, rect);
        }

        public void OnMenuSizeH4(DisplayWindow window)
        {
            Rectangle rect = window.GetDisplayRect();
            rect.Width = Width / 4;
            if (rect.X + rect.Width > Width) {
                rect.X = Width - rect.Width;
            }
            SetWindowRect(window, rect);
        }

        /// <summary>
        /// Same as the width commands, but the height becomes a fraction of the canvas height and Y
        /// is pulled up.
        /// </summary>
        public void OnMenuSizeV1(DisplayWindow window)
        {
            Rectangle rect = window.GetDisplayRect();
            rect.Height = Height / 1;
            if (rect.Y + rect.Height > Height) {
                rect.Y = Height - rect.Height;
            }
            SetWindowRect(window, rect);
        }

        public void OnMenuSizeV2(DisplayWindow window)
        {
            Rectangle rect = window.GetDisplayRect();
            rect.Height = Height / 2;
            if (rect.Y + rect.Height > Height) {
                rect.Y = Height - rect.Height;
            }
            SetWindowRect(window, rect);
        }

        public void OnMenuSizeV3(DisplayWindow window)
        {
            Rectangle rect = window.GetDisplayRect();
            rect.Height = Height / 3;
            if (rect.Y + rect.Height > Height) {
                rect.Y = Height - rect.Height;
            }
            SetWindowRect(window, rect);
        }

        public void OnMenuSizeV4(DisplayWindow window)
        {
            Rectangle rect = window.GetDisplayRect();
            rect.Height = Height / 4;
            if (rect.Y + rect.Height > Height) {
                rect.Y = Height - rect.Height;
            }
            SetWindowRect(window, rect);
        }

        /// <summary>
        /// Shared by all menu commands: applies the rectangle, redoes crop panels, keeps an
        /// attached grip in step and reports the change as a resize.
        /// </summary>
        private void SetWindowRect(DisplayWindow window, Rectangle rect)
        {
            if (window == null)
                return;
            window.SetDisplayRect(rect);
            window.UpdateCropPanels();
            if (gripWindow.Window == window) {
                gripWindow.SetDisplayRect(rect);
                gripWindow.UpdateCropPanels();
            }
            // WindowResized is raised for moves from the menu as well as for size changes.
            OnResizeWindow(window.Id, window.Group);
            OnGetFocus();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 320x240 borderless, TopMost form that is kept out of the taskbar and placed by
        /// code, and wires the mouse and resize handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            this.ClientSize = new Size(320, 240);
            this.ControlBox = false;
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LedCanvas";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "LedCanvas";
            this.TopMost = true;
            this.ResizeBegin += new EventHandler(this.LedCanvas_ResizeBegin);
            this.ResizeEnd += new EventHandler(this.LedCanvas_ResizeEnd);
            this.MouseDown += new MouseEventHandler(this.LedCanvas_MouseDown);
            this.MouseMove += new MouseEventHandler(this.LedCanvas_MouseMove);
            this.MouseUp += new MouseEventHandler(this.LedCanvas_MouseUp);
            this.Resize += new EventHandler(this.LedCanvas_Resize);
            this.ResumeLayout(false);
        }
    }
}
