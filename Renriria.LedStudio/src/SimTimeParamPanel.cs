/*
 * Edits the display settings of one simulated analog-clock item held in SimTimeInfo: the caption
 * text, hour and minute marks, hand colours, and the date, week and calendar options. Data moves
 * two ways. UpdateControls copies the stored values into the controls under the updatingControls
 * guard, and the handlers write user edits back into the item and then call OnChangeParam to raise
 * ParamChanged. Fonts are kept in the item as a name, a size and four style flags. For each of the
 * four text kinds, a Get method rebuilds the font and the matching Set method splits it again.
 * Initialize must run before any handler can fire.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Imaging;

namespace Renriria.LedStudio
{
    /// <summary>
    /// Editor panel for one analog-clock item. Each control writes its value straight into
    /// SimTimeInfo and then raises ParamChanged. UpdateControls works the other way, copying from
    /// SimTimeInfo into the controls.
    /// </summary>
    public class SimTimeParamPanel : UserControl
    {
        /// <summary>
        /// True only while UpdateControls copies model values into the controls. Setting Text,
        /// Value, SelectedIndex or Checked fires the same handlers a user edit does, and this flag
        /// keeps those echoes from raising ParamChanged.
        /// </summary>
        private bool updatingControls;
        /// <summary>
        /// Every handler reads or writes this field, so Initialize must run before the user can
        /// touch any control. A null item fails at the first model read in UpdateControls.
        /// </summary>
        public DateTimeInfo.SimulateTimeItem SimTimeInfo;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button FestenFontButton;
        private System.Windows.Forms.CheckBox cbChineseDate;
        private System.Windows.Forms.CheckBox cbSolarDay;
        private System.Windows.Forms.Button BtnHMarkcolor;
        private System.Windows.Forms.TextBox tbFastenWord;
        private System.Windows.Forms.Label TextLable;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cbWeek;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Width and height spinners for the minute marks (nudMX, nudMY) and hour marks (nudHX,
        /// nudHY). Each ValueChanged handler stores the whole value into the item as an int.
        /// </summary>
        private System.Windows.Forms.NumericUpDown nudMY;
        private System.Windows.Forms.NumericUpDown nudMX;
        private System.Windows.Forms.NumericUpDown nudHY;
        private System.Windows.Forms.NumericUpDown nudHX;
        private System.Windows.Forms.Button btnMColor;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbMStyle;
        private System.Windows.Forms.Button btnHFont;
        private System.Windows.Forms.ComboBox cmbHStyle;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        /// <summary>
        /// The hour, minute and second hand colour buttons carry no text, so their BackColor is the
        /// only sign of the stored colour.
        /// </summary>
        private System.Windows.Forms.Button BtnSecColor;
        private System.Windows.Forms.Button BtnMinColor;
        private System.Windows.Forms.Button BtnHourColor;
        private System.Windows.Forms.Button BtnDateFont;
        private System.Windows.Forms.Button BtnWeekFont;
        /// <summary>
        /// Narrow 29-pixel swatches beside the week, caption and date font buttons, each showing
        /// that text's stored colour.
        /// </summary>
        private System.Windows.Forms.Button btnWeekCol;
        private System.Windows.Forms.Button btnFestenCol;
        private System.Windows.Forms.Button btnDateCol;

        /// <summary>
        /// Raised after the model field has been written, so listeners see the new value. Not
        /// raised while updatingControls is set.
        /// </summary>
        public event Action ParamChanged;
        /// <summary>
        /// Raised through OnRendererCommand, which applies the same updatingControls guard and null
        /// check as ParamChanged.
        /// </summary>
        public event Action RendererCommand;

        /// <summary>
        /// InitializeComponent sets no Text, Value, index or check state on the bound inputs, so no
        /// handler runs here while SimTimeInfo is still null.
        /// </summary>
        public SimTimeParamPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binds the panel to an item and fills the controls from it without raising ParamChanged.
        /// </summary>
        public void Initialize(DateTimeInfo.SimulateTimeItem item)
        {
            // Assigned first because UpdateControls and every handler read the item through this
            // field.
            this.SimTimeInfo = item;
            this.UpdateControls();
        }

        /// <summary>
        /// Call again whenever the item is changed from outside the panel. Handlers still run
        /// during this method and write the same values back, which leaves the item unchanged.
        /// </summary>
        public void UpdateControls()
        {
            // Set before the first control assignment. Each assignment below can fire its handler,
            // which writes the same value back and then returns early from OnChangeParam.
            updatingControls = true;

            tbFastenWord.Text = this.SimTimeInfo.FastenWord;
            // The colour swatch assignments here and below only set BackColor, which fires no
            // handler in this panel.
            btnFestenCol.BackColor = this.SimTimeInfo.FastenFontColor;
            btnDateCol.BackColor = this.SimTimeInfo.DateFontColor;
            btnWeekCol.BackColor = this.SimTimeInfo.WeekFontColor;

            BtnHMarkcolor.BackColor = this.SimTimeInfo.HourMarkColor;
            // The designer leaves the NumericUpDown range at its default of 0 to 100, so a stored
            // width or height outside that range makes this assignment throw.
            nudHX.Value = this.SimTimeInfo.HourMarkWidth;
            nudHY.Value = this.SimTimeInfo.HourMarkHeigth;
            // cmbHStyle has three items, so the stored style must be -1 to 2 or the assignment
            // throws. Index 2 is the only style that uses the hour font, so the font button is
            // enabled just for it.
            this.cmbHStyle.SelectedIndex = this.SimTimeInfo.HourMarkStyle;
            if (this.cmbHStyle.SelectedIndex == 2)
            {
                btnHFont.Enabled = true;
            }
            else
            {
                btnHFont.Enabled = false;
            }
            // GetHourFont builds a new Font from the stored fields on each call. Here it is read
            // only for its name, size and style.
            Font fonth = GetHourFont();
            // The button gets its own Font instance built from the stored name, size and style.
            btnHFont.Font = new Font(fonth.Name, fonth.Size, fonth.Style);
            // The caption shows the stored size. For example, name "Arial" and size 10.5 give
            // "Arial,10.5pt".
            btnHFont.Text = fonth.Name + "," + fonth.Size + "pt";

            // Unlike the click handlers, which keep each button's current size, this path gives
            // every font button the stored size.
            Font fontc = GetFestenFont();
            FestenFontButton.Font = new Font(fontc.Name, fontc.Size, fontc.Style);
            FestenFontButton.Text = fontc.Name + "," + fontc.Size + "pt";

            Font fontd = GetDateFont();
            BtnDateFont.Font = new Font(fontd.Name, fontd.Size, fontd.Style);
            BtnDateFont.Text = fontd.Name + "," + fontd.Size + "pt";

            Font fonte = GetWeekFont();
            BtnWeekFont.Font = new Font(fonte.Name, fonte.Size, fonte.Style);
            BtnWeekFont.Text = fonte.Name + "," + fonte.Size + "pt";


            // The minute-mark colour and spinners follow the same rules as the hour-mark ones
            // above, including the default spinner range.
            this.btnMColor.BackColor = this.SimTimeInfo.MinMarkColor;
            this.nudMX.Value = this.SimTimeInfo.MinMarkWidth;
            this.nudMY.Value = this.SimTimeInfo.MinMarkHeigth;
            // cmbMStyle has only two items, so here the stored style must be -1 to 1.
            this.cmbMStyle.SelectedIndex = this.SimTimeInfo.MinMarkStyle;

            // Hand colours for hour, minute and second go to the three swatches in groupBox2.
            this.BtnHourColor.BackColor = this.SimTimeInfo.HourColor;
            this.BtnMinColor.BackColor = this.SimTimeInfo.MinColor;
            this.BtnSecColor.BackColor = this.SimTimeInfo.SecColor;

            // Checked fires CheckedChanged only when the state actually changes, and the handler
            // then stores the same bool back into the item.
            this.cbSolarDay.Checked     = SimTimeInfo.bDate;
            this.cbWeek.Checked         = SimTimeInfo.bWeek;
            this.cbChineseDate.Checked  = SimTimeInfo.bChineseCalendar;

            // Cleared last, so only edits made after this point reach ParamChanged listeners.
            updatingControls = false;
        }

        /// <summary>
        /// Does nothing while updatingControls is set, and nothing when no one has subscribed.
        /// </summary>
        private void OnChangeParam()
        {
            // The guard is tested before the listener check, so echoes during UpdateControls are
            // dropped even when listeners are attached.
            if (updatingControls) return;
            if (ParamChanged != null) ParamChanged();
        }

        /// <summary>
        /// Same guard and null check as OnChangeParam, but it raises RendererCommand.
        /// </summary>
        private void OnRendererCommand()
        {
            if (updatingControls) return;
            if (RendererCommand != null) RendererCommand();
        }

        /// <summary>
        /// Rebuilds the hour font from the stored name, size and four style flags. The flags
        /// combine, so bold and italic give Bold | Italic.
        /// </summary>
        private System.Drawing.Font GetHourFont()
        {
            // Regular is the zero value, so with all four flags false the style stays Regular.
            // With HourBold and HourUnderline set, the result is Bold | Underline.
            FontStyle style = FontStyle.Regular;
            if (this.SimTimeInfo.HourBold) style |= FontStyle.Bold;
            if (this.SimTimeInfo.HourItalic) style |= FontStyle.Italic;
            if (this.SimTimeInfo.HourUnderline) style |= FontStyle.Underline;
            if (this.SimTimeInfo.HourStrikeout) style |= FontStyle.Strikeout;

            // The Font constructor throws ArgumentException when the size is zero or negative, so
            // HourFontSize must be positive.
            Font font = new Font(this.SimTimeInfo.HourFontName, this.SimTimeInfo.HourFontSize, style);
            return font;
        }

        /// <summary>
        /// Inverse of GetHourFont: stores the name, size and each style flag separately.
        /// </summary>
        private void SetHourFont(Font font)
        {
            // Each flag is stored on its own so that GetHourFont can rebuild the combined style. A
            // Bold | Italic font sets HourBold and HourItalic and clears the other two.
            this.SimTimeInfo.HourFontName = font.Name;
            this.SimTimeInfo.HourFontSize = font.Size;
            this.SimTimeInfo.HourBold = font.Bold;
            this.SimTimeInfo.HourItalic = font.Italic;
            this.SimTimeInfo.HourUnderline = font.Underline;
            this.SimTimeInfo.HourStrikeout = font.Strikeout;
        }

        /// <summary>
        /// Same scheme as GetHourFont, applied to the fixed caption fields.
        /// </summary>
        private System.Drawing.Font GetFestenFont()
        {
            FontStyle style = FontStyle.Regular;
            if (this.SimTimeInfo.FastenBold) style |= FontStyle.Bold;
            if (this.SimTimeInfo.FastenItalic) style |= FontStyle.Italic;
            if (this.SimTimeInfo.FastenUnderline) style |= FontStyle.Underline;
            if (this.SimTimeInfo.FastenStrikeout) style |= FontStyle.Strikeout;

            Font font = new Font(this.SimTimeInfo.FastenFontName, this.SimTimeInfo.FastenFontSize, style);
            return font;
        }

        /// <summary>
        /// Inverse of GetFestenFont. FontButton_Click calls it only after the dialog returns OK.
        /// </summary>
        private void SetFestenFont(Font font)
        {
            this.SimTimeInfo.FastenFontName = font.Name;
            this.SimTimeInfo.FastenFontSize = font.Size;
            this.SimTimeInfo.FastenBold = font.Bold;
            this.SimTimeInfo.FastenItalic = font.Italic;
            this.SimTimeInfo.FastenUnderline = font.Underline;
            this.SimTimeInfo.FastenStrikeout = font.Strikeout;
        }

        /// <summary>
        /// Rebuilds the date text font from the Date fields. It sets BtnDateFont in UpdateControls
        /// and is the starting font in BtnDateFont_Click.
        /// </summary>
        private System.Drawing.Font GetDateFont()
        {
            FontStyle style = FontStyle.Regular;
            if (this.SimTimeInfo.DateBold) style |= FontStyle.Bold;
            if (this.SimTimeInfo.DateItalic) style |= FontStyle.Italic;
            if (this.SimTimeInfo.DateUnderline) style |= FontStyle.Underline;
            if (this.SimTimeInfo.DateStrikeout) style |= FontStyle.Strikeout;

            Font font = new Font(this.SimTimeInfo.DateFontName, this.SimTimeInfo.DateFontSize, style);
            return font;
        }

        /// <summary>
        /// Stores a confirmed date font as its name, its size and the four flags that GetDateFont
        /// reads.
        /// </summary>
        private void SetDateFont(Font font)
        {
            this.SimTimeInfo.DateFontName = font.Name;
            this.SimTimeInfo.DateFontSize = font.Size;
            this.SimTimeInfo.DateBold = font.Bold;
            this.SimTimeInfo.DateItalic = font.Italic;
            this.SimTimeInfo.DateUnderline = font.Underline;
            this.SimTimeInfo.DateStrikeout = font.Strikeout;
        }

        /// <summary>
        /// Rebuilds the weekday text font from the Week fields, in the same way as GetHourFont.
        /// </summary>
        private System.Drawing.Font GetWeekFont()
        {
            FontStyle style = FontStyle.Regular;
            if (this.SimTimeInfo.WeekBold) style |= FontStyle.Bold;
            if (this.SimTimeInfo.WeekItalic) style |= FontStyle.Italic;
            if (this.SimTimeInfo.WeekUnderline) style |= FontStyle.Underline;
            if (this.SimTimeInfo.WeekStrikeout) style |= FontStyle.Strikeout;

            Font font = new Font(this.SimTimeInfo.WeekFontName, this.SimTimeInfo.WeekFontSize, style);
            return font;
        }

        /// <summary>
        /// Stores a confirmed week font so that GetWeekFont can rebuild it.
        /// </summary>
        private void SetWeekFont(Font font)
        {
            this.SimTimeInfo.WeekFontName = font.Name;
            this.SimTimeInfo.WeekFontSize = font.Size;
            this.SimTimeInfo.WeekBold = font.Bold;
            this.SimTimeInfo.WeekItalic = font.Italic;
            this.SimTimeInfo.WeekUnderline = font.Underline;
            this.SimTimeInfo.WeekStrikeout = font.Strikeout;
        }

        /// <summary>
        /// TextChanged fires on every keystroke, so typing "ab" writes FastenWord twice and raises
        /// ParamChanged twice.
        /// </summary>
        private void tbFastenWord_TextChanged(object sender, EventArgs e)
        {
            this.SimTimeInfo.FastenWord = tbFastenWord.Text;
            OnChangeParam();
        }

        /// <summary>
        /// Wired to FestenFontButton, so it edits the fixed caption font. Each click creates a new
        /// dialog, and only the model carries the font between clicks.
        /// </summary>
        private void FontButton_Click(object sender, EventArgs e)
        {
            FontDialog fontDialog = new FontDialog();
            // The dialog opens on the stored font, so confirming without a change keeps the
            // current look.
            fontDialog.Font = GetFestenFont();
            // Cancel leaves both the model and the button untouched and raises nothing.
            if (fontDialog.ShowDialog() != DialogResult.OK) return;
            Font font = fontDialog.Font;
            // The button keeps its current size and takes only the chosen name and style, so a
            // large chosen size cannot overflow the 70 by 23 pixel button. The caption still
            // reports the chosen size.
            FestenFontButton.Font = new Font(font.Name, FestenFontButton.Font.Size, font.Style);
            // For example, choosing Arial at 24pt leaves the button text at its current size while
            // the caption reads "Arial,24pt".
            FestenFontButton.Text = font.Name + "," + font.Size + "pt";

            // The model is written before ParamChanged fires so the preview reads the new font.
            SetFestenFont(font);
            OnChangeParam();
        }

        /// <summary>
        /// Changes no field of the item and only notifies listeners through the usual guard.
        /// </summary>
        private void FontcolorButton_Click(object sender, EventArgs e)
        {
            OnChangeParam();
        }

        private void cbWeek_CheckedChanged(object sender, EventArgs e)
        {
            // Write-then-notify, so listeners of ParamChanged already see the new bWeek value.
            this.SimTimeInfo.bWeek = cbWeek.Checked;
            OnChangeParam();
        }

        private void BtnHMarkcolor_Click(object sender, EventArgs e)
        {
            // FullOpen shows the custom colour part of the dialog. The dialog starts from the
            // stored colour, so OK without a change keeps the colour but still raises
            // ParamChanged.
            ColorDialog Dialog = new ColorDialog();
            Dialog.FullOpen = true;
            Dialog.Color = this.SimTimeInfo.HourMarkColor;
            // Cancel returns before the model, the swatch or the event are touched.
            if (Dialog.ShowDialog() != DialogResult.OK) return;
            this.SimTimeInfo.HourMarkColor = Dialog.Color;
            // The button's back colour is the swatch that shows the current colour.
            BtnHMarkcolor.BackColor = this.SimTimeInfo.HourMarkColor;
            OnChangeParam();
        }

        private void nudHX_ValueChanged(object sender, EventArgs e)
        {
            // Casting from decimal to int loses nothing here, because the default DecimalPlaces of
            // 0 keeps the value whole.
            this.SimTimeInfo.HourMarkWidth = (int)nudHX.Value;
            OnChangeParam();
        }

        private void nudHY_ValueChanged(object sender, EventArgs e)
        {
            this.SimTimeInfo.HourMarkHeigth = (int)nudHY.Value;
            OnChangeParam();
        }

        /// <summary>
        /// Runs for user picks and for UpdateControls. An index of -1, meaning no selection, stores
        /// -1 and disables the font button.
        /// </summary>
        private void cmbHStyle_SelIndexChanged(object sender, EventArgs e)
        {
            this.SimTimeInfo.HourMarkStyle = cmbHStyle.SelectedIndex;
            // Keeps the enable rule in step with UpdateControls.
            if (this.cmbHStyle.SelectedIndex == 2)
            {
                btnHFont.Enabled = true;
            }
            else
            {
                btnHFont.Enabled = false;
            }
            OnChangeParam();
        }

        /// <summary>
        /// Only reachable while the hour style is index 2, because both places that set the style
        /// disable btnHFont otherwise.
        /// </summary>
        private void btnHFont_Clicked(object sender, EventArgs e)
        {
            FontDialog fontDialog = new FontDialog();
            fontDialog.Font = GetHourFont();
            if (fontDialog.ShowDialog() != DialogResult.OK) return;
            Font font = fontDialog.Font;
            // Uses the same sizing rule as the caption font button.
            btnHFont.Font = new Font(font.Name, btnHFont.Font.Size, font.Style);
            btnHFont.Text = font.Name + "," + font.Size + "pt";

            SetHourFont(font);
            OnChangeParam();
        }

        /// <summary>
        /// Minute-mark colour, using the same dialog flow as BtnHMarkcolor_Click: start from the
        /// stored colour, return on Cancel, then store, repaint the swatch and notify.
        /// </summary>
        private void btnMColor_Click(object sender, EventArgs e)
        {
            ColorDialog Dialog = new ColorDialog();
            Dialog.FullOpen = true;
            Dialog.Color = this.SimTimeInfo.MinMarkColor;
            if (Dialog.ShowDialog() != DialogResult.OK) return;
            this.SimTimeInfo.MinMarkColor = Dialog.Color;
            btnMColor.BackColor = this.SimTimeInfo.MinMarkColor;
            OnChangeParam();
        }

        /// <summary>
        /// Minute-mark width. The int cast is exact for the same reason as in nudHX_ValueChanged.
        /// </summary>
        private void nudMX_ValueChanged(object sender, EventArgs e)
        {
            this.SimTimeInfo.MinMarkWidth = (int)nudMX.Value;
            OnChangeParam();
        }

        private void nudMY_ValueChanged(object sender, EventArgs e)
        {
            this.SimTimeInfo.MinMarkHeigth = (int)nudMY.Value;
            OnChangeParam();
        }

        /// <summary>
        /// A user pick in this two-item drop-down list stores 0 or 1.
        /// </summary>
        private void cmbMStyle_SelIndexChanged(object sender, EventArgs e)
        {
            this.SimTimeInfo.MinMarkStyle = cmbMStyle.SelectedIndex;
            OnChangeParam();

        }

        /// <summary>
        /// The hour, minute and second hand colour handlers share one flow. Each opens on its own
        /// stored colour, leaves everything untouched on Cancel, and on OK updates the model before
        /// the swatch and the event.
        /// </summary>
        private void BtnHourColor_Click(object sender, EventArgs e)
        {
            ColorDialog Dialog = new ColorDialog();
            Dialog.FullOpen = true;
            Dialog.Color = this.SimTimeInfo.HourColor;
            if (Dialog.ShowDialog() != DialogResult.OK) return;
            this.SimTimeInfo.HourColor = Dialog.Color;
            BtnHourColor.BackColor = this.SimTimeInfo.HourColor;
            OnChangeParam();
        }

        /// <summary>
        /// Minute hand colour. MinColor is written before OnChangeParam so that listeners read the
        /// new value.
        /// </summary>
        private void BtnMinColor_Click(object sender, EventArgs e)
        {
            ColorDialog Dialog = new ColorDialog();
            Dialog.FullOpen = true;
            Dialog.Color = this.SimTimeInfo.MinColor;
            if (Dialog.ShowDialog() != DialogResult.OK) return;
            this.SimTimeInfo.MinColor = Dialog.Color;
            BtnMinColor.BackColor = this.SimTimeInfo.MinColor;
            OnChangeParam();
        }

        /// <summary>
        /// Second hand colour, following the same order as the other two hand colour handlers.
        /// </summary>
        private void BtnSecColor_Click(object sender, EventArgs e)
        {
            ColorDialog Dialog = new ColorDialog();
            Dialog.FullOpen = true;
            Dialog.Color = this.SimTimeInfo.SecColor;
            if (Dialog.ShowDialog() != DialogResult.OK) return;
            this.SimTimeInfo.SecColor = Dialog.Color;
            BtnSecColor.BackColor = this.SimTimeInfo.SecColor;
            OnChangeParam();
        }

        /// <summary>
        /// Stores whether the solar date shows. During UpdateControls this writes back the value
        /// just read.
        /// </summary>
        private void cbSolarDay_CheckedChanged(object sender, EventArgs e)
        {
            this.SimTimeInfo.bDate = cbSolarDay.Checked;
            OnChangeParam();
        }

        /// <summary>
        /// Stores whether the Chinese calendar date shows, following the same write-then-notify
        /// order.
        /// </summary>
        private void cbChineseDate_CheckedChanged(object sender, EventArgs e)
        {
            this.SimTimeInfo.bChineseCalendar = cbChineseDate.Checked;
            OnChangeParam();
        }

        /// <summary>
        /// Date font, using the same flow as FontButton_Click but with the Date fields and
        /// BtnDateFont.
        /// </summary>
        private void BtnDateFont_Click(object sender, EventArgs e)
        {
            FontDialog fontDialog = new FontDialog();
            fontDialog.Font = GetDateFont();
            if (fontDialog.ShowDialog() != DialogResult.OK) return;
            Font font = fontDialog.Font;
            BtnDateFont.Font = new Font(font.Name, BtnDateFont.Font.Size, font.Style);
            BtnDateFont.Text = font.Name + "," + font.Size + "pt";
            SetDateFont(font);
            OnChangeParam();
        }

        /// <summary>
        /// Week font. The button keeps its own size while the model gets the chosen size through
        /// SetWeekFont.
        /// </summary>
        private void BtnWeekFont_Click(object sender, EventArgs e)
        {
            FontDialog fontDialog = new FontDialog();
            fontDialog.Font = GetWeekFont();
            if (fontDialog.ShowDialog() != DialogResult.OK) return;
            Font font = fontDialog.Font;
            BtnWeekFont.Font = new Font(font.Name, BtnWeekFont.Font.Size, font.Style);
            BtnWeekFont.Text = font.Name + "," + font.Size + "pt";
            SetWeekFont(font);
            OnChangeParam();
        }

        /// <summary>
        /// Caption text colour, shown on the narrow swatch beside FestenFontButton.
        /// </summary>
        private void btnFestenCol_Clicked(object sender, EventArgs e)
        {
            ColorDialog Dialog = new ColorDialog();
            Dialog.FullOpen = true;
            Dialog.Color = this.SimTimeInfo.FastenFontColor;
            if (Dialog.ShowDialog() != DialogResult.OK) return;
            this.SimTimeInfo.FastenFontColor = Dialog.Color;
            btnFestenCol.BackColor = this.SimTimeInfo.FastenFontColor;
            OnChangeParam();
        }

        /// <summary>
        /// Date text colour. Cancel returns before DateFontColor or the swatch change.
        /// </summary>
        private void btnDateCol_Click(object sender, EventArgs e)
        {
            ColorDialog Dialog = new ColorDialog();
            Dialog.FullOpen = true;
            Dialog.Color = this.SimTimeInfo.DateFontColor;
            if (Dialog.ShowDialog() != DialogResult.OK) return;
            this.SimTimeInfo.DateFontColor = Dialog.Color;
            btnDateCol.BackColor = this.SimTimeInfo.DateFontColor;
            OnChangeParam();
        }

        /// <summary>
        /// Week text colour, using the same dialog flow as the other swatches.
        /// </summary>
        private void btnWeekCol_Click(object sender, EventArgs e)
        {
            ColorDialog Dialog = new ColorDialog();
            Dialog.FullOpen = true;
            Dialog.Color = this.SimTimeInfo.WeekFontColor;
            if (Dialog.ShowDialog() != DialogResult.OK) return;
            this.SimTimeInfo.WeekFontColor = Dialog.Color;
            btnWeekCol.BackColor = this.SimTimeInfo.WeekFontColor;
            OnChangeParam();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when disposing is true, meaning a call to Dispose rather
            // than finalization. base.Dispose then releases the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.FestenFontButton = new System.Windows.Forms.Button();
            this.cbChineseDate = new System.Windows.Forms.CheckBox();
            this.cbSolarDay = new System.Windows.Forms.CheckBox();
            this.BtnHMarkcolor = new System.Windows.Forms.Button();
            this.tbFastenWord = new System.Windows.Forms.TextBox();
            this.TextLable = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbMStyle = new System.Windows.Forms.ComboBox();
            this.btnHFont = new System.Windows.Forms.Button();
            this.cmbHStyle = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.nudMY = new System.Windows.Forms.NumericUpDown();
            this.nudMX = new System.Windows.Forms.NumericUpDown();
            this.nudHY = new System.Windows.Forms.NumericUpDown();
            this.nudHX = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnMColor = new System.Windows.Forms.Button();
            this.cbWeek = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.BtnSecColor = new System.Windows.Forms.Button();
            this.BtnMinColor = new System.Windows.Forms.Button();
            this.BtnHourColor = new System.Windows.Forms.Button();
            this.BtnDateFont = new System.Windows.Forms.Button();
            this.BtnWeekFont = new System.Windows.Forms.Button();
            this.btnWeekCol = new System.Windows.Forms.Button();
            this.btnFestenCol = new System.Windows.Forms.Button();
            this.btnDateCol = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHX)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();

            this.FestenFontButton.Location = new System.Drawing.Point(264, 8);
            this.FestenFontButton.Name = "FestenFontButton";
            this.FestenFontButton.Size = new System.Drawing.Size(70, 23);
            this.FestenFontButton.TabIndex = 37;
            this.FestenFontButton.Text = "宋体，9pt";
            this.FestenFontButton.UseVisualStyleBackColor = true;
            this.FestenFontButton.Click += new System.EventHandler(this.FontButton_Click);

            this.cbChineseDate.AutoSize = true;
            this.cbChineseDate.Location = new System.Drawing.Point(216, 178);
            this.cbChineseDate.Name = "cbChineseDate";
            this.cbChineseDate.Size = new System.Drawing.Size(48, 16);
            this.cbChineseDate.TabIndex = 33;
            this.cbChineseDate.Text = "农历";
            this.cbChineseDate.UseVisualStyleBackColor = true;
            this.cbChineseDate.CheckedChanged += new System.EventHandler(this.cbChineseDate_CheckedChanged);
            // 
            // cbSolarDay
            // 
            this.cbSolarDay.AutoSize = true;
            this.cbSolarDay.Location = new System.Drawing.Point(216, 152);
            this.cbSolarDay.Name = "cbSolarDay";
            this.cbSolarDay.Size = new System.Drawing.Size(48, 16);
            this.cbSolarDay.TabIndex = 32;
            this.cbSolarDay.Text = "日期";
            this.cbSolarDay.UseVisualStyleBackColor = true;
            this.cbSolarDay.CheckedChanged += new System.EventHandler(this.cbSolarDay_CheckedChanged);
            // 
            // BtnHMarkcolor
            // 
            this.BtnHMarkcolor.BackColor = System.Drawing.Color.Silver;
            this.BtnHMarkcolor.Location = new System.Drawing.Point(48, 15);
            this.BtnHMarkcolor.Name = "BtnHMarkcolor";
            this.BtnHMarkcolor.Size = new System.Drawing.Size(59, 23);
            this.BtnHMarkcolor.TabIndex = 27;
            this.BtnHMarkcolor.UseVisualStyleBackColor = false;
            this.BtnHMarkcolor.Click += new System.EventHandler(this.BtnHMarkcolor_Click);
            // 
            // tbFastenWord
            // 
            this.tbFastenWord.Location = new System.Drawing.Point(69, 9);
            this.tbFastenWord.Name = "tbFastenWord";
            this.tbFastenWord.Size = new System.Drawing.Size(192, 21);
            this.tbFastenWord.TabIndex = 26;
            this.tbFastenWord.TextChanged += new System.EventHandler(this.tbFastenWord_TextChanged);
            // 
            // TextLable
            // 
            this.TextLable.AutoSize = true;
            this.TextLable.Location = new System.Drawing.Point(7, 13);
            this.TextLable.Name = "TextLable";
            this.TextLable.Size = new System.Drawing.Size(65, 12);
            this.TextLable.TabIndex = 25;
            this.TextLable.Text = "固定文字：";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.cmbMStyle);
            this.groupBox1.Controls.Add(this.btnHFont);
            this.groupBox1.Controls.Add(this.cmbHStyle);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.nudMY);
            this.groupBox1.Controls.Add(this.nudMX);
            this.groupBox1.Controls.Add(this.nudHY);
            this.groupBox1.Controls.Add(this.nudHX);
            this.groupBox1.Controls.Add(this.BtnHMarkcolor);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnMColor);
            this.groupBox1.Location = new System.Drawing.Point(9, 32);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(353, 100);
            this.groupBox1.TabIndex = 38;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "刻度属性";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 47);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 38;
            this.label7.Text = "时标字体：";
            // 
            // cmbMStyle
            // 
            this.cmbMStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMStyle.FormattingEnabled = true;
            this.cmbMStyle.Items.AddRange(new object[] {
            "圆形",
            "矩形"});
            this.cmbMStyle.Location = new System.Drawing.Point(266, 70);
            this.cmbMStyle.Name = "cmbMStyle";
            this.cmbMStyle.Size = new System.Drawing.Size(81, 20);
            this.cmbMStyle.TabIndex = 30;
            this.cmbMStyle.SelectedIndexChanged += new System.EventHandler(this.cmbMStyle_SelIndexChanged);
            // 
            // btnHFont
            // 
            this.btnHFont.Location = new System.Drawing.Point(70, 42);
            this.btnHFont.Name = "btnHFont";
            this.btnHFont.Size = new System.Drawing.Size(67, 23);
            this.btnHFont.TabIndex = 37;
            this.btnHFont.Text = "宋体，9pt";
            this.btnHFont.UseVisualStyleBackColor = true;
            this.btnHFont.Click += new System.EventHandler(this.btnHFont_Clicked);
            // 
            // cmbHStyle
            // 
            this.cmbHStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbHStyle.FormattingEnabled = true;
            this.cmbHStyle.Items.AddRange(new object[] {
            "圆形",
            "矩形",
            "数字"});
            this.cmbHStyle.Location = new System.Drawing.Point(266, 18);
            this.cmbHStyle.Name = "cmbHStyle";
            this.cmbHStyle.Size = new System.Drawing.Size(81, 20);
            this.cmbHStyle.TabIndex = 30;
            this.cmbHStyle.SelectedIndexChanged += new System.EventHandler(this.cmbHStyle_SelIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(189, 75);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(23, 12);
            this.label6.TabIndex = 29;
            this.label6.Text = "Y：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(113, 74);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(23, 12);
            this.label5.TabIndex = 29;
            this.label5.Text = "X：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(189, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(23, 12);
            this.label4.TabIndex = 29;
            this.label4.Text = "Y：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(113, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 12);
            this.label3.TabIndex = 29;
            this.label3.Text = "X：";
            // 
            // nudMY
            // 
            this.nudMY.Location = new System.Drawing.Point(212, 69);
            this.nudMY.Name = "nudMY";
            this.nudMY.Size = new System.Drawing.Size(48, 21);
            this.nudMY.TabIndex = 28;
            this.nudMY.ValueChanged += new System.EventHandler(this.nudMY_ValueChanged);
            // 
            // nudMX
            // 
            this.nudMX.Location = new System.Drawing.Point(136, 69);
            this.nudMX.Name = "nudMX";
            this.nudMX.Size = new System.Drawing.Size(48, 21);
            this.nudMX.TabIndex = 28;
            this.nudMX.ValueChanged += new System.EventHandler(this.nudMX_ValueChanged);
            // 
            // nudHY
            // 
            this.nudHY.Location = new System.Drawing.Point(212, 18);
            this.nudHY.Name = "nudHY";
            this.nudHY.Size = new System.Drawing.Size(48, 21);
            this.nudHY.TabIndex = 28;
            this.nudHY.ValueChanged += new System.EventHandler(this.nudHY_ValueChanged);
            // 
            // nudHX
            // 
            this.nudHX.Location = new System.Drawing.Point(136, 18);
            this.nudHX.Name = "nudHX";
            this.nudHX.Size = new System.Drawing.Size(48, 21);
            this.nudHX.TabIndex = 28;
            this.nudHX.ValueChanged += new System.EventHandler(this.nudHX_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "分标：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "时标：";
            // 
            // btnMColor
            // 
            this.btnMColor.BackColor = System.Drawing.Color.Silver;
            this.btnMColor.Location = new System.Drawing.Point(48, 69);
            this.btnMColor.Name = "btnMColor";
            this.btnMColor.Size = new System.Drawing.Size(59, 23);
            this.btnMColor.TabIndex = 27;
            this.btnMColor.UseVisualStyleBackColor = false;
            this.btnMColor.Click += new System.EventHandler(this.btnMColor_Click);
            // 
            // cbWeek
            // 
            this.cbWeek.AutoSize = true;
            this.cbWeek.Location = new System.Drawing.Point(216, 205);
            this.cbWeek.Name = "cbWeek";
            this.cbWeek.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cbWeek.Size = new System.Drawing.Size(48, 16);
            this.cbWeek.TabIndex = 30;
            this.cbWeek.Text = "星期";
            this.cbWeek.UseVisualStyleBackColor = true;
            this.cbWeek.CheckedChanged += new System.EventHandler(this.cbWeek_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.BtnSecColor);
            this.groupBox2.Controls.Add(this.BtnMinColor);
            this.groupBox2.Controls.Add(this.BtnHourColor);
            this.groupBox2.Location = new System.Drawing.Point(9, 135);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(200, 98);
            this.groupBox2.TabIndex = 39;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "指针属性";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(9, 75);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(41, 12);
            this.label10.TabIndex = 0;
            this.label10.Text = "秒针：";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(9, 45);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 0;
            this.label9.Text = "分针：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(9, 19);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "时针：";
            // 
            // BtnSecColor
            // 
            this.BtnSecColor.BackColor = System.Drawing.Color.Silver;
            this.BtnSecColor.Location = new System.Drawing.Point(60, 67);
            this.BtnSecColor.Name = "BtnSecColor";
            this.BtnSecColor.Size = new System.Drawing.Size(124, 23);
            this.BtnSecColor.TabIndex = 27;
            this.BtnSecColor.UseVisualStyleBackColor = false;
            this.BtnSecColor.Click += new System.EventHandler(this.BtnSecColor_Click);
            // 
            // BtnMinColor
            // 
            this.BtnMinColor.BackColor = System.Drawing.Color.Silver;
            this.BtnMinColor.Location = new System.Drawing.Point(60, 40);
            this.BtnMinColor.Name = "BtnMinColor";
            this.BtnMinColor.Size = new System.Drawing.Size(124, 23);
            this.BtnMinColor.TabIndex = 27;
            this.BtnMinColor.UseVisualStyleBackColor = false;
            this.BtnMinColor.Click += new System.EventHandler(this.BtnMinColor_Click);
            // 
            // BtnHourColor
            // 
            this.BtnHourColor.BackColor = System.Drawing.Color.Silver;
            this.BtnHourColor.Location = new System.Drawing.Point(60, 14);
            this.BtnHourColor.Name = "BtnHourColor";
            this.BtnHourColor.Size = new System.Drawing.Size(124, 23);
            this.BtnHourColor.TabIndex = 27;
            this.BtnHourColor.UseVisualStyleBackColor = false;
            this.BtnHourColor.Click += new System.EventHandler(this.BtnHourColor_Click);
            // 
            // BtnDateFont
            // 
            this.BtnDateFont.Location = new System.Drawing.Point(264, 148);
            this.BtnDateFont.Name = "BtnDateFont";
            this.BtnDateFont.Size = new System.Drawing.Size(70, 23);
            this.BtnDateFont.TabIndex = 37;
            this.BtnDateFont.Text = "宋体，9pt";
            this.BtnDateFont.UseVisualStyleBackColor = true;
            this.BtnDateFont.Click += new System.EventHandler(this.BtnDateFont_Click);
            // 
            // BtnWeekFont
            // 
            this.BtnWeekFont.Location = new System.Drawing.Point(264, 201);
            this.BtnWeekFont.Name = "BtnWeekFont";
            this.BtnWeekFont.Size = new System.Drawing.Size(70, 23);
            this.BtnWeekFont.TabIndex = 37;
            this.BtnWeekFont.Text = "宋体，9pt";
            this.BtnWeekFont.UseVisualStyleBackColor = true;
            this.BtnWeekFont.Click += new System.EventHandler(this.BtnWeekFont_Click);
            // 
            // btnWeekCol
            // 
            this.btnWeekCol.BackColor = System.Drawing.Color.Silver;
            this.btnWeekCol.Location = new System.Drawing.Point(333, 201);
            this.btnWeekCol.Name = "btnWeekCol";
            this.btnWeekCol.Size = new System.Drawing.Size(29, 23);
            this.btnWeekCol.TabIndex = 27;
            this.btnWeekCol.UseVisualStyleBackColor = false;
            this.btnWeekCol.Click += new System.EventHandler(this.btnWeekCol_Click);
            // 
            // btnFestenCol
            // 
            this.btnFestenCol.BackColor = System.Drawing.Color.Silver;
            this.btnFestenCol.Location = new System.Drawing.Point(333, 8);
            this.btnFestenCol.Name = "btnFestenCol";
            this.btnFestenCol.Size = new System.Drawing.Size(29, 23);
            this.btnFestenCol.TabIndex = 27;
            this.btnFestenCol.UseVisualStyleBackColor = false;
            this.btnFestenCol.Click += new System.EventHandler(this.btnFestenCol_Clicked);
            // 
            // btnDateCol
            // 
            this.btnDateCol.BackColor = System.Drawing.Color.Silver;
            this.btnDateCol.Location = new System.Drawing.Point(333, 148);
            this.btnDateCol.Name = "btnDateCol";
            this.btnDateCol.Size = new System.Drawing.Size(29, 23);
            this.btnDateCol.TabIndex = 27;
            this.btnDateCol.UseVisualStyleBackColor = false;
            this.btnDateCol.Click += new System.EventHandler(this.btnDateCol_Click);
            // 
            // SimTimeParamPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.BtnWeekFont);
            this.Controls.Add(this.BtnDateFont);
            this.Controls.Add(this.FestenFontButton);
            this.Controls.Add(this.cbChineseDate);
            this.Controls.Add(this.cbSolarDay);
            this.Controls.Add(this.cbWeek);
            this.Controls.Add(this.tbFastenWord);
            this.Controls.Add(this.TextLable);
            this.Controls.Add(this.btnWeekCol);
            this.Controls.Add(this.btnFestenCol);
            this.Controls.Add(this.btnDateCol);
            this.Name = "SimTimeParamPanel";
            this.Size = new System.Drawing.Size(398, 255);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudMY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHX)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
