/*
 * Property editor for a timing window. Initialize loads a TimingInfo into the controls, and each
 * control handler then writes its value back into that same object. Each change is re-raised as an
 * event tagged with the canvas id, program id and window id. Initialize must run before any
 * handler, since every handler reads timingInfo. The updateControl flag keeps UpdateControl's own
 * control writes from being reported as edits. Rect, name and border changes come from the
 * embedded common panel and are passed on with the same three ids.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public partial class TimingPanel : UserControl, IWindowPropertyPanel
    {
        /// <summary>
        /// Set by Initialize and passed as the first argument of every event this panel raises;
        /// ProgramId below is passed second.
        /// </summary>
        public int CanvasId { get; private set; }
        public int ProgramId { get; private set; }
        /// <summary>
        /// Returns the panel's timingInfo field, so it is null until Initialize runs.
        /// </summary>
        public WindowInfo Info
        {
            get { return timingInfo; }
        }

        public event CanvasEventHandler WindowRectChanged;
        public event CanvasEventHandler WindowNameChanged;
        public event CanvasEventHandler WindowBorderChanged;
        public event CanvasEventHandler WindowInfoChanged;
        public event CanvasEventHandler RendererCommand;


        /// <summary>
        /// Shared model: handlers change it in place, and this same reference is what
        /// WindowInfoChanged carries.
        /// </summary>
        private TimingInfo timingInfo;
        /// <summary>
        /// True while UpdateControl is filling the controls; OnWindowInfoChanged and the date
        /// picker handler return early while it is set.
        /// </summary>
        private bool updateControl;

        public TimingPanel()
        {
            InitializeComponent();

            // Forward the common panel's events so listeners receive them with this panel's ids
            // added.
            commonPanel.WindowRectChanged += OnWindowRectChanged;
            commonPanel.WindowNameChanged += OnWindowNameChanged;
            commonPanel.WindowBorderChanged += OnWindowBorderChanged;
        }

        public void Initialize(int canvasId, int programId, WindowInfo windowInfo)
        {
            CanvasId = canvasId;
            ProgramId = programId;
            // The `as` cast yields null when the window info is not a TimingInfo.
            timingInfo = windowInfo as TimingInfo;
            commonPanel.Initialize(windowInfo, this);
            UpdateControl();
        }

        private void UpdateControl()
        {
            // Set first: assigning Text and Checked below fires the change handlers, which still
            // write the same values back into timingInfo but do not raise WindowInfoChanged.
            updateControl = true;
            Font info = GetInfoFont();
            TextBox.Text = timingInfo.Text;
            FontcolorButton.BackColor = timingInfo.FontColor;
            BackColorButton.BackColor = timingInfo.BackColor;
            FontButton.Font = new Font(info.Name, info.Size, info.Style);
            // Label shows the model's name and size, e.g. font "X" at size 12 gives "X,12pt".
            FontButton.Text = info.Name + "," + info.Size + "pt";
            cbTransparent.Checked = timingInfo.Transparent;
            DayCheckBox.Checked = timingInfo.ByDay;
            HourCheckBox.Checked = timingInfo.ByHour;
            MinuteCheckBox.Checked = timingInfo.ByMinute;
            SecondsCheckBox.Checked = timingInfo.BySeconds;
            MulitLineCheckBox.Checked = timingInfo.MultiLine;
            UnsignedCheckBox.Checked = timingInfo.Unsigned;
            TimeStopsZeroCheckBox.Checked = timingInfo.TimeStopsZero;
            // The picker value is set inside a scheduled action, and the flag is cleared only
            // there, so control changes made before that action runs are not reported.
            Util.ScheduleAction(100, () =>
            {
                ArrivalTimePicker.Value = timingInfo.TimingTime;
                updateControl = false;
            });
            
        }

        public void UpdateWindowRect()
        {
            commonPanel.UpdateWindowRect();
        }

        public void HandleRendererEvent(object o)
        {
        }

        private void OnWindowRectChanged(Rectangle rect)
        {
            if (WindowRectChanged != null)
            {
                WindowRectChanged(CanvasId, ProgramId, Info.Id, rect);
            }
        }

        private void OnWindowNameChanged(string name)
        {
            if (WindowNameChanged != null)
            {
                WindowNameChanged(CanvasId, ProgramId, Info.Id, name);
            }
        }

        /// <summary>
        /// Single gate for reporting model edits; returns without raising anything while controls
        /// are being loaded.
        /// </summary>
        private void OnWindowInfoChanged()
        {
            if (updateControl == true)
            {
                return;
            }
            if (WindowInfoChanged != null)
            {
                WindowInfoChanged(CanvasId, ProgramId, Info.Id, timingInfo);
            }
        }

        private void OnRendererCommand(object o)
        {
            if (RendererCommand != null)
            {
                RendererCommand(CanvasId, ProgramId, Info.Id, o);
            }
        }

        public void OnWindowBorderChanged(int width, Color color)
        {
            if (WindowBorderChanged != null)
            {
                // Border data is packed as a two-element list: width first, then color.
                WindowBorderChanged(CanvasId, ProgramId, Info.Id, new List<object> { width, color });
            }
        }

        private void BackColorButton_Click(object sender, EventArgs e)
        {
            // Dialog starts from the current model color; on Cancel the model and the button stay
            // unchanged.
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.FullOpen = true;
            colorDialog.Color = timingInfo.BackColor;
            if (colorDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            timingInfo.BackColor = colorDialog.Color;
            BackColorButton.BackColor = colorDialog.Color;
            OnWindowInfoChanged();
        }

        private void cbTransparent_CheckedChanged(object sender, EventArgs e)
        {
            timingInfo.Transparent = cbTransparent.Checked;
            OnWindowInfoChanged();
        }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            timingInfo.Text = TextBox.Text;
            OnWindowInfoChanged();
        }

        private void FontButton_Click(object sender, EventArgs e)
        {
            FontDialog fontDlg = new FontDialog();
            fontDlg.Font = GetInfoFont();
            if (fontDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            Font font = fontDlg.Font;
            SetFontToInfo(font);
            // The button preview font is always 9 points, whatever size was picked, while its
            // label shows the chosen size.
            FontButton.Font = new Font(font.Name, 9, font.Style);
            FontButton.Text = font.Name + "," + font.Size + "pt";
            OnWindowInfoChanged();
        }

        private void FontcolorButton_Click(object sender, EventArgs e)
        {
            ColorDialog fontColorDlg = new ColorDialog();
            // Starts from the button color, which UpdateControl sets from timingInfo.FontColor.
            fontColorDlg.Color = FontcolorButton.BackColor;
            if (fontColorDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            FontcolorButton.BackColor = fontColorDlg.Color;
            timingInfo.FontColor = fontColorDlg.Color;
            OnWindowInfoChanged();
        }

        private void DayCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            timingInfo.ByDay = DayCheckBox.Checked;
            OnWindowInfoChanged();
        }

        private void HourCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            timingInfo.ByHour = HourCheckBox.Checked;
            OnWindowInfoChanged();
        }

        private void MinuteCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            timingInfo.ByMinute = MinuteCheckBox.Checked;
            OnWindowInfoChanged();
        }

        private void SecondsCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            timingInfo.BySeconds = SecondsCheckBox.Checked;
            OnWindowInfoChanged();
        }

        private void MulitLineCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            timingInfo.MultiLine = MulitLineCheckBox.Checked;
            OnWindowInfoChanged();
        }

        private void UnsignedCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            timingInfo.Unsigned = UnsignedCheckBox.Checked;
            OnWindowInfoChanged();
        }

        private void TimeStopsZeroCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            timingInfo.TimeStopsZero = TimeStopsZeroCheckBox.Checked;
            // Negative once the target time has passed, e.g. target 10:00 and now 10:05 gives
            // minus five minutes. When the box is then checked, the "TimeStopZero" command is
            // sent.
            TimeSpan ts = timingInfo.TimingTime - DateTime.Now;
            if (timingInfo.TimeStopsZero && ts < new TimeSpan(0, 0, 0))
            {
                // The renderer command is not gated by updateControl, so it can also fire when
                // UpdateControl changes the box.
                OnRendererCommand("TimeStopZero");
            }
            OnWindowInfoChanged();
        }

        private void ArrivalTimePicker_ValueChanged(object sender, EventArgs e)
        {
            if (updateControl == true)
            {
                return;
            }
            // No change when the picker already holds the model's time.
            if (ArrivalTimePicker.Value == timingInfo.TimingTime)
            {
                return;
            }
            // Date written as year, month and day with no zero padding, e.g. month 5 becomes "5月",
            // not "05月". Only text in exactly that form is replaced, and the time of day is
            // ignored.
            string oldDate = string.Format("{0}年{1}月{2}日", timingInfo.TimingTime.Year, timingInfo.TimingTime.Month, timingInfo.TimingTime.Day);
            string newDate = string.Format("{0}年{1}月{2}日", ArrivalTimePicker.Value.Year, ArrivalTimePicker.Value.Month, ArrivalTimePicker.Value.Day);
            // Must run before TimingTime is updated, because oldDate comes from the old value.
            // Setting Text also fires TextBox_TextChanged, so WindowInfoChanged is raised twice.
            TextBox.Text = TextBox.Text.Replace(oldDate, newDate);
            timingInfo.TimingTime = ArrivalTimePicker.Value;
            OnWindowInfoChanged();
        }

        /// <summary>
        /// Builds a font from the model's name, size and four style flags, e.g. Bold and Underline
        /// set gives Bold|Underline.
        /// </summary>
        private Font GetInfoFont()
        {
            FontStyle fs = FontStyle.Regular;
            if (timingInfo.Bold)
            {
                fs |= FontStyle.Bold;
            }
            if (timingInfo.Italic)
            {
                fs |= FontStyle.Italic;
            }
            if (timingInfo.Underline)
            {
                fs |= FontStyle.Underline;
            }
            if (timingInfo.Strikeout)
            {
                fs |= FontStyle.Strikeout;
            }

            Font info = new Font(timingInfo.FontName, timingInfo.FontSize, fs);
            return info;
        }

        /// <summary>
        /// Inverse of GetInfoFont: copies the name, size and each style flag from the chosen font
        /// into the model.
        /// </summary>
        private void SetFontToInfo(Font font)
        {
            timingInfo.FontName = font.Name;
            timingInfo.FontSize = font.Size;
            timingInfo.Bold = font.Bold;
            timingInfo.Italic = font.Italic;
            timingInfo.Underline = font.Underline;
            timingInfo.Strikeout = font.Strikeout;
        }
    }
}
