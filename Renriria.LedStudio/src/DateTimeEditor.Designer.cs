namespace Renriria.LedStudio
{
    partial class DateTimeEditor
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

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.cboTimeStyle = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbTransparent = new System.Windows.Forms.CheckBox();
            this.btnFont = new System.Windows.Forms.Button();
            this.btnFontColor = new System.Windows.Forms.Button();
            this.labelFont = new System.Windows.Forms.Label();
            this.btnBackColor = new System.Windows.Forms.Button();
            this.labelFontColor = new System.Windows.Forms.Label();
            this.labelBackColor = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cboTimeStyle
            // 
            this.cboTimeStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTimeStyle.FormattingEnabled = true;
            this.cboTimeStyle.Items.AddRange(new object[] {
            "数字时钟",
            "模拟时钟"});
            this.cboTimeStyle.Location = new System.Drawing.Point(59, 13);
            this.cboTimeStyle.Name = "cboTimeStyle";
            this.cboTimeStyle.Size = new System.Drawing.Size(209, 20);
            this.cboTimeStyle.TabIndex = 43;
            this.cboTimeStyle.SelectedIndexChanged += new System.EventHandler(this.cboTimeStyle_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 42;
            this.label1.Text = "风格：";
            // 
            // cbTransparent
            // 
            this.cbTransparent.AutoSize = true;
            this.cbTransparent.Location = new System.Drawing.Point(135, 51);
            this.cbTransparent.Name = "cbTransparent";
            this.cbTransparent.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbTransparent.Size = new System.Drawing.Size(60, 16);
            this.cbTransparent.TabIndex = 50;
            this.cbTransparent.Text = "：透明";
            this.cbTransparent.UseVisualStyleBackColor = true;
            this.cbTransparent.CheckedChanged += new System.EventHandler(this.cbTransparent_CheckedChanged);
            // 
            // btnFont
            // 
            this.btnFont.Location = new System.Drawing.Point(181, 84);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(87, 25);
            this.btnFont.TabIndex = 48;
            this.btnFont.Text = "宋体";
            this.btnFont.UseVisualStyleBackColor = false;
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // btnFontColor
            // 
            this.btnFontColor.BackColor = System.Drawing.SystemColors.ControlDark;
            this.btnFontColor.Location = new System.Drawing.Point(59, 84);
            this.btnFontColor.Name = "btnFontColor";
            this.btnFontColor.Size = new System.Drawing.Size(70, 25);
            this.btnFontColor.TabIndex = 47;
            this.btnFontColor.UseVisualStyleBackColor = false;
            this.btnFontColor.Click += new System.EventHandler(this.btnFontColor_Click);
            // 
            // labelFont
            // 
            this.labelFont.AutoSize = true;
            this.labelFont.Location = new System.Drawing.Point(136, 90);
            this.labelFont.Name = "labelFont";
            this.labelFont.Size = new System.Drawing.Size(41, 12);
            this.labelFont.TabIndex = 46;
            this.labelFont.Text = "字体：";
            // 
            // btnBackColor
            // 
            this.btnBackColor.BackColor = System.Drawing.SystemColors.ControlDark;
            this.btnBackColor.Location = new System.Drawing.Point(59, 46);
            this.btnBackColor.Name = "btnBackColor";
            this.btnBackColor.Size = new System.Drawing.Size(70, 25);
            this.btnBackColor.TabIndex = 49;
            this.btnBackColor.UseVisualStyleBackColor = false;
            this.btnBackColor.Click += new System.EventHandler(this.btnBackColor_Click);
            // 
            // labelFontColor
            // 
            this.labelFontColor.AutoSize = true;
            this.labelFontColor.Location = new System.Drawing.Point(14, 90);
            this.labelFontColor.Name = "labelFontColor";
            this.labelFontColor.Size = new System.Drawing.Size(41, 12);
            this.labelFontColor.TabIndex = 45;
            this.labelFontColor.Text = "文字：";
            // 
            // labelBackColor
            // 
            this.labelBackColor.AutoSize = true;
            this.labelBackColor.Location = new System.Drawing.Point(14, 52);
            this.labelBackColor.Name = "labelBackColor";
            this.labelBackColor.Size = new System.Drawing.Size(41, 12);
            this.labelBackColor.TabIndex = 44;
            this.labelBackColor.Text = "背景：";
            // 
            // DateTimeEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(283, 122);
            this.Controls.Add(this.cbTransparent);
            this.Controls.Add(this.btnFont);
            this.Controls.Add(this.btnFontColor);
            this.Controls.Add(this.labelFont);
            this.Controls.Add(this.btnBackColor);
            this.Controls.Add(this.labelFontColor);
            this.Controls.Add(this.labelBackColor);
            this.Controls.Add(this.cboTimeStyle);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DateTimeEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "属性";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cboTimeStyle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbTransparent;
        private System.Windows.Forms.Button btnFont;
        private System.Windows.Forms.Button btnFontColor;
        private System.Windows.Forms.Label labelFont;
        private System.Windows.Forms.Button btnBackColor;
        private System.Windows.Forms.Label labelFontColor;
        private System.Windows.Forms.Label labelBackColor;
    }
}
