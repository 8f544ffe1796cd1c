namespace Renriria.LedStudio
{
    partial class TimingPanel
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            this.divider1 = new System.Windows.Forms.Panel();
            this.lableBackcolor = new System.Windows.Forms.Label();
            this.BackColorButton = new System.Windows.Forms.Button();
            this.cbTransparent = new System.Windows.Forms.CheckBox();
            this.TextLable = new System.Windows.Forms.Label();
            this.TextBox = new System.Windows.Forms.TextBox();
            this.FontcolorButton = new System.Windows.Forms.Button();
            this.ArrivalDateLable = new System.Windows.Forms.Label();
            this.ArrivalTimePicker = new System.Windows.Forms.DateTimePicker();
            this.DayCheckBox = new System.Windows.Forms.CheckBox();
            this.UnsignedCheckBox = new System.Windows.Forms.CheckBox();
            this.MinuteCheckBox = new System.Windows.Forms.CheckBox();
            this.SecondsCheckBox = new System.Windows.Forms.CheckBox();
            this.MulitLineCheckBox = new System.Windows.Forms.CheckBox();
            this.HourCheckBox = new System.Windows.Forms.CheckBox();
            this.TimeStopsZeroCheckBox = new System.Windows.Forms.CheckBox();
            this.FontButton = new System.Windows.Forms.Button();
            this.commonPanel = new Renriria.LedStudio.CommonPropertyPanel();
            this.SuspendLayout();
            // 
            // divider1
            // 
            this.divider1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.divider1.Location = new System.Drawing.Point(16, 117);
            this.divider1.Name = "divider1";
            this.divider1.Size = new System.Drawing.Size(400, 1);
            this.divider1.TabIndex = 2;
            // 
            // lableBackcolor
            // 
            this.lableBackcolor.AutoSize = true;
            this.lableBackcolor.Location = new System.Drawing.Point(23, 92);
            this.lableBackcolor.Name = "lableBackcolor";
            this.lableBackcolor.Size = new System.Drawing.Size(41, 12);
            this.lableBackcolor.TabIndex = 3;
            this.lableBackcolor.Text = "背景：";
            // 
            // BackColorButton
            // 
            this.BackColorButton.BackColor = System.Drawing.Color.Silver;
            this.BackColorButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.BackColorButton.Location = new System.Drawing.Point(72, 87);
            this.BackColorButton.Name = "BackColorButton";
            this.BackColorButton.Size = new System.Drawing.Size(101, 23);
            this.BackColorButton.TabIndex = 4;
            this.BackColorButton.UseVisualStyleBackColor = false;
            this.BackColorButton.Click += new System.EventHandler(this.BackColorButton_Click);
            // 
            // cbTransparent
            // 
            this.cbTransparent.AutoSize = true;
            this.cbTransparent.Location = new System.Drawing.Point(197, 90);
            this.cbTransparent.Name = "cbTransparent";
            this.cbTransparent.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbTransparent.Size = new System.Drawing.Size(66, 16);
            this.cbTransparent.TabIndex = 5;
            this.cbTransparent.Text = " ：透明";
            this.cbTransparent.UseVisualStyleBackColor = true;
            this.cbTransparent.CheckedChanged += new System.EventHandler(this.cbTransparent_CheckedChanged);
            // 
            // TextLable
            // 
            this.TextLable.AutoSize = true;
            this.TextLable.Location = new System.Drawing.Point(24, 133);
            this.TextLable.Name = "TextLable";
            this.TextLable.Size = new System.Drawing.Size(65, 12);
            this.TextLable.TabIndex = 9;
            this.TextLable.Text = "固定文字：";
            // 
            // TextBox
            // 
            this.TextBox.Location = new System.Drawing.Point(86, 127);
            this.TextBox.Name = "TextBox";
            this.TextBox.Size = new System.Drawing.Size(258, 21);
            this.TextBox.TabIndex = 10;
            this.TextBox.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // FontcolorButton
            // 
            this.FontcolorButton.BackColor = System.Drawing.Color.Silver;
            this.FontcolorButton.Location = new System.Drawing.Point(350, 155);
            this.FontcolorButton.Name = "FontcolorButton";
            this.FontcolorButton.Size = new System.Drawing.Size(29, 23);
            this.FontcolorButton.TabIndex = 11;
            this.FontcolorButton.UseVisualStyleBackColor = false;
            this.FontcolorButton.Click += new System.EventHandler(this.FontcolorButton_Click);
            // 
            // ArrivalDateLable
            // 
            this.ArrivalDateLable.AutoSize = true;
            this.ArrivalDateLable.Location = new System.Drawing.Point(24, 161);
            this.ArrivalDateLable.Name = "ArrivalDateLable";
            this.ArrivalDateLable.Size = new System.Drawing.Size(65, 12);
            this.ArrivalDateLable.TabIndex = 12;
            this.ArrivalDateLable.Text = "到达时间：";
            // 
            // ArrivalTimePicker
            // 
            this.ArrivalTimePicker.Checked = false;
            this.ArrivalTimePicker.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.ArrivalTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ArrivalTimePicker.Location = new System.Drawing.Point(86, 157);
            this.ArrivalTimePicker.Name = "ArrivalTimePicker";
            this.ArrivalTimePicker.Size = new System.Drawing.Size(152, 21);
            this.ArrivalTimePicker.TabIndex = 14;
            this.ArrivalTimePicker.ValueChanged += new System.EventHandler(this.ArrivalTimePicker_ValueChanged);
            // 
            // DayCheckBox
            // 
            this.DayCheckBox.AutoSize = true;
            this.DayCheckBox.Location = new System.Drawing.Point(26, 192);
            this.DayCheckBox.Name = "DayCheckBox";
            this.DayCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.DayCheckBox.Size = new System.Drawing.Size(72, 16);
            this.DayCheckBox.TabIndex = 15;
            this.DayCheckBox.Text = "  ：天数";
            this.DayCheckBox.UseVisualStyleBackColor = true;
            this.DayCheckBox.CheckedChanged += new System.EventHandler(this.DayCheckBox_CheckedChanged);
            // 
            // UnsignedCheckBox
            // 
            this.UnsignedCheckBox.AutoSize = true;
            this.UnsignedCheckBox.Location = new System.Drawing.Point(121, 223);
            this.UnsignedCheckBox.Name = "UnsignedCheckBox";
            this.UnsignedCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.UnsignedCheckBox.Size = new System.Drawing.Size(72, 16);
            this.UnsignedCheckBox.TabIndex = 16;
            this.UnsignedCheckBox.Text = "：无负号";
            this.UnsignedCheckBox.UseVisualStyleBackColor = true;
            this.UnsignedCheckBox.CheckedChanged += new System.EventHandler(this.UnsignedCheckBox_CheckedChanged);
            // 
            // MinuteCheckBox
            // 
            this.MinuteCheckBox.AutoSize = true;
            this.MinuteCheckBox.Location = new System.Drawing.Point(214, 192);
            this.MinuteCheckBox.Name = "MinuteCheckBox";
            this.MinuteCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.MinuteCheckBox.Size = new System.Drawing.Size(72, 16);
            this.MinuteCheckBox.TabIndex = 17;
            this.MinuteCheckBox.Text = "  ：分钟";
            this.MinuteCheckBox.UseVisualStyleBackColor = true;
            this.MinuteCheckBox.CheckedChanged += new System.EventHandler(this.MinuteCheckBox_CheckedChanged);
            // 
            // SecondsCheckBox
            // 
            this.SecondsCheckBox.AutoSize = true;
            this.SecondsCheckBox.Location = new System.Drawing.Point(307, 192);
            this.SecondsCheckBox.Name = "SecondsCheckBox";
            this.SecondsCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.SecondsCheckBox.Size = new System.Drawing.Size(72, 16);
            this.SecondsCheckBox.TabIndex = 18;
            this.SecondsCheckBox.Text = "  ：秒数";
            this.SecondsCheckBox.UseVisualStyleBackColor = true;
            this.SecondsCheckBox.CheckedChanged += new System.EventHandler(this.SecondsCheckBox_CheckedChanged);
            // 
            // MulitLineCheckBox
            // 
            this.MulitLineCheckBox.AutoSize = true;
            this.MulitLineCheckBox.Location = new System.Drawing.Point(26, 224);
            this.MulitLineCheckBox.Name = "MulitLineCheckBox";
            this.MulitLineCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.MulitLineCheckBox.Size = new System.Drawing.Size(72, 16);
            this.MulitLineCheckBox.TabIndex = 19;
            this.MulitLineCheckBox.Text = "  ：多行";
            this.MulitLineCheckBox.UseVisualStyleBackColor = true;
            this.MulitLineCheckBox.CheckedChanged += new System.EventHandler(this.MulitLineCheckBox_CheckedChanged);
            // 
            // HourCheckBox
            // 
            this.HourCheckBox.AutoSize = true;
            this.HourCheckBox.Location = new System.Drawing.Point(121, 192);
            this.HourCheckBox.Name = "HourCheckBox";
            this.HourCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.HourCheckBox.Size = new System.Drawing.Size(72, 16);
            this.HourCheckBox.TabIndex = 20;
            this.HourCheckBox.Text = "  ：小时";
            this.HourCheckBox.UseVisualStyleBackColor = true;
            this.HourCheckBox.CheckedChanged += new System.EventHandler(this.HourCheckBox_CheckedChanged);
            // 
            // TimeStopsZeroCheckBox
            // 
            this.TimeStopsZeroCheckBox.AutoSize = true;
            this.TimeStopsZeroCheckBox.Location = new System.Drawing.Point(26, 254);
            this.TimeStopsZeroCheckBox.Name = "TimeStopsZeroCheckBox";
            this.TimeStopsZeroCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.TimeStopsZeroCheckBox.Size = new System.Drawing.Size(132, 16);
            this.TimeStopsZeroCheckBox.TabIndex = 21;
            this.TimeStopsZeroCheckBox.Text = "  ：时间为零时停止";
            this.TimeStopsZeroCheckBox.UseVisualStyleBackColor = true;
            this.TimeStopsZeroCheckBox.CheckedChanged += new System.EventHandler(this.TimeStopsZeroCheckBox_CheckedChanged);
            // 
            // FontButton
            // 
            this.FontButton.Location = new System.Drawing.Point(244, 155);
            this.FontButton.Name = "FontButton";
            this.FontButton.Size = new System.Drawing.Size(102, 23);
            this.FontButton.TabIndex = 22;
            this.FontButton.Text = "宋体，9pt";
            this.FontButton.UseVisualStyleBackColor = true;
            this.FontButton.Click += new System.EventHandler(this.FontButton_Click);
            // 
            // commonPanel
            // 
            this.commonPanel.Location = new System.Drawing.Point(0, 0);
            this.commonPanel.Name = "commonPanel";
            this.commonPanel.Size = new System.Drawing.Size(428, 94);
            this.commonPanel.TabIndex = 0;
            // 
            // TimingPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FontButton);
            this.Controls.Add(this.TimeStopsZeroCheckBox);
            this.Controls.Add(this.HourCheckBox);
            this.Controls.Add(this.MulitLineCheckBox);
            this.Controls.Add(this.SecondsCheckBox);
            this.Controls.Add(this.MinuteCheckBox);
            this.Controls.Add(this.UnsignedCheckBox);
            this.Controls.Add(this.DayCheckBox);
            this.Controls.Add(this.ArrivalTimePicker);
            this.Controls.Add(this.ArrivalDateLable);
            this.Controls.Add(this.FontcolorButton);
            this.Controls.Add(this.TextBox);
            this.Controls.Add(this.TextLable);
            this.Controls.Add(this.cbTransparent);
            this.Controls.Add(this.BackColorButton);
            this.Controls.Add(this.lableBackcolor);
            this.Controls.Add(this.divider1);
            this.Controls.Add(this.commonPanel);
            this.Name = "TimingPanel";
            this.Size = new System.Drawing.Size(428, 423);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CommonPropertyPanel commonPanel;
        private System.Windows.Forms.Panel divider1;
        private System.Windows.Forms.Label lableBackcolor;
        private System.Windows.Forms.Button BackColorButton;
        private System.Windows.Forms.CheckBox cbTransparent;
        private System.Windows.Forms.Label TextLable;
        private System.Windows.Forms.TextBox TextBox;
        private System.Windows.Forms.Button FontcolorButton;
        private System.Windows.Forms.Label ArrivalDateLable;
        private System.Windows.Forms.DateTimePicker ArrivalTimePicker;
        private System.Windows.Forms.CheckBox DayCheckBox;
        private System.Windows.Forms.CheckBox UnsignedCheckBox;
        private System.Windows.Forms.CheckBox MinuteCheckBox;
        private System.Windows.Forms.CheckBox SecondsCheckBox;
        private System.Windows.Forms.CheckBox MulitLineCheckBox;
        private System.Windows.Forms.CheckBox HourCheckBox;
        private System.Windows.Forms.CheckBox TimeStopsZeroCheckBox;
        private System.Windows.Forms.Button FontButton;
    }
}
