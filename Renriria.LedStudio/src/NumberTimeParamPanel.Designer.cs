namespace Renriria.LedStudio
{
    partial class NumberTimeParamPanel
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
            this.FontButton = new System.Windows.Forms.Button();
            this.cbSolarMonth = new System.Windows.Forms.CheckBox();
            this.cbChineseMonth = new System.Windows.Forms.CheckBox();
            this.cbChineseYear = new System.Windows.Forms.CheckBox();
            this.cbSolarDay = new System.Windows.Forms.CheckBox();
            this.cbChineseDay = new System.Windows.Forms.CheckBox();
            this.cbSolarYear = new System.Windows.Forms.CheckBox();
            this.FontcolorButton = new System.Windows.Forms.Button();
            this.tbFastenWord = new System.Windows.Forms.TextBox();
            this.TextLable = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbHour24 = new System.Windows.Forms.RadioButton();
            this.rbHour12 = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbYear2 = new System.Windows.Forms.RadioButton();
            this.rbYear4 = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbMulti = new System.Windows.Forms.RadioButton();
            this.rbSingle = new System.Windows.Forms.RadioButton();
            this.ArrivalDateLable = new System.Windows.Forms.Label();
            this.cbWeek = new System.Windows.Forms.CheckBox();
            this.cbHalfADay = new System.Windows.Forms.CheckBox();
            this.cbHour = new System.Windows.Forms.CheckBox();
            this.cbMin = new System.Windows.Forms.CheckBox();
            this.cbSecond = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // FontButton
            // 
            this.FontButton.Location = new System.Drawing.Point(54, 107);
            this.FontButton.Name = "FontButton";
            this.FontButton.Size = new System.Drawing.Size(102, 23);
            this.FontButton.TabIndex = 37;
            this.FontButton.Text = "宋体，9pt";
            this.FontButton.UseVisualStyleBackColor = true;
            this.FontButton.Click += new System.EventHandler(this.FontButton_Click);
            // 
            // cbSolarMonth
            // 
            this.cbSolarMonth.AutoSize = true;
            this.cbSolarMonth.Location = new System.Drawing.Point(54, 139);
            this.cbSolarMonth.Name = "cbSolarMonth";
            this.cbSolarMonth.Size = new System.Drawing.Size(36, 16);
            this.cbSolarMonth.TabIndex = 35;
            this.cbSolarMonth.Text = "月";
            this.cbSolarMonth.UseVisualStyleBackColor = true;
            this.cbSolarMonth.CheckedChanged += new System.EventHandler(this.cbSolarMonth_CheckedChanged);
            // 
            // cbChineseMonth
            // 
            this.cbChineseMonth.AutoSize = true;
            this.cbChineseMonth.Location = new System.Drawing.Point(209, 139);
            this.cbChineseMonth.Name = "cbChineseMonth";
            this.cbChineseMonth.Size = new System.Drawing.Size(48, 16);
            this.cbChineseMonth.TabIndex = 34;
            this.cbChineseMonth.Text = "农月";
            this.cbChineseMonth.UseVisualStyleBackColor = true;
            this.cbChineseMonth.CheckedChanged += new System.EventHandler(this.cbChineseMonth_CheckedChanged);
            // 
            // cbChineseYear
            // 
            this.cbChineseYear.AutoSize = true;
            this.cbChineseYear.Location = new System.Drawing.Point(155, 139);
            this.cbChineseYear.Name = "cbChineseYear";
            this.cbChineseYear.Size = new System.Drawing.Size(48, 16);
            this.cbChineseYear.TabIndex = 33;
            this.cbChineseYear.Text = "农年";
            this.cbChineseYear.UseVisualStyleBackColor = true;
            this.cbChineseYear.CheckedChanged += new System.EventHandler(this.cbChineseYear_CheckedChanged);
            // 
            // cbSolarDay
            // 
            this.cbSolarDay.AutoSize = true;
            this.cbSolarDay.Location = new System.Drawing.Point(105, 139);
            this.cbSolarDay.Name = "cbSolarDay";
            this.cbSolarDay.Size = new System.Drawing.Size(36, 16);
            this.cbSolarDay.TabIndex = 32;
            this.cbSolarDay.Text = "日";
            this.cbSolarDay.UseVisualStyleBackColor = true;
            this.cbSolarDay.CheckedChanged += new System.EventHandler(this.cbSolarDay_CheckedChanged);
            // 
            // cbChineseDay
            // 
            this.cbChineseDay.AutoSize = true;
            this.cbChineseDay.Location = new System.Drawing.Point(263, 139);
            this.cbChineseDay.Name = "cbChineseDay";
            this.cbChineseDay.Size = new System.Drawing.Size(48, 16);
            this.cbChineseDay.TabIndex = 31;
            this.cbChineseDay.Text = "农日";
            this.cbChineseDay.UseVisualStyleBackColor = true;
            this.cbChineseDay.CheckedChanged += new System.EventHandler(this.cbChineseDay_CheckedChanged);
            // 
            // cbSolarYear
            // 
            this.cbSolarYear.AutoSize = true;
            this.cbSolarYear.Location = new System.Drawing.Point(12, 139);
            this.cbSolarYear.Name = "cbSolarYear";
            this.cbSolarYear.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cbSolarYear.Size = new System.Drawing.Size(36, 16);
            this.cbSolarYear.TabIndex = 30;
            this.cbSolarYear.Text = "年";
            this.cbSolarYear.UseVisualStyleBackColor = true;
            this.cbSolarYear.CheckedChanged += new System.EventHandler(this.cbSolarYear_CheckedChanged);
            // 
            // FontcolorButton
            // 
            this.FontcolorButton.BackColor = System.Drawing.Color.Silver;
            this.FontcolorButton.Location = new System.Drawing.Point(174, 107);
            this.FontcolorButton.Name = "FontcolorButton";
            this.FontcolorButton.Size = new System.Drawing.Size(90, 23);
            this.FontcolorButton.TabIndex = 27;
            this.FontcolorButton.UseVisualStyleBackColor = false;
            this.FontcolorButton.Click += new System.EventHandler(this.FontcolorButton_Click);
            // 
            // tbFastenWord
            // 
            this.tbFastenWord.Location = new System.Drawing.Point(69, 9);
            this.tbFastenWord.Name = "tbFastenWord";
            this.tbFastenWord.Size = new System.Drawing.Size(291, 21);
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
            this.groupBox1.Controls.Add(this.rbHour24);
            this.groupBox1.Controls.Add(this.rbHour12);
            this.groupBox1.Location = new System.Drawing.Point(9, 35);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(117, 65);
            this.groupBox1.TabIndex = 38;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "小时风格";
            // 
            // rbHour24
            // 
            this.rbHour24.AutoSize = true;
            this.rbHour24.Location = new System.Drawing.Point(18, 44);
            this.rbHour24.Name = "rbHour24";
            this.rbHour24.Size = new System.Drawing.Size(71, 16);
            this.rbHour24.TabIndex = 0;
            this.rbHour24.TabStop = true;
            this.rbHour24.Text = "24小时制";
            this.rbHour24.UseVisualStyleBackColor = true;
            // 
            // rbHour12
            // 
            this.rbHour12.AutoSize = true;
            this.rbHour12.Checked = true;
            this.rbHour12.Location = new System.Drawing.Point(18, 20);
            this.rbHour12.Name = "rbHour12";
            this.rbHour12.Size = new System.Drawing.Size(71, 16);
            this.rbHour12.TabIndex = 0;
            this.rbHour12.TabStop = true;
            this.rbHour12.Text = "12小时制";
            this.rbHour12.UseVisualStyleBackColor = true;
            this.rbHour12.CheckedChanged += new System.EventHandler(this.rbHour_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbYear2);
            this.groupBox2.Controls.Add(this.rbYear4);
            this.groupBox2.Location = new System.Drawing.Point(126, 35);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(117, 65);
            this.groupBox2.TabIndex = 39;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "年份风格";
            // 
            // rbYear2
            // 
            this.rbYear2.AutoSize = true;
            this.rbYear2.Location = new System.Drawing.Point(26, 41);
            this.rbYear2.Name = "rbYear2";
            this.rbYear2.Size = new System.Drawing.Size(53, 16);
            this.rbYear2.TabIndex = 0;
            this.rbYear2.TabStop = true;
            this.rbYear2.Text = "2位年";
            this.rbYear2.UseVisualStyleBackColor = true;
            // 
            // rbYear4
            // 
            this.rbYear4.AutoSize = true;
            this.rbYear4.Checked = true;
            this.rbYear4.Location = new System.Drawing.Point(26, 19);
            this.rbYear4.Name = "rbYear4";
            this.rbYear4.Size = new System.Drawing.Size(53, 16);
            this.rbYear4.TabIndex = 0;
            this.rbYear4.TabStop = true;
            this.rbYear4.Text = "4位年";
            this.rbYear4.UseVisualStyleBackColor = true;
            this.rbYear4.CheckedChanged += new System.EventHandler(this.rbYear_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rbMulti);
            this.groupBox3.Controls.Add(this.rbSingle);
            this.groupBox3.Location = new System.Drawing.Point(243, 35);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(117, 65);
            this.groupBox3.TabIndex = 40;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "分行";
            // 
            // rbMulti
            // 
            this.rbMulti.AutoSize = true;
            this.rbMulti.Location = new System.Drawing.Point(24, 40);
            this.rbMulti.Name = "rbMulti";
            this.rbMulti.Size = new System.Drawing.Size(47, 16);
            this.rbMulti.TabIndex = 0;
            this.rbMulti.Text = "多行";
            this.rbMulti.UseVisualStyleBackColor = true;
            // 
            // rbSingle
            // 
            this.rbSingle.AutoSize = true;
            this.rbSingle.Checked = true;
            this.rbSingle.Location = new System.Drawing.Point(24, 18);
            this.rbSingle.Name = "rbSingle";
            this.rbSingle.Size = new System.Drawing.Size(47, 16);
            this.rbSingle.TabIndex = 0;
            this.rbSingle.TabStop = true;
            this.rbSingle.Text = "单行";
            this.rbSingle.UseVisualStyleBackColor = true;
            this.rbSingle.CheckedChanged += new System.EventHandler(this.rbSingle_CheckedChanged);
            // 
            // ArrivalDateLable
            // 
            this.ArrivalDateLable.AutoSize = true;
            this.ArrivalDateLable.Location = new System.Drawing.Point(10, 112);
            this.ArrivalDateLable.Name = "ArrivalDateLable";
            this.ArrivalDateLable.Size = new System.Drawing.Size(41, 12);
            this.ArrivalDateLable.TabIndex = 28;
            this.ArrivalDateLable.Text = "字体：";
            // 
            // cbWeek
            // 
            this.cbWeek.AutoSize = true;
            this.cbWeek.Location = new System.Drawing.Point(209, 161);
            this.cbWeek.Name = "cbWeek";
            this.cbWeek.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cbWeek.Size = new System.Drawing.Size(48, 16);
            this.cbWeek.TabIndex = 30;
            this.cbWeek.Text = "星期";
            this.cbWeek.UseVisualStyleBackColor = true;
            this.cbWeek.CheckedChanged += new System.EventHandler(this.cbWeek_CheckedChanged);
            // 
            // cbHalfADay
            // 
            this.cbHalfADay.AutoSize = true;
            this.cbHalfADay.Location = new System.Drawing.Point(155, 161);
            this.cbHalfADay.Name = "cbHalfADay";
            this.cbHalfADay.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cbHalfADay.Size = new System.Drawing.Size(48, 16);
            this.cbHalfADay.TabIndex = 30;
            this.cbHalfADay.Text = "半日";
            this.cbHalfADay.UseVisualStyleBackColor = true;
            this.cbHalfADay.CheckedChanged += new System.EventHandler(this.cbHalfADay_CheckedChanged);
            // 
            // cbHour
            // 
            this.cbHour.AutoSize = true;
            this.cbHour.Location = new System.Drawing.Point(12, 161);
            this.cbHour.Name = "cbHour";
            this.cbHour.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cbHour.Size = new System.Drawing.Size(36, 16);
            this.cbHour.TabIndex = 30;
            this.cbHour.Text = "时";
            this.cbHour.UseVisualStyleBackColor = true;
            this.cbHour.CheckedChanged += new System.EventHandler(this.cbHour_CheckedChanged);
            // 
            // cbMin
            // 
            this.cbMin.AutoSize = true;
            this.cbMin.Location = new System.Drawing.Point(54, 161);
            this.cbMin.Name = "cbMin";
            this.cbMin.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cbMin.Size = new System.Drawing.Size(36, 16);
            this.cbMin.TabIndex = 30;
            this.cbMin.Text = "分";
            this.cbMin.UseVisualStyleBackColor = true;
            this.cbMin.CheckedChanged += new System.EventHandler(this.cbMin_CheckedChanged);
            // 
            // cbSecond
            // 
            this.cbSecond.AutoSize = true;
            this.cbSecond.Location = new System.Drawing.Point(105, 161);
            this.cbSecond.Name = "cbSecond";
            this.cbSecond.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cbSecond.Size = new System.Drawing.Size(36, 16);
            this.cbSecond.TabIndex = 30;
            this.cbSecond.Text = "秒";
            this.cbSecond.UseVisualStyleBackColor = true;
            this.cbSecond.CheckedChanged += new System.EventHandler(this.cbSecond_CheckedChanged);
            // 
            // NumberTimeParamPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.FontButton);
            this.Controls.Add(this.cbSolarMonth);
            this.Controls.Add(this.cbChineseMonth);
            this.Controls.Add(this.cbChineseYear);
            this.Controls.Add(this.cbSolarDay);
            this.Controls.Add(this.cbChineseDay);
            this.Controls.Add(this.cbSecond);
            this.Controls.Add(this.cbMin);
            this.Controls.Add(this.cbHour);
            this.Controls.Add(this.cbHalfADay);
            this.Controls.Add(this.cbWeek);
            this.Controls.Add(this.cbSolarYear);
            this.Controls.Add(this.ArrivalDateLable);
            this.Controls.Add(this.FontcolorButton);
            this.Controls.Add(this.tbFastenWord);
            this.Controls.Add(this.TextLable);
            this.Name = "NumberTimeParamPanel";
            this.Size = new System.Drawing.Size(398, 255);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button FontButton;
        private System.Windows.Forms.CheckBox cbSolarMonth;
        private System.Windows.Forms.CheckBox cbChineseMonth;
        private System.Windows.Forms.CheckBox cbChineseYear;
        private System.Windows.Forms.CheckBox cbSolarDay;
        private System.Windows.Forms.CheckBox cbChineseDay;
        private System.Windows.Forms.CheckBox cbSolarYear;
        private System.Windows.Forms.Button FontcolorButton;
        private System.Windows.Forms.TextBox tbFastenWord;
        private System.Windows.Forms.Label TextLable;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbHour24;
        private System.Windows.Forms.RadioButton rbHour12;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbYear2;
        private System.Windows.Forms.RadioButton rbYear4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rbMulti;
        private System.Windows.Forms.RadioButton rbSingle;
        private System.Windows.Forms.Label ArrivalDateLable;
        private System.Windows.Forms.CheckBox cbWeek;
        private System.Windows.Forms.CheckBox cbHalfADay;
        private System.Windows.Forms.CheckBox cbHour;
        private System.Windows.Forms.CheckBox cbMin;
        private System.Windows.Forms.CheckBox cbSecond;
    }
}
