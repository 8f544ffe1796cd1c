/*
 * Edits one text media item in place: Initialize stores the item, UpdateControls copies its values
 * into the controls, and each control handler writes its new value straight back into the same
 * item. After a change, the panel raises ParamChanged so the owner can react. For some edits it
 * also sends a "Preview" renderer command carrying the item. The updatingControls flag stops
 * ParamChanged from firing while UpdateControls fills the controls, but it does not stop previews.
 * Initialize must run before the controls are used, because every handler reads or writes txtItem.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public class TXTParamPanel : UserControl,ITXTParamPanel
    {
        public event Action ParamChanged;

        /// <summary>
        /// The item being edited. Handlers change its fields directly, so the caller sees every
        /// edit at once, with no commit step.
        /// </summary>
        private MediaInfo.TXTItem txtItem;
        /// <summary>
        /// True only inside UpdateControls. ValueChanged and SelectedIndexChanged still fire from
        /// assignments made in code, and this flag makes OnChangeParam ignore them.
        /// </summary>
        private bool updatingControls;
        /// <summary>
        /// Backing delegate for RendererCommand. The public event's add and remove accessors
        /// forward to it, and OnRendererCommand invokes it.
        /// </summary>
        private event Action<MediaRenderer.Command> cc;

        private System.ComponentModel.IContainer components = null;
        private NumericUpDown numStayTime;
        private NumericUpDown numEnterTime;
        private Label label3;
        private ComboBox cboEnterEffect;
        private Label label2;
        private Label lblUnit2;
        private Label lblEnterTime;
        private Label lblEnterEffect;
        private Button btnPreview;
        private NumericUpDown numLineSpace;
        private Label label1;
        private Button btnFont;
        private Button btnFontColor;
        private Label labelFont;
        private Label labelFontColor;

        public event Action<MediaRenderer.Command> RendererCommand
        {
            add { cc += value; }
            remove { cc -= value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.numStayTime = new System.Windows.Forms.NumericUpDown();
            this.numEnterTime = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.cboEnterEffect = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblUnit2 = new System.Windows.Forms.Label();
            this.lblEnterTime = new System.Windows.Forms.Label();
            this.lblEnterEffect = new System.Windows.Forms.Label();
            this.btnPreview = new System.Windows.Forms.Button();
            this.numLineSpace = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.btnFont = new System.Windows.Forms.Button();
            this.btnFontColor = new System.Windows.Forms.Button();
            this.labelFont = new System.Windows.Forms.Label();
            this.labelFontColor = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numStayTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEnterTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLineSpace)).BeginInit();
            this.SuspendLayout();
            // 
            // numStayTime
            // 
            this.numStayTime.DecimalPlaces = 1;
            this.numStayTime.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numStayTime.Location = new System.Drawing.Point(255, 41);
            this.numStayTime.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numStayTime.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numStayTime.Name = "numStayTime";
            this.numStayTime.Size = new System.Drawing.Size(85, 21);
            this.numStayTime.TabIndex = 13;
            this.numStayTime.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numStayTime.ValueChanged += new System.EventHandler(this.numStayTime_ValueChanged);
            // 
            // numEnterTime
            // 
            this.numEnterTime.DecimalPlaces = 1;
            this.numEnterTime.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numEnterTime.Location = new System.Drawing.Point(77, 41);
            this.numEnterTime.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.numEnterTime.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numEnterTime.Name = "numEnterTime";
            this.numEnterTime.Size = new System.Drawing.Size(85, 21);
            this.numEnterTime.TabIndex = 14;
            this.numEnterTime.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numEnterTime.ValueChanged += new System.EventHandler(this.numEnterTime_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(168, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "秒";
            // 
            // cboEnterEffect
            // 
            this.cboEnterEffect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEnterEffect.FormattingEnabled = true;
            this.cboEnterEffect.Location = new System.Drawing.Point(77, 13);
            this.cboEnterEffect.Name = "cboEnterEffect";
            this.cboEnterEffect.Size = new System.Drawing.Size(139, 20);
            this.cboEnterEffect.TabIndex = 12;
            this.cboEnterEffect.SelectedIndexChanged += new System.EventHandler(this.cboEnterEffect_SelIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "特技时间：";
            // 
            // lblUnit2
            // 
            this.lblUnit2.AutoSize = true;
            this.lblUnit2.Location = new System.Drawing.Point(346, 45);
            this.lblUnit2.Name = "lblUnit2";
            this.lblUnit2.Size = new System.Drawing.Size(17, 12);
            this.lblUnit2.TabIndex = 7;
            this.lblUnit2.Text = "秒";
            // 
            // lblEnterTime
            // 
            this.lblEnterTime.AutoSize = true;
            this.lblEnterTime.Location = new System.Drawing.Point(192, 45);
            this.lblEnterTime.Name = "lblEnterTime";
            this.lblEnterTime.Size = new System.Drawing.Size(65, 12);
            this.lblEnterTime.TabIndex = 11;
            this.lblEnterTime.Text = "停留时间：";
            // 
            // lblEnterEffect
            // 
            this.lblEnterEffect.AutoSize = true;
            this.lblEnterEffect.Location = new System.Drawing.Point(16, 16);
            this.lblEnterEffect.Name = "lblEnterEffect";
            this.lblEnterEffect.Size = new System.Drawing.Size(41, 12);
            this.lblEnterEffect.TabIndex = 10;
            this.lblEnterEffect.Text = "特技：";
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(255, 11);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(85, 23);
            this.btnPreview.TabIndex = 16;
            this.btnPreview.Text = "预览";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // numLineSpace
            // 
            this.numLineSpace.Location = new System.Drawing.Point(77, 68);
            this.numLineSpace.Name = "numLineSpace";
            this.numLineSpace.Size = new System.Drawing.Size(85, 21);
            this.numLineSpace.TabIndex = 17;
            this.numLineSpace.ValueChanged += new System.EventHandler(this.numLineSpace_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 18;
            this.label1.Text = "行距：";
            // 
            // btnFont
            // 
            this.btnFont.Location = new System.Drawing.Point(254, 93);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(111, 25);
            this.btnFont.TabIndex = 21;
            this.btnFont.Text = "宋体";
            this.btnFont.UseVisualStyleBackColor = false;
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // btnFontColor
            // 
            this.btnFontColor.BackColor = System.Drawing.SystemColors.ControlDark;
            this.btnFontColor.Location = new System.Drawing.Point(75, 93);
            this.btnFontColor.Name = "btnFontColor";
            this.btnFontColor.Size = new System.Drawing.Size(111, 25);
            this.btnFontColor.TabIndex = 22;
            this.btnFontColor.UseVisualStyleBackColor = false;
            this.btnFontColor.Click += new System.EventHandler(this.btnFontColor_Clicked);
            // 
            // labelFont
            // 
            this.labelFont.AutoSize = true;
            this.labelFont.Location = new System.Drawing.Point(204, 99);
            this.labelFont.Name = "labelFont";
            this.labelFont.Size = new System.Drawing.Size(41, 12);
            this.labelFont.TabIndex = 19;
            this.labelFont.Text = "字体：";
            // 
            // labelFontColor
            // 
            this.labelFontColor.AutoSize = true;
            this.labelFontColor.Location = new System.Drawing.Point(14, 99);
            this.labelFontColor.Name = "labelFontColor";
            this.labelFontColor.Size = new System.Drawing.Size(41, 12);
            this.labelFontColor.TabIndex = 20;
            this.labelFontColor.Text = "文字：";
            // 
            // TXTParamPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnFont);
            this.Controls.Add(this.btnFontColor);
            this.Controls.Add(this.labelFont);
            this.Controls.Add(this.labelFontColor);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numLineSpace);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.numStayTime);
            this.Controls.Add(this.numEnterTime);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboEnterEffect);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblUnit2);
            this.Controls.Add(this.lblEnterTime);
            this.Controls.Add(this.lblEnterEffect);
            this.Name = "TXTParamPanel";
            this.Size = new System.Drawing.Size(379, 128);
            ((System.ComponentModel.ISupportInitialize)(this.numStayTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEnterTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLineSpace)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// The two fixed entries go in first, so index 0 is always present as the fallback that
        /// UpdateEnterEffect selects when the item's effect name is not in the list.
        /// </summary>
        public TXTParamPanel()
        {
            InitializeComponent();
            cboEnterEffect.Items.Add("无");
            cboEnterEffect.Items.Add("随机");
            foreach (string sEffect in WindowEffectManager.GetEffectNames())
            {
                cboEnterEffect.Items.Add(sEffect);
            }
        }

        public void Initialize(MediaInfo.TXTItem item)
        {
            txtItem = item;
            Tag = item;
            UpdateControls();
        }

        /// <summary>
        /// Filling the controls triggers their handlers, which write the same values back into
        /// txtItem. The flag only suppresses ParamChanged.
        /// </summary>
        private void UpdateControls()
        {
            updatingControls = true;
            Font font = txtItem.font;
            // NumericUpDown throws ArgumentOutOfRangeException for values outside its range, here
            // 0.1 to 10 as set in InitializeComponent. The same applies to the next assignment.
            numStayTime.Value = (decimal)txtItem.StayTime;
            numEnterTime.Value = (decimal)txtItem.EnterTime;
            UpdateEnterEffect();
            numLineSpace.Value = txtItem.LineSpacing;
            btnFontColor.BackColor = txtItem.FontColor;
            // The button keeps its own point size and takes only the face name and style, so a
            // 48pt font still fits on the button; the real size appears in the text, for example
            // "Arial,48pt".
            btnFont.Font = new Font(font.Name, btnFont.Font.Size, font.Style);
            btnFont.Text = font.Name + "," + font.Size + "pt";
            updatingControls = false;
        }
        private void UpdateEnterEffect()
        {
            // When no entry matches, FindStringExact returns -1. The code then falls back to index
            // 0, and the selection handler writes that entry's text back into EnterEffect.
            int sel = cboEnterEffect.FindStringExact(txtItem.EnterEffect);
            if (sel < 0)
            {
                sel = 0;
            }
            cboEnterEffect.SelectedIndex = sel;
        }

        void OnRendererCommand(MediaRenderer.Command command)
        {
            if( null != cc)
            {
                cc(command);
            }
        }
        private void OnChangeParam()
        {
            // Changes made by UpdateControls are not reported as user edits.
            if (updatingControls) { return; }
            if ( null != ParamChanged )
            {
                ParamChanged();
            }
        }
        private void Preview()
        {
            // The command carries the live item, not a copy, so the preview shows its current
            // field values.
            OnRendererCommand(new MediaRenderer.Command(){Name = "Preview",Param = txtItem});
        }

        private void cboEnterEffect_SelIndexChanged(object sender, EventArgs e)
        {
            txtItem.EnterEffect = cboEnterEffect.Text;
            OnChangeParam();
            // Preview is not guarded by updatingControls, so a selection change made during
            // Initialize also sends a preview command.
            Preview();
        }

        private void numEnterTime_ValueChanged(object sender, EventArgs e)
        {
            txtItem.EnterTime = (float)numEnterTime.Value;
            OnChangeParam();
        }

        private void numStayTime_ValueChanged(object sender, EventArgs e)
        {
            txtItem.StayTime = (float)numStayTime.Value;
            OnChangeParam();
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            Preview();
        }

        private void numLineSpace_ValueChanged(object sender, EventArgs e)
        {
            // numLineSpace has no decimal places, so the cast loses nothing. Its range is the
            // NumericUpDown default of 0 to 100.
            txtItem.LineSpacing = (int)numLineSpace.Value;
            OnChangeParam();
            Preview();
        }

        private void btnFontColor_Clicked(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();
            cd.FullOpen = true;
            cd.Color = txtItem.FontColor;
            // Cancelling leaves both the item and the button unchanged.
            if (cd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            txtItem.FontColor = cd.Color;
            btnFontColor.BackColor = txtItem.FontColor;
            OnChangeParam();
        }

        private void btnFont_Click(object sender, EventArgs e)
        {
            FontDialog fd = new FontDialog();
            fd.Font = txtItem.font;
            if (fd.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            Font font = fd.Font;
            // Same display rule as UpdateControls; txtItem.font receives the full font the dialog
            // returned.
            btnFont.Font = new Font(font.Name, btnFont.Font.Size, font.Style);
            btnFont.Text = font.Name + "," + font.Size + "pt";
            txtItem.font = font;
            OnChangeParam();
        }
    }


}
