/*
 * Draws a scaled miniature of one output screen with one window (id 1) that the user can drag or
 * resize with the mouse, and shows a preview bitmap cropped to that window. Controller callbacks
 * copy screen and window values into fields and queue UpdateLayout with BeginInvoke, which maps
 * screen units to panel pixels. Mouse handlers move windowPanel in panel pixels;
 * UpdatePropertyPanel maps back to screen units while dragging, and SendWindowData does the same
 * on release and then commits the result to the controller. Each callback also drops preview
 * frames for a short pause, and a one-second timer clears the preview once frames stop arriving.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace LorleDex {

  public class LayoutPanel : UserControl, ILayoutPanel {
    #region Constant
    /// <summary>
    /// Margin in panel pixels kept on every side between mainPanel and the drawn screen.
    /// </summary>
    const int LAYOUT_PADDING = 30;
    const int SCREEN_BORDER = 5;
    /// <summary>
    /// Smallest width or height, in panel pixels, that a resize can give windowPanel. UpdateLayout
    /// also adds and removes it around the screen size.
    /// </summary>
    const int MIN_WINDOW_SIZE = 10;
    #endregion

    #region Designer
    IContainer components;
    PanelControl mainPanel;
    Panel screenBorder;
    Panel screenPanel;
    PictureBox windowBox;
    Panel windowPanel;

    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    void InitializeComponent() {
      mainPanel = new PanelControl();
      screenBorder = new Panel();
      screenPanel = new Panel();
      windowPanel = new Panel();
      windowBox = new PictureBox();
      ((ISupportInitialize)mainPanel).BeginInit();
      mainPanel.SuspendLayout();
      screenBorder.SuspendLayout();
      screenPanel.SuspendLayout();
      windowPanel.SuspendLayout();
      ((ISupportInitialize)windowBox).BeginInit();
      SuspendLayout();
      // mainPanel
      mainPanel.Controls.Add(screenBorder);
      mainPanel.Dock = DockStyle.Fill;
      mainPanel.Location = new Point(0, 0);
      mainPanel.Name = "mainPanel";
      mainPanel.Size = new Size(566, 398);
      mainPanel.TabIndex = 0;
      mainPanel.Resize += new EventHandler(mainPanel_Resize);
      // screenBorder
      screenBorder.BackColor = Color.Gray;
      screenBorder.Controls.Add(screenPanel);
      screenBorder.Location = new Point(36, 27);
      screenBorder.Name = "screenBorder";
      screenBorder.Padding = new Padding(5);
      screenBorder.Size = new Size(441, 301);
      screenBorder.TabIndex = 1;
      // screenPanel
      screenPanel.BackColor = Color.Black;
      screenPanel.Controls.Add(windowPanel);
      screenPanel.Dock = DockStyle.Fill;
      screenPanel.Location = new Point(5, 5);
      screenPanel.Name = "screenPanel";
      screenPanel.Size = new Size(431, 291);
      screenPanel.TabIndex = 0;
      // windowPanel
      windowPanel.BackColor = Color.White;
      windowPanel.Controls.Add(windowBox);
      windowPanel.Location = new Point(95, 111);
      windowPanel.Name = "windowPanel";
      windowPanel.Padding = new Padding(1);
      windowPanel.Size = new Size(200, 100);
      windowPanel.TabIndex = 1;
      // windowBox
      windowBox.BackColor = Color.FromArgb(44, 76, 85);
      windowBox.BackgroundImage = Properties.Resources.canvas_pattern;
      windowBox.Dock = DockStyle.Fill;
      windowBox.Location = new Point(1, 1);
      windowBox.Name = "windowBox";
      windowBox.Size = new Size(198, 98);
      windowBox.SizeMode = PictureBoxSizeMode.StretchImage;
      windowBox.TabIndex = 0;
      windowBox.TabStop = false;
      windowBox.DoubleClick += new EventHandler(windowBox_DoubleClick);
      windowBox.MouseDown += new MouseEventHandler(windowBox_MouseDown);
      windowBox.MouseEnter += new EventHandler(windowBox_MouseEnter);
      windowBox.MouseLeave += new EventHandler(windowBox_MouseLeave);
      windowBox.MouseMove += new MouseEventHandler(windowBox_MouseMove);
      windowBox.MouseUp += new MouseEventHandler(windowBox_MouseUp);
      // LayoutPanel
      AutoScaleDimensions = new SizeF(6f, 12f);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(mainPanel);
      Name = "LayoutPanel";
      Size = new Size(566, 398);
      ((ISupportInitialize)mainPanel).EndInit();
      mainPanel.ResumeLayout(false);
      screenBorder.ResumeLayout(false);
      screenPanel.ResumeLayout(false);
      windowPanel.ResumeLayout(false);
      ((ISupportInitialize)windowBox).EndInit();
      ResumeLayout(false);
    }
    #endregion

    #region Variable
    IProcessorController controller;
    IPropertyPanel property;

    /// <summary>
    /// Taken from screen.sizes[0]. The layout, the mouse mapping and the range checks all use these
    /// values. The screenReal pair comes from screen.resolution and is used only to scale preview
    /// frames.
    /// </summary>
    ushort screenWidth = 1920;
    ushort screenHeight = 1080;
    ushort screenRealWidth = 1920;
    ushort screenRealHeight = 1080;

    /// <summary>
    /// Window 1 in screen units, as last received from the controller or committed by
    /// SendWindowData.
    /// </summary>
    ushort windowLeft = 0;
    ushort windowTop = 0;
    ushort windowWidth = 1920;
    ushort windowHeight = 1080;
    /// <summary>
    /// Crop values and the source and flags below are only passed through to the property panel
    /// unchanged.
    /// </summary>
    ushort cropLeft = 0;
    ushort cropTop = 0;
    ushort cropWidth = 0;
    ushort cropHeight = 0;

    SourceType windowSource;
    bool isWindowFreezed = false;
    bool isWindowCropped = false;
    bool isWindowAutoCrop = false;

    /// <summary>
    /// mousePos is the edge zone picked by CheckMousePosition before a drag. lastX and lastY hold
    /// the pointer's last position in windowBox coordinates, which shift whenever the box itself
    /// moves.
    /// </summary>
    bool isDragging = false;
    MousePos mousePos = MousePos.TopLeft;
    int lastX = 0;
    int lastY = 0;
    /// <summary>
    /// A set flag makes the mapping methods reuse the stored value instead of recomputing it from
    /// panel pixels, so edges not being dragged cannot drift by rounding.
    /// </summary>
    bool keepX = false;
    bool keepY = false;
    bool keepW = false;
    bool keepH = false;

    /// <summary>
    /// lostCount counts timer ticks since the last frame, and SetPreviewImage resets it.
    /// </summary>
    Timer previewTimer;
    int lostCount;
    bool pausePreview;

    #endregion

    #region Constructor
    public LayoutPanel() {
      InitializeComponent();
      screenBorder.Padding = new Padding(SCREEN_BORDER);
      // timer
      previewTimer = new Timer();
      previewTimer.Interval = 1000;
      // After a frame, lostCount becomes 0 and the timer restarts. Ticks at 1, 2 and 3 s raise it
      // to 3, and the tick at 4 s stops the timer and blanks the preview.
      previewTimer.Tick += (o, e) => {
        if (lostCount == 3) {
          previewTimer.Stop();
          windowBox.Image = null;
          return;
        }
        ++lostCount;
      };
    }

    #endregion

    #region Event
    private void mainPanel_Resize(object sender, EventArgs e) {
      UpdateLayout();
    }

    #endregion

    #region Interface
    /// <summary>
    /// The handlers are removed from the previous controller before the new one's are added, so
    /// swapping controllers leaves no stale or doubled subscriptions. Passing null just detaches.
    /// </summary>
    public void SetController(IProcessorController processorController) {
      if (controller != null) {
        controller.SyncOver -= OnSyncOver;
        controller.ScreenChanged -= OnScreenChanged;
        controller.WindowChanged -= OnWindowChanged;
      }
      controller = processorController;
      if (controller != null) {
        controller.SyncOver += OnSyncOver;
        controller.ScreenChanged += OnScreenChanged;
        controller.WindowChanged += OnWindowChanged;
      }
    }

    public void SetPropertyPanel(IPropertyPanel propertyPanel) {
      property = propertyPanel;
    }

    public void SetPreviewImage(Bitmap bmp) {
      if (pausePreview) {
        return;
      }
      int w = bmp.Width;
      int h = bmp.Height;
      // The window rectangle is scaled from screen.resolution to the frame size. For a 960x540
      // frame of a 1920x1080 screen, left 480 and width 960 give x 240 and width 480. Clone needs
      // the rectangle to lie inside the bitmap, and a window larger than a new screen (until it is
      // moved) is cut to the frame.
      float x = windowLeft * (float)w / screenRealWidth;
      float y = windowTop * (float)h / screenRealHeight;
      float cw = windowWidth * (float)w / screenRealWidth;
      float ch = windowHeight * (float)h / screenRealHeight;
      // Intersecting with the frame bounds keeps the Clone rectangle inside the bitmap.
      var r = RectangleF.Intersect(new RectangleF(x, y, cw, ch), new RectangleF(0, 0, w, h));
      // An empty or sub-pixel intersection leaves the current image in place, and the timeout is
      // not restarted.
      if (r.Width < 1 || r.Height < 1) {
        return;
      }
      // The new image is set before the old one is disposed, so windowBox never holds a disposed
      // image.
      var shown = windowBox.Image;
      windowBox.Image = (Image)bmp.Clone(r, bmp.PixelFormat);
      shown?.Dispose();
      // schedule timeout
      lostCount = 0;
      previewTimer.Start();
    }

    public void Destroy() {
    }

    #endregion

    #region Controller Callback
    /// <summary>
    /// Full refresh of screen and window 1. The rest of the UI changes are queued on the control's
    /// thread because they touch controls.
    /// </summary>
    void OnSyncOver() {
      var screen = controller.GetScreen();
      var resolution = screen.sizes[0];
      var window = controller.GetWindow(1);
      screenWidth = resolution.width;
      screenHeight = resolution.height;
      screenRealWidth = screen.resolution.width;
      screenRealHeight = screen.resolution.height;
      windowLeft = window.left;
      windowTop = window.top;
      windowWidth = window.width;
      windowHeight = window.height;
      cropLeft = window.cropLeft;
      cropTop = window.cropTop;
      cropWidth = window.cropWidth;
      cropHeight = window.cropHeight;
      windowSource = window.sourceId;
      isWindowFreezed = window.isFreezed;
      isWindowCropped = window.isCropped;
      isWindowAutoCrop = window.isAutoCrop;
      BeginInvoke(new Action(() => {
        UpdateLayout();
      }));
      // Frames arriving right after a geometry change are dropped until the pause ends.
      PausePreview();
    }

    void OnScreenChanged() {
      var screen = controller.GetScreen();
      var resolution = screen.sizes[0];
      screenWidth = resolution.width;
      screenHeight = resolution.height;
      screenRealWidth = screen.resolution.width;
      screenRealHeight = screen.resolution.height;
      BeginInvoke(new Action(() => {
        UpdateLayout();
      }));
      PausePreview();
    }

    /// <summary>
    /// Only window 1 is shown in this panel; changes to other ids are ignored.
    /// </summary>
    void OnWindowChanged(byte id) {
      if (id != 1) {
        return;
      }
      var window = controller.GetWindow(id);
      windowLeft = window.left;
      windowTop = window.top;
      windowWidth = window.width;
      windowHeight = window.height;
      cropLeft = window.cropLeft;
      cropTop = window.cropTop;
      cropWidth = window.cropWidth;
      cropHeight = window.cropHeight;
      windowSource = window.sourceId;
      isWindowFreezed = window.isFreezed;
      isWindowCropped = window.isCropped;
      isWindowAutoCrop = window.isAutoCrop;
      BeginInvoke(new Action(() => {
        UpdateLayout();
      }));
      PausePreview();
    }

    /// <summary>
    /// Sets the flag checked by SetPreviewImage and asks Util.ScheduleCallback to clear it with a
    /// 500 argument.
    /// </summary>
    void PausePreview() {
      pausePreview = true;
      Util.ScheduleCallback(500, () => {
        pausePreview = false;
      });
    }

    /// <summary>
    /// Fits the screen's aspect ratio into mainPanel minus padding and centres it. For 566x398 and
    /// 1920x1080: maxW 496, maxH 328, and 1.778 &gt; 1.512 makes maxH 279. The border becomes
    /// 506x289 at (30, 54), leaving screenPanel 496x279 inside the 5-pixel padding.
    /// </summary>
    void UpdateLayout() {
      screenBorder.Padding = new Padding(SCREEN_BORDER);
      int maxW = mainPanel.Width - LAYOUT_PADDING * 2 - SCREEN_BORDER * 2;
      int maxH = mainPanel.Height - LAYOUT_PADDING * 2 - SCREEN_BORDER * 2;
      // Compares screen and available aspect ratios. Whichever side is relatively tighter is kept,
      // and the other side is shrunk with integer math.
      float fs = (float)screenWidth / screenHeight;
      float fl = (float)maxW / maxH;
      if (fs > fl) {
        maxH = screenHeight * maxW / screenWidth;
      } else {
        maxW = screenWidth * maxH / screenHeight;
      }
      maxW += MIN_WINDOW_SIZE;
      maxH += MIN_WINDOW_SIZE;
      int x = (mainPanel.Width - maxW) / 2;
      int y = (mainPanel.Height - maxH) / 2;
      screenBorder.Location = new Point(x, y);
      screenBorder.Size = new Size(maxW, maxH);
      maxW -= MIN_WINDOW_SIZE;
      maxH -= MIN_WINDOW_SIZE;
      // Calculate size and pos of window
      double fw = (double)maxW / screenWidth;
      double fh = (double)maxH / screenHeight;
      int wx = (int)(windowLeft * fw + 0.5);
      int wy = (int)(windowTop * fh + 0.5);
      int ww = (int)((windowLeft + windowWidth) * fw + 0.5 - wx);
      int wh = (int)((windowTop + windowHeight) * fh + 0.5 - wy);
      windowPanel.Location = new Point(wx, wy);
      windowPanel.Size = new Size(ww, wh);
    }

    /// <summary>
    /// The nine zones of windowBox a press can start in: four edges, four corners and the middle
    /// for moving.
    /// </summary>
    internal enum MousePos {
      TopLeft, Top, TopRight,
      Left, Center, Right,
      BottomLeft, Bottom, BottomRight,
    };

    /// <summary>
    /// Zones are 5-pixel bands along each edge of windowBox, and corners need both axes in a band.
    /// On a 198x98 box, (196, 50) has x &gt; 193, so it picks Right with a horizontal resize
    /// cursor.
    /// </summary>
    void CheckMousePosition(int x, int y) {
      int m = SCREEN_BORDER;
      if (x < m) {
        if (y < m) {
          mousePos = MousePos.TopLeft;
          windowBox.Cursor = Cursors.SizeNWSE;
        } else if (y > windowBox.Height - m) {
          mousePos = MousePos.BottomLeft;
          windowBox.Cursor = Cursors.SizeNESW;
        } else {
          mousePos = MousePos.Left;
          windowBox.Cursor = Cursors.SizeWE;
        }
      } else if (x > windowBox.Width - m) {
        if (y < m) {
          mousePos = MousePos.TopRight;
          windowBox.Cursor = Cursors.SizeNESW;
        } else if (y > windowBox.Height - m) {
          mousePos = MousePos.BottomRight;
          windowBox.Cursor = Cursors.SizeNWSE;
        } else {
          mousePos = MousePos.Right;
          windowBox.Cursor = Cursors.SizeWE;
        }
      } else {
        if (y < m) {
          mousePos = MousePos.Top;
          windowBox.Cursor = Cursors.SizeNS;
        } else if (y > windowBox.Height - m) {
          mousePos = MousePos.Bottom;
          windowBox.Cursor = Cursors.SizeNS;
        } else {
          mousePos = MousePos.Center;
          windowBox.Cursor = Cursors.SizeAll;
        }
      }
    }

    private void windowBox_MouseEnter(object sender, EventArgs e) {}

    private void windowBox_MouseMove(object sender, MouseEventArgs e) {
      if (isDragging) {
        // The zone stays fixed for the whole drag. The keep flags mark which of left, top, width
        // and height that zone leaves untouched.
        switch (mousePos) {
        case MousePos.Center:
          keepX = false;
          keepY = false;
          keepW = true;
          keepH = true;
          MoveWindow(e.Location);
          break;
        case MousePos.TopLeft:
          keepX = false;
          keepY = false;
          keepW = false;
          keepH = false;
          // The vertical and horizontal resizes each use their own axis of lastX and lastY, so a
          // corner drag applies both without the two interfering.
          ResizeWindowTop(e.Location);
          ResizeWindowLeft(e.Location);
          break;
        case MousePos.Top:
          keepX = true;
          keepY = false;
          keepW = true;
          keepH = false;
          ResizeWindowTop(e.Location);
          break;
        case MousePos.TopRight:
          keepX = true;
          keepY = false;
          keepW = false;
          keepH = false;
          ResizeWindowTop(e.Location);
          ResizeWindowRight(e.Location);
          break;
        case MousePos.Left:
          keepX = false;
          keepY = true;
          keepW = false;
          keepH = true;
          ResizeWindowLeft(e.Location);
          break;
        case MousePos.Right:
          keepX = true;
          keepY = true;
          keepW = false;
          keepH = true;
          ResizeWindowRight(e.Location);
          break;
        case MousePos.BottomLeft:
          keepX = false;
          keepY = true;
          keepW = false;
          keepH = false;
          ResizeWindowBottom(e.Location);
          ResizeWindowLeft(e.Location);
          break;
        case MousePos.Bottom:
          keepX = true;
          keepY = true;
          keepW = true;
          keepH = false;
          ResizeWindowBottom(e.Location);
          break;
        case MousePos.BottomRight:
          keepX = true;
          keepY = true;
          keepW = false;
          keepH = false;
          ResizeWindowBottom(e.Location);
          ResizeWindowRight(e.Location);
          break;
        }
        // Only the property panel sees live values; the controller is updated once, on mouse up.
        UpdatePropertyPanel();
      } else {
        CheckMousePosition(e.Location.X, e.Location.Y);
      }
    }

    private void windowBox_MouseLeave(object sender, EventArgs e) {
      isDragging = false;
    }

    /// <summary>
    /// No drag starts while the stored window extends past the screen, as can happen after the
    /// screen shrinks.
    /// </summary>
    private void windowBox_MouseDown(object sender, MouseEventArgs e) {
      if (windowLeft + windowWidth > screenWidth) {
        return;
      }
      if (windowTop + windowHeight > screenHeight) {
        return;
      }
      isDragging = true;
      lastX = e.Location.X;
      lastY = e.Location.Y;
      // Confines the pointer to the on-screen area of screenPanel for the length of the drag.
      Cursor.Clip = screenPanel.RectangleToScreen(new Rectangle(Point.Empty, screenPanel.Size));
    }

    /// <summary>
    /// SendWindowData reads the keep flags, so they are cleared only after it has run.
    /// </summary>
    private void windowBox_MouseUp(object sender, MouseEventArgs e) {
      isDragging = false;
      Cursor.Clip = Rectangle.Empty;
      SendWindowData();
      keepX = false;
      keepY = false;
      keepW = false;
      keepH = false;
    }

    /// <summary>
    /// Moves the panel by the pointer delta, clamped inside screenPanel. The box moves with the
    /// panel, so lastX becomes the pointer's position in the moved box. With lastX 50 and the
    /// pointer at 60, a full move of 10 leaves lastX at 50. If the move is clamped to 0, lastX
    /// becomes 60 and the grab point slides.
    /// </summary>
    void MoveWindow(Point pos) {
      int dx = pos.X - lastX;
      int dy = pos.Y - lastY;
      int paneX = windowPanel.Left + dx;
      int paneY = windowPanel.Top + dy;
      if (paneX < 0) {
        paneX = 0;
      } else if (paneX + windowPanel.Width > screenPanel.Width) {
        paneX = screenPanel.Width - windowPanel.Width;
      }
      if (paneY < 0) {
        paneY = 0;
      } else if (paneY + windowPanel.Height > screenPanel.Height) {
        paneY = screenPanel.Height - windowPanel.Height;
      }
      lastX = lastX + dx - (paneX - windowPanel.Left);
      lastY = lastY + dy - (paneY - windowPanel.Top);
      windowPanel.Left = paneX;
      windowPanel.Top = paneY;
    }

    /// <summary>
    /// Moves the left edge while the right edge stays put, clamped between 0 and 10 pixels short of
    /// the right edge. lastX is corrected by the applied shift because the box origin moves.
    /// </summary>
    void ResizeWindowLeft(Point pos) {
      int dx = pos.X - lastX;
      int left = windowPanel.Left + dx;
      int right = windowPanel.Left + windowPanel.Width;
      if (left < 0) {
        left = 0;
      } else if (left > right - MIN_WINDOW_SIZE) {
        left = right - MIN_WINDOW_SIZE;
      }
      lastX = lastX + dx - (left - windowPanel.Left);
      windowPanel.Left = left;
      windowPanel.Width = right - left;
    }

    void ResizeWindowTop(Point pos) {
      int dy = pos.Y - lastY;
      int top = windowPanel.Top + dy;
      int bottom = windowPanel.Top + windowPanel.Height;
      if (top < 0) {
        top = 0;
      } else if (top > bottom - MIN_WINDOW_SIZE) {
        top = bottom - MIN_WINDOW_SIZE;
      }
      lastY = lastY + dy - (top - windowPanel.Top);
      windowPanel.Top = top;
      windowPanel.Height = bottom - top;
    }

    /// <summary>
    /// Changes the width only, clamped between 10 and the space left in screenPanel. The box origin
    /// does not move, so lastX takes the full delta.
    /// </summary>
    void ResizeWindowRight(Point pos) {
      int dx = pos.X - lastX;
      int right = windowPanel.Width + dx;
      if (right < MIN_WINDOW_SIZE) {
        right = MIN_WINDOW_SIZE;
      } else if (windowPanel.Left + right > screenPanel.Width) {
        right = screenPanel.Width - windowPanel.Left;
      }
      lastX += dx;
      windowPanel.Width = right;
    }

    /// <summary>
    /// Vertical counterpart of ResizeWindowRight, working on height and lastY.
    /// </summary>
    void ResizeWindowBottom(Point pos) {
      int dy = pos.Y - lastY;
      int bottom = windowPanel.Height + dy;
      if (bottom < MIN_WINDOW_SIZE) {
        bottom = MIN_WINDOW_SIZE;
      } else if (windowPanel.Top + bottom > screenPanel.Height) {
        bottom = screenPanel.Height - windowPanel.Top;
      }
      lastY += dy;
      windowPanel.Height = bottom;
    }

    /// <summary>
    /// Maps panel pixels back to screen units. With screenPanel 496 wide, fx is 3.871, so Left 124
    /// gives 480 and Right 372 gives 1440, for a width of 960. The size is capped at the screen
    /// first, then the position is pulled back so the window ends at the screen edge.
    /// </summary>
    void UpdatePropertyPanel() {
      // Calculate window position
      double fx = (double)screenWidth / screenPanel.Width;
      double fy = (double)screenHeight / screenPanel.Height;
      // Make sure window is always in range
      ushort left = keepX ? windowLeft : (ushort)(windowPanel.Left * fx + 0.5);
      ushort top = keepY ? windowTop : (ushort)(windowPanel.Top * fy + 0.5);
      ushort w = keepW ? windowWidth : (ushort)(windowPanel.Bounds.Right * fx + 0.5 - left);
      ushort h = keepH ? windowHeight : (ushort)(windowPanel.Bounds.Bottom * fy + 0.5 - top);
      // Adjust windows size whthin screen
      if (w > screenWidth) {
        w = screenWidth;
      }
      if (h > screenHeight) {
        h = screenHeight;
      }
      // Adjust windows pos whthin screen
      if (left + w > screenWidth) {
        left = (ushort)(screenWidth - w);
      }
      if (top + h > screenHeight) {
        top = (ushort)(screenHeight - h);
      }
      // Update property panel
      var window = new ProcessorWindow();
      window.id = 1;
      window.sourceId = windowSource;
      window.left = left;
      window.top = top;
      window.width = w;
      window.height = h;
      window.cropLeft = cropLeft;
      window.cropTop = cropTop;
      window.cropWidth = cropWidth;
      window.cropHeight = cropHeight;
      window.isFreezed = isWindowFreezed;
      window.isCropped = isWindowCropped;
      window.isAutoCrop = isWindowAutoCrop;
      if (property != null) {
        property.UpdateWindow(window);
      }
    }

    /// <summary>
    /// Uses the same mapping and clamping as UpdatePropertyPanel, then stores the result. The
    /// controller is called only when at least one of the four values changed.
    /// </summary>
    void SendWindowData() {
      // Calculate window position
      double fx = (double)screenWidth / screenPanel.Width;
      double fy = (double)screenHeight / screenPanel.Height;
      // Make sure window is always in range
      ushort left = keepX ? windowLeft : (ushort)(windowPanel.Left * fx + 0.5);
      ushort top = keepY ? windowTop : (ushort)(windowPanel.Top * fy + 0.5);
      ushort w = keepW ? windowWidth : (ushort)(windowPanel.Bounds.Right * fx + 0.5 - left);
      ushort h = keepH ? windowHeight : (ushort)(windowPanel.Bounds.Bottom * fy + 0.5 - top);
      // Adjust windows size whthin screen
      if (w > screenWidth) {
        w = screenWidth;
      }
      if (h > screenHeight) {
        h = screenHeight;
      }
      // Adjust windows pos whthin screen
      if (left + w > screenWidth) {
        left = (ushort)(screenWidth - w);
      }
      if (top + h > screenHeight) {
        top = (ushort)(screenHeight - h);
      }
      bool hasChange = false;
      if (windowLeft != left) {
        windowLeft = left;
        hasChange = true;
      }
      if (windowTop != top) {
        windowTop = top;
        hasChange = true;
      }
      if (windowWidth != w) {
        windowWidth = w;
        hasChange = true;
      }
      if (windowHeight != h) {
        windowHeight = h;
        hasChange = true;
      }
      // Send message to controller
      if (hasChange && controller != null) {
        controller.MoveWindow(1, windowLeft, windowTop, windowWidth, windowHeight);
      }
    }

    /// <summary>
    /// Stretches the window over the whole screenPanel. With the keep flags clear this maps to 0, 0
    /// and the full screen size, which is previewed and then committed.
    /// </summary>
    private void windowBox_DoubleClick(object sender, EventArgs e) {
      windowPanel.Left = 0;
      windowPanel.Top = 0;
      windowPanel.Width = screenPanel.Width;
      windowPanel.Height = screenPanel.Height;
      UpdatePropertyPanel();
      SendWindowData();
    }

    #endregion
  }

}
