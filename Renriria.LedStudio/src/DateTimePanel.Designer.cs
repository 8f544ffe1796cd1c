namespace Renriria.LedStudio
{
    partial class DateTimePanel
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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.commonPanel = new Renriria.LedStudio.CommonPropertyPanel();
            this.labelBackColor = new System.Windows.Forms.Label();
            this.btnBackColor = new System.Windows.Forms.Button();
            this.cbTransparent = new System.Windows.Forms.CheckBox();
            this.divider1 = new System.Windows.Forms.Panel();
            this.labelTimeStyle = new System.Windows.Forms.Label();
            this.cboTimeStyle = new System.Windows.Forms.ComboBox();
            this.paramBox = new System.Windows.Forms.Panel();
            this.labelDiff = new System.Windows.Forms.Label();
            this.numDiffDay = new System.Windows.Forms.NumericUpDown();
            this.labelDay = new System.Windows.Forms.Label();
            this.dtpDiffTime = new System.Windows.Forms.DateTimePicker();
            this.rbAhead = new System.Windows.Forms.RadioButton();
            this.rbBehind = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.numDiffDay)).BeginInit();
            this.SuspendLayout();
            // 
            // commonPanel
            // 
            this.commonPanel.Location = new System.Drawing.Point(0, 0);
            this.commonPanel.Name = "commonPanel";
            this.commonPanel.Size = new System.Drawing.Size(428, 94);
            this.commonPanel.TabIndex = 0;
            // 
            // labelBackColor
            // 
            this.labelBackColor.AutoSize = true;
            this.labelBackColor.Location = new System.Drawing.Point(23, 95);
            this.labelBackColor.Name = "labelBackColor";
            this.labelBackColor.Size = new System.Drawing.Size(41, 12);
            this.labelBackColor.TabIndex = 1;
            this.labelBackColor.Text = "背景：";
            // 
            // btnBackColor
            // 
            this.btnBackColor.BackColor = System.Drawing.SystemColors.ControlDark;
            this.btnBackColor.Location = new System.Drawing.Point(73, 89);
            this.btnBackColor.Name = "btnBackColor";
            this.btnBackColor.Size = new System.Drawing.Size(103, 25);
            this.btnBackColor.TabIndex = 2;
            this.btnBackColor.UseVisualStyleBackColor = false;
            this.btnBackColor.Click += new System.EventHandler(this.btnBackColor_Click);
            // 
            // cbTransparent
            // 
            this.cbTransparent.AutoSize = true;
            this.cbTransparent.Location = new System.Drawing.Point(197, 94);
            this.cbTransparent.Name = "cbTransparent";
            this.cbTransparent.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbTransparent.Size = new System.Drawing.Size(66, 16);
            this.cbTransparent.TabIndex = 3;
            this.cbTransparent.Text = " ：透明";
            this.cbTransparent.UseVisualStyleBackColor = true;
            this.cbTransparent.CheckedChanged += new System.EventHandler(this.cbTransparent_CheckedChanged);
            // 
            // divider1
            // 
            this.divider1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.divider1.Location = new System.Drawing.Point(14, 160);
            this.divider1.Name = "divider1";
            this.divider1.Size = new System.Drawing.Size(400, 1);
            this.divider1.TabIndex = 4;
            // 
            // labelTimeStyle
            // 
            this.labelTimeStyle.AutoSize = true;
            this.labelTimeStyle.Location = new System.Drawing.Point(280, 95);
            this.labelTimeStyle.Name = "labelTimeStyle";
            this.labelTimeStyle.Size = new System.Drawing.Size(41, 12);
            this.labelTimeStyle.TabIndex = 5;
            this.labelTimeStyle.Text = "风格：";
            // 
            // cboTimeStyle
            // 
            this.cboTimeStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTimeStyle.FormattingEnabled = true;
            this.cboTimeStyle.Items.AddRange(new object[] {
            "数字时钟",
            "模拟时钟"});
            this.cboTimeStyle.Location = new System.Drawing.Point(322, 91);
            this.cboTimeStyle.Name = "cboTimeStyle";
            this.cboTimeStyle.Size = new System.Drawing.Size(88, 20);
            this.cboTimeStyle.TabIndex = 6;
            this.cboTimeStyle.SelectedIndexChanged += new System.EventHandler(this.cboTimeStyle_SelectedIndexChanged);
            // 
            // paramBox
            // 
            this.paramBox.Location = new System.Drawing.Point(14, 164);
            this.paramBox.Name = "paramBox";
            this.paramBox.Size = new System.Drawing.Size(400, 256);
            this.paramBox.TabIndex = 7;
            // 
            // labelDiff
            // 
            this.labelDiff.AutoSize = true;
            this.labelDiff.Location = new System.Drawing.Point(23, 132);
            this.labelDiff.Name = "labelDiff";
            this.labelDiff.Size = new System.Drawing.Size(41, 12);
            this.labelDiff.TabIndex = 8;
            this.labelDiff.Text = "时差：";
            // 
            // numDiffDay
            // 
            this.numDiffDay.Location = new System.Drawing.Point(73, 128);
            this.numDiffDay.Maximum = new decimal(new int[] {
            3650,
            0,
            0,
            0});
            this.numDiffDay.Name = "numDiffDay";
            this.numDiffDay.Size = new System.Drawing.Size(56, 21);
            this.numDiffDay.TabIndex = 9;
            this.numDiffDay.ValueChanged += new System.EventHandler(this.numDiffDay_ValueChanged);
            // 
            // labelDay
            // 
            this.labelDay.AutoSize = true;
            this.labelDay.Location = new System.Drawing.Point(133, 132);
            this.labelDay.Name = "labelDay";
            this.labelDay.Size = new System.Drawing.Size(17, 12);
            this.labelDay.TabIndex = 10;
            this.labelDay.Text = "天";
            // 
            // dtpDiffTime
            // 
            this.dtpDiffTime.CustomFormat = "HH:mm:ss";
            this.dtpDiffTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDiffTime.Location = new System.Drawing.Point(156, 128);
            this.dtpDiffTime.Name = "dtpDiffTime";
            this.dtpDiffTime.ShowUpDown = true;
            this.dtpDiffTime.Size = new System.Drawing.Size(90, 21);
            this.dtpDiffTime.TabIndex = 11;
            this.dtpDiffTime.ValueChanged += new System.EventHandler(this.dtpDiffTime_ValueChanged);
            // 
            // rbAhead
            // 
            this.rbAhead.AutoSize = true;
            this.rbAhead.Location = new System.Drawing.Point(262, 130);
            this.rbAhead.Name = "rbAhead";
            this.rbAhead.Size = new System.Drawing.Size(47, 16);
            this.rbAhead.TabIndex = 12;
            this.rbAhead.TabStop = true;
            this.rbAhead.Text = "超前";
            this.rbAhead.UseVisualStyleBackColor = true;
            this.rbAhead.CheckedChanged += new System.EventHandler(this.rbAhead_CheckedChanged);
            // 
            // rbBehind
            // 
            this.rbBehind.AutoSize = true;
            this.rbBehind.Location = new System.Drawing.Point(322, 130);
            this.rbBehind.Name = "rbBehind";
            this.rbBehind.Size = new System.Drawing.Size(47, 16);
            this.rbBehind.TabIndex = 13;
            this.rbBehind.TabStop = true;
            this.rbBehind.Text = "滞后";
            this.rbBehind.UseVisualStyleBackColor = true;
            // 
            // DateTimePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbBehind);
            this.Controls.Add(this.rbAhead);
            this.Controls.Add(this.dtpDiffTime);
            this.Controls.Add(this.labelDay);
            this.Controls.Add(this.numDiffDay);
            this.Controls.Add(this.labelDiff);
            this.Controls.Add(this.paramBox);
            this.Controls.Add(this.cboTimeStyle);
            this.Controls.Add(this.labelTimeStyle);
            this.Controls.Add(this.divider1);
            this.Controls.Add(this.cbTransparent);
            this.Controls.Add(this.btnBackColor);
            this.Controls.Add(this.labelBackColor);
            this.Controls.Add(this.commonPanel);
            this.Name = "DateTimePanel";
            this.Size = new System.Drawing.Size(428, 423);
            ((System.ComponentModel.ISupportInitialize)(this.numDiffDay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CommonPropertyPanel commonPanel;
        private System.Windows.Forms.Label labelBackColor;
        private System.Windows.Forms.Button btnBackColor;
        private System.Windows.Forms.CheckBox cbTransparent;
        private System.Windows.Forms.Panel divider1;
        private System.Windows.Forms.Label labelTimeStyle;
        private System.Windows.Forms.ComboBox cboTimeStyle;
        private System.Windows.Forms.Panel paramBox;
        private System.Windows.Forms.Label labelDiff;
        private System.Windows.Forms.NumericUpDown numDiffDay;
        private System.Windows.Forms.Label labelDay;
        private System.Windows.Forms.DateTimePicker dtpDiffTime;
        private System.Windows.Forms.RadioButton rbAhead;
        private System.Windows.Forms.RadioButton rbBehind;
    }
}
