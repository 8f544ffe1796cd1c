/*
 * Dialog that edits the settings of a timing display window. AttachToWindow accepts only a window
 * whose renderer is a TimingRenderer; it takes that renderer's current TimingInfo and copies the
 * info into the controls. Each handler writes its value directly into the TimingInfo and calls
 * OnChangeWindowInfo, which asks the renderer for SimplePreview. The font is not stored as a Font
 * object: the info keeps a name, a size and four style flags, and GetFontFromInfo and
 * SetFontToInfo convert in both directions. While UpdateControls runs, the updatingControls flag
 * suppresses previews.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design.Serialization;

namespace Renriria.LedStudio
{
	/// <summary>
	/// Property editor for a timing display window.
	/// </summary>
	public class TimingEditor : System.Windows.Forms.Form, ISimplePropertyEditor
	{
		#region controls

		private System.Windows.Forms.DateTimePicker ArrivalTimePicker;
		private System.Windows.Forms.Label ArrivalDateLable;
		private System.Windows.Forms.TextBox tbText;
		private System.Windows.Forms.Label labelText;
        private CheckBox cbTransparent;
        private Button btnFont;
        private Button btnFontColor;
        private Label labelFont;
        private Button btnBackColor;
        private Label labelFontColor;
        private Label labelBackColor;
        private CheckBox cbMultiLine;

        #endregion controls

        private System.ComponentModel.IContainer components = null;
        //////////////////////////////////////////////////////////////////////////
        // win fns
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #region Windows Form Designer generated code
        /// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ArrivalTimePicker = new System.Windows.Forms.DateTimePicker();
			this.ArrivalDateLable = new System.Windows.Forms.Label();
			this.tbText = new System.Windows.Forms.TextBox();
			this.labelText = new System.Windows.Forms.Label();
			this.cbTransparent = new System.Windows.Forms.CheckBox();
			this.btnFont = new System.Windows.Forms.Button();
			this.btnFontColor = new System.Windows.Forms.Button();
			this.labelFont = new System.Windows.Forms.Label();
			this.btnBackColor = new System.Windows.Forms.Button();
			this.labelFontColor = new System.Windows.Forms.Label();
			this.labelBackColor = new System.Windows.Forms.Label();
			this.cbMultiLine = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// ArrivalTimePicker
			// 
			this.ArrivalTimePicker.CustomFormat = "yyyy-MM-dd HH:mm:ss";
			this.ArrivalTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.ArrivalTimePicker.Location = new System.Drawing.Point(49, 45);
			this.ArrivalTimePicker.Name = "ArrivalTimePicker";
			this.ArrivalTimePicker.Size = new System.Drawing.Size(195, 21);
			this.ArrivalTimePicker.TabIndex = 27;
			this.ArrivalTimePicker.ValueChanged += new System.EventHandler(this.ArrivalTimePicker_ValueChanged);
			// 
			// ArrivalDateLable
			// 
			this.ArrivalDateLable.AutoSize = true;
			this.ArrivalDateLable.Location = new System.Drawing.Point(12, 51);
			this.ArrivalDateLable.Name = "ArrivalDateLable";
			this.ArrivalDateLable.Size = new System.Drawing.Size(41, 12);
			this.ArrivalDateLable.TabIndex = 26;
			this.ArrivalDateLable.Text = "时间：";
			// 
			// tbText
			// 
			this.tbText.Location = new System.Drawing.Point(49, 15);
			this.tbText.Name = "tbText";
			this.tbText.Size = new System.Drawing.Size(195, 21);
			this.tbText.TabIndex = 24;
			this.tbText.TextChanged += new System.EventHandler(this.tbText_TextChanged);
			// 
			// labelText
			// 
			this.labelText.AutoSize = true;
			this.labelText.Location = new System.Drawing.Point(12, 18);
			this.labelText.Name = "labelText";
			this.labelText.Size = new System.Drawing.Size(41, 12);
			this.labelText.TabIndex = 23;
			this.labelText.Text = "文字：";
			// 
			// cbTransparent
			// 
			this.cbTransparent.Location = new System.Drawing.Point(107, 83);
			this.cbTransparent.Name = "cbTransparent";
			this.cbTransparent.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbTransparent.Size = new System.Drawing.Size(61, 16);
			this.cbTransparent.TabIndex = 34;
			this.cbTransparent.Text = "：透明";
			this.cbTransparent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cbTransparent.UseVisualStyleBackColor = true;
			this.cbTransparent.CheckedChanged += new System.EventHandler(this.cbTransparent_CheckedChanged);
			// 
			// btnFont
			// 
			this.btnFont.Location = new System.Drawing.Point(153, 111);
			this.btnFont.Name = "btnFont";
			this.btnFont.Size = new System.Drawing.Size(91, 25);
			this.btnFont.TabIndex = 32;
			this.btnFont.Text = "宋体";
			this.btnFont.UseVisualStyleBackColor = false;
			this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
			// 
			// btnFontColor
			// 
			this.btnFontColor.BackColor = System.Drawing.SystemColors.ControlDark;
			this.btnFontColor.Location = new System.Drawing.Point(49, 111);
			this.btnFontColor.Name = "btnFontColor";
			this.btnFontColor.Size = new System.Drawing.Size(52, 25);
			this.btnFontColor.TabIndex = 31;
			this.btnFontColor.UseVisualStyleBackColor = false;
			this.btnFontColor.Click += new System.EventHandler(this.btnFontColor_Click);
			// 
			// labelFont
			// 
			this.labelFont.AutoSize = true;
			this.labelFont.Location = new System.Drawing.Point(108, 117);
			this.labelFont.Name = "labelFont";
			this.labelFont.Size = new System.Drawing.Size(41, 12);
			this.labelFont.TabIndex = 30;
			this.labelFont.Text = "字体：";
			// 
			// btnBackColor
			// 
			this.btnBackColor.BackColor = System.Drawing.SystemColors.ControlDark;
			this.btnBackColor.Location = new System.Drawing.Point(49, 78);
			this.btnBackColor.Name = "btnBackColor";
			this.btnBackColor.Size = new System.Drawing.Size(52, 25);
			this.btnBackColor.TabIndex = 33;
			this.btnBackColor.UseVisualStyleBackColor = false;
			this.btnBackColor.Click += new System.EventHandler(this.btnBackColor_Click);
			// 
			// labelFontColor
			// 
			this.labelFontColor.AutoSize = true;
			this.labelFontColor.Location = new System.Drawing.Point(12, 117);
			this.labelFontColor.Name = "labelFontColor";
			this.labelFontColor.Size = new System.Drawing.Size(41, 12);
			this.labelFontColor.TabIndex = 29;
			this.labelFontColor.Text = "文字：";
			// 
			// labelBackColor
			// 
			this.labelBackColor.AutoSize = true;
			this.labelBackColor.Location = new System.Drawing.Point(12, 84);
			this.labelBackColor.Name = "labelBackColor";
			this.labelBackColor.Size = new System.Drawing.Size(41, 12);
			this.labelBackColor.TabIndex = 28;
			this.labelBackColor.Text = "背景：";
			// 
			// cbMultiLine
			// 
			this.cbMultiLine.Location = new System.Drawing.Point(183, 83);
			this.cbMultiLine.Name = "cbMultiLine";
			this.cbMultiLine.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbMultiLine.Size = new System.Drawing.Size(61, 16);
			this.cbMultiLine.TabIndex = 35;
			this.cbMultiLine.Text = "：多行";
			this.cbMultiLine.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cbMultiLine.UseVisualStyleBackColor = true;
			this.cbMultiLine.CheckedChanged += new System.EventHandler(this.cbMultiLine_CheckedChanged);
			// 
			// TimingEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(257, 150);
			this.Controls.Add(this.cbMultiLine);
			this.Controls.Add(this.cbTransparent);
			this.Controls.Add(this.btnFont);
			this.Controls.Add(this.btnFontColor);
			this.Controls.Add(this.labelFont);
			this.Controls.Add(this.btnBackColor);
			this.Controls.Add(this.labelFontColor);
			this.Controls.Add(this.labelBackColor);
			this.Controls.Add(this.ArrivalTimePicker);
			this.Controls.Add(this.ArrivalDateLable);
			this.Controls.Add(this.tbText);
			this.Controls.Add(this.labelText);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "TimingEditor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "属性";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion //Initializ

        #region Initialization
        public TimingEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
        #endregion

        #region ISimplePropertyEditor
        /// <summary>
        /// A null window, or one with another renderer type, is ignored and leaves the previous
        /// attachment in place. timingInfo comes from an "as" cast, so it is null when CurrentInfo
        /// is not a TimingInfo.
        /// </summary>
        public void AttachToWindow( SimpleDisplayWindow window )
		{
			if ( (null == window) || !(window.Renderer is TimingRenderer) )
			{
				return;
			}

			displayWindow = window;
			renderer = (window.Renderer as TimingRenderer);
			timingInfo = (renderer.CurrentInfo as TimingInfo);
			UpdateControls( );
		}
		/// <summary>
		/// Explicit interface implementations forward to the Form's own TopMost and ShowDialog, so
		/// callers holding only the interface can control the dialog.
		/// </summary>
		bool ISimplePropertyEditor.TopMost
		{
			get
			{
				return TopMost;
			}
			set
			{
				TopMost = value;
			}
		}
		DialogResult ISimplePropertyEditor.ShowDialog()
		{
			return ShowDialog();
		}
        #endregion
        #region Data & Functions
        SimpleDisplayWindow displayWindow = null;
		TimingRenderer renderer = null;
		TimingInfo timingInfo = null;
		/// <summary>
		/// Set only inside UpdateControls, so assignments made in code there do not trigger
		/// previews.
		/// </summary>
		bool updatingControls = false;
        #endregion

        #region private Utilities
        /// <summary>
        /// Without an attached renderer, edits change only timingInfo and nothing is redrawn.
        /// </summary>
        private void OnChangeWindowInfo()
		{
			if ( null == renderer )
			{
				return;
			}
			if ( updatingControls )
			{
				return;
			}
			renderer.SimplePreview( );
		}
		private void UpdateControls()
        {
            // The font is built before the flag is raised because it reads timingInfo and touches
            // no control.
            Font font = GetFontFromInfo();
			updatingControls = true;
			tbText.Text = timingInfo.Text;
            btnBackColor.BackColor = timingInfo.BackColor;
            btnFontColor.BackColor = timingInfo.FontColor;
            // The button keeps its own point size and shows the chosen face and style, with the
            // real size in its text, for example "Arial,24pt".
            btnFont.Font = new Font(font.Name, btnFont.Font.Size, font.Style);
            btnFont.Text = font.Name + "," + font.Size + "pt";
            cbTransparent.Checked = timingInfo.Transparent;
            cbMultiLine.Checked =  timingInfo.MultiLine;
            // DateTimePicker throws if the value lies outside its MinDate to MaxDate range.
            ArrivalTimePicker.Value = timingInfo.TimingTime;
            updatingControls = false;
		}
        /// <summary>
        /// Combines the four boolean flags with bitwise OR. For example, Bold and Underline set
        /// yields Bold | Underline, and no flags yields Regular.
        /// </summary>
        Font GetFontFromInfo()
        {
            FontStyle style = FontStyle.Regular;
            if (timingInfo.Bold)
            {
                style |= FontStyle.Bold;
            }
            if (timingInfo.Italic)
            {
                style |= FontStyle.Italic;
            }
            if (timingInfo.Underline)
            {
                style |= FontStyle.Underline;
            }
            if (timingInfo.Strikeout)
            {
                style |= FontStyle.Strikeout;
            }
            Font font = new Font(timingInfo.FontName, timingInfo.FontSize, style);
            return font;
        }
        /// <summary>
        /// Inverse of GetFontFromInfo. Only name, size and the four style flags are kept, so other
        /// Font settings such as character set are not stored.
        /// </summary>
        void SetFontToInfo( Font font )
        {
            timingInfo.FontName = font.Name;
            timingInfo.FontSize = font.Size;
            timingInfo.Bold = font.Bold;
            timingInfo.Italic = font.Italic;
            timingInfo.Underline = font.Underline;
            timingInfo.Strikeout = font.Strikeout;
        }
        #endregion //private Utilities
        #region Events

        private void ArrivalTimePicker_ValueChanged(object sender, System.EventArgs e)
        {
            if (updatingControls) { return; }
            // Skips the write and the preview when the value is unchanged, so re-selecting the
            // same time causes no redraw.
            if (ArrivalTimePicker.Value != timingInfo.TimingTime)
            {
                timingInfo.TimingTime = ArrivalTimePicker.Value;
                OnChangeWindowInfo();
            }
        }
        private void btnBackColor_Click(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();
            cd.FullOpen = true;
            cd.Color = timingInfo.BackColor;
            // Cancelling leaves the info, the button and the preview unchanged.
            if (cd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            timingInfo.BackColor = cd.Color;
            btnBackColor.BackColor = timingInfo.BackColor;
            OnChangeWindowInfo();
        }

        private void btnFontColor_Click(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();
            cd.FullOpen = true;
            cd.Color = timingInfo.FontColor;
            if (cd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            timingInfo.FontColor = cd.Color;
            btnFontColor.BackColor = timingInfo.FontColor;
            OnChangeWindowInfo();
        }

        private void cbTransparent_CheckedChanged(object sender, EventArgs e)
        {
            // Unlike the picker handler, this one writes even while updatingControls is set; it
            // writes back the value UpdateControls just assigned, and OnChangeWindowInfo
            // suppresses the preview.
            timingInfo.Transparent = cbTransparent.Checked;
            OnChangeWindowInfo();
        }

        private void btnFont_Click(object sender, EventArgs e)
        {
            FontDialog fd = new FontDialog();
            // The dialog starts from a font rebuilt out of the stored fields, not from the
            // button's font, so it shows the real size.
            fd.Font= GetFontFromInfo();
            if( fd.ShowDialog() != DialogResult.OK )
            {
                return;
            }
            Font font = fd.Font;
            btnFont.Font = new Font(font.Name, btnFont.Font.Size, font.Style);
            btnFont.Text = font.Name + "," + font.Size + "pt";
            SetFontToInfo(font);
            OnChangeWindowInfo();
        }

        private void tbText_TextChanged(object sender, EventArgs e)
        {
            // Fires on every keystroke, so each character typed triggers its own preview.
            timingInfo.Text = tbText.Text;
            OnChangeWindowInfo();
        }
        private void cbMultiLine_CheckedChanged(object sender, EventArgs e)
        {
            timingInfo.MultiLine = cbMultiLine.Checked;
            OnChangeWindowInfo( );
        }

        #endregion
    }
}
