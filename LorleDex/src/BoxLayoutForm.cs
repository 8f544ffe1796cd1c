/*
 * Lets the user arrange receiving-card rectangles (BoxNode) for up to four ports on a scaled
 * picture of the screen, then sends the result to the processor through the send-card controller.
 * One of the InitBoxLayout overloads must run after construction; the raw-layout overload also
 * sets needWizard, so Shown starts the wizard. In the wizard, cards light up on the screen in
 * nodeList order and each click places the lit card on a whole-card grid. In edit mode, mouse and
 * keys move and snap the nodes in selectedNodes. Each change is pushed as a JSON snapshot to
 * historyQueue for undo and redo, and the current JSON is compared with initLayoutJson to decide
 * whether there is unapplied work.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using DevExpress.XtraEditors;
using Renriria.UsbUtil;
using Newtonsoft.Json;
using DevExpress.Accessibility;
using Newtonsoft.Json.Linq;

namespace LorleDex
{
    public partial class BoxLayoutForm : XtraForm
    {
        /// <summary>
        /// 模组布局边距
        /// </summary>
        private const int LAYOUT_PADDING = 30;
        /// <summary>
        /// 基础层绘图线条的宽度
        /// </summary>
        private const int BOX_BORDER = 2;
        /// <summary>
        /// 网格线宽度
        /// </summary>
        private const int BOX_GRID = 1;
        /// <summary>
        /// 箭头连线宽度
        /// </summary>
        private const int ARROW_LINE = 4;
        /// <summary>
        /// 箭头宽度
        /// </summary>
        private const int ARROW_WIDTH = 3;
        /// <summary>
        /// 箭头高度
        /// </summary>
        private const int ARROW_HEIGHT = 5;
        /// <summary>
        /// 顶层绘图线条的宽度
        /// </summary>
        private const int RECT_BORDER = 1;
        /// <summary>
        /// 目标位置框线宽度
        /// </summary>
        private const int TARGET_BORDER = 5;
        /// <summary>
        /// 缩放级别上限
        /// </summary>
        private const float ZoomMax = 1.0f;
        /// <summary>
        /// 缩放级别下限
        /// </summary>
        private const float ZoomMin = 0.2f;
        /// <summary>
        /// 缩放级别步长
        /// </summary>
        private const float ZoomStep = 0.1f;

        /// <summary>
        /// Origin of the screen in the processor's coordinate space; used only by SetScreenRect
        /// when it sends the display rectangle.
        /// </summary>
        private int offsetX = 0;
        private int offsetY = 0;

        /// <summary>
        /// Only IsProcessorConnected is read from this; every hardware step returns early or
        /// reports success when no processor is connected, so the editor still works offline.
        /// </summary>
        private ConnectHelper conn;
        /// <summary>
        /// Carries every hardware command: test modes, BDT upload, window rectangles, offsets and
        /// card positions. Results come back through callbacks.
        /// </summary>
        private SendCardController sendcard;

        /// <summary>
        /// Leaves boxLayout empty; the caller must follow with one InitBoxLayout overload before
        /// showing the form, because InitSelectButtons and the drawing code index into boxLayout.
        /// </summary>
        public BoxLayoutForm(ConnectHelper connectHelper, SendCardController sendcardController, int offsetX, int offsetY, int screenWidth, int screenHeight)
        {
            // The window icon is the one associated with the running executable.
            this.Icon = Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
            // 界面组件
            InitializeComponent();
            // 禁止背景绘制，使用双缓冲
            this.SetStyle(ControlStyles.AllPaintingInWmPaint
                          | ControlStyles.DoubleBuffer
                          | ControlStyles.UserPaint
                          , true);
            // Both are stored, not copied; the form issues commands through the caller's
            // instances.
            this.conn = connectHelper;
            this.sendcard = sendcardController;
            // 添加事件响应器
            this.screenPanel.MouseWheel += new MouseEventHandler(screenPanel_MouseWheel);
            // The panel only gets key and wheel events while it has focus, which
            // screenPanel_MouseHover gives it.
            this.screenPanel.KeyDown += new KeyEventHandler(screenPanel_KeyDown);
            // 初始化按键
            UpdateToolbarButtons();

            // These four values define the coordinate space all node positions use; ratioX and
            // ratioY scale from it to the canvas.
            this.offsetX = offsetX;
            this.offsetY = offsetY;
            this.screenWidth = screenWidth;
            this.screenHeight = screenHeight;

            // Every 500 ms the wizard's current card flips between solid white and its address
            // display. The tick reads wizardStep each time, so after Back or Reset the blinking
            // follows the new current card without rewiring the handler.
            blinkTimer = new System.Windows.Forms.Timer();
            blinkTimer.Interval = 500;
            blinkTimer.Tick += (o, e) =>
            {
                blinkState = !blinkState;
                if(blinkState)
                {
                    SetVcsTestMode(wizardStep, VcsTestMode.WHITE);
                }
                else
                {
                    SetVcsTestMode(wizardStep, VcsTestMode.ADDR);
                }
            };

            // Assigned through the property so UpdateWizardMode shows the editing buttons and
            // hides Back and Reset from the start.
            isWizard = false;
        }

        /// <summary>
        /// Set by the raw-layout InitBoxLayout overload, cleared by the saved-layout overload, and
        /// read once in BoxLayoutForm_Shown.
        /// </summary>
        private bool needWizard = false;
        /// <summary>
        /// Backing field for isWizard; writing it directly would leave the toolbar showing the
        /// wrong set of buttons.
        /// </summary>
        private bool wizardMode = false;
        private System.Windows.Forms.Timer blinkTimer;
        private bool blinkState;

        /// <summary>
        /// Setting this property also swaps the toolbar between wizard buttons and editing buttons,
        /// so every mode change goes through it.
        /// </summary>
        private bool isWizard
        {
            get
            {
                return wizardMode;
            }
            set
            {
                this.wizardMode = value;
                this.UpdateWizardMode();
            }
        }

        /// <summary>
        /// Exposes the live dictionary, not a copy. Undo and Redo replace boxLayout with a new
        /// object, so a caller must read this property again after the form closes.
        /// </summary>
        public Dictionary<int, List<BoxNode>> BoxLayout => boxLayout;
        /// <summary>
        /// JSON of the layout last loaded or successfully sent. When it matches the current
        /// serialized layout, Finish is disabled and closing needs no prompt.
        /// </summary>
        private string initLayoutJson;
        /// <summary>
        /// True while InitToggleButtons pushes the show* fields into the check items, so their
        /// CheckedChanged handlers do not redraw half-set state.
        /// </summary>
        private bool isInit;

        /// <summary>
        /// Builds nodes from per-port pixel rectangles. The card size in modules is the pixel size
        /// divided by the module size with integer division: cx 100 with moduleWidth 32 gives 3
        /// columns, and the remainder is dropped. moduleWidth and moduleHeight must be nonzero.
        /// </summary>
        public void InitBoxLayout(string modulePath, int moduleCol, int moduleRow, int groupNum, int sectorNum, int moduleWidth, int moduleHeight, ModuleDirection moduleDirection, Dictionary<int, List<Rect>> vcsLayout)
        {
            // Full-size template node at the origin; only its bdtTag is used afterwards, and every
            // card node receives that same tag.
            var oriNode = BoxNode.Create(0, 0, moduleWidth, moduleHeight, moduleCol, moduleRow, 0, 0, modulePath, moduleDirection, moduleCol, moduleRow, groupNum, sectorNum, "");
            // Every port from 0 to MaxPortNum-1 gets a list, empty if vcsLayout lacks it.
            // InitSelectButtons reads keys 0 to 3 directly and depends on them existing.
            for(int p = 0; p < Constants.MaxPortNum; ++p)
            {
                if(!vcsLayout.ContainsKey(p))
                {
                    boxLayout[p] = new List<BoxNode>();
                }
                else
                {
                    var cardlist = vcsLayout[p];
                    // 初始化组内每个接收卡的布局
                    boxLayout[p] = new List<BoxNode>();
                    // A card's id is its index in the port's list, and that order is the
                    // connection order that the arrows draw and SetVcsPos sends.
                    for(int i = 0; i < cardlist.Count; ++i)
                    {
                        var node = BoxNode.Create(cardlist[i].x, cardlist[i].y,
                                                  moduleWidth, moduleHeight,
                                                  cardlist[i].cx / moduleWidth, cardlist[i].cy / moduleHeight,
                                                  p, i,
                                                  modulePath, moduleDirection,
                                                  moduleCol, moduleRow, groupNum, sectorNum, oriNode.bdtTag);
                        boxLayout[p].Add(node);
                    }
                }
            }

            {
                // Module size drives snapping (GetAlignX/GetAlignY), arrow-key steps and the grid
                // lines.
                this.moduleWidth = moduleWidth;
                this.moduleHeight = moduleHeight;
                // One card's full pixel size; the wizard uses it for the slot grid and to snap
                // clicks to whole cards.
                this.boxWidth = moduleWidth * moduleCol;
                this.boxHeight = moduleHeight * moduleRow;

                // Cleared here, so the baseline is not taken from these freshly built nodes.
                initLayoutJson = "";
                // Only this overload syncs the check items with the show* fields.
                InitToggleButtons();
                InitSelectButtons();
                // Records the starting snapshot, which becomes the floor that Undo cannot go
                // below.
                AddHistory();

                // 初始化向导用的数据
                nodeList.Clear();
                // Flattens the ports in dictionary enumeration order. Wizard step i lights and
                // places nodeList[i], and these are the same objects as in boxLayout, so wizard
                // clicks change the layout directly.
                foreach(var kvp in boxLayout)
                {
                    foreach(var node in kvp.Value)
                    {
                        nodeList.Add(node);
                    }
                }

                // The wizard starts from BoxLayoutForm_Shown once the form is visible.
                needWizard = true;
            }
        }

        /// <summary>
        /// Loads a saved layout. The form edits the result of Util.JsonCopy rather than the
        /// caller's dictionary, so the caller sees changes only through BoxLayout.
        /// </summary>
        public void InitBoxLayout(Dictionary<int, List<BoxNode>> layout)
        {
            boxLayout = Util.JsonCopy(layout);
            // The baseline is taken from the loaded layout, so closing without edits needs no
            // prompt and Finish starts disabled.
            initLayoutJson = Util.ToJson(boxLayout);

            // Module and card sizes come from the first node of the first non-empty port. All
            // cards are assumed to share them, and if every port is empty the field defaults of 16
            // remain.
            foreach(var kvp in boxLayout)
            {
                // 每个模组大小都是统一的 所以可以不用遍历
                if(kvp.Value.Count > 0)
                {
                    foreach(var node in kvp.Value)
                    {
                        // The inner break plus the outer break mean exactly one node is read.
                        this.moduleWidth = node.moduleWidth;
                        this.moduleHeight = node.moduleHeight;
                        this.boxWidth = node.moduleWidth * node.moduleCol;
                        this.boxHeight = node.moduleHeight * node.moduleRow;
                        break;
                    }
                    break;
                }
            }
            {
                // Toggle buttons are not resynced here, so the check items keep their designer
                // state.
                InitSelectButtons();
                AddHistory();

                // 初始化向导用的数据
                nodeList.Clear();
                foreach(var kvp in boxLayout)
                {
                    foreach(var node in kvp.Value)
                    {
                        nodeList.Add(node);
                    }
                }

                // No wizard for a saved layout; the user can still start one from the toolbar.
                needWizard = false;
            }
        }

        /// <summary>
        /// The wizard opens message boxes and draws on the panel, so it waits until the form is
        /// actually shown.
        /// </summary>
        private void BoxLayoutForm_Shown(object sender, EventArgs e)
        {
            if(needWizard)
            {
                StartWizard();
            }
        }

        /// <summary>
        /// Disables select buttons for ports with no cards. Nothing re-enables them later, and a
        /// missing key among 0 to 3 would throw here.
        /// </summary>
        private void InitSelectButtons()
        {
            if(boxLayout[0] == null || boxLayout[0].Count <= 0)
            {
                this.menuSelectP1.Enabled = false;
            }
            if(boxLayout[1] == null || boxLayout[1].Count <= 0)
            {
                this.menuSelectP2.Enabled = false;
            }
            if(boxLayout[2] == null || boxLayout[2].Count <= 0)
            {
                this.menuSelectP3.Enabled = false;
            }
            if(boxLayout[3] == null || boxLayout[3].Count <= 0)
            {
                this.menuSelectP4.Enabled = false;
            }
        }

        /// <summary>
        /// Reflects the current show* fields in the check items while isInit keeps the handlers
        /// quiet.
        /// </summary>
        private void InitToggleButtons()
        {
            this.isInit = true;

            this.menuShowId.Checked = showId;
            this.menuShowPos.Checked = showPos;
            this.menuShowGrid.Checked = showGrid;
            this.menuShowArrow.Checked = showArrow;

            this.isInit = false;
        }

        #region DrawDefine

        /// <summary>
        /// Indexed by node.px, one color per port in the order P1 to P4; a px outside 0 to 3 would
        /// throw in DrawBox.
        /// </summary>
        private readonly List<Color> BoxColor = new List<Color> { Color.Red, Color.Yellow, Color.Blue, Color.Green };
        private readonly Color ArrowColor = Color.White;
        private readonly Color RectColor = Color.White;

        /// <summary>
        /// Half-transparent gray fill drawn over a selected node before its border, so the port
        /// color still shows.
        /// </summary>
        private readonly Color SelectedColor = Color.FromArgb(128, 128, 128, 128);

        /// <summary>
        /// Color of the panel area outside the screen rectangle.
        /// </summary>
        private readonly Color BackgroundColor = Color.FromArgb(45, 45, 48);
        private readonly Color ScreenColor = Color.Black;
        private readonly Color GridColor = Color.White;
        private readonly Color TargetColor = Color.White;

        private readonly Color SlotColor = Color.Gray;
        #endregion
        /// <summary>
        /// Real screen size in screen pixels. These defaults are overwritten by the constructor and
        /// only matter if a dimension were left unset.
        /// </summary>
        private int screenWidth = 1280;
        private int screenHeight = 720;
        /// <summary>
        /// The screen rectangle inside the panel in panel pixels, recomputed by UpdateLayout on
        /// every resize, zoom or toggle.
        /// </summary>
        private int screenX, screenY, screenW, screenH;
        /// <summary>
        /// Index in nodeList of the card currently being placed. It is -1 before the first card and
        /// otherwise equals the number of cards already placed.
        /// </summary>
        private int wizardStep = -1;
        /// <summary>
        /// Flat, ordered list of all nodes for the wizard; see the InitBoxLayout overloads.
        /// </summary>
        private List<BoxNode> nodeList = new List<BoxNode>();
        /// <summary>
        /// Port number to ordered list of cards. List order is the chain order used by the arrows,
        /// by SetVcsPos and by the history's per-index lastBdtTag copy.
        /// </summary>
        private Dictionary<int, List<BoxNode>> boxLayout = new Dictionary<int, List<BoxNode>>();
        private bool showArrow = true;
        private bool showId = true;
        private bool showPos = true;
        private bool showGrid = false;
        /// <summary>
        /// Fraction of the fitted area the screen occupies, kept between ZoomMin and ZoomMax by
        /// ZoomIn and ZoomOut.
        /// </summary>
        private float zoom = 0.8f;

        /// <summary>
        /// Defaults used until an InitBoxLayout overload sets the real sizes.
        /// </summary>
        private int moduleWidth = 16;
        private int moduleHeight = 16;
        private int boxWidth = 16;
        private int boxHeight = 16;

        /// <summary>
        /// Canvas pixels per screen pixel. With screenW 800 and screenWidth 1280 the ratio is
        /// 0.625, so screen x 640 draws at screenX + 400, and mouse handlers divide by the same
        /// ratio to go back.
        /// </summary>
        private float ratioX => ((float)screenW / screenWidth);//缩放&平铺后长宽与实际长宽比值
        private float ratioY => ((float)screenH / screenHeight);

        /// <summary>
        /// isMoving is set while a drag of selected nodes is in progress, and isSelecting while a
        /// rubber-band rectangle is being drawn; MouseUp ends both.
        /// </summary>
        private bool isMoving;
        private bool isSelecting;
        /// <summary>
        /// Drag or band anchor in screen coordinates. During a drag it is moved along with the
        /// mouse so each MouseMove applies only the new delta.
        /// </summary>
        private int lastPosX, lastPosY;
        private int currentPosX, currentPosY;

        /// <summary>
        /// References into boxLayout, not copies. LoadHistory clears it because undo and redo
        /// replace every node object.
        /// </summary>
        private List<BoxNode> selectedNodes = new List<BoxNode>();

        #region Draw
        /// <summary>
        /// 整体布局调整，根据区域长宽比和屏实际长宽比，粗略计算模组墙所占区域，然后放大
        /// </summary>
        private void UpdateLayout()
        {
            // Example: bgPanel 1018x479 gives w 958 and h 419. For a 1280x720 screen the screen's
            // aspect 1.778 is below the panel's 2.286, so w becomes 1280*419/720 = 744. With zoom
            // 0.8 the size is 595x335, centered at 211,72.
            int w = bgPanel.Width - 2 * LAYOUT_PADDING;
            int h = bgPanel.Height - 2 * LAYOUT_PADDING;
            // Both aspects are computed in float so the comparison is not distorted by integer
            // division.
            float scx = (float)screenWidth / screenHeight;
            float spx = (float)w / h;
            // Multiplying before dividing keeps integer precision. The chosen side keeps the
            // padded panel size and the other follows the screen's aspect.
            if(scx > spx)
            {
                h = screenHeight * w / screenWidth;
            }
            else
            {
                w = screenWidth * h / screenHeight;
            }
            screenW = (int)(w * zoom);
            screenH = (int)(h * zoom);
            // Centered in bgPanel's size, leaving LAYOUT_PADDING on the tighter side at zoom 1.0.
            screenX = (bgPanel.Width - screenW) / 2;
            screenY = (bgPanel.Height - screenH) / 2;
            DrawLayout();
        }
        /// <summary>
        /// Any size change recomputes the fit and redraws at once.
        /// </summary>
        private void screenPanel_Resize(object sender, EventArgs e)
        {
            UpdateLayout();
        }

        /// <summary>
        /// 绘制
        /// </summary>
        private void screenPanel_Paint(object sender, PaintEventArgs e)
        {
            DrawLayout();
        }
        /// <summary>
        /// Handlers call this directly after each change instead of invalidating the panel; Paint
        /// also routes here, so every repaint rebuilds the whole picture.
        /// </summary>
        private void DrawLayout()
        {
            // Everything is drawn into an off-screen buffer and copied to the panel in one Render
            // call, so a redraw during a drag does not flicker.
            using(Graphics graphics = this.screenPanel.CreateGraphics())
            {
                BufferedGraphicsContext context = BufferedGraphicsManager.Current;
                Rectangle rect = new Rectangle(0, 0, screenPanel.Width, screenPanel.Height);
                BufferedGraphics bg = context.Allocate(graphics, rect);
                Graphics g = bg.Graphics;
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
                g.Clear(BackgroundColor);

                // 绘制背景
                using(SolidBrush brush = new SolidBrush(ScreenColor))
                {
                    g.FillRectangle(brush, screenX, screenY, screenW, screenH);
                }

                // The wizard shows empty card slots and only the nodes already placed (indices
                // below wizardStep), since the rest have no position yet.
                if(isWizard)
                {
                    DrawSlot(g);
                    for(int i = 0; i < wizardStep; ++i)
                    {
                        var node = nodeList[i];
                        DrawBox(g, node);
                    }
                    // Arrows link consecutive placed nodes in nodeList. Because nodeList is
                    // grouped by port, the px check skips the jump from the last card of one port
                    // to the first of the next.
                    if(showArrow)
                    {
                        for(int i = 0; i < wizardStep - 1; ++i)
                        {
                            var node0 = nodeList[i];
                            var node1 = nodeList[i + 1];
                            if(node0.px == node1.px) // 只绘制同一组内的
                            {
                                DrawArrow(g, node0, node1);
                            }
                        }
                    }
                }
                else
                {
                    // 绘制网格
                    if(showGrid)
                    {
                        using(Pen pen = new Pen(GridColor, 1.0f))
                        {
                            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                            int x = screenX;
                            int y = screenY;
                            int w = screenW;
                            int h = screenH;
                            // Ceiling division counts a partly covered column. A 1280 width with
                            // 48-pixel modules gives (1280+47)/48 = 27 columns and 26 interior
                            // lines.
                            int cw = (this.screenWidth + moduleWidth - 1) / moduleWidth;
                            int ch = (this.screenHeight + moduleHeight - 1) / moduleHeight;
                            // Lines start at i = 1, so the screen border is not drawn as a grid
                            // line. Positions use integer division of w*i by cw.
                            for(int i = 1; i < cw; ++i)
                            {
                                float gx = x + w * i / cw;
                                g.DrawLine(pen, gx, y, gx, y + h);
                            }
                            for(int i = 1; i < ch; ++i)
                            {
                                float gy = y + h * i / ch;
                                g.DrawLine(pen, x, gy, x + w, gy);
                            }
                        }
                    }
                    // 绘制低层矩形
                    foreach(int px in boxLayout.Keys)
                    {
                        // Unselected nodes are drawn first and selected ones in the later pass, so
                        // a dragged selection always lies on top.
                        if(boxLayout[px] != null && boxLayout[px].Count > 0)
                        {
                            foreach(var node in boxLayout[px])
                            {
                                if(selectedNodes.IndexOf(node) < 0)
                                    DrawBox(g, node);
                            }
                        }
                    }
                    // 绘制目标位置区域
                    if(isMoving)
                    {
                        // While dragging, a dashed frame shows where each selected node will snap
                        // to on release, using the same rounding as AlignNodeToGrid.
                        foreach(var node in selectedNodes)
                        {
                            int fx = GetAlignX(node.x);
                            int fy = GetAlignY(node.y);
                            Rect target = Rect.Create(fx, fy, node.w, node.h);

                            DrawTargetGrid(g, target);
                        }
                    }
                    // 绘制高层矩形
                    foreach(int px in boxLayout.Keys)
                    {
                        // Second pass: only selected nodes, drawn above the targets and the other
                        // nodes.
                        if(boxLayout[px] != null && boxLayout[px].Count > 0)
                        {
                            foreach(var node in boxLayout[px])
                            {
                                if(selectedNodes.IndexOf(node) >= 0)
                                    DrawBox(g, node);
                            }
                        }
                    }
                    // 绘制箭头
                    if(showArrow)
                    {
                        // Arrows follow list order within each port, from card i to card i+1;
                        // there are no arrows between ports.
                        foreach(int px in boxLayout.Keys)
                        {
                            if(boxLayout[px] != null && boxLayout[px].Count > 0)
                            {
                                for(int i = 0; i < boxLayout[px].Count - 1; ++i)
                                {
                                    DrawArrow(g, boxLayout[px][i], boxLayout[px][i + 1]);
                                }
                            }
                        }
                    }
                    // 绘制选区
                    if(isSelecting)
                    {
                        // The band is kept in screen coordinates and normalized, so dragging up or
                        // left draws the same rectangle.
                        int x0 = Util.Min(lastPosX, currentPosX);
                        int y0 = Util.Min(lastPosY, currentPosY);
                        int x1 = Util.Max(lastPosX, currentPosX);
                        int y1 = Util.Max(lastPosY, currentPosY);
                        float rx = screenX + (x0 * ratioX);
                        float ry = screenY + (y0 * ratioY);
                        float rw = (x1 - x0) * ratioX;
                        float rh = (y1 - y0) * ratioY;
                        Color color = RectColor;
                        using(Pen pen = new Pen(color, RECT_BORDER))
                        {
                            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                            g.DrawRectangle(pen, rx, ry, rw, rh);
                        }
                    }
                }
                // Copies the finished frame to the panel; the buffer and its Graphics are disposed
                // right after.
                bg.Render(graphics);//把图形缓存对象的内容写入实际的Graphics中然后显示到屏幕上
                g.Dispose();
                bg.Dispose();
            }
        }
        #endregion

        #region Draw Wizard

        /// <summary>
        /// 绘制插槽
        /// </summary>
        private void DrawSlot(Graphics g)
        {
            // 根据盒子宽度判断格子数
            int column = (screenWidth + boxWidth - 1) / boxWidth;
            // Ceiling division again: a 720 height with 128-pixel cards gives (720+127)/128 = 6
            // rows, the last one spilling past the bottom edge.
            int row = (screenHeight + boxHeight - 1) / boxHeight;

            // Slots use a gray inset border so placed cards, drawn afterwards, cover them.
            Color color = SlotColor;
            int width = BOX_BORDER;
            for(int i = 0; i < column; ++i)
            {
                for(int j = 0; j < row; ++j)
                {
                    using(Pen pen = new Pen(color, width))
                    {
                        pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
                        // A slot's origin is its cell index times the card size, scaled, which is
                        // exactly where WizardClick snaps a click.
                        float x = screenX + i * boxWidth * ratioX;
                        float y = screenY + j * boxHeight * ratioY;
                        float w = boxWidth * ratioX;
                        float h = boxHeight * ratioY;
                        g.DrawRectangle(pen, x, y, w, h);
                    }
                }
            }
        }

        #endregion

        #region Draw Basic

        /// <summary>
        /// Draws one node scaled from screen to canvas, with an optional fill when selected, a
        /// border in the port's color, and a label.
        /// </summary>
        private void DrawBox(Graphics g, BoxNode node)
        {
            float x = screenX + node.x * ratioX;
            float y = screenY + node.y * ratioY;
            float w = node.w * ratioX;
            float h = node.h * ratioY;
            // Port index picks the color, so px must be 0 to 3.
            Color color = BoxColor[node.px];
            if(selectedNodes.IndexOf(node) >= 0)
            {
                using(SolidBrush brush = new SolidBrush(SelectedColor))
                {
                    g.FillRectangle(brush, x, y, w, h);
                }
            }

            {
                int width = BOX_BORDER;
                using(Pen pen = new Pen(color, width))
                {
                    pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
                    g.DrawRectangle(pen, x, y, w, h);
                }

                // The label joins the optional parts. Port and id are shown 1-based, so px 0 with
                // id 2 reads P1.3, followed by the position and the size in screen pixels.
                if(showId || showPos)
                {
                    using(SolidBrush brush = new SolidBrush(color))
                    {
                        string str = "";
                        if(showId)
                        {
                            str += $"P{node.px + 1}.{node.id + 1}\r\n";
                        }
                        if(showPos)
                        {
                            str += $"{node.x},{node.y}\r\n";
                            str += $"{node.w}x{node.h}";
                        }
                        Font font = new Font(Font, FontStyle.Bold);
                        // The label rectangle is inset 4 pixels from the node's corner so it
                        // clears the border.
                        RectangleF rect = new RectangleF(x + 4, y + 4, w - 4, h - 4);
                        StringFormat format = new StringFormat();
                        format.Alignment = StringAlignment.Near;
                        format.LineAlignment = StringAlignment.Near;
                        g.DrawString(str, font, brush, rect, format);
                    }
                }
            }
        }

        /// <summary>
        /// 绘制所选模组吸附后的模组位置
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect"></param>
        private void DrawTargetGrid(Graphics g, Rect rect)
        {
            // Same screen-to-canvas mapping as DrawBox, applied to a snapped target rectangle; the
            // thicker dashed pen sets it apart from node borders.
            float x = screenX + rect.x * ratioX;
            float y = screenY + rect.y * ratioY;
            float w = rect.cx * ratioX;
            float h = rect.cy * ratioY;
            Color color = TargetColor;
            int width = TARGET_BORDER;

            using(Pen pen = new Pen(color, width))
            {
                pen.Alignment = System.Drawing.Drawing2D.PenAlignment.Inset;
                pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                g.DrawRectangle(pen, x, y, w, h);
            }
        }

        /// <summary>
        /// Draws a line from the center of node0 to the center of node1 with an arrowhead cap at
        /// node1.
        /// </summary>
        private void DrawArrow(Graphics g, BoxNode node0, BoxNode node1)
        {
            Color color = ArrowColor;
            int width = ARROW_LINE;
            float x0 = screenX + (node0.x + node0.w * 0.5f) * ratioX;
            float y0 = screenY + (node0.y + node0.h * 0.5f) * ratioY;
            float x1 = screenX + (node1.x + node1.w * 0.5f) * ratioX;
            float y1 = screenY + (node1.y + node1.h * 0.5f) * ratioY;
            using(Pen pen = new Pen(color, width))
            {
                pen.CustomEndCap = new System.Drawing.Drawing2D.AdjustableArrowCap(ARROW_WIDTH, ARROW_HEIGHT);
                g.DrawLine(pen, x0, y0, x1, y1);
            }
        }

        #endregion

        /// <summary>
        /// Only the left button acts. The click is converted to screen pixels: e.X 411 with screenX
        /// 211 and ratioX 0.625 gives x 320.
        /// </summary>
        private void screenPanel_MouseDown(object sender, MouseEventArgs e)
        {
            if(e.Button != MouseButtons.Left)
                return;
            int x = (int)((e.X - screenX) / ratioX);
            int y = (int)((e.Y - screenY) / ratioY);

            // In the wizard a click only places the current card; selection and dragging are off.
            if(isWizard)
            {
                WizardClick(x, y);
                return;
            }

            // Stored before any branch, so it is both the band's fixed corner and the drag's first
            // reference point.
            lastPosX = x;
            lastPosY = y;
            var targetList = FindNodesByPos(x, y);
            // A click on empty space starts a rubber band. Without Ctrl the old selection is
            // dropped first, and with Ctrl the band adds to it.
            if(targetList.Count <= 0)
            {
                // 没选中节点则进入选区模式
                isSelecting = true;

                // The check is an exact comparison, so Ctrl together with Shift or Alt counts as
                // no Ctrl.
                if(Control.ModifierKeys != Keys.Control)
                {
                    // 清空选区
                    selectedNodes.Clear();
                    UpdateToolbarButtons();
                }
            }
            else
            {
                if(Control.ModifierKeys == Keys.Control)
                {
                    // 按住Ctrl再点击，则追加或去除选中节点
                    SelectNodeCtrl(x, y);
                    // A drag starts only if something is still selected; a Ctrl-click that removed
                    // the last node leaves isMoving false.
                    isMoving = selectedNodes.Count > 0;
                }
                else
                {
                    // 没按Ctrl点击则替换选中列表
                    SelectNode(x, y);
                    isMoving = selectedNodes.Count > 0;
                }
            }
        }



        /// <summary>
        /// If any node under the cursor is already selected, the whole selection is kept so the
        /// user can drag a group. Otherwise it becomes the single first node found.
        /// </summary>
        private void SelectNode(int x, int y)
        {
            var nodes = FindNodesByPos(x, y);
            foreach(var node in nodes)
            {
                if(selectedNodes.IndexOf(node) >= 0)
                {
                    // 已选中的不处理
                    return;
                }
            }

            // Replacing the selection with nodes[0] picks the first hit in port enumeration order
            // and list order, not a visual top layer.
            selectedNodes.Clear();
            if(nodes.Count > 0)
            {
                selectedNodes.Add(nodes[0]);
            }
            DrawLayout();
            UpdateToolbarButtons();
        }

        /// <summary>
        /// 查询范围内的模组列表（高层）
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private List<BoxNode> FindNodesByPos(int x, int y)
        {
            // Scans every port and returns all nodes that IsUnderPos reports for the point, in
            // enumeration order; overlapping nodes all appear.
            var nodes = new List<BoxNode>();
            foreach(var kvp in boxLayout)
            {
                var layout = kvp.Value;
                if(layout == null || layout.Count <= 0)
                    continue;
                foreach(var node in layout)
                {
                    if(node.IsUnderPos(x, y))
                    {
                        nodes.Add(node);
                    }
                }
            }
            return nodes;
        }

        /// <summary>
        /// Ctrl-click toggles: the first selected node under the cursor is removed and the method
        /// stops. Otherwise the first node found is added.
        /// </summary>
        private void SelectNodeCtrl(int x, int y)
        {
            var nodes = FindNodesByPos(x, y);
            foreach(var node in nodes)
            {
                if(selectedNodes.IndexOf(node) >= 0)
                {
                    // 已选中的则取消选中
                    selectedNodes.Remove(node);
                    DrawLayout();
                    UpdateToolbarButtons();
                    // 只取消最高层的一个就结束
                    return;
                }
            }

            if(nodes.Count > 0)
            {
                // 只增加最底一个
                selectedNodes.Add(nodes[0]);
                DrawLayout();
                UpdateToolbarButtons();
            }
        }

        /// <summary>
        /// Release ends whichever gesture MouseDown started; both branches redraw, and only a
        /// finished drag records history.
        /// </summary>
        private void screenPanel_MouseUp(object sender, MouseEventArgs e)
        {
            if(isWizard)
                return;

            if(isMoving)
            {
                isMoving = false;
                // Nodes move freely during the drag and snap to the module grid only here. One
                // drag becomes exactly one undo step.
                foreach(var node in selectedNodes)
                {
                    AlignNodeToGrid(node);
                }
                AddHistory();
                DrawLayout();
            }
            if(isSelecting)
            {
                isSelecting = false;

                // The band's far corner is taken from the release point, not the last MouseMove.
                currentPosX = (int)((e.X - screenX) / ratioX);
                currentPosY = (int)((e.Y - screenY) / ratioY);
                int x0 = Util.Min(lastPosX, currentPosX);
                int y0 = Util.Min(lastPosY, currentPosY);
                int x1 = Util.Max(lastPosX, currentPosX);
                int y1 = Util.Max(lastPosY, currentPosY);

                // 将选区内的所有节点选中
                foreach(int px in boxLayout.Keys)
                {
                    // The band only adds nodes that IsInsideRect accepts and that are not selected
                    // yet; it never deselects.
                    if(boxLayout[px] != null && boxLayout[px].Count > 0)
                    {
                        foreach(var node in boxLayout[px])
                        {
                            // 已选中的不进行重复选择
                            if(selectedNodes.IndexOf(node) < 0 && node.IsInsideRect(x0, y0, x1, y1))
                                selectedNodes.Add(node);
                        }
                    }
                }

                DrawLayout();
                UpdateToolbarButtons();
            }
        }

        /// <summary>
        /// In edit mode this either drags the selection or stretches the band; wizard mode ignores
        /// movement.
        /// </summary>
        private void screenPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if(isWizard)
                return;

            int x = (int)((e.X - screenX) / ratioX);
            int y = (int)((e.Y - screenY) / ratioY);

            if(isMoving && selectedNodes.Count > 0)
            {
                // Each move applies only the delta since the previous event and then advances the
                // anchor, so truncation to int loses at most a pixel per event rather than
                // accumulating.
                int dx = x - lastPosX;
                int dy = y - lastPosY;
                lastPosX = x;
                lastPosY = y;
                foreach(var node in selectedNodes)
                {
                    node.MoveBy(dx, dy);
                }
                DrawLayout();
                return;
            }

            if(isSelecting)
            {
                currentPosX = x;
                currentPosY = y;
                DrawLayout();
            }
        }

        /// <summary>
        /// Hovering gives the panel focus so arrow keys and Ctrl plus wheel reach it without a
        /// click.
        /// </summary>
        private void screenPanel_MouseHover(object sender, EventArgs e)
        {
            this.screenPanel.Focus();
        }

        private void screenPanel_MouseWheel(object sender, MouseEventArgs e)
        {
            // The wheel zooms only with Ctrl alone held; otherwise it does nothing.
            if(Control.ModifierKeys != Keys.Control)
                return;

            if(e.Delta > 0)
                ZoomIn();
            else
                ZoomOut();
        }

        /// <summary>
        /// Steps zoom up by ZoomStep and clamps at ZoomMax, so float rounding cannot leave it just
        /// above the bound; the clamp also disables the button through UpdateToolbarButtons.
        /// </summary>
        private void ZoomIn()
        {
            if(zoom < ZoomMax)
            {
                zoom += ZoomStep;
                if(zoom >= ZoomMax)
                {
                    zoom = ZoomMax;
                }
            }
            UpdateLayout();

            UpdateToolbarButtons();
        }

        /// <summary>
        /// Mirror of ZoomIn, clamping at ZoomMin.
        /// </summary>
        private void ZoomOut()
        {
            if(zoom > ZoomMin)
            {
                zoom -= ZoomStep;
                if(zoom <= ZoomMin)
                {
                    zoom = ZoomMin;
                }
            }
            UpdateLayout();

            UpdateToolbarButtons();
        }


        #region Buttons

        /// <summary>
        /// Each toggle copies the check state into its field and redraws through UpdateLayout. The
        /// isInit guard skips changes made by InitToggleButtons.
        /// </summary>
        private void menuShowId_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if(isInit)
                return;

            this.showId = this.menuShowId.Checked;
            UpdateLayout();
        }

        private void menuShowPos_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if(isInit)
                return;

            this.showPos = this.menuShowPos.Checked;
            UpdateLayout();
        }

        private void menuShowGrid_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if(isInit)
                return;

            this.showGrid = this.menuShowGrid.Checked;
            UpdateLayout();
        }

        private void menuShowArrow_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if(isInit)
                return;

            this.showArrow = this.menuShowArrow.Checked;
            UpdateLayout();
        }

        private void menuSelectP1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SelectGroup(0);
        }

        private void menuSelectP2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SelectGroup(1);
        }

        private void menuSelectP3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SelectGroup(2);
        }

        private void menuSelectP4_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SelectGroup(3);
        }

        /// <summary>
        /// Replaces the whole selection with every card of one port (0 for P1), ready for a group
        /// drag, arrow-key move or edit.
        /// </summary>
        private void SelectGroup(int index)
        {
            selectedNodes.Clear();
            foreach(var kvp in this.boxLayout)
            {
                int id = kvp.Key;
                if(id == index && boxLayout[id] != null)
                {
                    foreach(var node in boxLayout[id])
                    {
                        selectedNodes.Add(node);
                    }
                }
            }
            UpdateLayout();
            UpdateToolbarButtons();
        }

        /// <summary>
        /// Arrow keys move the selection by one module. KeyData includes modifiers, so Shift or
        /// Ctrl with an arrow is ignored.
        /// </summary>
        private void screenPanel_KeyDown(object sender, KeyEventArgs e)
        {
            if(selectedNodes.Count <= 0)
                return;
            switch(e.KeyData)
            {
                case Keys.Left:
                    {
                        MoveNodes(-moduleWidth, 0);
                    }
                    break;
                case Keys.Right:
                    {
                        MoveNodes(moduleWidth, 0);
                    }
                    break;
                case Keys.Up:
                    {
                        MoveNodes(0, -moduleHeight);
                    }
                    break;
                case Keys.Down:
                    {
                        MoveNodes(0, moduleHeight);
                    }
                    break;
            }

        }

        /// <summary>
        /// Each node is moved and snapped, and the whole step is one history entry; each key press
        /// is therefore undoable on its own.
        /// </summary>
        private void MoveNodes(int dx, int dy)
        {
            foreach(var node in selectedNodes)
            {
                node.MoveBy(dx, dy);
                AlignNodeToGrid(node);
            }
            AddHistory();
            DrawLayout();
        }

        /// <summary>
        /// Snaps only the origin; width and height stay whole modules through moduleCol and
        /// moduleRow.
        /// </summary>
        private void AlignNodeToGrid(BoxNode node)
        {
            int x = GetAlignX(node.x);
            int y = GetAlignY(node.y);
            node.x = x;
            node.y = y;
        }

        /// <summary>
        /// Rounds to the nearest multiple, ties away from zero. With moduleWidth 32: 47 gives 32,
        /// 48 gives 64, -47 gives -32. Integer division truncates toward zero, so negative values
        /// subtract half instead of adding it.
        /// </summary>
        private int GetAlignX(int x)
        {
            if(x >= 0)
                return (x + moduleWidth / 2) / moduleWidth * moduleWidth;
            else
                return (x - moduleWidth / 2) / moduleWidth * moduleWidth;
        }

        /// <summary>
        /// Same rounding as GetAlignX, using moduleHeight.
        /// </summary>
        private int GetAlignY(int y)
        {
            if(y >= 0)
                return (y + moduleHeight / 2) / moduleHeight * moduleHeight;
            else
                return (y - moduleHeight / 2) / moduleHeight * moduleHeight;
        }

        /// <summary>
        /// The dialog shows values shared by all selected nodes; a field that differs becomes an
        /// empty string, and an empty string back from the dialog means leave unchanged.
        /// </summary>
        private void menuEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if(selectedNodes.Count <= 0)
                return;

            // 显示已选模组的共有属性
            string row = "" + selectedNodes[0].moduleRow;
            string col = "" + selectedNodes[0].moduleCol;
            string x = "" + selectedNodes[0].x;
            string y = "" + selectedNodes[0].y;
            // Values are compared as strings, and once a field is blank it stays blank for the
            // remaining nodes.
            for(int i = 1; i < selectedNodes.Count; ++i)
            {
                var node = selectedNodes[i];
                if(row != "" && row != node.moduleRow.ToString())
                    row = "";
                if(col != "" && col != node.moduleCol.ToString())
                    col = "";
                if(x != "" && x != node.x.ToString())
                    x = "";
                if(y != "" && y != node.y.ToString())
                    y = "";
            }
            var dlg = new EditBoxForm(row, col, x, y);
            if(dlg.ShowDialog() != DialogResult.OK)
                return;

            // Size applies only if a field was changed to a non-empty value. Unparsable text
            // becomes 0, which passes ValidateBox and then leaves that dimension untouched because
            // of the r > 0 and c > 0 checks.
            if((dlg.Row != row && dlg.Row != "") || (dlg.Col != col && dlg.Col != ""))
            {
                int r;
                if(!int.TryParse(dlg.Row, out r))
                    r = 0;
                int c;
                if(!int.TryParse(dlg.Col, out c))
                    c = 0;
                // 校验大小是否超过上限
                if(!ValidateBox(selectedNodes, r, c))
                {
                    Util.ShowErrorMessage("横向模组数/纵向模组数超出最大值", "错误", MessageBoxIcon.Error);
                    return;
                }
                // 修改
                foreach(var node in selectedNodes)
                {
                    // The same row and column count goes to every selected node.
                    if(r > 0)
                        node.moduleRow = r;
                    if(c > 0)
                        node.moduleCol = c;
                }
            }
            if((dlg.PosX != x && dlg.PosX != "") || (dlg.PosY != y && dlg.PosY != ""))
            {
                // 修改坐标
                int nx = 0;
                int ny = 0;
                bool isAlignX = false;
                bool isAlignY = false;
                // X and Y are decided separately: only the edited field is written. Every selected
                // node gets the same value, so editing X with several selected lines them all up
                // at one column.
                if(dlg.PosX != x && dlg.PosX != "")
                {
                    isAlignX = true;
                    if(!int.TryParse(dlg.PosX, out nx))
                        nx = 0;
                }
                else
                    isAlignX = false;
                if(dlg.PosY != y && dlg.PosY != "")
                {
                    isAlignY = true;
                    if(!int.TryParse(dlg.PosY, out ny))
                        ny = 0;
                }
                else
                    isAlignY = false;

                foreach(var node in selectedNodes)
                {
                    if(isAlignX)
                        node.x = nx;
                    if(isAlignY)
                        node.y = ny;
                    // Every node is snapped, so a typed coordinate of 47 with 32-pixel modules
                    // lands at 32.
                    AlignNodeToGrid(node);
                }
            }

            {
                // 重新校正
                bool row2 = false;
                bool col2 = false;
                bool pos2 = false;
                if(dlg.Row != row && dlg.Row != "")
                {
                    row2 = true;
                }
                if(dlg.Col != col && dlg.Col != "")
                {
                    col2 = true;
                }
                if((dlg.PosX != x && dlg.PosX != "") || (dlg.PosY != y && dlg.PosY != ""))
                {
                    pos2 = true;
                }
                // Neighbors are shifted only if the position was not edited and exactly one of
                // rows or columns changed, with that old value shared by the whole selection. When
                // both change, only the size is updated.
                if(!pos2)
                {
                    if(row != "" && row2 && !col2)
                    {
                        // 确保行与顶部对齐
                        AlignRows(selectedNodes, row);
                    }
                    else if(col != "")
                    {
                        if(col2 && !row2)
                        {
                            // 确保列与左端对齐
                            AlignCols(selectedNodes, col);
                        }
                    }
                }
                // The whole edit, including shifted neighbors, is one history entry.
                AddHistory();
                DrawLayout();
                UpdateToolbarButtons();
            }
        }
        /// <summary>
        /// 恢复一排模组的对齐关系（将在它之下的模组都移到对齐的位置）
        /// </summary>
        /// <param name="nodes"></param>
        private void AlignRows(List<BoxNode> nodes, string row)
        {
            // Shifts unselected nodes that lie below a selected node and inside its horizontal
            // span by the change in height. The new row count is already on the node, and row
            // holds the old one: going from 4 to 2 rows with height 32 moves them by -64.
            if(nodes.Count <= 0)
                return;
            int moduleRow;
            if(!int.TryParse(row, out moduleRow))
                return;
            var rNode0 = nodes[0];
            int nodeRow = rNode0.moduleRow;
            int height = rNode0.moduleHeight;
            int dy = (nodeRow - moduleRow) * height;
            foreach(var rNode in nodes)
            {
                foreach(var kvp in boxLayout)
                {
                    foreach(var node in kvp.Value)
                    {
                        if(nodes.IndexOf(node) >= 0)
                        {
                            //  在选中的模组中忽略
                            continue;
                        }
                        // A node must start strictly lower and fit between the selected node's
                        // left and right edges to count as below it.
                        if(node.y > rNode.y && node.x >= rNode.x && node.right <= rNode.right)
                        {
                            node.MoveBy(0, dy);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 恢复一列模组的对齐关系（将在它右边的模组都移到对齐的位置）
        /// </summary>
        /// <param name="nodes"></param>
        private void AlignCols(List<BoxNode> nodes, string col)
        {
            // Column counterpart of AlignRows: nodes to the right of a selected node and within
            // its vertical span shift by (new - old) * moduleWidth.
            if(nodes.Count <= 0)
                return;
            int moduleCol;
            if(!int.TryParse(col, out moduleCol))
                return;
            var cNode0 = nodes[0];
            int nodeCol = cNode0.moduleCol;
            int width = cNode0.moduleWidth;
            int dx = (nodeCol - moduleCol) * width;
            foreach(var cNode in nodes)
            {
                foreach(var kvp in boxLayout)
                {
                    foreach(var node in kvp.Value)
                    {
                        if(nodes.IndexOf(node) >= 0)
                        {
                            //  在选中的模组中忽略
                            continue;
                        }
                        if(node.x > cNode.x && node.y >= cNode.y && node.bottom <= cNode.bottom)
                        {
                            node.MoveBy(dx, 0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fails as soon as any selected node would exceed its own maxRow or maxCol.
        /// </summary>
        private bool ValidateBox(List<BoxNode> nodes, int row, int col)
        {
            foreach(var node in nodes)
            {
                if(row > node.maxRow || col > node.maxCol)
                    return false;
            }
            return true;
        }

        private void menuZoomIn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ZoomIn();
        }

        private void menuZoomOut_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ZoomOut();
        }

        /// <summary>
        /// On a successful send the baseline becomes the current layout, which disables Finish
        /// until the next edit.
        /// </summary>
        private void menuFinish_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if(!ValidateLayout())
            {
                return;
            }
            if(SendScreenDataEx())
            {
                initLayoutJson = Util.ToJson(boxLayout);
                UpdateToolbarButtons();
            }
        }

        private bool ValidateLayout()
        {
            return true;
        }

        /// <summary>
        /// 更新各按钮的状态
        /// </summary>
        private void UpdateToolbarButtons()
        {
            // Called after almost every state change. It serializes the whole layout each time to
            // compare with initLayoutJson.
            if(selectedNodes.Count <= 0)
            {
                menuEdit.Enabled = false;
            }
            else
            {
                menuEdit.Enabled = true;
            }

            if(zoom <= ZoomMin)
            {
                menuZoomOut.Enabled = false;
            }
            else
            {
                menuZoomOut.Enabled = true;
            }

            if(zoom >= ZoomMax)
            {
                menuZoomIn.Enabled = false;
            }
            else
            {
                menuZoomIn.Enabled = true;
            }

            if(initLayoutJson == Util.ToJson(boxLayout))
            {
                menuFinish.Enabled = false;
            }
            else
            {
                menuFinish.Enabled = true;
            }

            // Undo is enabled only above the first snapshot, and Redo only while newer snapshots
            // exist.
            menuUndo.Enabled = CanUndo();
            menuRedo.Enabled = CanRedo();
        }
        #endregion

        /// <summary>
        /// 判断是否修改了 若保存了修改则更新 init，反之则询问用户是否应用修改
        /// </summary>
        private void BoxLayoutForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // In the wizard, confirming stops the blinking and returns every card to normal
            // display before closing; declining cancels the close.
            if(isWizard)
            {
                if(Util.ShowQuestionMessage("确认退出智能串线？", "提示", MessageBoxIcon.Question))
                {
                    blinkTimer.Stop();
                    SetVcsTestMode(-1, VcsTestMode.NONE);
                }
                else
                {
                    e.Cancel = true;
                }
                return;
            }

            // Unchanged layout closes with DialogResult.OK and also clears any test mode left on
            // the cards.
            if(initLayoutJson == Util.ToJson(boxLayout))
            {
                // 未修改过
                this.DialogResult = DialogResult.OK;
                blinkTimer.Stop();
                SetVcsTestMode(-1, VcsTestMode.NONE);
                return;
            }
            // 询问
            if(Util.ShowQuestionMessage("大屏连接已修改，是否应用？", "提示", MessageBoxIcon.Question))
            {
                if(SendScreenDataEx())
                {
                    initLayoutJson = Util.ToJson(boxLayout);
                    UpdateToolbarButtons();
                }
                // The close is cancelled when the user applies. Declining to apply lets the form
                // close without sending.
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 发送修改过的数据（同时处理只修改坐标的情况）
        /// </summary>
        /// <returns></returns>
        private bool SendScreenDataEx()
        {
            // Offline this returns true without sending, so callers still move the baseline.
            // Otherwise the steps are listed in order: test mode off, BDT, screen rectangle, port
            // windows, card positions.
            if(!this.conn.IsProcessorConnected)
                return true;
            bool succ = true;

            // 创建等待窗口
            UserWaitForm waitForm = new UserWaitForm();
            var tasks = new List<Task>
            {
                new Task(TurnOffTestMode, ""),
                new Task(SendBoxDataEx, "STA"),
                new Task(SetScreenRect, ""),
                new Task(cb => SetWindowRect(boxLayout, cb), ""),
                new Task(cb => SetVcsPos(boxLayout, false, cb), ""),
            };
            // The completion callback is marshaled with BeginInvoke. It therefore runs inside the
            // wait form's modal loop, closes it, and lets ShowDialog return with succ already set.
            Util.RunTasks(tasks, (ret, obj) =>
            {
                this.BeginInvoke(new Action(() =>
                {
                    succ = ret;
                    waitForm.Close();
                    if(!ret)
                    {
                        Util.ShowErrorMessage(obj as string, "错误", MessageBoxIcon.Error);
                    }
                }));
            });

            // Blocks user input until the task callback closes the form; succ is read only
            // afterwards.
            waitForm.ShowDialog();
            return succ;
        }

        /// <summary>
        /// The -1 and 0xFFF pair is the same one SetVcsTestMode uses for an out-of-range index, so
        /// this addresses every card.
        /// </summary>
        private void TurnOffTestMode(Callback cb)
        {
            if(!this.conn.IsProcessorConnected)
            {
                cb(true, "");
                return;
            }
            sendcard.SetVcsTestMode(-1, 0xFFF, VcsTestMode.NONE, cb);
        }

        /// <summary>
        /// 发送 BDT（通过 BDT tag 判断是否需要发送）
        /// </summary>
        private void SendBoxDataEx(Callback cb)
        {
            // Picks the first card of the first port that has any, in enumeration order; with no
            // cards at all there is nothing to send and the step succeeds.
            BoxNode selectedBox = null;
            foreach(int p in boxLayout.Keys)
            {
                foreach(var node in boxLayout[p])
                {
                    selectedBox = node;
                    break;
                }
                if(selectedBox != null)
                    break;
            }
            if(selectedBox == null)
            {
                cb(true, "");
                return;
            }
            // Whether card data is sent is decided from the first card of the first port that
            // has cards, in enumeration order, alone. Equal tags mean this BDT was already sent, and the step
            // succeeds without sending.
            if(selectedBox.bdtTag == selectedBox.lastBdtTag)
            {
                cb(true, "");
                return;
            }

            string file = Util.GetBoxFile();
            // A file that CreateBDT rejects stops the whole task list with an error message.
            if(!Util.CreateBDT(file, selectedBox))
            {
                cb(false, "超出带载");
                return;
            }
            // After a successful upload every node is marked as sent, not just the card used to
            // build the file.
            Action updateTag = () =>
            {
                foreach(int p in boxLayout.Keys)
                {
                    foreach(var node in boxLayout[p])
                    {
                        node.lastBdtTag = node.bdtTag;
                    }
                }
            };
            // The COM path is synchronous. It creates the component, sends, releases it at once,
            // and calls cb before returning, so the controller path below is skipped.
            if(Constants.SendBdtByCom)
            {
                // 发送当前接收卡数据判断
                var ledChip = (LEDChipEncapsulationLib.ChipInterface)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("DAB1B2BB-783A-44E6-92AE-4A2FE05FA7A8")));
                int scanLen = 0; 
                string dataUnit = ""; 
                ledChip.SendBDTParam(-1, -1, file, scanLen, out dataUnit);
                Marshal.ReleaseComObject(ledChip);
                if(Util.ParseComResult(dataUnit))
                {
                    updateTag();
                    cb(true, "");
                    return;
                }
                else
                {
                    cb(false, "发送接收卡数据失败");
                    return;
                }
            }
            // Controller path: the tags are updated only on success, and the callback result is
            // passed on either way.
            sendcard.SendBDTParam(-1, 0xFFF, file, (ret, obj) =>
            {
                if(ret)
                {
                    updateTag();
                }
                cb.Invoke(ret, obj);
            });
        }

        /// <summary>
        /// Sends the full screen rectangle at offsetX and offsetY in screen size.
        /// </summary>
        private void SetScreenRect(Callback cb)
        {
            if(!this.conn.IsProcessorConnected)
            {
                cb(true, "");
                return;
            }
            int x = offsetX;
            int y = offsetY;
            int w = screenWidth;
            int h = screenHeight;
            Rect rect = Rect.Create(x, y, w, h);
            sendcard.SetVcmDisplayRect(rect, cb);
        }

        /// <summary>
        /// Bounding box of a port's cards. The left and top start at the screen size and the far
        /// edges at 0. Cards at realX 0 and 256, each 256 wide and 128 high at y 0, give 0,0 and
        /// 512x128.
        /// </summary>
        private Rect GetWindowRect(List<BoxNode> nodes)
        {
            int x = screenWidth;
            int y = screenHeight;
            int r = 0;
            int b = 0;
            foreach(var node in nodes)
            {
                if(x > node.realX)
                {
                    x = node.realX;
                }
                if(y > node.realY)
                {
                    y = node.realY;
                }
                if(r < node.right)
                {
                    r = node.right;
                }
                if(b < node.bottom)
                {
                    b = node.bottom;
                }
            }
            // 只有一块时超屏幕需要校正
            if(b > screenHeight)
                b = screenHeight;

            // Only the bottom edge is clamped to the screen; the right edge is not.
            int w = r - x;
            int h = b - y;
            return Rect.Create(x, y, w, h);
        }

        private void SetWindowRect(Dictionary<int, List<BoxNode>> layout, Callback cb)
        {
            if(!this.conn.IsProcessorConnected)
            {
                cb(true, "");
                return;
            }
            string msg = "";
            // All four ports are set, and a port missing from the layout or without cards is sent
            // an empty rectangle list. Window size, then image offset, each is awaited before the next. The
            // first failure ends the whole call.
            for(int p = 0; p < 4; ++p)
            {
                // A port with no cards gets an empty list, which is sent as-is.
                List<Rect> rectList = new List<Rect>();
                if(layout.ContainsKey(p) && layout[p].Count > 0)
                {
                    var nodes = layout[p];
                    Rect rect = GetWindowRect(nodes);
                    rectList.Add(rect);
                }

                // Each command is awaited by polling flags that its callback sets; msg, pending
                // and error are locals captured by the callback.
                bool pending, error;
                // 执行设置窗口大小和位置的操作
                pending = true;
                error = false;
                sendcard.SetVcmPxWindow(p, rectList, (ret, obj) =>
                {
                    if(!ret)
                    {
                        msg = obj as string;
                        error = true;
                    }
                    pending = false;
                });
                while(pending)
                {
                    Thread.Sleep(1);
                }
                if(error)
                {
                    cb(false, msg);
                    return;
                }

                pending = true;
                error = false;
                // 执行设置窗口图片偏移
                sendcard.SetVcmPxOffset(p, rectList, (ret, obj) =>
                {
                    if(!ret)
                    {
                        msg = obj as string;
                        error = true;
                    }
                    pending = false;
                });
                while(pending)
                {
                    Thread.Sleep(1);
                }
                if(error)
                {
                    cb(false, msg);
                    return;
                }
            }
            cb(true, "");
        }

        private void SetVcsPos(Dictionary<int, List<BoxNode>> layout, bool toFlash, Callback cb)
        {
            if(!this.conn.IsProcessorConnected)
            {
                cb(true, "");
                return;
            }
            string msg = "";
            foreach(var kvp in layout)
            {
                var p = kvp.Key;
                var nodes = kvp.Value;
                // 设置物理位置
                var rect = GetWindowRect(nodes);
                // Each card's position is sent relative to its port's window rectangle, with the
                // list index as card id. A card at realX 512 in a window starting at 256 is sent x
                // 256.
                for(int i = 0; i < nodes.Count; ++i)
                {
                    var node = nodes[i];
                    bool pending, error;
                    pending = true;
                    error = false;
                    int x = node.realX - rect.x;
                    int y = node.realY - rect.y;
                    sendcard.SetVcsDisplayPos(p, i, toFlash, x, y, (ret, obj) =>
                    {
                        if(!ret)
                        {
                            msg = obj as string;
                            error = true;
                        }
                        pending = false;
                    });
                    while(pending)
                    {
                        Thread.Sleep(1);
                    }
                    if(error)
                    {
                        cb(false, msg);
                        return;
                    }
                }
            }
            cb(true, "");
        }

        #region 撤销和恢复操作
        /// <summary>
        /// historyIndex points at the snapshot that matches the current layout; -1 means none yet.
        /// </summary>
        private int historyIndex = -1;
        /// <summary>
        /// Snapshots are full layout JSON strings, so each undo step restores every node.
        /// </summary>
        private List<string> historyQueue = new List<string>();
        private void ClearHistory()
        {
            historyIndex = -1;
            historyQueue.Clear();
        }

        /// <summary>
        /// Index 0 is the starting snapshot, so undo stops there rather than emptying the layout.
        /// </summary>
        private bool CanUndo()
        {
            return (historyIndex > 0);
        }

        private bool CanRedo()
        {
            return (historyIndex < historyQueue.Count - 1);
        }

        private void Undo()
        {
            if(!CanUndo())
                return;
            --historyIndex;
            LoadHistory();
        }
        private void Redo()
        {
            if(!CanRedo())
                return;
            ++historyIndex;
            LoadHistory();
        }
        /// <summary>
        /// Swaps in freshly deserialized nodes, so the selection is cleared because it would point
        /// at discarded objects.
        /// </summary>
        private void LoadHistory()
        {
            var layout = GetHistoryLayout();
            if(layout == null)
                return;
            boxLayout = layout;
            selectedNodes.Clear();
            UpdateToolbarButtons();
            DrawLayout();
        }

        /// <summary>
        /// Returns null for an index outside the queue or for JSON that fails to parse, which
        /// LoadHistory treats as doing nothing.
        /// </summary>
        private Dictionary<int, List<BoxNode>> GetHistoryLayout()
        {
            if(historyIndex < 0 || historyIndex > historyQueue.Count - 1)
                return null;
            var str = historyQueue[historyIndex];
            Dictionary<int, List<BoxNode>> layout = null;
            try
            {
                layout = Util.FromJson<Dictionary<int, List<BoxNode>>>(str);
            }
            catch(Exception e)
            {
                Util.ShowDebugError("LoadHistory error: " + e.Message);
                return null;
            }
            // lastBdtTag is copied from the current nodes by port and index, so undo or redo never
            // makes an uploaded BDT look unsent or the reverse.
            foreach(var kvp in layout)
            {
                var p = kvp.Key;
                if(boxLayout.ContainsKey(p))
                {
                    var l = kvp.Value;
                    for(int i = 0; i < l.Count; ++i)
                    {
                        if(i < boxLayout[p].Count)
                        {
                            l[i].lastBdtTag = boxLayout[p][i].lastBdtTag;
                        }
                    }
                }
            }
            return layout;
        }

        /// <summary>
        /// Compares the current layout with the snapshot at historyIndex and skips identical
        /// states, so clicks that change nothing add no undo step.
        /// </summary>
        private void AddHistory()
        {
            var layout0 = GetHistoryLayout();
            var json0 = Util.ToJson(layout0);

            var json1 = Util.ToJson(boxLayout); ;

            if(json0 == json1)
                return;

            // A new state drops every redo entry. With 5 entries at index 2, index becomes 3,
            // entries 3 and 4 are removed, and the new one is appended as entry 3.
            ++historyIndex;
            while(historyIndex < historyQueue.Count)
            {
                // 将当前指针之后的记录删除
                historyQueue.RemoveAt(historyIndex);
            }
            historyQueue.Add(json1);

            UpdateToolbarButtons();
        }
        #endregion
        /// <summary>
        /// 撤销操作
        /// </summary>
        private void menuUndo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Undo();
        }

        /// <summary>
        /// 恢复操作
        /// </summary>
        private void menuRedo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Redo();
        }

        /// <summary>
        /// Closing runs BoxLayoutForm_FormClosing, which decides whether to prompt and send.
        /// </summary>
        private void menuDone_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
        }

        #region 串线向导部分
        /// <summary>
        /// Starting at -1 makes WizardNext first put every card in address mode and then light card
        /// 0.
        /// </summary>
        private void StartWizard()
        {
            wizardStep = -1;
            isWizard = true;

            DrawLayout();
            WizardNext();
            Util.ShowInfoMessage("观察大屏，依次点击闪烁区域", "提示", MessageBoxIcon.Information);
        }

        /// <summary>
        /// Ends the previous step and lights the next card. After card 0 is clicked (wizardStep 0),
        /// the first card is sent to the processor, card 0 returns to normal, step becomes 1, and
        /// card 1 turns white.
        /// </summary>
        private void WizardNext()
        {
            blinkTimer.Stop();
            if(wizardStep == -1)
            {
                // 将全屏模组设置为编号
                SetVcsTestMode(-1, VcsTestMode.ADDR);
            }
            else
            {
                // wizardStep+1 counts the card just placed, so the processor shows every placed
                // card at its new spot.
                SendTempScreenData(wizardStep + 1);
                SetVcsTestMode(wizardStep, VcsTestMode.NONE);
            }
            ++wizardStep;
            // Once the last card is placed, control goes to WizardOver instead of lighting a
            // nonexistent card.
            if(wizardStep >= nodeList.Count)
            {
                WizardOver();
                return;
            }
            // 将当前模组设置为白色高亮
            SetVcsTestMode(wizardStep, VcsTestMode.WHITE);

            // Blinking always restarts in the white phase, matching the command just sent.
            blinkState = true;
            blinkTimer.Start();
            DrawLayout();
        }
        /// <summary>
        /// Sends no layout and keeps the stepped-back card's old x and y until the user clicks it
        /// again. Because WizardClick only checks indices below wizardStep, clicking its old spot
        /// is accepted.
        /// </summary>
        private void WizardBack()
        {
            if(wizardStep <= 0)
                return;
            blinkTimer.Stop();
            // 将前一个模组设置为编号
            SetVcsTestMode(wizardStep, VcsTestMode.ADDR);
            --wizardStep;
            // 将当前模组设置为白色
            SetVcsTestMode(wizardStep, VcsTestMode.WHITE);

            blinkState = true;
            blinkTimer.Start();
            DrawLayout();
        }

        /// <summary>
        /// Leaves wizard mode first, so the drawing and toolbar switch back. The result is recorded
        /// for undo and sent in full, then the user chooses to exit or keep editing.
        /// </summary>
        private void WizardOver()
        {
            isWizard = false;
            DrawLayout();
            AddHistory();

            if(SendScreenDataEx())
            {
                initLayoutJson = Util.ToJson(boxLayout);
                UpdateToolbarButtons();
            }

            string msg = "大屏连接设置完成\r\n" + "点击“是”退出\r\n" + "点击“否”进行手动调整";
            if(Util.ShowQuestionMessage(msg, "提示", MessageBoxIcon.Question))
            {
                this.Close();
            }
        }

        /// <summary>
        /// An index outside nodeList addresses every card. Errors go only to debug output because
        /// this runs on every blink tick.
        /// </summary>
        private void SetVcsTestMode(int index, VcsTestMode mode)
        {
            if(!this.conn.IsProcessorConnected)
            {
                return;
            }
            int px, id;
            // -1 is passed by callers to mean all cards, and wizardStep equal to nodeList.Count
            // lands here too.
            if(index < 0 || index >= nodeList.Count)
            {
                px = -1;
                id = 0xFFF;
            }
            else
            {
                var node = nodeList[index];
                px = node.px;
                id = node.id;
            }
            sendcard.SetVcsTestMode(px, id, mode, (ret, obj) =>
            {
                if(!ret)
                {
                    Util.ShowDebugError("设置测试模式错误：" + obj);
                }
            }, 100);
        }

        /// <summary>
        /// 发送临时数据（用于操作后设置指定数量的模组到指定位置）
        /// </summary>
        /// <param name="count"></param>
        private void SendTempScreenData(int count)
        {
            // Sends only the first count cards of nodeList, grouped by port in placement order,
            // without BDT or test-mode steps.
            if(!this.conn.IsProcessorConnected)
                return;
            Dictionary<int, List<BoxNode>> tmpLayout = new Dictionary<int, List<BoxNode>>();
            for(int i = 0; i < count; ++i)
            {
                var node = nodeList[i];
                if(!tmpLayout.ContainsKey(node.px))
                {
                    tmpLayout[node.px] = new List<BoxNode>();
                }
                tmpLayout[node.px].Add(node);
            }

            // 创建等待窗口
            UserWaitForm waitForm = new UserWaitForm();
            // A port with no placed cards is missing from tmpLayout, so SetWindowRect sends it an
            // empty list.
            var tasks = new List<Task>
            {
                new Task(SetScreenRect, ""),
                new Task(cb => SetWindowRect(tmpLayout, cb), ""),
                new Task(cb => SetVcsPos(tmpLayout, false, cb), ""),
            };
            Util.RunTasks(tasks, (ret, obj) =>
            {
                this.BeginInvoke(new Action(() =>
                {
                    waitForm.Close();
                    if(!ret)
                    {
                        Util.ShowDebugError(obj as string);
                    }
                }));
            });
            // Failures go only to debug output, so one bad step does not interrupt the wizard.
            waitForm.ShowDialog();
        }

        private void WizardClick(int x, int y)
        {
            // 判断是否之前点击过
            for(int i = 0; i < wizardStep; ++i)
            {
                // A click on a card already placed is ignored; otherwise two cards could share one
                // slot.
                var node = nodeList[i];
                if(node.IsUnderPos(x, y))
                {
                    return;
                }
            }

            // 初始化当前模组的位置和大小
            x = x / boxWidth * boxWidth;
            y = y / boxHeight * boxHeight;
            // The click was floored to the card grid just above: with boxWidth 128, x 300 becomes
            // 256. A click left of the canvas such as -50 truncates to 0.
            nodeList[wizardStep].x = x;
            nodeList[wizardStep].y = y;
            // Each wizard card is set to its maximum size in modules, filling the whole slot.
            nodeList[wizardStep].moduleCol = nodeList[wizardStep].maxCol;
            nodeList[wizardStep].moduleRow = nodeList[wizardStep].maxRow;

            WizardNext();
        }
        #endregion

        #region 工具栏

        /// <summary>
        /// Wizard mode hides everything except zoom, Back and Reset; edit mode does the reverse.
        /// </summary>
        private void UpdateWizardMode()
        {
            if(isWizard)
            {
                this.menuShowId.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                this.menuShowPos.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                this.menuShowGrid.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                this.menuShowArrow.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

                this.menuSelectP1.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                this.menuSelectP2.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                this.menuSelectP3.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                this.menuSelectP4.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

                this.menuEdit.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

                this.menuUndo.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                this.menuRedo.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

                this.menuFinish.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                this.menuWizard.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                this.menuDone.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

                this.menuBack.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                this.menuReset.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else
            {
                this.menuShowId.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                this.menuShowPos.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                this.menuShowGrid.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                this.menuShowArrow.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;

                this.menuSelectP1.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                this.menuSelectP2.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                this.menuSelectP3.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                this.menuSelectP4.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;

                this.menuEdit.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;

                this.menuUndo.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                this.menuRedo.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;

                this.menuFinish.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                this.menuWizard.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                this.menuDone.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;

                this.menuBack.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                this.menuReset.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
        }

        /// <summary>
        /// 智能串线
        /// </summary>
        private void menuWizard_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Re-running the wizard reuses nodeList and overwrites each card's position as it is
            // clicked.
            if(Util.ShowQuestionMessage("确定开始智能串线？", "提示", MessageBoxIcon.Question))
                StartWizard();
        }

        /// <summary>
        /// 后退操作
        /// </summary>
        private void menuBack_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Does nothing on the first card.
            WizardBack();
        }

        /// <summary>
        /// 重置操作
        /// </summary>
        private void menuReset_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Restarts at step -1 without clearing positions; placed cards disappear from the
            // drawing because only indices below wizardStep are drawn.
            wizardStep = -1;
            DrawLayout();
            WizardNext();
        }

        #endregion
    }
}
