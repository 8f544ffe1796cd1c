namespace Renriria.LedStudio
{
    partial class PlayTimeEditFrom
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

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cbStopTime = new System.Windows.Forms.CheckBox();
            this.dtStartPicker = new System.Windows.Forms.DateTimePicker();
            this.dtStopPicker = new System.Windows.Forms.DateTimePicker();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dtpStop = new System.Windows.Forms.DateTimePicker();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.cbTimeLim = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbWeek7 = new System.Windows.Forms.CheckBox();
            this.cbWeek6 = new System.Windows.Forms.CheckBox();
            this.cbWeek5 = new System.Windows.Forms.CheckBox();
            this.cbWeek4 = new System.Windows.Forms.CheckBox();
            this.cbWeek3 = new System.Windows.Forms.CheckBox();
            this.cbWeek2 = new System.Windows.Forms.CheckBox();
            this.cbWeek1 = new System.Windows.Forms.CheckBox();
            this.cbWeek = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancle = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbOrder = new System.Windows.Forms.ComboBox();
            this.tbFilePath = new System.Windows.Forms.TextBox();
            this.btnSel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "节目文件：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 66);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "开始时间：";
            // 
            // cbStopTime
            // 
            this.cbStopTime.AutoSize = true;
            this.cbStopTime.Location = new System.Drawing.Point(175, 65);
            this.cbStopTime.Name = "cbStopTime";
            this.cbStopTime.Size = new System.Drawing.Size(84, 16);
            this.cbStopTime.TabIndex = 2;
            this.cbStopTime.Text = "结束时间：";
            this.cbStopTime.UseVisualStyleBackColor = true;
            this.cbStopTime.CheckedChanged += new System.EventHandler(this.cbStopTime_CheckedChanged);
            // 
            // dtStartPicker
            // 
            this.dtStartPicker.CustomFormat = "HH:mm:ss";
            this.dtStartPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStartPicker.Location = new System.Drawing.Point(77, 62);
            this.dtStartPicker.Name = "dtStartPicker";
            this.dtStartPicker.ShowUpDown = true;
            this.dtStartPicker.Size = new System.Drawing.Size(92, 21);
            this.dtStartPicker.TabIndex = 49;
            this.dtStartPicker.Value = new System.DateTime(2015, 5, 8, 0, 0, 0, 0);
            // 
            // dtStopPicker
            // 
            this.dtStopPicker.CustomFormat = "HH:mm:ss";
            this.dtStopPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtStopPicker.Location = new System.Drawing.Point(256, 63);
            this.dtStopPicker.Name = "dtStopPicker";
            this.dtStopPicker.ShowUpDown = true;
            this.dtStopPicker.Size = new System.Drawing.Size(92, 21);
            this.dtStopPicker.TabIndex = 49;
            this.dtStopPicker.Value = new System.DateTime(2015, 5, 8, 0, 0, 0, 0);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dtpStop);
            this.groupBox1.Controls.Add(this.dtpStart);
            this.groupBox1.Controls.Add(this.cbTimeLim);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(12, 86);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(170, 137);
            this.groupBox1.TabIndex = 50;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "播放日期";
            // 
            // dtpStop
            // 
            this.dtpStop.Location = new System.Drawing.Point(23, 96);
            this.dtpStop.Name = "dtpStop";
            this.dtpStop.Size = new System.Drawing.Size(134, 21);
            this.dtpStop.TabIndex = 4;
            // 
            // dtpStart
            // 
            this.dtpStart.Location = new System.Drawing.Point(23, 48);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(134, 21);
            this.dtpStart.TabIndex = 4;
            // 
            // cbTimeLim
            // 
            this.cbTimeLim.AutoSize = true;
            this.cbTimeLim.Location = new System.Drawing.Point(6, 20);
            this.cbTimeLim.Name = "cbTimeLim";
            this.cbTimeLim.Size = new System.Drawing.Size(72, 16);
            this.cbTimeLim.TabIndex = 3;
            this.cbTimeLim.Text = "指定日期";
            this.cbTimeLim.UseVisualStyleBackColor = true;
            this.cbTimeLim.CheckedChanged += new System.EventHandler(this.cbTimeLim_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 101);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "到";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "从";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbWeek7);
            this.groupBox2.Controls.Add(this.cbWeek6);
            this.groupBox2.Controls.Add(this.cbWeek5);
            this.groupBox2.Controls.Add(this.cbWeek4);
            this.groupBox2.Controls.Add(this.cbWeek3);
            this.groupBox2.Controls.Add(this.cbWeek2);
            this.groupBox2.Controls.Add(this.cbWeek1);
            this.groupBox2.Controls.Add(this.cbWeek);
            this.groupBox2.Location = new System.Drawing.Point(185, 86);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(170, 137);
            this.groupBox2.TabIndex = 51;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "播放星期";
            // 
            // cbWeek7
            // 
            this.cbWeek7.AutoSize = true;
            this.cbWeek7.Location = new System.Drawing.Point(18, 107);
            this.cbWeek7.Name = "cbWeek7";
            this.cbWeek7.Size = new System.Drawing.Size(60, 16);
            this.cbWeek7.TabIndex = 0;
            this.cbWeek7.Text = "星期日";
            this.cbWeek7.UseVisualStyleBackColor = true;
            this.cbWeek7.CheckedChanged += new System.EventHandler(this.cbWeek7_CheckedChanged);
            // 
            // cbWeek6
            // 
            this.cbWeek6.AutoSize = true;
            this.cbWeek6.Location = new System.Drawing.Point(91, 85);
            this.cbWeek6.Name = "cbWeek6";
            this.cbWeek6.Size = new System.Drawing.Size(60, 16);
            this.cbWeek6.TabIndex = 0;
            this.cbWeek6.Text = "星期六";
            this.cbWeek6.UseVisualStyleBackColor = true;
            this.cbWeek6.CheckedChanged += new System.EventHandler(this.cbWeek6_CheckedChanged);
            // 
            // cbWeek5
            // 
            this.cbWeek5.AutoSize = true;
            this.cbWeek5.Location = new System.Drawing.Point(18, 85);
            this.cbWeek5.Name = "cbWeek5";
            this.cbWeek5.Size = new System.Drawing.Size(60, 16);
            this.cbWeek5.TabIndex = 0;
            this.cbWeek5.Text = "星期五";
            this.cbWeek5.UseVisualStyleBackColor = true;
            this.cbWeek5.CheckedChanged += new System.EventHandler(this.cbWeek5_CheckedChanged);
            // 
            // cbWeek4
            // 
            this.cbWeek4.AutoSize = true;
            this.cbWeek4.Location = new System.Drawing.Point(91, 63);
            this.cbWeek4.Name = "cbWeek4";
            this.cbWeek4.Size = new System.Drawing.Size(60, 16);
            this.cbWeek4.TabIndex = 0;
            this.cbWeek4.Text = "星期四";
            this.cbWeek4.UseVisualStyleBackColor = true;
            this.cbWeek4.CheckedChanged += new System.EventHandler(this.cbWeek4_CheckedChanged);
            // 
            // cbWeek3
            // 
            this.cbWeek3.AutoSize = true;
            this.cbWeek3.Location = new System.Drawing.Point(18, 63);
            this.cbWeek3.Name = "cbWeek3";
            this.cbWeek3.Size = new System.Drawing.Size(60, 16);
            this.cbWeek3.TabIndex = 0;
            this.cbWeek3.Text = "星期三";
            this.cbWeek3.UseVisualStyleBackColor = true;
            this.cbWeek3.CheckedChanged += new System.EventHandler(this.cbWeek3_CheckedChanged);
            // 
            // cbWeek2
            // 
            this.cbWeek2.AutoSize = true;
            this.cbWeek2.Location = new System.Drawing.Point(91, 41);
            this.cbWeek2.Name = "cbWeek2";
            this.cbWeek2.Size = new System.Drawing.Size(60, 16);
            this.cbWeek2.TabIndex = 0;
            this.cbWeek2.Text = "星期二";
            this.cbWeek2.UseVisualStyleBackColor = true;
            this.cbWeek2.CheckedChanged += new System.EventHandler(this.cbWeek2_CheckedChanged);
            // 
            // cbWeek1
            // 
            this.cbWeek1.AutoSize = true;
            this.cbWeek1.Location = new System.Drawing.Point(18, 41);
            this.cbWeek1.Name = "cbWeek1";
            this.cbWeek1.Size = new System.Drawing.Size(60, 16);
            this.cbWeek1.TabIndex = 0;
            this.cbWeek1.Text = "星期一";
            this.cbWeek1.UseVisualStyleBackColor = true;
            this.cbWeek1.CheckedChanged += new System.EventHandler(this.cbWeek1_CheckedChanged);
            // 
            // cbWeek
            // 
            this.cbWeek.AutoSize = true;
            this.cbWeek.Location = new System.Drawing.Point(18, 19);
            this.cbWeek.Name = "cbWeek";
            this.cbWeek.Size = new System.Drawing.Size(48, 16);
            this.cbWeek.TabIndex = 0;
            this.cbWeek.Text = "全周";
            this.cbWeek.UseVisualStyleBackColor = true;
            this.cbWeek.CheckedChanged += new System.EventHandler(this.cbWeek_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(185, 230);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 52;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Location = new System.Drawing.Point(273, 230);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(75, 23);
            this.btnCancle.TabIndex = 52;
            this.btnCancle.Text = "取消";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 13);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 53;
            this.label5.Text = "指令内容：";
            // 
            // cmbOrder
            // 
            this.cmbOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrder.FormattingEnabled = true;
            this.cmbOrder.Items.AddRange(new object[] {
            "播放节目文件",
            "暂停节目播放",
            "停止节目播放",
            "显示播放窗",
            "隐藏播放窗",
            "执行后台播放",
            "退出后台播放"});
            this.cmbOrder.Location = new System.Drawing.Point(78, 8);
            this.cmbOrder.Name = "cmbOrder";
            this.cmbOrder.Size = new System.Drawing.Size(270, 20);
            this.cmbOrder.TabIndex = 54;
            this.cmbOrder.SelectedIndexChanged += new System.EventHandler(this.cmbOrder_SelIndexChanged);
            // 
            // tbFilePath
            // 
            this.tbFilePath.Location = new System.Drawing.Point(78, 35);
            this.tbFilePath.Name = "tbFilePath";
            this.tbFilePath.ReadOnly = true;
            this.tbFilePath.Size = new System.Drawing.Size(189, 21);
            this.tbFilePath.TabIndex = 55;
            // 
            // btnSel
            // 
            this.btnSel.Location = new System.Drawing.Point(273, 35);
            this.btnSel.Name = "btnSel";
            this.btnSel.Size = new System.Drawing.Size(75, 23);
            this.btnSel.TabIndex = 56;
            this.btnSel.Text = "...";
            this.btnSel.UseVisualStyleBackColor = true;
            this.btnSel.Click += new System.EventHandler(this.btnSel_Click);
            // 
            // PlayTimeEditFrom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 262);
            this.Controls.Add(this.btnSel);
            this.Controls.Add(this.tbFilePath);
            this.Controls.Add(this.cmbOrder);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnCancle);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dtStopPicker);
            this.Controls.Add(this.dtStartPicker);
            this.Controls.Add(this.cbStopTime);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PlayTimeEditFrom";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "播放时间设置";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox cbStopTime;
        private System.Windows.Forms.DateTimePicker dtStartPicker;
        private System.Windows.Forms.DateTimePicker dtStopPicker;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox cbTimeLim;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dtpStop;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox cbWeek;
        private System.Windows.Forms.CheckBox cbWeek7;
        private System.Windows.Forms.CheckBox cbWeek6;
        private System.Windows.Forms.CheckBox cbWeek5;
        private System.Windows.Forms.CheckBox cbWeek4;
        private System.Windows.Forms.CheckBox cbWeek3;
        private System.Windows.Forms.CheckBox cbWeek2;
        private System.Windows.Forms.CheckBox cbWeek1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancle;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbOrder;
        private System.Windows.Forms.TextBox tbFilePath;
        private System.Windows.Forms.Button btnSel;
    }
}
