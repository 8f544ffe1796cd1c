/*
 * Edits a date-time window's DateTimeInfo in place. UpdateControls copies the info into the
 * controls while updatingControls is set. After that, each user edit writes straight into the info
 * and raises WindowInfoChanged with CanvasId, ProgramId and the window id. The embedded
 * CommonPropertyPanel's rectangle, name and border events are re-raised with the same three ids.
 * Below the divider, a digital or analogue parameter panel is swapped in to match the chosen
 * style. Initialize must run before any edit, because every handler reads dateTimeInfo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    /// <summary>
    /// 日期时间窗口属性页面：背景、时钟风格、时差，以及数字时钟或模拟时钟的参数面板。
    /// </summary>
    public partial class DateTimePanel : UserControl, IWindowPropertyPanel
    {
        /// <summary>
        /// Same object as Info. Edits change it in place, and WindowInfoChanged passes this same
        /// reference on.
        /// </summary>
        private DateTimeInfo dateTimeInfo;
        /// <summary>
        /// Set while UpdateControls fills the controls, so their change handlers neither write back
        /// nor raise events.
        /// </summary>
        private bool updatingControls;
        /// <summary>
        /// The panel currently inside paramBox; its type tells which clock style is being edited.
        /// </summary>
        private UserControl paramPanel;

        public int CanvasId { get; private set; }
        public int ProgramId { get; private set; }
        public WindowInfo Info { get { return dateTimeInfo; } }

        public event CanvasEventHandler WindowRectChanged;
        public event CanvasEventHandler WindowNameChanged;
        public event CanvasEventHandler WindowBorderChanged;
        public event CanvasEventHandler WindowInfoChanged;
        public event CanvasEventHandler RendererCommand;

        public DateTimePanel()
        {
            InitializeComponent();

            commonPanel.WindowRectChanged += OnChangeWindowRect;
            commonPanel.WindowNameChanged += OnChangeWindowName;
            commonPanel.WindowBorderChanged += OnChangeWindowBorder;
        }

        public void Initialize(int canvasId, int programId, WindowInfo windowInfo)
        {
            CanvasId = canvasId;
            ProgramId = programId;
            // windowInfo must be a DateTimeInfo; otherwise UpdateControls fails on its first read.
            dateTimeInfo = windowInfo as DateTimeInfo;

            commonPanel.Initialize(windowInfo, this);
            UpdateControls();
        }

        private void UpdateControls()
        {
            updatingControls = true;
            btnBackColor.BackColor = dateTimeInfo.BackColor;
            cbTransparent.Checked = dateTimeInfo.Transparent;
            // A style not in the list shows the first one, the digital clock.
            int index = cboTimeStyle.FindStringExact(dateTimeInfo.TimeStyle);
            cboTimeStyle.SelectedIndex = index < 0 ? 0 : index;
            // DiffDay is a double clamped to the picker's range, which runs from the default
            // minimum of 0 to the designer's maximum of 3650. For example, -2 shows as 0 and 5000
            // shows as 3650; the info itself keeps its value until the user edits this field.
            numDiffDay.Value = (decimal)Math.Max((double)numDiffDay.Minimum, Math.Min((double)numDiffDay.Maximum, dateTimeInfo.DiffDay));
            // Only the time of day of DiffTime counts; the picker cannot show dates before its
            // minimum, 1753-01-01, which is also the date Create stores.
            dtpDiffTime.Value = DateTimePicker.MinimumDateTime.Date + dateTimeInfo.DiffTime.TimeOfDay;
            rbAhead.Checked = dateTimeInfo.preTime;
            rbBehind.Checked = !dateTimeInfo.preTime;
            ShowParamPanel();
            updatingControls = false;
        }

        /// <summary>
        /// The digital clock edits numItem and the analogue clock edits simItem; both stay in the
        /// info, so switching back keeps the earlier settings.
        /// </summary>
        private void ShowParamPanel()
        {
            // Compares with the display text, so this string must match the designer's combo item
            // exactly.
            if (cboTimeStyle.Text == "模拟时钟")
            {
                SimTimeParamPanel panel = paramPanel as SimTimeParamPanel;
                // An existing panel of the same type is kept and only reloaded. A new one is
                // created, hooked up and swapped in only when the style changes.
                if (panel == null)
                {
                    panel = new SimTimeParamPanel();
                    panel.ParamChanged += OnChangeWindowInfo;
                    SetParamPanel(panel);
                }
                panel.Initialize(dateTimeInfo.simItem);
            }
            else
            {
                NumberTimeParamPanel panel = paramPanel as NumberTimeParamPanel;
                if (panel == null)
                {
                    panel = new NumberTimeParamPanel();
                    panel.ParamChanged += OnChangeWindowInfo;
                    SetParamPanel(panel);
                }
                panel.Initialize(dateTimeInfo.numItem);
            }
        }

        private void SetParamPanel(UserControl panel)
        {
            // The old panel is removed and disposed; its ParamChanged handler goes with it.
            if (paramPanel != null)
            {
                paramBox.Controls.Remove(paramPanel);
                paramPanel.Dispose();
            }
            paramPanel = panel;
            paramBox.Controls.Add(panel);
        }

        /// <summary>
        /// Reloads the common panel's position and size fields from the info without raising
        /// WindowRectChanged.
        /// </summary>
        public void UpdateWindowRect()
        {
            commonPanel.UpdateWindowRect();
        }

        public void HandleRendererEvent(object o)
        {
        }

        private void OnChangeWindowRect(Rectangle rect)
        {
            if (WindowRectChanged != null)
            {
                // Only proposes the rectangle; the info is not changed here.
                WindowRectChanged(CanvasId, ProgramId, Info.Id, rect);
            }
        }

        private void OnChangeWindowName(string name)
        {
            if (WindowNameChanged != null)
            {
                // The common panel has already written the new title into the info.
                WindowNameChanged(CanvasId, ProgramId, Info.Id, name);
            }
        }

        private void OnChangeWindowBorder(int width, Color color)
        {
            if (WindowBorderChanged != null)
            {
                // Receivers read the border as a two-item list: width, then colour.
                WindowBorderChanged(CanvasId, ProgramId, Info.Id, new List<object>() { width, color });
            }
        }

        private void OnChangeWindowInfo()
        {
            // This guard also covers callers that have no check of their own, such as
            // cbTransparent and ParamChanged while loading.
            if (updatingControls) return;

            if (WindowInfoChanged != null)
            {
                WindowInfoChanged(CanvasId, ProgramId, Info.Id, dateTimeInfo);
            }
        }

        private void btnBackColor_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.FullOpen = true;
            dlg.Color = dateTimeInfo.BackColor;
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            dateTimeInfo.BackColor = dlg.Color;
            btnBackColor.BackColor = dateTimeInfo.BackColor;
            OnChangeWindowInfo();
        }

        private void cbTransparent_CheckedChanged(object sender, EventArgs e)
        {
            // During loading this writes back the value just loaded; no event follows, because
            // OnChangeWindowInfo checks the flag.
            dateTimeInfo.Transparent = cbTransparent.Checked;
            OnChangeWindowInfo();
        }

        private void numDiffDay_ValueChanged(object sender, EventArgs e)
        {
            if (updatingControls) return;

            dateTimeInfo.DiffDay = (double)numDiffDay.Value;
            OnChangeWindowInfo();
        }

        private void dtpDiffTime_ValueChanged(object sender, EventArgs e)
        {
            if (updatingControls) return;

            // Stores the picker's whole value, date included; on load only its time of day is read
            // back.
            dateTimeInfo.DiffTime = dtpDiffTime.Value;
            OnChangeWindowInfo();
        }

        /// <summary>
        /// The offset is added to the clock when 超前 is checked and taken off when 滞后 is.
        /// </summary>
        private void rbAhead_CheckedChanged(object sender, EventArgs e)
        {
            if (updatingControls) return;

            // rbBehind has no handler. Choosing 滞后 unchecks 超前, which fires this handler and
            // stores false.
            dateTimeInfo.preTime = rbAhead.Checked;
            OnChangeWindowInfo();
        }

        private void cboTimeStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (updatingControls) return;

            // The style is stored as the display text that UpdateControls later finds. It is
            // stored before the panel swap and the event, so both see the new style.
            dateTimeInfo.TimeStyle = cboTimeStyle.Text;
            ShowParamPanel();
            OnChangeWindowInfo();
        }
    }
}
