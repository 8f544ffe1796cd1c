namespace Renriria.LedStudio
{
    partial class StaticTextPanel
    {
        private System.ComponentModel.IContainer components = null;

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
            this.divider1 = new System.Windows.Forms.Panel();
            this.labelText = new System.Windows.Forms.Label();
            this.tbText = new System.Windows.Forms.TextBox();
            this.backColorLabel = new System.Windows.Forms.Label();
            this.btnBackColor = new System.Windows.Forms.Button();
            this.labelFontColor = new System.Windows.Forms.Label();
            this.btnFontColor = new System.Windows.Forms.Button();
            this.cbTransparent = new System.Windows.Forms.CheckBox();
            this.labelFont = new System.Windows.Forms.Label();
            this.btnFont = new System.Windows.Forms.Button();
            this.RowSpacingLabel = new System.Windows.Forms.Label();
            this.KerningLabel = new System.Windows.Forms.Label();
            this.AlginLabel = new System.Windows.Forms.Label();
            this.RowSpacingBox = new System.Windows.Forms.NumericUpDown();
            this.KerningBox = new System.Windows.Forms.NumericUpDown();
            this.AlignmentBox = new System.Windows.Forms.ComboBox();
            this.commonPanel = new CommonPropertyPanel();
            ((System.ComponentModel.ISupportInitialize)(this.RowSpacingBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.KerningBox)).BeginInit();
            this.SuspendLayout();
            // 
            // divider1
            // 
            this.divider1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.divider1.Location = new System.Drawing.Point(14, 95);
            this.divider1.Name = "divider1";
            this.divider1.Size = new System.Drawing.Size(400, 1);
            this.divider1.TabIndex = 1;
            // 
            // labelText
            // 
            this.labelText.AutoSize = true;
            this.labelText.Location = new System.Drawing.Point(23, 114);
            this.labelText.Name = "labelText";
            this.labelText.Size = new System.Drawing.Size(41, 12);
            this.labelText.TabIndex = 2;
            this.labelText.Text = "文本：";
            // 
            // tbText
            // 
            this.tbText.Location = new System.Drawing.Point(73, 114);
            this.tbText.Multiline = true;
            this.tbText.Name = "tbText";
            this.tbText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbText.Size = new System.Drawing.Size(293, 113);
            this.tbText.TabIndex = 3;
            this.tbText.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // backColorLabel
            // 
            this.backColorLabel.AutoSize = true;
            this.backColorLabel.Location = new System.Drawing.Point(21, 273);
            this.backColorLabel.Name = "backColorLabel";
            this.backColorLabel.Size = new System.Drawing.Size(41, 12);
            this.backColorLabel.TabIndex = 2;
            this.backColorLabel.Text = "背景：";
            // 
            // btnBackColor
            // 
            this.btnBackColor.BackColor = System.Drawing.SystemColors.ControlDark;
            this.btnBackColor.Location = new System.Drawing.Point(73, 267);
            this.btnBackColor.Name = "btnBackColor";
            this.btnBackColor.Size = new System.Drawing.Size(111, 25);
            this.btnBackColor.TabIndex = 4;
            this.btnBackColor.UseVisualStyleBackColor = false;
            this.btnBackColor.Click += new System.EventHandler(this.btnBackColor_Click);
            // 
            // labelFontColor
            // 
            this.labelFontColor.AutoSize = true;
            this.labelFontColor.Location = new System.Drawing.Point(22, 301);
            this.labelFontColor.Name = "labelFontColor";
            this.labelFontColor.Size = new System.Drawing.Size(41, 12);
            this.labelFontColor.TabIndex = 2;
            this.labelFontColor.Text = "文字：";
            // 
            // btnFontColor
            // 
            this.btnFontColor.BackColor = System.Drawing.SystemColors.ControlDark;
            this.btnFontColor.Location = new System.Drawing.Point(73, 295);
            this.btnFontColor.Name = "btnFontColor";
            this.btnFontColor.Size = new System.Drawing.Size(111, 25);
            this.btnFontColor.TabIndex = 4;
            this.btnFontColor.UseVisualStyleBackColor = false;
            this.btnFontColor.Click += new System.EventHandler(this.btnFontColor_Click);
            // 
            // cbTransparent
            // 
            this.cbTransparent.AutoSize = true;
            this.cbTransparent.Location = new System.Drawing.Point(211, 271);
            this.cbTransparent.Name = "cbTransparent";
            this.cbTransparent.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbTransparent.Size = new System.Drawing.Size(66, 16);
            this.cbTransparent.TabIndex = 5;
            this.cbTransparent.Text = " ：透明";
            this.cbTransparent.UseVisualStyleBackColor = true;
            this.cbTransparent.CheckedChanged += new System.EventHandler(this.cbTransparent_CheckedChanged);
            // 
            // labelFont
            // 
            this.labelFont.AutoSize = true;
            this.labelFont.Location = new System.Drawing.Point(210, 301);
            this.labelFont.Name = "labelFont";
            this.labelFont.Size = new System.Drawing.Size(41, 12);
            this.labelFont.TabIndex = 2;
            this.labelFont.Text = "字体：";
            // 
            // btnFont
            // 
            this.btnFont.Location = new System.Drawing.Point(252, 295);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(114, 25);
            this.btnFont.TabIndex = 4;
            this.btnFont.Text = "宋体";
            this.btnFont.UseVisualStyleBackColor = false;
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // RowSpacingLabel
            // 
            this.RowSpacingLabel.AutoSize = true;
            this.RowSpacingLabel.Location = new System.Drawing.Point(22, 244);
            this.RowSpacingLabel.Name = "RowSpacingLabel";
            this.RowSpacingLabel.Size = new System.Drawing.Size(41, 12);
            this.RowSpacingLabel.TabIndex = 12;
            this.RowSpacingLabel.Text = "行距：";
            // 
            // KerningLabel
            // 
            this.KerningLabel.AutoSize = true;
            this.KerningLabel.Location = new System.Drawing.Point(146, 244);
            this.KerningLabel.Name = "KerningLabel";
            this.KerningLabel.Size = new System.Drawing.Size(41, 12);
            this.KerningLabel.TabIndex = 13;
            this.KerningLabel.Text = "字距：";
            // 
            // AlginLabel
            // 
            this.AlginLabel.AutoSize = true;
            this.AlginLabel.Location = new System.Drawing.Point(267, 244);
            this.AlginLabel.Name = "AlginLabel";
            this.AlginLabel.Size = new System.Drawing.Size(41, 12);
            this.AlginLabel.TabIndex = 14;
            this.AlginLabel.Text = "对齐：";
            // 
            // RowSpacingBox
            // 
            this.RowSpacingBox.Location = new System.Drawing.Point(73, 240);
            this.RowSpacingBox.Name = "RowSpacingBox";
            this.RowSpacingBox.Size = new System.Drawing.Size(53, 21);
            this.RowSpacingBox.TabIndex = 17;
            this.RowSpacingBox.ValueChanged += new System.EventHandler(this.RowSpacing_ValueChanged);
            // 
            // KerningBox
            // 
            this.KerningBox.Location = new System.Drawing.Point(198, 240);
            this.KerningBox.Name = "KerningBox";
            this.KerningBox.Size = new System.Drawing.Size(53, 21);
            this.KerningBox.TabIndex = 18;
            this.KerningBox.ValueChanged += new System.EventHandler(this.Kerning_ValueChanged);
            // 
            // AlignmentBox
            // 
            this.AlignmentBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.AlignmentBox.FormattingEnabled = true;
            this.AlignmentBox.Items.AddRange(new object[] {
            "左对齐",
            "右对齐",
            "居中"});
            this.AlignmentBox.Location = new System.Drawing.Point(303, 240);
            this.AlignmentBox.Name = "AlignmentBox";
            this.AlignmentBox.Size = new System.Drawing.Size(63, 20);
            this.AlignmentBox.TabIndex = 19;
            this.AlignmentBox.SelectedIndexChanged += new System.EventHandler(this.AlignmentBox_SelectedIndexChanged);
            // 
            // commonPanel
            // 
            this.commonPanel.Location = new System.Drawing.Point(3, 3);
            this.commonPanel.Name = "commonPanel";
            this.commonPanel.Size = new System.Drawing.Size(428, 94);
            this.commonPanel.TabIndex = 0;
            // 
            // StaticTextPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AlignmentBox);
            this.Controls.Add(this.KerningBox);
            this.Controls.Add(this.RowSpacingBox);
            this.Controls.Add(this.AlginLabel);
            this.Controls.Add(this.KerningLabel);
            this.Controls.Add(this.RowSpacingLabel);
            this.Controls.Add(this.cbTransparent);
            this.Controls.Add(this.btnFont);
            this.Controls.Add(this.btnFontColor);
            this.Controls.Add(this.labelFont);
            this.Controls.Add(this.btnBackColor);
            this.Controls.Add(this.labelFontColor);
            this.Controls.Add(this.tbText);
            this.Controls.Add(this.backColorLabel);
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.divider1);
            this.Controls.Add(this.commonPanel);
            this.Name = "StaticTextPanel";
            this.Size = new System.Drawing.Size(428, 423);
            ((System.ComponentModel.ISupportInitialize)(this.RowSpacingBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.KerningBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private CommonPropertyPanel commonPanel;
        private System.Windows.Forms.Panel divider1;
        private System.Windows.Forms.Label labelText;
        private System.Windows.Forms.TextBox tbText;
        private System.Windows.Forms.Label backColorLabel;
        private System.Windows.Forms.Button btnBackColor;
        private System.Windows.Forms.Label labelFontColor;
        private System.Windows.Forms.Button btnFontColor;
        private System.Windows.Forms.CheckBox cbTransparent;
        private System.Windows.Forms.Label labelFont;
        private System.Windows.Forms.Button btnFont;
        private System.Windows.Forms.Label RowSpacingLabel;
        private System.Windows.Forms.Label KerningLabel;
        private System.Windows.Forms.Label AlginLabel;
        private System.Windows.Forms.NumericUpDown RowSpacingBox;
        private System.Windows.Forms.NumericUpDown KerningBox;
        private System.Windows.Forms.ComboBox AlignmentBox;
    }
}
