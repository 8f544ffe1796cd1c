/*
 * Connects one processor's screen and single window to a panel of buttons through
 * IProcessorController. A click calls a controller method. Controller events arrive off the UI
 * thread and are queued with BeginInvoke into UpdateData or UpdateResolution, which redraw the
 * controls. Until SetController gives a controller, the handlers that call it return early, and
 * the constructor disables every control but the status label. UpdateData raises isUpdating while
 * it writes Checked and SelectedIndex, so the handlers those writes fire do nothing. selectedMode
 * belongs to the panel and follows the controller only when its CurrentMode is in range.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace LorleDex {
    /// <summary>
    /// The processor console: input source, input resolution, user modes, black screen, freeze,
    /// stop play, open/close window and switch effect time, all through the controller. The
    /// controls show the controller's state after each sync; isUpdating keeps the CheckedChanged
    /// handlers from sending that state back.
    /// </summary>
    public class ConsolePanel : XtraUserControl, IConsolePanel {

        /// <summary>
        /// KS600Plus has one window, and the user modes are numbered 1 to MODE_COUNT.
        /// </summary>
        private const byte WINDOW_ID = 1;
        private const int MODE_COUNT = 5;
        /// <summary>
        /// Switch effect times in seconds, within the controller's 0.2 to 3.0.
        /// </summary>
        private static readonly float[] EFFECT_TIMES = { 0.2f, 0.5f, 1.0f, 1.5f, 2.0f, 2.5f, 3.0f };

        /// <summary>
        /// Null until SetController; each handler that calls the controller checks it first.
        /// </summary>
        private IProcessorController controller = null;
        private bool isUpdating;
        /// <summary>
        /// The mode that load and save act on. It changes when the user checks a mode button, or in
        /// UpdateData when the controller reports a mode from 1 to MODE_COUNT.
        /// </summary>
        private byte selectedMode = 1;

        private IContainer components = null;
        private LabelControl lblStatus;
        private LabelControl lblSource;
        private LabelControl lblResolution;
        private List<CheckButton> sourceButtons;
        private LabelControl lblMode;
        private List<CheckButton> modeButtons;
        private SimpleButton btnLoadMode;
        private SimpleButton btnSaveMode;
        private CheckButton btnBlack;
        private CheckButton btnFreeze;
        private CheckButton btnStopPlay;
        private CheckButton btnWindow;
        private LabelControl lblEffectTime;
        private ComboBoxEdit cboEffectTime;

        public ConsolePanel() {
            InitializeComponent();
            SetConnectionStatus(false);
        }

        /* IConsolePanel */

        /// <summary>
        /// As PropertyPanel: the old controller is detached first, and null only detaches.
        /// </summary>
        public void SetController(IProcessorController processorController) {
            if (controller != null) {
                // Removing the same method groups that were added keeps a replaced controller from
                // still calling into this panel.
                controller.SyncOver -= OnSyncOver;
                controller.ResolutionChanged -= OnResolutionChanged;
                controller.WindowChanged -= OnWindowChanged;
                // ModeChanged is routed to OnSyncOver, so a mode change redraws the whole panel.
                controller.ModeChanged -= OnSyncOver;
            }
            controller = processorController;
            if (controller != null) {
                controller.SyncOver += OnSyncOver;
                controller.ResolutionChanged += OnResolutionChanged;
                controller.WindowChanged += OnWindowChanged;
                controller.ModeChanged += OnSyncOver;
                // This first redraw runs on the caller's thread; later redraws come through the
                // event handlers' BeginInvoke.
                UpdateData();
            }
        }

        public void Destroy() {
        }

        /// <summary>
        /// The console only works while a processor is connected.
        /// </summary>
        public void SetConnectionStatus(bool connected) {
            lblStatus.Text = connected ? "设备已连接" : "设备未连接";
            lblStatus.ForeColor = connected ? Color.FromArgb(0, 192, 0) : Color.FromArgb(255, 0, 0);
            // NewCheckButton adds the source, mode and toggle buttons to Controls, so this loop
            // enables and disables them too.
            foreach (Control c in Controls) {
                if (c != lblStatus) {
                    c.Enabled = connected;
                }
            }
        }

        /* Controller events, raised on the pipe thread */

        private void OnSyncOver() {
            // Queues the redraw on the UI thread without blocking the pipe thread.
            BeginInvoke(new Action(UpdateData));
        }

        private void OnResolutionChanged() {
            BeginInvoke(new Action(UpdateResolution));
        }

        /// <summary>
        /// The window id is not used; any window change redraws everything.
        /// </summary>
        private void OnWindowChanged(byte id) {
            BeginInvoke(new Action(UpdateData));
        }

        private void UpdateData() {
            isUpdating = true;
            SourceType source = controller.CurrentSource;
            foreach (CheckButton button in sourceButtons) {
                // Each source button's Tag holds the SourceType it was created for in
                // InitializeComponent.
                button.Checked = (SourceType)button.Tag == source;
            }
            // An out-of-range mode, for example 0, leaves the user's last choice in place.
            if (controller.CurrentMode >= 1 && controller.CurrentMode <= MODE_COUNT) {
                selectedMode = controller.CurrentMode;
            }
            for (int i = 0; i < MODE_COUNT; i++) {
                byte id = (byte)(i + 1);
                modeButtons[i].Checked = id == selectedMode;
                // A saved mode shows in bold.
                modeButtons[i].Appearance.Options.UseFont = true;
                // The font is rebuilt from the button's own font with only the style changed.
                modeButtons[i].Appearance.Font = new Font(modeButtons[i].Font, controller.HasMode(id) ? FontStyle.Bold : FontStyle.Regular);
            }
            ProcessorWindow window = controller.GetWindow(WINDOW_ID);
            // The window counts as open only when GetWindow returns one carrying WINDOW_ID.
            bool isOpen = window.id == WINDOW_ID;
            btnBlack.Checked = controller.IsBlackScreen;
            // A closed window is never shown as frozen.
            btnFreeze.Checked = isOpen && window.isFreezed;
            btnWindow.Checked = isOpen;
            btnWindow.Text = isOpen ? "关闭窗口" : "打开窗口";
            cboEffectTime.SelectedIndex = GetEffectTimeIndex(controller.EffectTime);
            isUpdating = false;
            // isUpdating is already cleared here because UpdateResolution only writes a label.
            UpdateResolution();
        }

        private void UpdateResolution() {
            Resolution r = controller.InputResolution;
            // A switch clears the resolution until the processor reports the new input's.
            if (r.width == 0 || r.height == 0) {
                lblResolution.Text = "输入分辨率：无信号";
            } else {
                lblResolution.Text = string.Format("输入分辨率：{0}x{1}", r.width, r.height);
            }
        }

        /* User event handlers */

        private void btnSource_CheckedChanged(object sender, EventArgs e) {
            CheckButton button = sender as CheckButton;
            // Within the group the button being unchecked raises the event too; only the one that
            // became checked switches.
            if (isUpdating || controller == null || !button.Checked) {
                return;
            }
            SourceType source = (SourceType)button.Tag;
            // UpdateData can re-check the button of the current source, so no switch is sent for
            // it.
            if (source == controller.CurrentSource) {
                return;
            }
            // On failure, UpdateData moves the check back to the controller's source. isUpdating
            // keeps that from starting another switch.
            if (!controller.SwitchWindowSource(WINDOW_ID, source)) {
                Util.ShowErrorMessage("切换输入源失败，请先打开窗口", "错误", MessageBoxIcon.Error);
                UpdateData();
            }
        }

        private void btnMode_CheckedChanged(object sender, EventArgs e) {
            CheckButton button = sender as CheckButton;
            if (isUpdating || !button.Checked) {
                return;
            }
            // The list position becomes the 1-based mode id, so the third button selects mode 3.
            selectedMode = (byte)(modeButtons.IndexOf(button) + 1);
        }

        private void btnLoadMode_Click(object sender, EventArgs e) {
            if (controller == null) {
                return;
            }
            if (!controller.HasMode(selectedMode)) {
                Util.ShowErrorMessage(string.Format("模式{0}未保存", selectedMode), "错误", MessageBoxIcon.Error);
                return;
            }
            // A mode holds the screen, window and source, so the panels are synced again after it.
            controller.LoadMode(selectedMode);
            controller.Sync();
        }

        private void btnSaveMode_Click(object sender, EventArgs e) {
            if (controller == null) {
                return;
            }
            bool overwrite = controller.HasMode(selectedMode);
            // The user is asked to confirm only when the slot is already taken, and the answer
            // decides whether the overwrite flag is passed.
            if (overwrite && !Util.ShowQuestionMessage(string.Format("模式{0}已存在，是否覆盖？", selectedMode), "提示", MessageBoxIcon.Question)) {
                return;
            }
            controller.SaveMode(selectedMode, overwrite);
            // The redraw shows the newly saved mode in bold.
            UpdateData();
        }

        private void btnBlack_CheckedChanged(object sender, EventArgs e) {
            if (isUpdating || controller == null) {
                return;
            }
            controller.BlackScreen(btnBlack.Checked);
        }

        private void btnFreeze_CheckedChanged(object sender, EventArgs e) {
            if (isUpdating || controller == null) {
                return;
            }
            // A refused freeze redraws the panel, which returns the toggle to the controller's
            // state.
            if (!controller.FreezeWindow(WINDOW_ID, btnFreeze.Checked)) {
                UpdateData();
            }
        }

        private void btnStopPlay_CheckedChanged(object sender, EventArgs e) {
            if (isUpdating || controller == null) {
                return;
            }
            controller.StopPlay(btnStopPlay.Checked);
        }

        /// <summary>
        /// A new window covers the whole screen and shows the source last checked, DVI when none
        /// is.
        /// </summary>
        private void btnWindow_CheckedChanged(object sender, EventArgs e) {
            if (isUpdating || controller == null) {
                return;
            }
            if (btnWindow.Checked) {
                SourceType source = SourceType.DVI;
                // The source group lets at most one button be checked, so the loop finds the
                // source in use.
                foreach (CheckButton button in sourceButtons) {
                    if (button.Checked) {
                        source = (SourceType)button.Tag;
                    }
                }
                // The window is placed at the origin with the size of the screen's first entry.
                Resolution size = controller.GetScreen().sizes[0];
                controller.OpenWindow(source, 0, 0, size.width, size.height);
            } else {
                controller.CloseWindow(WINDOW_ID);
            }
            // Both branches end with a redraw, which sets the toggle's text and state from the
            // controller.
            UpdateData();
        }

        /// <summary>
        /// The listed time nearest to the controller's.
        /// </summary>
        private int GetEffectTimeIndex(float time) {
            int index = 0;
            // The comparison is strict, so a tie keeps the earlier time: 1.25 is 0.25 from both
            // 1.0 and 1.5 and gives index 2. 0.7 gives index 1 (0.5). Any time above 3.0 gives the
            // last index.
            for (int i = 1; i < EFFECT_TIMES.Length; i++) {
                if (Math.Abs(EFFECT_TIMES[i] - time) < Math.Abs(EFFECT_TIMES[index] - time)) {
                    index = i;
                }
            }
            return index;
        }

        private void cboEffectTime_SelectedIndexChanged(object sender, EventArgs e) {
            // SelectedIndex is -1 when nothing is selected, and the guard keeps that from indexing
            // the array.
            if (isUpdating || controller == null || cboEffectTime.SelectedIndex < 0) {
                return;
            }
            // The combo items were added in EFFECT_TIMES order, so the index maps straight to a
            // time.
            controller.EffectTime = EFFECT_TIMES[cboEffectTime.SelectedIndex];
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Buttons with the same groupIndex form one group; the standalone toggles pass -1.
        /// </summary>
        private CheckButton NewCheckButton(string name, string text, int x, int y, int width, int groupIndex) {
            CheckButton button = new CheckButton();
            button.AllowFocus = false;
            button.GroupIndex = groupIndex;
            button.Location = new Point(x, y);
            button.Name = name;
            button.Size = new Size(width, 28);
            button.Text = text;
            Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Source buttons fill three columns. For example, HDMI at i = 4 sits at x = 15 + 84 = 99
        /// and y = 62 + 34 = 96.
        /// </summary>
        private void InitializeComponent() {
            lblStatus = new LabelControl();
            lblSource = new LabelControl();
            lblResolution = new LabelControl();
            lblMode = new LabelControl();
            btnLoadMode = new SimpleButton();
            btnSaveMode = new SimpleButton();
            lblEffectTime = new LabelControl();
            cboEffectTime = new ComboBoxEdit();
            ((ISupportInitialize)cboEffectTime.Properties).BeginInit();
            SuspendLayout();

            lblStatus.Location = new Point(15, 12);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(120, 14);
            lblStatus.TabIndex = 0;
            lblStatus.Text = "设备未连接";

            lblSource.Location = new Point(15, 42);
            lblSource.Name = "lblSource";
            lblSource.Size = new Size(48, 14);
            lblSource.TabIndex = 0;
            lblSource.Text = "输入源";

            // Group 1: only one source is checked at a time.
            sourceButtons = new List<CheckButton>();
            SourceType[] sources = { SourceType.CV1, SourceType.CV2, SourceType.VGA, SourceType.DVI, SourceType.HDMI, SourceType.USB };
            for (int i = 0; i < sources.Length; i++) {
                CheckButton button = NewCheckButton("btnSource" + sources[i], sources[i].ToString(), 15 + (i % 3) * 84, 62 + (i / 3) * 34, 78, 1);
                button.Tag = sources[i];
                button.CheckedChanged += new EventHandler(btnSource_CheckedChanged);
                sourceButtons.Add(button);
            }

            lblResolution.Location = new Point(15, 136);
            lblResolution.Name = "lblResolution";
            lblResolution.Size = new Size(240, 14);
            lblResolution.TabIndex = 0;
            lblResolution.Text = "输入分辨率：";

            lblMode.Location = new Point(300, 42);
            lblMode.Name = "lblMode";
            lblMode.Size = new Size(48, 14);
            lblMode.TabIndex = 0;
            lblMode.Text = "用户模式";

            // Group 2: the mode that load and save act on.
            modeButtons = new List<CheckButton>();
            for (int i = 0; i < MODE_COUNT; i++) {
                CheckButton button = NewCheckButton("btnMode" + (i + 1), (i + 1).ToString(), 300 + i * 50, 62, 44, 2);
                button.CheckedChanged += new EventHandler(btnMode_CheckedChanged);
                modeButtons.Add(button);
            }

            btnLoadMode.Location = new Point(300, 96);
            btnLoadMode.Name = "btnLoadMode";
            btnLoadMode.Size = new Size(120, 28);
            btnLoadMode.Text = "调用模式";
            btnLoadMode.Click += new EventHandler(btnLoadMode_Click);

            btnSaveMode.Location = new Point(426, 96);
            btnSaveMode.Name = "btnSaveMode";
            btnSaveMode.Size = new Size(120, 28);
            btnSaveMode.Text = "保存模式";
            btnSaveMode.Click += new EventHandler(btnSaveMode_Click);

            btnBlack = NewCheckButton("btnBlack", "黑屏", 580, 62, 120, -1);
            btnBlack.CheckedChanged += new EventHandler(btnBlack_CheckedChanged);
            btnFreeze = NewCheckButton("btnFreeze", "冻结画面", 706, 62, 120, -1);
            btnFreeze.CheckedChanged += new EventHandler(btnFreeze_CheckedChanged);
            btnStopPlay = NewCheckButton("btnStopPlay", "停止播放", 580, 96, 120, -1);
            btnStopPlay.CheckedChanged += new EventHandler(btnStopPlay_CheckedChanged);
            btnWindow = NewCheckButton("btnWindow", "关闭窗口", 706, 96, 120, -1);
            btnWindow.CheckedChanged += new EventHandler(btnWindow_CheckedChanged);

            lblEffectTime.Location = new Point(860, 42);
            lblEffectTime.Name = "lblEffectTime";
            lblEffectTime.Size = new Size(100, 14);
            lblEffectTime.TabIndex = 0;
            lblEffectTime.Text = "切换特效时间(秒)";

            cboEffectTime.Location = new Point(860, 62);
            cboEffectTime.Name = "cboEffectTime";
            foreach (float time in EFFECT_TIMES) {
                cboEffectTime.Properties.Items.Add(time.ToString("0.0"));
            }
            cboEffectTime.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            cboEffectTime.Size = new Size(120, 20);
            cboEffectTime.SelectedIndexChanged += new EventHandler(cboEffectTime_SelectedIndexChanged);

            AutoScaleDimensions = new SizeF(7f, 14f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(cboEffectTime);
            Controls.Add(lblEffectTime);
            Controls.Add(btnSaveMode);
            Controls.Add(btnLoadMode);
            Controls.Add(lblMode);
            Controls.Add(lblResolution);
            Controls.Add(lblSource);
            Controls.Add(lblStatus);
            Name = "ConsolePanel";
            Size = new Size(1150, 200);
            ((ISupportInitialize)cboEffectTime.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
