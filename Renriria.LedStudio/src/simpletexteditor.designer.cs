namespace Renriria.LedStudio
{
    partial class SimpleTextEditor
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
            this.numSpeed = new System.Windows.Forms.NumericUpDown();
            this.cboScroll = new System.Windows.Forms.ComboBox();
            this.cbTransparent = new System.Windows.Forms.CheckBox();
            this.btnFont = new System.Windows.Forms.Button();
            this.btnFontColor = new System.Windows.Forms.Button();
            this.labelFont = new System.Windows.Forms.Label();
            this.btnBackColor = new System.Windows.Forms.Button();
            this.labelSpeed = new System.Windows.Forms.Label();
            this.labelScroll = new System.Windows.Forms.Label();
            this.labelFontColor = new System.Windows.Forms.Label();
            this.tbText = new System.Windows.Forms.TextBox();
            this.labelBackColor = new System.Windows.Forms.Label();
            this.labelText = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numSpeed)).BeginInit();
            this.SuspendLayout();
            // 
            // numSpeed
            // 
            this.numSpeed.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numSpeed.Location = new System.Drawing.Point(204, 168);
            this.numSpeed.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numSpeed.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSpeed.Name = "numSpeed";
            this.numSpeed.Size = new System.Drawing.Size(66, 21);
            this.numSpeed.TabIndex = 21;
            this.numSpeed.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numSpeed.ValueChanged += new System.EventHandler(this.numSpeed_ValueChanged);
            // 
            // cboScroll
            // 
            this.cboScroll.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboScroll.FormattingEnabled = true;
            this.cboScroll.Items.AddRange(new object[] {
            "无",
            "向左",
            "向右"});
            this.cboScroll.Location = new System.Drawing.Point(58, 169);
            this.cboScroll.Name = "cboScroll";
            this.cboScroll.Size = new System.Drawing.Size(73, 20);
            this.cboScroll.TabIndex = 20;
            this.cboScroll.SelectedIndexChanged += new System.EventHandler(this.cboScroll_SelectedIndexChanged);
            // 
            // cbTransparent
            // 
            this.cbTransparent.AutoSize = true;
            this.cbTransparent.Location = new System.Drawing.Point(153, 93);
            this.cbTransparent.Name = "cbTransparent";
            this.cbTransparent.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbTransparent.Size = new System.Drawing.Size(66, 16);
            this.cbTransparent.TabIndex = 19;
            this.cbTransparent.Text = " ：透明";
            this.cbTransparent.UseVisualStyleBackColor = true;
            this.cbTransparent.CheckedChanged += new System.EventHandler(this.cbTransparent_CheckedChanged);
            // 
            // btnFont
            // 
            this.btnFont.Location = new System.Drawing.Point(204, 126);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(66, 25);
            this.btnFont.TabIndex = 17;
            this.btnFont.Text = "宋体";
            this.btnFont.UseVisualStyleBackColor = false;
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // btnFontColor
            // 
            this.btnFontColor.BackColor = System.Drawing.SystemColors.ControlDark;
            this.btnFontColor.Location = new System.Drawing.Point(58, 126);
            this.btnFontColor.Name = "btnFontColor";
            this.btnFontColor.Size = new System.Drawing.Size(73, 25);
            this.btnFontColor.TabIndex = 16;
            this.btnFontColor.UseVisualStyleBackColor = false;
            this.btnFontColor.Click += new System.EventHandler(this.btnFontColor_Click);
            // 
            // labelFont
            // 
            this.labelFont.AutoSize = true;
            this.labelFont.Location = new System.Drawing.Point(154, 132);
            this.labelFont.Name = "labelFont";
            this.labelFont.Size = new System.Drawing.Size(41, 12);
            this.labelFont.TabIndex = 14;
            this.labelFont.Text = "字体：";
            // 
            // btnBackColor
            // 
            this.btnBackColor.BackColor = System.Drawing.SystemColors.ControlDark;
            this.btnBackColor.Location = new System.Drawing.Point(58, 88);
            this.btnBackColor.Name = "btnBackColor";
            this.btnBackColor.Size = new System.Drawing.Size(73, 25);
            this.btnBackColor.TabIndex = 18;
            this.btnBackColor.UseVisualStyleBackColor = false;
            this.btnBackColor.Click += new System.EventHandler(this.btnBackColor_Click);
            // 
            // labelSpeed
            // 
            this.labelSpeed.AutoSize = true;
            this.labelSpeed.Location = new System.Drawing.Point(154, 172);
            this.labelSpeed.Name = "labelSpeed";
            this.labelSpeed.Size = new System.Drawing.Size(41, 12);
            this.labelSpeed.TabIndex = 9;
            this.labelSpeed.Text = "速度：";
            // 
            // labelScroll
            // 
            this.labelScroll.AutoSize = true;
            this.labelScroll.Location = new System.Drawing.Point(8, 172);
            this.labelScroll.Name = "labelScroll";
            this.labelScroll.Size = new System.Drawing.Size(41, 12);
            this.labelScroll.TabIndex = 11;
            this.labelScroll.Text = "滚动：";
            // 
            // labelFontColor
            // 
            this.labelFontColor.AutoSize = true;
            this.labelFontColor.Location = new System.Drawing.Point(8, 132);
            this.labelFontColor.Name = "labelFontColor";
            this.labelFontColor.Size = new System.Drawing.Size(41, 12);
            this.labelFontColor.TabIndex = 13;
            this.labelFontColor.Text = "文字：";
            // 
            // tbText
            // 
            this.tbText.Location = new System.Drawing.Point(59, 12);
            this.tbText.Multiline = true;
            this.tbText.Name = "tbText";
            this.tbText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbText.Size = new System.Drawing.Size(211, 61);
            this.tbText.TabIndex = 15;
            this.tbText.TextChanged += new System.EventHandler(this.tbText_TextChanged);
            // 
            // labelBackColor
            // 
            this.labelBackColor.AutoSize = true;
            this.labelBackColor.Location = new System.Drawing.Point(8, 94);
            this.labelBackColor.Name = "labelBackColor";
            this.labelBackColor.Size = new System.Drawing.Size(41, 12);
            this.labelBackColor.TabIndex = 12;
            this.labelBackColor.Text = "背景：";
            // 
            // labelText
            // 
            this.labelText.AutoSize = true;
            this.labelText.Location = new System.Drawing.Point(9, 12);
            this.labelText.Name = "labelText";
            this.labelText.Size = new System.Drawing.Size(41, 12);
            this.labelText.TabIndex = 10;
            this.labelText.Text = "文本：";
            // 
            // SimpleTextEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(290, 209);
            this.Controls.Add(this.numSpeed);
            this.Controls.Add(this.cboScroll);
            this.Controls.Add(this.cbTransparent);
            this.Controls.Add(this.btnFont);
            this.Controls.Add(this.btnFontColor);
            this.Controls.Add(this.labelFont);
            this.Controls.Add(this.btnBackColor);
            this.Controls.Add(this.labelSpeed);
            this.Controls.Add(this.labelScroll);
            this.Controls.Add(this.labelFontColor);
            this.Controls.Add(this.tbText);
            this.Controls.Add(this.labelBackColor);
            this.Controls.Add(this.labelText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SimpleTextEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "属性";
            ((System.ComponentModel.ISupportInitialize)(this.numSpeed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.NumericUpDown numSpeed;
        private System.Windows.Forms.ComboBox cboScroll;
        private System.Windows.Forms.CheckBox cbTransparent;
        private System.Windows.Forms.Button btnFont;
        private System.Windows.Forms.Button btnFontColor;
        private System.Windows.Forms.Label labelFont;
        private System.Windows.Forms.Button btnBackColor;
        private System.Windows.Forms.Label labelSpeed;
        private System.Windows.Forms.Label labelScroll;
        private System.Windows.Forms.Label labelFontColor;
        private System.Windows.Forms.TextBox tbText;
        private System.Windows.Forms.Label labelBackColor;
        private System.Windows.Forms.Label labelText;
    }
}
