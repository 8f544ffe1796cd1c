/*
 * Edits a DateTimeInfo.NumberTimeItem through a text box, three radio-button pairs, check boxes
 * and font and colour pickers. Initialize stores the item and UpdateControls copies its fields
 * into the controls. After that, each control's change handler writes its value straight back into
 * the same item and calls OnChangeParam, which raises ParamChanged. While UpdateControls runs,
 * updatingControls is true: the change events it causes still write to the item but raise no
 * notification.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public partial class NumberTimeParamPanel : UserControl
    {
        /// <summary>
        /// The item being edited, shared by reference with the caller, so edits are visible there
        /// before ParamChanged fires. Initialize must run before any control changes, because every
        /// handler reads or writes this field.
        /// </summary>
        public DateTimeInfo.NumberTimeItem NumTimeInfo;
        /// <summary>
        /// The flag only suppresses the outgoing events. Handlers still copy control values into
        /// the item while it is set.
        /// </summary>
        private bool updatingControls = false;//为了区分 程序控制控件生成的事件 和  用户控制控件生成的事件
        public event Action ParamChanged;
        public event Action RendererCommand;
        
        public NumberTimeParamPanel()
        {
            InitializeComponent();
        }

        public void Initialize(DateTimeInfo.NumberTimeItem item)
        {
            this.NumTimeInfo = item;
            UpdateControls();
        }

        /// <summary>
        /// Callers can also run this after changing the item from outside, to re-sync the controls.
        /// For example, HourStyle false checks rbHour24, which unchecks rbHour12. Its handler then
        /// writes HourStyle = false back, the same value, and notifies no one.
        /// </summary>
        public void UpdateControls()
        {
            updatingControls = true;
            tbFastenWord.Text = NumTimeInfo.FastenWord;
            if (NumTimeInfo.HourStyle)
                rbHour12.Checked = true;
            else
                rbHour24.Checked = true;
            if (NumTimeInfo.YearStyle)
                rbYear2.Checked = true;
            else
                rbYear4.Checked = true;
            if (NumTimeInfo.Multi)
                rbMulti.Checked = true;
            else
                rbSingle.Checked = true;

            // GetInfoFont builds a new Font on every call from the stored name, size and style
            // flags.
            Font font = GetInfoFont();
            FontcolorButton.BackColor = NumTimeInfo.FontColor;
            FontButton.Font = new Font(font.Name, font.Size, font.Style);
            // Produces text such as "Arial,10.5pt". The size is a float formatted with the current
            // culture.
            FontButton.Text = font.Name + "," + font.Size + "pt";
            
            cbSolarYear.Checked = NumTimeInfo.bSolarYear;
            cbSolarMonth.Checked = NumTimeInfo.bSolarMonth;
            cbSolarDay.Checked = NumTimeInfo.bSolarDay;
            cbChineseYear.Checked = NumTimeInfo.bChineseYear;
            cbChineseMonth.Checked = NumTimeInfo.bChineseMonth;
            cbChineseDay.Checked = NumTimeInfo.bChineseDay;

            cbHour.Checked = NumTimeInfo.bHour;
            cbMin.Checked = NumTimeInfo.bMinute;
            cbSecond.Checked = NumTimeInfo.bSecond;
            cbHalfADay.Checked = NumTimeInfo.bHalfADay;
            cbWeek.Checked = NumTimeInfo.bWeek;
            updatingControls = false;
        }

        /// <summary>
        /// Listeners hear only about user-driven changes. Changes made by UpdateControls are
        /// filtered out by the flag.
        /// </summary>
        private void OnChangeParam()
        {
            if (updatingControls)
                return;

            if (ParamChanged != null)
                ParamChanged();
        }
       
        private void OnRendererCommand()
        {
            if (updatingControls)
                return;

            if (RendererCommand != null)
                RendererCommand();
        }

        /// <summary>
        /// The stored flags are ORed onto Regular. For example, Bold and Underline set give Bold |
        /// Underline.
        /// </summary>
        Font GetInfoFont()
        {
            FontStyle style = FontStyle.Regular;
            if (NumTimeInfo.Bold) style |= FontStyle.Bold;
            if (NumTimeInfo.Italic) style |= FontStyle.Italic;
            if (NumTimeInfo.Underline) style |= FontStyle.Underline;
            if (NumTimeInfo.Strikeout) style |= FontStyle.Strikeout;
            Font font = new Font(NumTimeInfo.FontName, NumTimeInfo.FontSize, style);
            return font;
        }

        /// <summary>
        /// The inverse of GetInfoFont. It splits the chosen font back into the item's separate
        /// fields.
        /// </summary>
        private void SetFontToInfo(Font font)
        {
            NumTimeInfo.FontName = font.Name;
            NumTimeInfo.FontSize = font.Size;
            NumTimeInfo.Bold = font.Bold;
            NumTimeInfo.Italic = font.Italic;
            NumTimeInfo.Underline = font.Underline;
            NumTimeInfo.Strikeout = font.Strikeout;
        }

        private void tbFastenWord_TextChanged(object sender, EventArgs e)
        {
            NumTimeInfo.FastenWord = tbFastenWord.Text;
            OnChangeParam();
        }

        private void rbHour_CheckedChanged(object sender, EventArgs e)
        {
            // HourStyle true means 12-hour. The handler is wired only to rbHour12, but
            // CheckedChanged fires on both check and uncheck, so a switch in either direction
            // reaches it.
            NumTimeInfo.HourStyle = (rbHour12.Checked == true);
            OnChangeParam();
        }

        private void rbYear_CheckedChanged(object sender, EventArgs e)
        {
            // YearStyle true means a two-digit year. It is wired only to rbYear4, using the same
            // check/uncheck behaviour.
            NumTimeInfo.YearStyle = (rbYear2.Checked == true);
            OnChangeParam();
        }

        private void rbSingle_CheckedChanged(object sender, EventArgs e)
        {
            // Multi is stored as the inverse of rbSingle.
            NumTimeInfo.Multi = !(rbSingle.Checked == true);
            OnChangeParam();
        }

        private void FontButton_Click(object sender, EventArgs e)
        {
            FontDialog dlg = new FontDialog();
            dlg.Font = GetInfoFont();
            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            Font newFont = dlg.Font;

            // The button keeps its own current point size, so only its face and style follow the
            // choice. The caption and the item get the chosen size.
            FontButton.Font = new Font(newFont.Name, FontButton.Font.Size, newFont.Style);
            FontButton.Text = newFont.Name + "," + newFont.Size + "pt";
            SetFontToInfo(newFont);
            OnChangeParam();
        }

        private void FontcolorButton_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            // FullOpen shows the custom-colour section of the dialog immediately.
            dlg.FullOpen = true; ;
            dlg.Color = NumTimeInfo.FontColor;
            if (dlg.ShowDialog() != DialogResult.OK)
                return;

            NumTimeInfo.FontColor = dlg.Color;
            // The button's background doubles as the colour preview, as in UpdateControls.
            FontcolorButton.BackColor = NumTimeInfo.FontColor;
            OnChangeParam();
        }

        /// <summary>
        /// Each check-box handler from here down mirrors exactly one boolean of the item and then
        /// notifies listeners.
        /// </summary>
        private void cbSolarYear_CheckedChanged(object sender, EventArgs e)
        {
            NumTimeInfo.bSolarYear = cbSolarYear.Checked;
            OnChangeParam();
        }

        private void cbSolarMonth_CheckedChanged(object sender, EventArgs e)
        {
            NumTimeInfo.bSolarMonth = cbSolarMonth.Checked;
            OnChangeParam();
        }

        private void cbSolarDay_CheckedChanged(object sender, EventArgs e)
        {
            NumTimeInfo.bSolarDay = cbSolarDay.Checked;
            OnChangeParam();
        }

        private void cbChineseYear_CheckedChanged(object sender, EventArgs e)
        {
            NumTimeInfo.bChineseYear = cbChineseYear.Checked;
            OnChangeParam();
        }

        private void cbChineseMonth_CheckedChanged(object sender, EventArgs e)
        {
            NumTimeInfo.bChineseMonth = cbChineseMonth.Checked;
            OnChangeParam();
        }

        private void cbChineseDay_CheckedChanged(object sender, EventArgs e)
        {
            NumTimeInfo.bChineseDay = cbChineseDay.Checked;
            OnChangeParam();
        }

        private void cbHour_CheckedChanged(object sender, EventArgs e)
        {
            NumTimeInfo.bHour = cbHour.Checked;
            OnChangeParam();
        }
        private void cbMin_CheckedChanged(object sender, EventArgs e)
        {
            NumTimeInfo.bMinute = cbMin.Checked;
            OnChangeParam();
        }
        private void cbSecond_CheckedChanged(object sender, EventArgs e)
        {
            NumTimeInfo.bSecond = cbSecond.Checked;
            OnChangeParam();
        }
        
        private void cbHalfADay_CheckedChanged(object sender, EventArgs e)
        {
            NumTimeInfo.bHalfADay = cbHalfADay.Checked;
            OnChangeParam();
        }
        private void cbWeek_CheckedChanged(object sender, EventArgs e)
        {
            NumTimeInfo.bWeek = cbWeek.Checked;
            OnChangeParam();
        }
    }
}
