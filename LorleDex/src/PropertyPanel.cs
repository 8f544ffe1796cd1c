/*
 * Edits the screen size, the position and size of window 1, and that window's crop rectangle for a
 * processor controller. Device values arrive through the controller's SyncOver, ScreenChanged and
 * WindowChanged events or through UpdateWindow. They are written into ushort fields on the
 * caller's thread, then copied into the text boxes on the control's thread. Every box's
 * TextChanged handler restyles that box and recomputes whether the apply/reset panel shows. Apply
 * parses, clamps or rejects the typed values, stores the ones that differ, rewrites the boxes, and
 * then sends the screen, move and crop calls in that order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace LorleDex {
    /// <summary>
    /// Holds the last values known from the device in the ushort fields, while the text boxes hold
    /// what the user has typed. A box is highlighted, and the apply/reset panel is shown, only
    /// while a box differs from its field.
    /// </summary>
    public class PropertyPanel : XtraUserControl, IPropertyPanel {

        /// <summary>
        /// Until a controller event or UpdateWindow replaces them, these start values are what the
        /// constructor writes into the boxes. The screen and window sizes start equal, so the
        /// default window fills the default screen.
        /// </summary>
        private ushort screenWidth = 1920;
        private ushort screenHeight = 1080;
        /// <summary>
        /// Zero by default, so the default window sits at the screen's top-left corner.
        /// </summary>
        private ushort windowLeft;
        private ushort windowTop;
        private ushort windowWidth = 1920;
        private ushort windowHeight = 1080;
        /// <summary>
        /// All four crop fields start at 0, the same values the event handlers store for a window
        /// that is not cropped.
        /// </summary>
        private ushort cropLeft;
        private ushort cropTop;
        private ushort cropWidth;
        private ushort cropHeight;

        /// <summary>
        /// Dispose disposes this container only when it is not null.
        /// </summary>
        private IContainer components = null;
        private LabelControl lblScreenSize;
        /// <summary>
        /// Each of the ten TextEdit boxes mirrors the ushort field of the same name. Their numeric
        /// masks and starting text are set in InitializeComponent.
        /// </summary>
        private TextEdit tbScreenWidth;
        private TextEdit tbScreenHeight;
        private LabelControl lblScreenWidth;
        private LabelControl lblScreenHeight;
        private LabelControl lblWindowPosition;
        private LabelControl lblWindowLeft;
        private LabelControl lblWindowTop;
        private TextEdit tbWindowLeft;
        private TextEdit tbWindowTop;
        private LabelControl lblCropInfo;
        private LabelControl lblWindowWidth;
        private LabelControl lblCropLeft;
        private LabelControl lblWindowHeight;
        private LabelControl lblCropTop;
        private TextEdit tbWindowWidth;
        private TextEdit tbCropLeft;
        private TextEdit tbWindowHeight;
        private TextEdit tbCropTop;
        private LabelControl lblCropWidth;
        private LabelControl lblCropHeight;
        private TextEdit tbCropWidth;
        private TextEdit tbCropHeight;
        /// <summary>
        /// Holds the apply and reset buttons. UpdateButtonPanel switches its Visible flag.
        /// </summary>
        private PanelControl buttonPanel;
        private SimpleButton btnReset;
        private SimpleButton btnApply;
        private SeparatorControl separatorControl1;
        private SeparatorControl separatorControl2;

        /// <summary>
        /// UpdateData runs before the TextChanged handlers are attached, so filling the boxes at
        /// start-up neither highlights them nor recomputes the panel ten times. UpdateButtonPanel
        /// then hides the panel, because every box now matches its field.
        /// </summary>
        public PropertyPanel() {
            // Must run first, because UpdateData and the handlers below use the boxes it creates.
            InitializeComponent();
            UpdateData();
            UpdateButtonPanel();

            // The highlight compares text with the field's text, while UpdateButtonPanel compares
            // parsed numbers. When UpdateData writes a field back into its box, the texts match
            // and the bold/italic style is cleared.
            tbScreenWidth.TextChanged += (object o, EventArgs e) => {
                // UpdateButtonPanel reads all ten boxes, not just this one, so editing one box
                // back to its value still leaves the panel visible while another box differs.
                UpdateButtonPanel();
                // The lambda reads the field when the event fires, not when it is attached, so a
                // field changed later by an event or by apply is the value compared here.
                if (tbScreenWidth.Text == screenWidth.ToString()) {
                    SetTextNormal(tbScreenWidth);
                } else {
                    SetTextChanged(tbScreenWidth);
                }
            };
            // Same rule as the width box above, against the screenHeight field.
            tbScreenHeight.TextChanged += (object o, EventArgs e) => {
                UpdateButtonPanel();
                if (tbScreenHeight.Text == screenHeight.ToString()) {
                    SetTextNormal(tbScreenHeight);
                } else {
                    SetTextChanged(tbScreenHeight);
                }
            };
            // From here on, the window and crop boxes repeat the same pattern, each handler
            // closing over its own box and field.
            tbWindowLeft.TextChanged += (object o, EventArgs e) => {
                UpdateButtonPanel();
                if (tbWindowLeft.Text == windowLeft.ToString()) {
                    SetTextNormal(tbWindowLeft);
                } else {
                    SetTextChanged(tbWindowLeft);
                }
            };
            tbWindowTop.TextChanged += (object o, EventArgs e) => {
                UpdateButtonPanel();
                if (tbWindowTop.Text == windowTop.ToString()) {
                    SetTextNormal(tbWindowTop);
                } else {
                    SetTextChanged(tbWindowTop);
                }
            };
            tbWindowWidth.TextChanged += (object o, EventArgs e) => {
                UpdateButtonPanel();
                if (tbWindowWidth.Text == windowWidth.ToString()) {
                    SetTextNormal(tbWindowWidth);
                } else {
                    SetTextChanged(tbWindowWidth);
                }
            };
            tbWindowHeight.TextChanged += (object o, EventArgs e) => {
                UpdateButtonPanel();
                if (tbWindowHeight.Text == windowHeight.ToString()) {
                    SetTextNormal(tbWindowHeight);
                } else {
                    SetTextChanged(tbWindowHeight);
                }
            };
            // The crop boxes compare against the mapped crop fields. For an uncropped window these
            // are 0, so the boxes read "0".
            tbCropLeft.TextChanged += (object o, EventArgs e) => {
                UpdateButtonPanel();
                if (tbCropLeft.Text == cropLeft.ToString()) {
                    SetTextNormal(tbCropLeft);
                } else {
                    SetTextChanged(tbCropLeft);
                }
            };
            tbCropTop.TextChanged += (object o, EventArgs e) => {
                UpdateButtonPanel();
                if (tbCropTop.Text == cropTop.ToString()) {
                    SetTextNormal(tbCropTop);
                } else {
                    SetTextChanged(tbCropTop);
                }
            };
            tbCropWidth.TextChanged += (object o, EventArgs e) => {
                UpdateButtonPanel();
                if (tbCropWidth.Text == cropWidth.ToString()) {
                    SetTextNormal(tbCropWidth);
                } else {
                    SetTextChanged(tbCropWidth);
                }
            };
            tbCropHeight.TextChanged += (object o, EventArgs e) => {
                UpdateButtonPanel();
                if (tbCropHeight.Text == cropHeight.ToString()) {
                    SetTextNormal(tbCropHeight);
                } else {
                    SetTextChanged(tbCropHeight);
                }
            };
        }

        /* IPropertyPanel */

        private IProcessorController controller = null;
        /// <summary>
        /// The old controller is detached before the new one is attached, so events from a replaced
        /// controller stop writing into this panel. Passing null only detaches.
        /// </summary>
        public void SetController(IProcessorController processorController) {
            if (controller != null) {
                controller.SyncOver -= OnSyncOver;
                controller.ScreenChanged -= OnScreenChanged;
                controller.WindowChanged -= OnWindowChanged;
            }
            // The field is replaced before the handlers are attached. The handlers read the
            // controller through this field, so they always query the current one.
            controller = processorController;
            if (controller != null) {
                controller.SyncOver += OnSyncOver;
                controller.ScreenChanged += OnScreenChanged;
                controller.WindowChanged += OnWindowChanged;
            }
        }

        /// <summary>
        /// Empty body. The subscriptions made by SetController are not removed here.
        /// </summary>
        public void Destroy() {
        }

        /// <summary>
        /// Crop mapping: with no crop, all four values are 0. With auto crop, the crop is the whole
        /// window, e.g. a 1280x720 window gives 0,0,1280,720. Otherwise the window's own crop
        /// values are used.
        /// </summary>
        public void UpdateWindow(ProcessorWindow window) {
            // Only the window and crop fields are replaced. The screen size keeps its last value.
            windowLeft = window.left;
            windowTop = window.top;
            windowWidth = window.width;
            windowHeight = window.height;
            // Unlike OnWindowChanged, no window id is checked here. The values of whichever window
            // is passed are taken as window 1's.
            if (!window.isCropped) {
                cropLeft = 0;
                cropTop = 0;
                cropWidth = 0;
                cropHeight = 0;
            } else if (window.isAutoCrop) {
                cropLeft = 0;
                cropTop = 0;
                cropWidth = window.width;
                cropHeight = window.height;
            } else {
                cropLeft = window.cropLeft;
                cropTop = window.cropTop;
                cropWidth = window.cropWidth;
                cropHeight = window.cropHeight;
            }
            // The fields are set on the caller's thread, and only the box refresh is posted to the
            // control's thread. BeginInvoke throws if the control's handle has not been created
            // yet.
            BeginInvoke(new Action(() => {
                // UpdateData rewrites all ten boxes. Any edit not yet applied, even in a box this
                // change did not touch, is replaced by the stored value.
                UpdateData();
                UpdateButtonPanel();
            }));
        }

        /* Event handlers */

        private void OnSyncOver() {
            // Only the first entry of sizes and only window 1 are read. Apply also always targets
            // window 1.
            ProcessorScreen currentScreen = controller.GetScreen();
            // The screen fields are taken from this size, not from the screen's resolution. Apply
            // sends the output timing's resolution as the resolution and the edited width and
            // height as this size.
            Resolution currentScreenSize = currentScreen.sizes[0];
            // The crop mapping below matches UpdateWindow and OnWindowChanged: not cropped gives
            // 0,0,0,0, and auto crop gives the full window.
            ProcessorWindow currentWindow = controller.GetWindow(1);
            screenWidth = currentScreenSize.width;
            screenHeight = currentScreenSize.height;
            windowLeft = currentWindow.left;
            windowTop = currentWindow.top;
            windowWidth = currentWindow.width;
            windowHeight = currentWindow.height;
            if (!currentWindow.isCropped) {
                cropLeft = 0;
                cropTop = 0;
                cropWidth = 0;
                cropHeight = 0;
            } else if (currentWindow.isAutoCrop) {
                cropLeft = 0;
                cropTop = 0;
                cropWidth = currentWindow.width;
                cropHeight = currentWindow.height;
            } else {
                cropLeft = currentWindow.cropLeft;
                cropTop = currentWindow.cropTop;
                cropWidth = currentWindow.cropWidth;
                cropHeight = currentWindow.cropHeight;
            }
            // Both screen and window boxes change here. Each box whose text now matches its field
            // loses its highlight through its TextChanged handler.
            BeginInvoke(new Action(() => {
                UpdateData();
                UpdateButtonPanel();
            }));
        }

        private void OnScreenChanged() {
            // Only the screen fields change. The window and crop fields keep their values, and
            // nothing here checks them against the new size.
            ProcessorScreen newScreen = controller.GetScreen();
            // sizes[0] throws on an empty list. Apply always sends a screen with exactly one size.
            Resolution newScreenSize = newScreen.sizes[0];
            screenWidth = newScreenSize.width;
            screenHeight = newScreenSize.height;
            BeginInvoke(new Action(() => {
                UpdateData();
                UpdateButtonPanel();
            }));
        }

        /// <summary>
        /// The panel shows only window 1, the window that apply sends to. Other ids are ignored.
        /// </summary>
        private void OnWindowChanged(byte id) {
            if (id != 1) {
                return;
            }
            // The id is known to be 1 at this point, so this is the same window that OnSyncOver
            // reads.
            ProcessorWindow newWindow = controller.GetWindow(id);
            windowLeft = newWindow.left;
            windowTop = newWindow.top;
            windowWidth = newWindow.width;
            windowHeight = newWindow.height;
            if (!newWindow.isCropped) {
                cropLeft = 0;
                cropTop = 0;
                cropWidth = 0;
                cropHeight = 0;
            } else if (newWindow.isAutoCrop) {
                cropLeft = 0;
                cropTop = 0;
                cropWidth = newWindow.width;
                cropHeight = newWindow.height;
            } else {
                cropLeft = newWindow.cropLeft;
                cropTop = newWindow.cropTop;
                cropWidth = newWindow.cropWidth;
                cropHeight = newWindow.cropHeight;
            }
            BeginInvoke(new Action(() => {
                UpdateData();
                UpdateButtonPanel();
            }));
        }

        /* User event handlers */

        private void UpdateData() {
            // Each assignment that changes a box's text raises its TextChanged once the handlers
            // are attached. UpdateButtonPanel then runs up to ten times, and earlier runs may
            // still see older text in later boxes. The caller's own UpdateButtonPanel call
            // afterwards settles visibility.
            tbScreenWidth.Text = screenWidth.ToString();
            tbScreenHeight.Text = screenHeight.ToString();
            tbWindowLeft.Text = windowLeft.ToString();
            tbWindowTop.Text = windowTop.ToString();
            tbWindowWidth.Text = windowWidth.ToString();
            tbWindowHeight.Text = windowHeight.ToString();
            tbCropLeft.Text = cropLeft.ToString();
            tbCropTop.Text = cropTop.ToString();
            tbCropWidth.Text = cropWidth.ToString();
            tbCropHeight.Text = cropHeight.ToString();
        }

        /// <summary>
        /// Checks run in a fixed order. The screen size is settled first, because the window is
        /// clamped against it. The window size is settled before its position, because the position
        /// check uses the final size.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e) {
            // Without a controller, nothing is parsed, stored or sent, and the highlighted boxes
            // stay as they are.
            if (controller == null) {
                return;
            }
            // These locals shadow the fields, and the fields are reached through this. Parsing
            // into int lets negative entries reach the checks below. An emptied box reads as 0.
            int.TryParse(tbScreenWidth.Text, out int screenWidth);
            int.TryParse(tbScreenHeight.Text, out int screenHeight);
            int.TryParse(tbWindowLeft.Text, out int windowLeft);
            int.TryParse(tbWindowTop.Text, out int windowTop);
            int.TryParse(tbWindowWidth.Text, out int windowWidth);
            int.TryParse(tbWindowHeight.Text, out int windowHeight);
            int.TryParse(tbCropLeft.Text, out int cropLeft);
            int.TryParse(tbCropTop.Text, out int cropTop);
            int.TryParse(tbCropWidth.Text, out int cropWidth);
            int.TryParse(tbCropHeight.Text, out int cropHeight);
            // The output timing's resolution serves twice: as the upper limit for the screen size,
            // and as the resolution of the screen sent below.
            Resolution maxResolution = Util.GetResolutionFromTiming(controller.OutputTiming);
            // A value below the minimum is raised without a message. A value above the output
            // resolution stops apply, shows the limit, and selects the offending box.
            if (screenWidth < Constants.MinScreenWidth) {
                // An emptied box parses as 0 and is raised to the minimum here, so an empty screen
                // box never stops apply.
                screenWidth = Constants.MinScreenWidth;
            } else if (screenWidth > maxResolution.width) {
                Util.ShowErrorMessage("屏幕宽度不能超出输出分辨率" + maxResolution.width + "x" + maxResolution.height, "错误", MessageBoxIcon.Error);
                tbScreenWidth.Focus();
                tbScreenWidth.SelectAll();
                return;
            }
            if (screenHeight < Constants.MinScreenHeight) {
                screenHeight = Constants.MinScreenHeight;
            } else if (screenHeight > maxResolution.height) {
                Util.ShowErrorMessage("屏幕高度不能超出输出分辨率" + maxResolution.width + "x" + maxResolution.height, "错误", MessageBoxIcon.Error);
                tbScreenHeight.Focus();
                tbScreenHeight.SelectAll();
                return;
            }
            // A width of zero or less, or one wider than the screen, becomes the full screen
            // width. Example: screen 1920, typed 2000 gives 1920.
            if (windowWidth <= 0 || windowWidth > screenWidth) {
                windowWidth = screenWidth;
            }
            // Example: screen 1080 high, typed 0, so the height becomes 1080.
            if (windowHeight <= 0 || windowHeight > screenHeight) {
                windowHeight = screenHeight;
            }
            // A window that would not fit is moved to 0, not shifted inward. Example: screen 1920,
            // width 1920, left 100 gives 100+1920 > 1920, so left becomes 0.
            if (windowLeft < 0 || windowLeft + windowWidth > screenWidth) {
                windowLeft = 0;
            }
            // Example: screen 1080, height 720, top 400 gives 400+720 = 1120 > 1080, so top
            // becomes 0.
            if (windowTop < 0 || windowTop + windowHeight > screenHeight) {
                windowTop = 0;
            }
            // Crop values are only checked for being negative. The first negative one stops apply,
            // and nothing has been stored or sent yet.
            if (cropLeft < 0) {
                Util.ShowErrorMessage("局部显示参数错误", "错误", MessageBoxIcon.Error);
                tbCropLeft.Focus();
                tbCropLeft.SelectAll();
                return;
            }
            if (cropTop < 0) {
                Util.ShowErrorMessage("局部显示参数错误", "错误", MessageBoxIcon.Error);
                tbCropTop.Focus();
                tbCropTop.SelectAll();
                return;
            }
            if (cropWidth < 0) {
                Util.ShowErrorMessage("局部显示参数错误", "错误", MessageBoxIcon.Error);
                tbCropWidth.Focus();
                tbCropWidth.SelectAll();
                return;
            }
            if (cropHeight < 0) {
                Util.ShowErrorMessage("局部显示参数错误", "错误", MessageBoxIcon.Error);
                tbCropHeight.Focus();
                tbCropHeight.SelectAll();
                return;
            }
            // Every check above has passed by this point, so all ten locals are non-negative and
            // the screen and window values fit within the output resolution.
            bool screenSizeChanged = false;
            bool windowPositionChanged = false;
            bool windowCropChanged = false;
            // Each field is stored only when it differs, and the flags record which of the three
            // device calls are needed.
            if (this.screenWidth != (ushort)screenWidth) {
                this.screenWidth = (ushort)screenWidth;
                screenSizeChanged = true;
                // Once the field is stored, this box's text may already match. UpdateData below
                // rewrites every box anyway, and the handlers restyle them.
                SetTextNormal(tbScreenWidth);
            }
            if (this.screenHeight != (ushort)screenHeight) {
                this.screenHeight = (ushort)screenHeight;
                screenSizeChanged = true;
                SetTextNormal(tbScreenHeight);
            }
            if (this.windowLeft != (ushort)windowLeft) {
                this.windowLeft = (ushort)windowLeft;
                windowPositionChanged = true;
                SetTextNormal(tbWindowLeft);
            }
            if (this.windowTop != (ushort)windowTop) {
                this.windowTop = (ushort)windowTop;
                windowPositionChanged = true;
                SetTextNormal(tbWindowTop);
            }
            if (this.windowWidth != (ushort)windowWidth) {
                this.windowWidth = (ushort)windowWidth;
                windowPositionChanged = true;
                SetTextNormal(tbWindowWidth);
            }
            if (this.windowHeight != (ushort)windowHeight) {
                this.windowHeight = (ushort)windowHeight;
                windowPositionChanged = true;
                SetTextNormal(tbWindowHeight);
            }
            if (this.cropLeft != (ushort)cropLeft) {
                this.cropLeft = (ushort)cropLeft;
                windowCropChanged = true;
                SetTextNormal(tbCropLeft);
            }
            if (this.cropTop != (ushort)cropTop) {
                this.cropTop = (ushort)cropTop;
                windowCropChanged = true;
                SetTextNormal(tbCropTop);
            }
            if (this.cropWidth != (ushort)cropWidth) {
                this.cropWidth = (ushort)cropWidth;
                windowCropChanged = true;
                SetTextNormal(tbCropWidth);
            }
            if (this.cropHeight != (ushort)cropHeight) {
                this.cropHeight = (ushort)cropHeight;
                windowCropChanged = true;
                SetTextNormal(tbCropHeight);
            }
            // Writes the clamped values back, so the boxes show what is actually sent, e.g. 1920
            // instead of a typed 2000. Every box now matches, so the panel hides.
            UpdateData();
            // Called again after UpdateData so visibility is settled from all ten boxes at once,
            // not by the last TextChanged alone.
            UpdateButtonPanel();
            // The window values were clamped against the new screen size, and the screen is sent
            // before the move and crop.
            if (screenSizeChanged) {
                // The new screen is always a single 1x1 screen whose resolution is the output
                // timing's resolution and whose one size is the edited width and height.
                ProcessorScreen newScreen = new ProcessorScreen {
                    row = 1,
                    col = 1,
                    resolution = maxResolution,
                    sizes = new List<Resolution> {
                        new Resolution(this.screenWidth, this.screenHeight)
                    }
                };
                // Sent before MoveWindow, so the move uses a window that was clamped against this
                // new size.
                controller.SetScreen(newScreen);
            }
            if (windowPositionChanged) {
                // Window 1 is sent the stored fields, which now equal the clamped locals. Any of
                // the four values changing sends all four.
                controller.MoveWindow(1, this.windowLeft, this.windowTop, this.windowWidth, this.windowHeight);
            }
            if (windowCropChanged) {
                // Any crop edit is sent with the first flag true and the second false, whatever
                // the four values are.
                controller.SetWindowCrop(1, true, false, (ushort)cropLeft, (ushort)cropTop, (ushort)cropWidth, (ushort)cropHeight);
            }
        }

        /// <summary>
        /// Discards edits by rewriting every box from the stored fields. The TextChanged handlers
        /// then clear each highlight and hide the panel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            UpdateData();
            UpdateButtonPanel();
        }

        /// <summary>
        /// Bold italic marks a box whose text differs from its stored value.
        /// </summary>
        private void SetTextChanged(TextEdit o) {
            // The new font copies the box's current family and size and replaces only the style,
            // so repeated calls leave a box bold italic without growing or changing its font.
            Font originFont = o.Font;
            Font newFont = new Font(originFont, FontStyle.Bold | FontStyle.Italic);
            o.Font = newFont;
        }

        private void SetTextNormal(TextEdit o) {
            Font originFont = o.Font;
            // FontStyle.Regular clears bold, italic and any other style, while keeping the font
            // family and size.
            Font newFont = new Font(originFont, FontStyle.Regular);
            o.Font = newFont;
        }

        /// <summary>
        /// Called from every TextChanged, so a box may be empty while it is edited; it then reads
        /// as 0. Values are compared after casting to ushort, the fields' type.
        /// </summary>
        private void UpdateButtonPanel() {
            // These locals shadow the fields, as in btnOk_Click. The fields are reached through
            // this.
            int.TryParse(tbScreenWidth.Text, out int screenWidth);
            int.TryParse(tbScreenHeight.Text, out int screenHeight);
            int.TryParse(tbWindowLeft.Text, out int windowLeft);
            int.TryParse(tbWindowTop.Text, out int windowTop);
            int.TryParse(tbWindowWidth.Text, out int windowWidth);
            int.TryParse(tbWindowHeight.Text, out int windowHeight);
            int.TryParse(tbCropLeft.Text, out int cropLeft);
            int.TryParse(tbCropTop.Text, out int cropTop);
            int.TryParse(tbCropWidth.Text, out int cropWidth);
            int.TryParse(tbCropHeight.Text, out int cropHeight);
            bool isChanged = false;
            // The else-if chain stops at the first difference. The result is the same as checking
            // every box, because any single difference shows the panel.
            if (this.screenWidth != (ushort)screenWidth) {
                isChanged = true;
            } else if (this.screenHeight != (ushort)screenHeight) {
                isChanged = true;
            } else if (this.windowLeft != (ushort)windowLeft) {
                isChanged = true;
            } else if (this.windowTop != (ushort)windowTop) {
                isChanged = true;
            } else if (this.windowWidth != (ushort)windowWidth) {
                isChanged = true;
            } else if (this.windowHeight != (ushort)windowHeight) {
                isChanged = true;
            } else if (this.cropLeft != (ushort)cropLeft) {
                // An emptied box reads as 0. With cropLeft at 0, clearing its box highlights it,
                // because "" differs from "0", yet the panel stays hidden, because the parsed
                // values are equal.
                isChanged = true;
            } else if (this.cropTop != (ushort)cropTop) {
                isChanged = true;
            } else if (this.cropWidth != (ushort)cropWidth) {
                isChanged = true;
            } else if (this.cropHeight != (ushort)cropHeight) {
                isChanged = true;
            }
            // The apply/reset panel is visible only while at least one box differs from its field.
            buttonPanel.Visible = isChanged;
        }

        /// <summary>
        /// The designer container is disposed only when disposing from code and only if it exists.
        /// The base class then disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the ten numeric boxes in three groups (screen, window, crop), split by two
        /// separators. Each box starts with the text "0" and does not allow null input. The reset
        /// button is wired to btnCancel_Click and apply to btnOk_Click. The TextChanged handlers
        /// are attached later, in the constructor.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PropertyPanel));
            lblScreenSize = new LabelControl();
            tbScreenWidth = new TextEdit();
            tbScreenHeight = new TextEdit();
            lblScreenWidth = new LabelControl();
            lblScreenHeight = new LabelControl();
            lblWindowPosition = new LabelControl();
            lblWindowLeft = new LabelControl();
            lblWindowTop = new LabelControl();
            tbWindowLeft = new TextEdit();
            tbWindowTop = new TextEdit();
            lblCropInfo = new LabelControl();
            lblWindowWidth = new LabelControl();
            lblCropLeft = new LabelControl();
            lblWindowHeight = new LabelControl();
            lblCropTop = new LabelControl();
            tbWindowWidth = new TextEdit();
            tbCropLeft = new TextEdit();
            tbWindowHeight = new TextEdit();
            tbCropTop = new TextEdit();
            lblCropWidth = new LabelControl();
            lblCropHeight = new LabelControl();
            tbCropWidth = new TextEdit();
            tbCropHeight = new TextEdit();
            buttonPanel = new PanelControl();
            btnReset = new SimpleButton();
            btnApply = new SimpleButton();
            separatorControl1 = new SeparatorControl();
            separatorControl2 = new SeparatorControl();
            ((ISupportInitialize)tbScreenWidth.Properties).BeginInit();
            ((ISupportInitialize)tbScreenHeight.Properties).BeginInit();
            ((ISupportInitialize)tbWindowLeft.Properties).BeginInit();
            ((ISupportInitialize)tbWindowTop.Properties).BeginInit();
            ((ISupportInitialize)tbWindowWidth.Properties).BeginInit();
            ((ISupportInitialize)tbCropLeft.Properties).BeginInit();
            ((ISupportInitialize)tbWindowHeight.Properties).BeginInit();
            ((ISupportInitialize)tbCropTop.Properties).BeginInit();
            ((ISupportInitialize)tbCropWidth.Properties).BeginInit();
            ((ISupportInitialize)tbCropHeight.Properties).BeginInit();
            ((ISupportInitialize)buttonPanel).BeginInit();
            buttonPanel.SuspendLayout();
            ((ISupportInitialize)separatorControl1).BeginInit();
            ((ISupportInitialize)separatorControl2).BeginInit();
            SuspendLayout();

            lblScreenSize.Location = new Point(25, 36);
            lblScreenSize.Name = "lblScreenSize";
            lblScreenSize.Size = new Size(48, 14);
            lblScreenSize.TabIndex = 0;
            lblScreenSize.Text = "屏幕点数";

            tbScreenWidth.EditValue = "0";
            tbScreenWidth.Location = new Point(87, 34);
            tbScreenWidth.Name = "tbScreenWidth";
            tbScreenWidth.Properties.AllowNullInput = DefaultBoolean.False;
            tbScreenWidth.Properties.Mask.BeepOnError = true;
            tbScreenWidth.Properties.Mask.EditMask = "d";
            tbScreenWidth.Properties.Mask.MaskType = MaskType.Numeric;
            tbScreenWidth.Properties.Mask.ShowPlaceHolders = false;
            tbScreenWidth.Size = new Size(68, 20);
            tbScreenWidth.TabIndex = 1;

            tbScreenHeight.EditValue = "0";
            tbScreenHeight.Location = new Point(183, 34);
            tbScreenHeight.Name = "tbScreenHeight";
            tbScreenHeight.Properties.AllowNullInput = DefaultBoolean.False;
            tbScreenHeight.Properties.Mask.BeepOnError = true;
            tbScreenHeight.Properties.Mask.EditMask = "d";
            tbScreenHeight.Properties.Mask.MaskType = MaskType.Numeric;
            tbScreenHeight.Properties.Mask.ShowPlaceHolders = false;
            tbScreenHeight.Size = new Size(68, 20);
            tbScreenHeight.TabIndex = 2;

            lblScreenWidth.Location = new Point(87, 13);
            lblScreenWidth.Name = "lblScreenWidth";
            lblScreenWidth.Size = new Size(24, 14);
            lblScreenWidth.TabIndex = 0;
            lblScreenWidth.Text = "宽度";

            lblScreenHeight.Location = new Point(183, 13);
            lblScreenHeight.Name = "lblScreenHeight";
            lblScreenHeight.Size = new Size(24, 14);
            lblScreenHeight.TabIndex = 0;
            lblScreenHeight.Text = "高度";

            lblWindowPosition.Location = new Point(25, 104);
            lblWindowPosition.Name = "lblWindowPosition";
            lblWindowPosition.Size = new Size(24, 14);
            lblWindowPosition.TabIndex = 0;
            lblWindowPosition.Text = "窗口";

            lblWindowLeft.Location = new Point(87, 81);
            lblWindowLeft.Name = "lblWindowLeft";
            lblWindowLeft.Size = new Size(48, 14);
            lblWindowLeft.TabIndex = 0;
            lblWindowLeft.Text = "水平位置";

            lblWindowTop.Location = new Point(183, 81);
            lblWindowTop.Name = "lblWindowTop";
            lblWindowTop.Size = new Size(48, 14);
            lblWindowTop.TabIndex = 0;
            lblWindowTop.Text = "垂直位置";

            tbWindowLeft.EditValue = "0";
            tbWindowLeft.Location = new Point(87, 102);
            tbWindowLeft.Name = "tbWindowLeft";
            tbWindowLeft.Properties.AllowNullInput = DefaultBoolean.False;
            tbWindowLeft.Properties.Mask.BeepOnError = true;
            tbWindowLeft.Properties.Mask.EditMask = "d";
            tbWindowLeft.Properties.Mask.MaskType = MaskType.Numeric;
            tbWindowLeft.Properties.Mask.ShowPlaceHolders = false;
            tbWindowLeft.Size = new Size(68, 20);
            tbWindowLeft.TabIndex = 3;

            tbWindowTop.EditValue = "0";
            tbWindowTop.Location = new Point(183, 102);
            tbWindowTop.Name = "tbWindowTop";
            tbWindowTop.Properties.AllowNullInput = DefaultBoolean.False;
            tbWindowTop.Properties.Mask.BeepOnError = true;
            tbWindowTop.Properties.Mask.EditMask = "d";
            tbWindowTop.Properties.Mask.MaskType = MaskType.Numeric;
            tbWindowTop.Properties.Mask.ShowPlaceHolders = false;
            tbWindowTop.Size = new Size(68, 20);
            tbWindowTop.TabIndex = 4;

            lblCropInfo.Location = new Point(25, 230);
            lblCropInfo.Name = "lblCropInfo";
            lblCropInfo.Size = new Size(48, 14);
            lblCropInfo.TabIndex = 0;
            lblCropInfo.Text = "局部显示";

            lblWindowWidth.Location = new Point(87, 139);
            lblWindowWidth.Name = "lblWindowWidth";
            lblWindowWidth.Size = new Size(24, 14);
            lblWindowWidth.TabIndex = 0;
            lblWindowWidth.Text = "宽度";

            lblCropLeft.Location = new Point(87, 207);
            lblCropLeft.Name = "lblCropLeft";
            lblCropLeft.Size = new Size(48, 14);
            lblCropLeft.TabIndex = 0;
            lblCropLeft.Text = "水平位置";

            lblWindowHeight.Location = new Point(183, 139);
            lblWindowHeight.Name = "lblWindowHeight";
            lblWindowHeight.Size = new Size(24, 14);
            lblWindowHeight.TabIndex = 0;
            lblWindowHeight.Text = "高度";

            lblCropTop.Location = new Point(183, 207);
            lblCropTop.Name = "lblCropTop";
            lblCropTop.Size = new Size(48, 14);
            lblCropTop.TabIndex = 0;
            lblCropTop.Text = "垂直位置";

            tbWindowWidth.EditValue = "0";
            tbWindowWidth.Location = new Point(87, 160);
            tbWindowWidth.Name = "tbWindowWidth";
            tbWindowWidth.Properties.AllowNullInput = DefaultBoolean.False;
            tbWindowWidth.Properties.Mask.BeepOnError = true;
            tbWindowWidth.Properties.Mask.EditMask = "d";
            tbWindowWidth.Properties.Mask.MaskType = MaskType.Numeric;
            tbWindowWidth.Properties.Mask.ShowPlaceHolders = false;
            tbWindowWidth.Size = new Size(68, 20);
            tbWindowWidth.TabIndex = 5;

            tbCropLeft.EditValue = "0";
            tbCropLeft.Location = new Point(87, 228);
            tbCropLeft.Name = "tbCropLeft";
            tbCropLeft.Properties.AllowNullInput = DefaultBoolean.False;
            tbCropLeft.Properties.Mask.BeepOnError = true;
            tbCropLeft.Properties.Mask.EditMask = "d";
            tbCropLeft.Properties.Mask.MaskType = MaskType.Numeric;
            tbCropLeft.Properties.Mask.ShowPlaceHolders = false;
            tbCropLeft.Size = new Size(68, 20);
            tbCropLeft.TabIndex = 7;

            tbWindowHeight.EditValue = "0";
            tbWindowHeight.Location = new Point(183, 160);
            tbWindowHeight.Name = "tbWindowHeight";
            tbWindowHeight.Properties.AllowNullInput = DefaultBoolean.False;
            tbWindowHeight.Properties.Mask.BeepOnError = true;
            tbWindowHeight.Properties.Mask.EditMask = "d";
            tbWindowHeight.Properties.Mask.MaskType = MaskType.Numeric;
            tbWindowHeight.Properties.Mask.ShowPlaceHolders = false;
            tbWindowHeight.Size = new Size(68, 20);
            tbWindowHeight.TabIndex = 6;

            tbCropTop.EditValue = "0";
            tbCropTop.Location = new Point(183, 228);
            tbCropTop.Name = "tbCropTop";
            tbCropTop.Properties.AllowNullInput = DefaultBoolean.False;
            tbCropTop.Properties.Mask.BeepOnError = true;
            tbCropTop.Properties.Mask.EditMask = "d";
            tbCropTop.Properties.Mask.MaskType = MaskType.Numeric;
            tbCropTop.Properties.Mask.ShowPlaceHolders = false;
            tbCropTop.Size = new Size(68, 20);
            tbCropTop.TabIndex = 8;

            lblCropWidth.Location = new Point(87, 265);
            lblCropWidth.Name = "lblCropWidth";
            lblCropWidth.Size = new Size(24, 14);
            lblCropWidth.TabIndex = 0;
            lblCropWidth.Text = "宽度";

            lblCropHeight.Location = new Point(183, 265);
            lblCropHeight.Name = "lblCropHeight";
            lblCropHeight.Size = new Size(24, 14);
            lblCropHeight.TabIndex = 0;
            lblCropHeight.Text = "高度";

            tbCropWidth.EditValue = "0";
            tbCropWidth.Location = new Point(87, 286);
            tbCropWidth.Name = "tbCropWidth";
            tbCropWidth.Properties.AllowNullInput = DefaultBoolean.False;
            tbCropWidth.Properties.Mask.BeepOnError = true;
            tbCropWidth.Properties.Mask.EditMask = "d";
            tbCropWidth.Properties.Mask.MaskType = MaskType.Numeric;
            tbCropWidth.Properties.Mask.ShowPlaceHolders = false;
            tbCropWidth.Size = new Size(68, 20);
            tbCropWidth.TabIndex = 9;

            tbCropHeight.EditValue = "0";
            tbCropHeight.Location = new Point(183, 286);
            tbCropHeight.Name = "tbCropHeight";
            tbCropHeight.Properties.AllowNullInput = DefaultBoolean.False;
            tbCropHeight.Properties.Mask.BeepOnError = true;
            tbCropHeight.Properties.Mask.EditMask = "d";
            tbCropHeight.Properties.Mask.MaskType = MaskType.Numeric;
            tbCropHeight.Properties.Mask.ShowPlaceHolders = false;
            tbCropHeight.Size = new Size(68, 20);
            tbCropHeight.TabIndex = 10;

            buttonPanel.BorderStyle = BorderStyles.NoBorder;
            buttonPanel.Controls.Add(btnReset);
            buttonPanel.Controls.Add(btnApply);
            buttonPanel.Location = new Point(3, 328);
            buttonPanel.Name = "buttonPanel";
            buttonPanel.Size = new Size(277, 54);
            buttonPanel.TabIndex = 13;

            btnReset.AllowFocus = false;
            btnReset.ButtonStyle = BorderStyles.UltraFlat;
            btnReset.Image = (Image)resources.GetObject("btnReset.Image");
            btnReset.ImageLocation = ImageLocation.MiddleCenter;
            btnReset.Location = new Point(216, 0);
            btnReset.Name = "btnReset";
            btnReset.ShowFocusRectangle = DefaultBoolean.False;
            btnReset.Size = new Size(32, 32);
            btnReset.TabIndex = 1;
            btnReset.ToolTip = "撤销";
            btnReset.Click += new EventHandler(btnCancel_Click);

            btnApply.AllowFocus = false;
            btnApply.ButtonStyle = BorderStyles.UltraFlat;
            btnApply.Image = (Image)resources.GetObject("btnApply.Image");
            btnApply.ImageLocation = ImageLocation.MiddleCenter;
            btnApply.Location = new Point(172, 0);
            btnApply.Name = "btnApply";
            btnApply.ShowFocusRectangle = DefaultBoolean.False;
            btnApply.Size = new Size(32, 32);
            btnApply.TabIndex = 0;
            btnApply.ToolTip = "应用";
            btnApply.Click += new EventHandler(btnOk_Click);

            separatorControl1.Location = new Point(3, 59);
            separatorControl1.Name = "separatorControl1";
            separatorControl1.Size = new Size(271, 23);
            separatorControl1.TabIndex = 14;

            separatorControl2.Location = new Point(3, 186);
            separatorControl2.Name = "separatorControl2";
            separatorControl2.Size = new Size(271, 23);
            separatorControl2.TabIndex = 14;

            AutoScaleDimensions = new SizeF(7f, 14f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(separatorControl2);
            Controls.Add(separatorControl1);
            Controls.Add(buttonPanel);
            Controls.Add(tbCropHeight);
            Controls.Add(tbCropTop);
            Controls.Add(tbWindowTop);
            Controls.Add(tbWindowHeight);
            Controls.Add(tbScreenHeight);
            Controls.Add(tbCropWidth);
            Controls.Add(tbCropLeft);
            Controls.Add(tbWindowLeft);
            Controls.Add(tbWindowWidth);
            Controls.Add(tbScreenWidth);
            Controls.Add(lblCropHeight);
            Controls.Add(lblCropTop);
            Controls.Add(lblWindowTop);
            Controls.Add(lblWindowHeight);
            Controls.Add(lblScreenHeight);
            Controls.Add(lblCropWidth);
            Controls.Add(lblCropLeft);
            Controls.Add(lblWindowLeft);
            Controls.Add(lblWindowWidth);
            Controls.Add(lblScreenWidth);
            Controls.Add(lblCropInfo);
            Controls.Add(lblWindowPosition);
            Controls.Add(lblScreenSize);
            MinimumSize = new Size(277, 0);
            Name = "PropertyPanel";
            Size = new Size(277, 400);
            ((ISupportInitialize)tbScreenWidth.Properties).EndInit();
            ((ISupportInitialize)tbScreenHeight.Properties).EndInit();
            ((ISupportInitialize)tbWindowLeft.Properties).EndInit();
            ((ISupportInitialize)tbWindowTop.Properties).EndInit();
            ((ISupportInitialize)tbWindowWidth.Properties).EndInit();
            ((ISupportInitialize)tbCropLeft.Properties).EndInit();
            ((ISupportInitialize)tbWindowHeight.Properties).EndInit();
            ((ISupportInitialize)tbCropTop.Properties).EndInit();
            ((ISupportInitialize)tbCropWidth.Properties).EndInit();
            ((ISupportInitialize)tbCropHeight.Properties).EndInit();
            ((ISupportInitialize)buttonPanel).EndInit();
            buttonPanel.ResumeLayout(false);
            ((ISupportInitialize)separatorControl1).EndInit();
            ((ISupportInitialize)separatorControl2).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
