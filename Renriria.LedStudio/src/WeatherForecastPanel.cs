/*
 * A WinForms editor for a WeatherForecastInfo window. Initialize stores the canvas and program ids
 * and the info object, then UpdateControl copies the info into the controls while the
 * updateControl flag is set. Afterwards each control handler writes its value straight into that
 * same object and calls OnWindowInfoChanged, which raises WindowInfoChanged with the ids and the
 * object. Province and city lists come from a WeatherServer: choosing a province refills the
 * cities, and choosing a city stores both names. The scroll direction and speed are packed into a
 * signed Speed plus the TopLeft flag by UpdateSpeed, and UpdateControl unpacks them again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Renriria.LedStudio
{
    /// <summary>
    /// Edits a WeatherForecastInfo in place. Each user change is written into it and then reported
    /// through WindowInfoChanged with the canvas, program and window ids.
    /// </summary>
    public class WeatherForecastPanel : UserControl, IWindowPropertyPanel
    {
        #region IWindowProperty

        /// <summary>
        /// Set only by Initialize. Every event raised here passes these two ids first, followed by
        /// Info.Id.
        /// </summary>
        public int CanvasId { get; private set; }
        public int ProgramId { get; private set; }

        /// <summary>
        /// Returns the object given to Initialize, so Info.Id is only usable after Initialize has
        /// run.
        /// </summary>
        public WindowInfo Info { get { return weatherForecastInfo; } }

        /// <summary>
        /// Each event carries the canvas id, the program id, the window id and one payload. The
        /// payload is a Rectangle, a string, a list, the info object or a command, depending on the
        /// event.
        /// </summary>
        public event CanvasEventHandler WindowRectChanged;
        public event CanvasEventHandler WindowNameChanged;
        public event CanvasEventHandler WindowBorderChanged;
        public event CanvasEventHandler WindowInfoChanged;
        /// <summary>
        /// Raised only through OnRendererCommand, which the preview button calls.
        /// </summary>
        public event CanvasEventHandler RendererCommand;

        #endregion

        #region WinForm

        private IContainer components;

        /// <summary>
        /// Disposes the components container when disposing is true, then lets the base class
        /// dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates, places and wires the controls. Each default value (checked boxes, numSpeed 10
        /// within 1 to 1000 in steps of 10, numUpdateTime 4 within 1 to 24) is assigned before its
        /// handler is attached, so none of the handlers runs while weatherForecastInfo is still
        /// null. The cboScroll items are in the order none, up, down, left, right, and UpdateSpeed
        /// and UpdateControl depend on those indexes.
        /// </summary>
        private void InitializeComponent()
        {
			this.divider1 = new System.Windows.Forms.Panel();
			this.BackColorButton = new System.Windows.Forms.Button();
			this.cbTransparent = new System.Windows.Forms.CheckBox();
			this.TextLable = new System.Windows.Forms.Label();
			this.tbWeather = new System.Windows.Forms.TextBox();
			this.FontcolorButton = new System.Windows.Forms.Button();
			this.cbWeather = new System.Windows.Forms.CheckBox();
			this.cbWent = new System.Windows.Forms.CheckBox();
			this.cbwind = new System.Windows.Forms.CheckBox();
			this.cbUva = new System.Windows.Forms.CheckBox();
			this.cbTem = new System.Windows.Forms.CheckBox();
			this.cbNowTem = new System.Windows.Forms.CheckBox();
			this.FontButton = new System.Windows.Forms.Button();
			this.btnPreview = new System.Windows.Forms.Button();
			this.cboScroll = new System.Windows.Forms.ComboBox();
			this.labelSpeed = new System.Windows.Forms.Label();
			this.labelScroll = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cbProvinces = new System.Windows.Forms.ComboBox();
			this.cbCity = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tbTem = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.tbWind = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.tbUVA = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.tbNowTem = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.tbWent = new System.Windows.Forms.TextBox();
			this.cbMultShow = new System.Windows.Forms.CheckBox();
			this.label9 = new System.Windows.Forms.Label();
			this.commonPanel = new Renriria.LedStudio.CommonPropertyPanel();
			this.label4 = new System.Windows.Forms.Label();
			this.numUpdateTime = new System.Windows.Forms.NumericUpDown();
			this.label8 = new System.Windows.Forms.Label();
			this.numSpeed = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.numSpeed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpdateTime)).BeginInit();
			this.SuspendLayout();
			// 
			// divider1
			// 
			this.divider1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.divider1.Location = new System.Drawing.Point(16, 119);
			this.divider1.Name = "divider1";
			this.divider1.Size = new System.Drawing.Size(400, 1);
			this.divider1.TabIndex = 2;
			// 
			// BackColorButton
			// 
			this.BackColorButton.BackColor = System.Drawing.Color.Silver;
			this.BackColorButton.ForeColor = System.Drawing.SystemColors.ControlText;
			this.BackColorButton.Location = new System.Drawing.Point(92, 87);
			this.BackColorButton.Name = "BackColorButton";
			this.BackColorButton.Size = new System.Drawing.Size(181, 23);
			this.BackColorButton.TabIndex = 4;
			this.BackColorButton.UseVisualStyleBackColor = false;
			this.BackColorButton.Click += new System.EventHandler(this.BackColorButton_Click);
			// 
			// cbTransparent
			// 
			this.cbTransparent.AutoSize = true;
			this.cbTransparent.Location = new System.Drawing.Point(291, 91);
			this.cbTransparent.Name = "cbTransparent";
			this.cbTransparent.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.cbTransparent.Size = new System.Drawing.Size(60, 16);
			this.cbTransparent.TabIndex = 5;
			this.cbTransparent.Text = "：透明";
			this.cbTransparent.UseVisualStyleBackColor = true;
			this.cbTransparent.CheckedChanged += new System.EventHandler(this.cbTransparent_CheckedChanged);
			// 
			// TextLable
			// 
			this.TextLable.AutoSize = true;
			this.TextLable.Location = new System.Drawing.Point(108, 206);
			this.TextLable.Name = "TextLable";
			this.TextLable.Size = new System.Drawing.Size(65, 12);
			this.TextLable.TabIndex = 9;
			this.TextLable.Text = "固定文字：";
			// 
			// tbWeather
			// 
			this.tbWeather.Location = new System.Drawing.Point(197, 202);
			this.tbWeather.Name = "tbWeather";
			this.tbWeather.Size = new System.Drawing.Size(166, 21);
			this.tbWeather.TabIndex = 10;
			this.tbWeather.TextChanged += new System.EventHandler(this.tbWeather_TextChanged);
			// 
			// FontcolorButton
			// 
			this.FontcolorButton.BackColor = System.Drawing.Color.Silver;
			this.FontcolorButton.Location = new System.Drawing.Point(72, 150);
			this.FontcolorButton.Name = "FontcolorButton";
			this.FontcolorButton.Size = new System.Drawing.Size(89, 23);
			this.FontcolorButton.TabIndex = 11;
			this.FontcolorButton.UseVisualStyleBackColor = false;
			this.FontcolorButton.Click += new System.EventHandler(this.FontcolorButton_Click);
			// 
			// cbWeather
			// 
			this.cbWeather.AutoSize = true;
			this.cbWeather.Checked = true;
			this.cbWeather.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbWeather.Location = new System.Drawing.Point(26, 206);
			this.cbWeather.Name = "cbWeather";
			this.cbWeather.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.cbWeather.Size = new System.Drawing.Size(48, 16);
			this.cbWeather.TabIndex = 15;
			this.cbWeather.Text = "天气";
			this.cbWeather.UseVisualStyleBackColor = true;
			this.cbWeather.CheckedChanged += new System.EventHandler(this.cbWeather_CkeckedChanged);
			// 
			// cbWent
			// 
			this.cbWent.AutoSize = true;
			this.cbWent.Checked = true;
			this.cbWent.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbWent.Location = new System.Drawing.Point(26, 347);
			this.cbWent.Name = "cbWent";
			this.cbWent.Size = new System.Drawing.Size(48, 16);
			this.cbWent.TabIndex = 16;
			this.cbWent.Text = "湿度";
			this.cbWent.UseVisualStyleBackColor = true;
			this.cbWent.CheckedChanged += new System.EventHandler(this.cbWent_CheckedChanged);
			// 
			// cbwind
			// 
			this.cbwind.AutoSize = true;
			this.cbwind.Checked = true;
			this.cbwind.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbwind.Location = new System.Drawing.Point(26, 264);
			this.cbwind.Name = "cbwind";
			this.cbwind.Size = new System.Drawing.Size(48, 16);
			this.cbwind.TabIndex = 17;
			this.cbwind.Text = "风力";
			this.cbwind.UseVisualStyleBackColor = true;
			this.cbwind.CheckedChanged += new System.EventHandler(this.cbwind_CheckedChanged);
			// 
			// cbUva
			// 
			this.cbUva.AutoSize = true;
			this.cbUva.Checked = true;
			this.cbUva.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbUva.Location = new System.Drawing.Point(26, 291);
			this.cbUva.Name = "cbUva";
			this.cbUva.Size = new System.Drawing.Size(60, 16);
			this.cbUva.TabIndex = 19;
			this.cbUva.Text = "紫外线";
			this.cbUva.UseVisualStyleBackColor = true;
			this.cbUva.CheckedChanged += new System.EventHandler(this.cbUva_CheckedChanged);
			// 
			// cbTem
			// 
			this.cbTem.AutoSize = true;
			this.cbTem.Checked = true;
			this.cbTem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbTem.Location = new System.Drawing.Point(26, 236);
			this.cbTem.Name = "cbTem";
			this.cbTem.Size = new System.Drawing.Size(48, 16);
			this.cbTem.TabIndex = 20;
			this.cbTem.Text = "温度";
			this.cbTem.UseVisualStyleBackColor = true;
			this.cbTem.CheckedChanged += new System.EventHandler(this.cbTem_CkeckedChanged);
			// 
			// cbNowTem
			// 
			this.cbNowTem.AutoSize = true;
			this.cbNowTem.Checked = true;
			this.cbNowTem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbNowTem.Location = new System.Drawing.Point(26, 319);
			this.cbNowTem.Name = "cbNowTem";
			this.cbNowTem.Size = new System.Drawing.Size(72, 16);
			this.cbNowTem.TabIndex = 21;
			this.cbNowTem.Text = "当前温度";
			this.cbNowTem.UseVisualStyleBackColor = true;
			this.cbNowTem.CheckedChanged += new System.EventHandler(this.cbNowTem_CheckedChanged);
			// 
			// FontButton
			// 
			this.FontButton.Location = new System.Drawing.Point(177, 149);
			this.FontButton.Name = "FontButton";
			this.FontButton.Size = new System.Drawing.Size(111, 23);
			this.FontButton.TabIndex = 22;
			this.FontButton.Text = "宋体，9pt";
			this.FontButton.UseVisualStyleBackColor = true;
			this.FontButton.Click += new System.EventHandler(this.FontButton_Click);
			// 
			// btnPreview
			// 
			this.btnPreview.Location = new System.Drawing.Point(325, 150);
			this.btnPreview.Name = "btnPreview";
			this.btnPreview.Size = new System.Drawing.Size(38, 25);
			this.btnPreview.TabIndex = 27;
			this.btnPreview.Text = "预览";
			this.btnPreview.UseVisualStyleBackColor = true;
			this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
			// 
			// numSpeed
			// 
			this.numSpeed.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numSpeed.Location = new System.Drawing.Point(222, 125);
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
			this.numSpeed.TabIndex = 26;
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
            "上移",
            "下移",
            "左移",
            "右移"});
			this.cboScroll.Location = new System.Drawing.Point(73, 126);
			this.cboScroll.Name = "cboScroll";
			this.cboScroll.Size = new System.Drawing.Size(88, 20);
			this.cboScroll.TabIndex = 25;
			this.cboScroll.SelectedIndexChanged += new System.EventHandler(this.cboScroll_SelIndexChanged);
			// 
			// labelSpeed
			// 
			this.labelSpeed.AutoSize = true;
			this.labelSpeed.Location = new System.Drawing.Point(175, 129);
			this.labelSpeed.Name = "labelSpeed";
			this.labelSpeed.Size = new System.Drawing.Size(41, 12);
			this.labelSpeed.TabIndex = 23;
			this.labelSpeed.Text = "速度：";
			// 
			// labelScroll
			// 
			this.labelScroll.AutoSize = true;
			this.labelScroll.Location = new System.Drawing.Point(23, 129);
			this.labelScroll.Name = "labelScroll";
			this.labelScroll.Size = new System.Drawing.Size(41, 12);
			this.labelScroll.TabIndex = 24;
			this.labelScroll.Text = "滚动：";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(24, 154);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 12);
			this.label1.TabIndex = 28;
			this.label1.Text = "字体：";
			// 
			// cbProvinces
			// 
			this.cbProvinces.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbProvinces.FormattingEnabled = true;
			this.cbProvinces.Location = new System.Drawing.Point(26, 178);
			this.cbProvinces.Name = "cbProvinces";
			this.cbProvinces.Size = new System.Drawing.Size(81, 20);
			this.cbProvinces.TabIndex = 25;
			this.cbProvinces.SelectedIndexChanged += new System.EventHandler(this.cbProvinces_SelIndexChanged);
			// 
			// cbCity
			// 
			this.cbCity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbCity.FormattingEnabled = true;
			this.cbCity.Location = new System.Drawing.Point(113, 178);
			this.cbCity.Name = "cbCity";
			this.cbCity.Size = new System.Drawing.Size(83, 20);
			this.cbCity.TabIndex = 25;
			this.cbCity.SelectedIndexChanged += new System.EventHandler(this.cbCity_SelIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(108, 236);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(65, 12);
			this.label2.TabIndex = 9;
			this.label2.Text = "固定文字：";
			// 
			// tbTem
			// 
			this.tbTem.Location = new System.Drawing.Point(197, 230);
			this.tbTem.Name = "tbTem";
			this.tbTem.Size = new System.Drawing.Size(166, 21);
			this.tbTem.TabIndex = 10;
			this.tbTem.TextChanged += new System.EventHandler(this.tbTem_TextChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(108, 264);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(65, 12);
			this.label3.TabIndex = 9;
			this.label3.Text = "固定文字：";
			// 
			// tbWind
			// 
			this.tbWind.Location = new System.Drawing.Point(197, 258);
			this.tbWind.Name = "tbWind";
			this.tbWind.Size = new System.Drawing.Size(166, 21);
			this.tbWind.TabIndex = 10;
			this.tbWind.TextChanged += new System.EventHandler(this.tbWind_TextChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(108, 291);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(65, 12);
			this.label5.TabIndex = 9;
			this.label5.Text = "固定文字：";
			// 
			// tbUVA
			// 
			this.tbUVA.Location = new System.Drawing.Point(197, 286);
			this.tbUVA.Name = "tbUVA";
			this.tbUVA.Size = new System.Drawing.Size(166, 21);
			this.tbUVA.TabIndex = 10;
			this.tbUVA.TextChanged += new System.EventHandler(this.tbUVA_TextChanged);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(108, 320);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(65, 12);
			this.label6.TabIndex = 9;
			this.label6.Text = "固定文字：";
			// 
			// tbNowTem
			// 
			this.tbNowTem.Location = new System.Drawing.Point(197, 315);
			this.tbNowTem.Name = "tbNowTem";
			this.tbNowTem.Size = new System.Drawing.Size(166, 21);
			this.tbNowTem.TabIndex = 10;
			this.tbNowTem.TextChanged += new System.EventHandler(this.tbNowTem_TextChanged);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(108, 348);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(65, 12);
			this.label7.TabIndex = 9;
			this.label7.Text = "固定文字：";
			// 
			// tbWent
			// 
			this.tbWent.Location = new System.Drawing.Point(197, 344);
			this.tbWent.Name = "tbWent";
			this.tbWent.Size = new System.Drawing.Size(166, 21);
			this.tbWent.TabIndex = 10;
			this.tbWent.TextChanged += new System.EventHandler(this.tbWent_TextChanged);
			// 
			// cbMultShow
			// 
			this.cbMultShow.AutoSize = true;
			this.cbMultShow.Location = new System.Drawing.Point(291, 127);
			this.cbMultShow.Name = "cbMultShow";
			this.cbMultShow.Size = new System.Drawing.Size(72, 16);
			this.cbMultShow.TabIndex = 31;
			this.cbMultShow.Text = "多行显示";
			this.cbMultShow.UseVisualStyleBackColor = true;
			this.cbMultShow.CheckedChanged += new System.EventHandler(this.cbMultShow_CheckedChanged);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(21, 92);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(65, 12);
			this.label9.TabIndex = 32;
			this.label9.Text = "背景颜色：";
			// 
			// commonPanel
			// 
			this.commonPanel.Location = new System.Drawing.Point(0, 0);
			this.commonPanel.Name = "commonPanel";
			this.commonPanel.Size = new System.Drawing.Size(428, 94);
			this.commonPanel.TabIndex = 0;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(197, 182);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(65, 12);
			this.label4.TabIndex = 33;
			this.label4.Text = "更新时间：";
			// 
			// numUpdateTime
			// 
			this.numUpdateTime.Location = new System.Drawing.Point(260, 178);
			this.numUpdateTime.Maximum = new decimal(new int[] {
            24,
            0,
            0,
            0});
			this.numUpdateTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numUpdateTime.Name = "numUpdateTime";
			this.numUpdateTime.Size = new System.Drawing.Size(72, 21);
			this.numUpdateTime.TabIndex = 34;
			this.numUpdateTime.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
			this.numUpdateTime.ValueChanged += new System.EventHandler(this.numUpdateTime_ValueChanged);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(334, 182);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(29, 12);
			this.label8.TabIndex = 35;
			this.label8.Text = "小时";
			// 
			// WeatherForecastPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label8);
			this.Controls.Add(this.numUpdateTime);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.cbMultShow);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnPreview);
			this.Controls.Add(this.numSpeed);
			this.Controls.Add(this.cbCity);
			this.Controls.Add(this.cbProvinces);
			this.Controls.Add(this.cboScroll);
			this.Controls.Add(this.labelSpeed);
			this.Controls.Add(this.labelScroll);
			this.Controls.Add(this.FontButton);
			this.Controls.Add(this.cbNowTem);
			this.Controls.Add(this.cbTem);
			this.Controls.Add(this.cbUva);
			this.Controls.Add(this.cbwind);
			this.Controls.Add(this.cbWent);
			this.Controls.Add(this.cbWeather);
			this.Controls.Add(this.FontcolorButton);
			this.Controls.Add(this.tbWent);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.tbNowTem);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.tbUVA);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.tbWind);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.tbTem);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.tbWeather);
			this.Controls.Add(this.TextLable);
			this.Controls.Add(this.cbTransparent);
			this.Controls.Add(this.BackColorButton);
			this.Controls.Add(this.divider1);
			this.Controls.Add(this.commonPanel);
			this.Name = "WeatherForecastPanel";
			this.Size = new System.Drawing.Size(428, 423);
			((System.ComponentModel.ISupportInitialize)(this.numSpeed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numUpdateTime)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

        #region 自定义控件

        /// <summary>
        /// Replaced on every UpdateControl call. cbProvinces_SelIndexChanged uses it to fill
        /// cbCity, so it has to exist before a province is selected.
        /// </summary>
        public WeatherServer weatherServer;
        private CommonPropertyPanel commonPanel;
        private Panel divider1;
        private Button BackColorButton;
        private CheckBox cbTransparent;
        private Label TextLable;
        private TextBox tbWeather;
        private Button FontcolorButton;
        private CheckBox cbWeather;
        private CheckBox cbWent;
        private CheckBox cbwind;
        private CheckBox cbUva;
        private CheckBox cbTem;
        private CheckBox cbNowTem;
        private Button FontButton;
        private Button btnPreview;
        /// <summary>
        /// Holds only the magnitude of the scroll speed. The sign comes from the cboScroll index.
        /// </summary>
        private NumericUpDown numSpeed;
        private ComboBox cboScroll;
        private Label labelSpeed;
        private Label labelScroll;
        private Label label1;
        /// <summary>
        /// Filled by weatherServer.GetProvince. Selecting an entry here refills cbCity.
        /// </summary>
        private ComboBox cbProvinces;
        private ComboBox cbCity;
        private Label label2;
        private TextBox tbTem;
        private Label label3;
        private TextBox tbWind;
        private Label label5;
        private TextBox tbUVA;
        private Label label6;
        private TextBox tbNowTem;
        private Label label7;
        private TextBox tbWent;
        private CheckBox cbMultShow;
        private Label label9;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown numUpdateTime;
        private System.Windows.Forms.Label label8;
        #endregion

        #region 自定义方法

        /// <summary>
        /// Holds the object handed to Initialize, and every handler writes into it directly, so the
        /// caller sees each edit without any copy being made.
        /// </summary>
        private WeatherForecastInfo weatherForecastInfo;

        /// <summary>
        /// Checked by OnWindowInfoChanged. It is raised by UpdateControl and cleared at its end,
        /// and cbCity_SelIndexChanged also clears it.
        /// </summary>
        bool updateControl = false;

        public WeatherForecastPanel()
        {
            InitializeComponent();
            // The shared rectangle, name and border settings come from commonPanel and are
            // forwarded with this window's ids.
            commonPanel.WindowRectChanged += new Action<Rectangle>(OnWindowRectChanged);
            commonPanel.WindowNameChanged += new Action<string>(OnWindowNameChanged);
            commonPanel.WindowBorderChanged += new Action<int, Color>(OnWindowBorderChanged);
        }

        /// <summary>
        /// Must run before the user touches any control, because every handler dereferences
        /// weatherForecastInfo and Info.Id.
        /// </summary>
        public void Initialize(int canvasId, int programId, WindowInfo windowInfo)
        {
            CanvasId = canvasId;
            ProgramId = programId;
            // windowInfo must be a WeatherForecastInfo. Otherwise the field is null and
            // UpdateControl throws a NullReferenceException.
            weatherForecastInfo = windowInfo as WeatherForecastInfo;

            // Passes the same info object and this panel to the shared rectangle, name and border
            // editor.
            commonPanel.Initialize(windowInfo, this);
            UpdateControl();
        }

        void UpdateControl()
        {
            // Stays true while the controls are filled from weatherForecastInfo, so the handlers
            // that fire on each assignment write values back without raising WindowInfoChanged.
            updateControl = true;
            // A new WeatherServer is created on each refresh, and it supplies the province and
            // city lists.
            weatherServer = new WeatherServer();
            weatherServer.Init();
            cbProvinces.Items.Clear();
            // Each assignment that changes a box fires that box's handler, which writes the same
            // value back into the info.
            cbWeather.Checked = weatherForecastInfo.bweatherCondition;
            cbTem.Checked = weatherForecastInfo.btemperature;
            cbwind.Checked = weatherForecastInfo.bwindDirection;
            cbUva.Checked = weatherForecastInfo.bUVA;
            cbNowTem.Checked = weatherForecastInfo.bNowTemperature;
            cbWent.Checked = weatherForecastInfo.bWent;
            cbMultShow.Checked = weatherForecastInfo.MultiLine;
            // Throws ArgumentOutOfRangeException if the stored UpdateTime is outside 1 to 24.
            numUpdateTime.Value = weatherForecastInfo.UpdateTime;
            BackColorButton.BackColor = weatherForecastInfo.BackColor;
            Font font = GetInfoFont();
            FontcolorButton.BackColor = weatherForecastInfo.FontColor;
            FontButton.Font = new Font(font.Name, font.Size, font.Style);
            // Shows the font as name, comma, size, e.g. "Arial,12pt".
            FontButton.Text = font.Name + "," + font.Size + "pt";
            cbTransparent.Checked = weatherForecastInfo.Transparent;
            // Clearing cbProvinces above leaves it with no selection, so its handler returns at
            // the null check before this list is filled.
            weatherServer.GetProvince(cbProvinces);
            // Setting the province runs cbProvinces_SelIndexChanged, which fills cbCity. The city
            // lookup below depends on that list. FindString returns -1 when nothing matches, and
            // -1 leaves no selection.
            cbProvinces.SelectedIndex = cbProvinces.FindString(weatherForecastInfo.Province);
            cbCity.SelectedIndex = cbCity.FindString(weatherForecastInfo.City);
            // If cbCity's handler ran above, it has already cleared updateControl, so these
            // TextChanged writes raise WindowInfoChanged.
            tbWeather.Text = weatherForecastInfo.strArea;
            tbTem.Text = weatherForecastInfo.strTem;
            tbWind.Text = weatherForecastInfo.strWin;
            tbUVA.Text = weatherForecastInfo.strUV;
            tbNowTem.Text = weatherForecastInfo.strTemN;
            tbWent.Text = weatherForecastInfo.strWent;

            // Copied before any control is set: selecting a cboScroll entry or changing numSpeed
            // runs UpdateSpeed, which overwrites weatherForecastInfo.Speed from the control state
            // before the matching value is in place.
            int speed = weatherForecastInfo.Speed;
            // The Speed of 0 is the only value that maps to index 0, "none".
            if (speed == 0)
            {
                cboScroll.SelectedIndex = 0;
                // Without scrolling the magnitude is not stored, so the box shows 50. UpdateSpeed
                // still yields 0 while index 0 is selected.
                numSpeed.Value = 50;
            }
            else
            {
                // Reverses UpdateSpeed: TopLeft picks vertical or horizontal, and the sign picks
                // the direction. The magnitude must lie within numSpeed's 1 to 1000, or setting
                // Value throws ArgumentOutOfRangeException.
                if (weatherForecastInfo.TopLeft)
                {
                    // Example: TopLeft true and Speed -30 select index 1 (up) and show 30 in
                    // numSpeed. UpdateSpeed then negates 30 back to -30, so the stored value comes
                    // out unchanged.
                    if (speed < 0)
                    {
                        cboScroll.SelectedIndex = 1;
                        numSpeed.Value = -speed;
                    }
                    else
                    {
                        cboScroll.SelectedIndex = 2;
                        numSpeed.Value = speed;
                    }
                }
                else
                {
                    // Example: TopLeft false and Speed 40 select index 4 (right) and show 40, and
                    // UpdateSpeed stores +40 again.
                    if (speed < 0)
                    {
                        cboScroll.SelectedIndex = 3;
                        numSpeed.Value = -speed;
                    }
                    else
                    {
                        cboScroll.SelectedIndex = 4;
                        numSpeed.Value = speed;
                    }
                }
            }

            updateControl = false;
        }

        /// <summary>
        /// Delegates entirely to commonPanel, which owns the rectangle fields.
        /// </summary>
        public void UpdateWindowRect()
        {
            commonPanel.UpdateWindowRect();
        }

        public void HandleRendererEvent(object o)
        {

        }

        /// <summary>
        /// Relays commonPanel's rectangle change and adds this window's ids. Nothing is raised when
        /// no handler is attached.
        /// </summary>
        void OnWindowRectChanged(Rectangle rect)
        {
            if (WindowRectChanged != null)
                WindowRectChanged(CanvasId, ProgramId, Info.Id, rect);
        }

        void OnWindowNameChanged(string name)
        {
            if (WindowNameChanged != null)
                WindowNameChanged(CanvasId, ProgramId, Info.Id, name);
        }

        /// <summary>
        /// The payload is the live info object, so listeners see every field as it currently
        /// stands, not a snapshot.
        /// </summary>
        void OnWindowInfoChanged()
        {
            // Changes applied from code during UpdateControl are not reported back to the editor.
            if (updateControl)
                return;

            if (WindowInfoChanged != null)
                WindowInfoChanged(CanvasId, ProgramId, Info.Id, weatherForecastInfo);
        }

        void OnRendererCommand(object o)
        {
            if (RendererCommand != null)
                RendererCommand(CanvasId, ProgramId, Info.Id, o);
        }

        /// <summary>
        /// Packs width and color into a two-item list in that order, and receivers must unpack it
        /// the same way.
        /// </summary>
        public void OnWindowBorderChanged(int width, Color color)
        {
            if (WindowBorderChanged != null)
                WindowBorderChanged(CanvasId, ProgramId, Info.Id, new List<object> { width, color });
        }

        /// <summary>
        /// The dialog opens on the stored color. Cancelling returns before anything is written or
        /// reported.
        /// </summary>
        void BackColorButton_Click(object sender, System.EventArgs e)
        {
            ColorDialog dialog = new ColorDialog();
            dialog.FullOpen = true;
            dialog.Color = weatherForecastInfo.BackColor;
            if (dialog.ShowDialog() != DialogResult.OK)
                return;
            weatherForecastInfo.BackColor = dialog.Color;
            BackColorButton.BackColor = dialog.Color;
            OnWindowInfoChanged();
        }

        /// <summary>
        /// Stores the flag as it is, without changing BackColor, and notifies the editor.
        /// </summary>
        void cbTransparent_CheckedChanged(object sender, EventArgs e)
        {
            weatherForecastInfo.Transparent = cbTransparent.Checked;
            OnWindowInfoChanged();
        }

        /// <summary>
        /// The dialog starts from the font rebuilt out of the stored fields. Cancelling leaves the
        /// info, the button and the editor untouched.
        /// </summary>
        void FontButton_Click(object sender, System.EventArgs e)
        {
            FontDialog dialog = new FontDialog();
            dialog.Font = GetInfoFont();
            if (dialog.ShowDialog() != DialogResult.OK)
                return;
            var font = dialog.Font;

            SetFontToInfo(font);
            // The button gets its own Font instance rather than the dialog's.
            FontButton.Font = new Font(font.Name, font.Size, font.Style);
            FontButton.Text = font.Name + "," + font.Size + "pt";
            OnWindowInfoChanged();
        }

        /// <summary>
        /// Opens on the button's color, which UpdateControl and this handler keep equal to the
        /// stored FontColor.
        /// </summary>
        void FontcolorButton_Click(object sender, EventArgs e)
        {
            ColorDialog dialog = new ColorDialog();
            dialog.Color = FontcolorButton.BackColor;
            if (dialog.ShowDialog() != DialogResult.OK)
                return;
            FontcolorButton.BackColor = dialog.Color;
            weatherForecastInfo.FontColor = dialog.Color;
            OnWindowInfoChanged();
        }

        /// <summary>
        /// Builds a new Font from the stored name, size and style flags. Each flag adds its style
        /// bit to Regular.
        /// </summary>
        Font GetInfoFont()
        {
            // Example: Bold and Underline set give Regular | Bold | Underline. With no flag set
            // the style stays Regular.
            var style = FontStyle.Regular;
            if (weatherForecastInfo.Bold)
                style |= FontStyle.Bold;
            if (weatherForecastInfo.Italic)
                style |= FontStyle.Italic;
            if (weatherForecastInfo.Underline)
                style |= FontStyle.Underline;
            if (weatherForecastInfo.Strikeout)
                style |= FontStyle.Strikeout;

            Font font = new Font(weatherForecastInfo.FontName, weatherForecastInfo.FontSize, style);
            return font;
        }
        /// <summary>
        /// Keeps only name, size and the four style flags. Other Font properties are not stored.
        /// </summary>
        void SetFontToInfo(Font font)
        {
            // Whatever the dialog returned overwrites all six fields, including style flags the
            // user did not change.
            weatherForecastInfo.FontName = font.Name;
            weatherForecastInfo.FontSize = font.Size;
            weatherForecastInfo.Bold = font.Bold;
            weatherForecastInfo.Italic = font.Italic;
            weatherForecastInfo.Underline = font.Underline;
            weatherForecastInfo.Strikeout = font.Strikeout;
        }

        /// <summary>
        /// Returns early when the list has no selection, as after Items.Clear. Otherwise the city
        /// list is rebuilt for the chosen province, and setting cbCity.SelectedIndex fires
        /// cbCity_SelIndexChanged, which stores both names.
        /// </summary>
        private void cbProvinces_SelIndexChanged(object sender, EventArgs e)
        {
            if (cbProvinces.SelectedItem == null) return;
            string ss = cbProvinces.SelectedItem.ToString();
            cbCity.Items.Clear();
            weatherServer.GetCity(cbCity, ss);
            // Keeps the stored city if the new province lists it. Otherwise falls back to the
            // first entry, which requires GetCity to add at least one city.
            int index = cbCity.FindString(weatherForecastInfo.City);
            if (index != -1)
            {
                cbCity.SelectedIndex = index;
            }
            else
            {
                cbCity.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Stores the province and city names as display strings taken from the two combo boxes, so
        /// the province selection has to match the list that cbCity was filled from.
        /// </summary>
        private void cbCity_SelIndexChanged(object sender, EventArgs e)
        {
            // Clearing the list when the province changes can leave no selection, and then there
            // is nothing to store.
            if (cbCity.SelectedItem == null) return;
            string ss = cbCity.SelectedItem.ToString();
            weatherForecastInfo.Province = cbProvinces.SelectedItem.ToString();
            weatherForecastInfo.City = ss;
            // While updateControl is set, the stored label text is kept. A city picked by the user
            // replaces it with the city name plus a full-width colon, e.g. "X" becomes "X：".
            if (!updateControl)
                weatherForecastInfo.strArea = ss + "：";
            // This write triggers tbWeather_TextChanged, which stores the same text back into
            // strArea.
            tbWeather.Text = weatherForecastInfo.strArea;
            // This clears the flag even when the call came from UpdateControl, so every later
            // assignment in UpdateControl raises WindowInfoChanged.
            updateControl = false;
            OnWindowInfoChanged();
        }

        /// <summary>
        /// Each of the six show boxes maps to exactly one bool in the info, and only that bool
        /// changes.
        /// </summary>
        private void cbWeather_CkeckedChanged(object sender, EventArgs e)
        {
            weatherForecastInfo.bweatherCondition = cbWeather.Checked;
            OnWindowInfoChanged();
        }

        private void cbTem_CkeckedChanged(object sender, EventArgs e)
        {
            weatherForecastInfo.btemperature = cbTem.Checked;
            OnWindowInfoChanged();
        }

        private void cbwind_CheckedChanged(object sender, EventArgs e)
        {
            weatherForecastInfo.bwindDirection = cbwind.Checked;
            OnWindowInfoChanged();
        }

        private void cbUva_CheckedChanged(object sender, EventArgs e)
        {
            weatherForecastInfo.bUVA = cbUva.Checked;
            OnWindowInfoChanged();
        }

        private void cbNowTem_CheckedChanged(object sender, EventArgs e)
        {
            weatherForecastInfo.bNowTemperature = cbNowTem.Checked;
            OnWindowInfoChanged();
        }

        private void cbWent_CheckedChanged(object sender, EventArgs e)
        {
            weatherForecastInfo.bWent = cbWent.Checked;
            OnWindowInfoChanged();
        }

        /// <summary>
        /// Each of the six label boxes stores its text verbatim, an empty string included, into its
        /// matching string field of the info.
        /// </summary>
        private void tbWeather_TextChanged(object sender, EventArgs e)
        {
            weatherForecastInfo.strArea = tbWeather.Text;
            OnWindowInfoChanged();
        }

        private void tbTem_TextChanged(object sender, EventArgs e)
        {
            weatherForecastInfo.strTem = tbTem.Text;
            OnWindowInfoChanged();
        }

        private void tbWind_TextChanged(object sender, EventArgs e)
        {
            weatherForecastInfo.strWin = tbWind.Text;
            OnWindowInfoChanged();
        }

        private void tbUVA_TextChanged(object sender, EventArgs e)
        {
            weatherForecastInfo.strUV = tbUVA.Text;
            OnWindowInfoChanged();
        }

        private void tbNowTem_TextChanged(object sender, EventArgs e)
        {
            weatherForecastInfo.strTemN = tbNowTem.Text;
            OnWindowInfoChanged();
        }

        private void tbWent_TextChanged(object sender, EventArgs e)
        {
            weatherForecastInfo.strWent = tbWent.Text;
            OnWindowInfoChanged();
        }

        /// <summary>
        /// Only a command is sent, and the info is not modified.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            // The renderer receives the plain string "Preview" as its command.
            OnRendererCommand("Preview");
        }

        /// <summary>
        /// Example: index 2 (down) sets TopLeft true, and with numSpeed 10 UpdateSpeed stores Speed
        /// 10. Indexes 0, 3 and 4 set TopLeft false.
        /// </summary>
        private void cboScroll_SelIndexChanged(object sender, EventArgs e)
        {
            // TopLeft marks vertical scrolling (up or down). It must be set before UpdateSpeed,
            // because the editor is notified there.
            if (cboScroll.SelectedIndex == 1 || cboScroll.SelectedIndex == 2)
            {
                weatherForecastInfo.TopLeft = true;
            }
            else
            {
                weatherForecastInfo.TopLeft = false;
            }

            UpdateSpeed();
        }

        /// <summary>
        /// A change of magnitude keeps the current direction, because UpdateSpeed reads the
        /// cboScroll index again.
        /// </summary>
        private void numSpeed_ValueChanged(object sender, EventArgs e)
        {
            UpdateSpeed();
        }

        /// <summary>
        /// Converts the scroll choice and magnitude into one signed Speed. 0 means no scroll. Up
        /// (1) and left (3) are negative, and down (2) and right (4) are positive. Example: left
        /// with numSpeed 20 gives Speed -20 with TopLeft false.
        /// </summary>
        void UpdateSpeed()
        {
            // The cast drops nothing here, because numSpeed has no decimal places and stays within
            // 1 to 1000.
            int speed = (int)numSpeed.Value;

            // When no entry is selected (index -1), neither branch matches, so the positive
            // magnitude is stored as it is.
            if (cboScroll.SelectedIndex == 0)
            {
                speed = 0;

            }
            else if (cboScroll.SelectedIndex == 1 || cboScroll.SelectedIndex == 3)
            {
                speed = -speed;
            }

            weatherForecastInfo.Speed = speed;
            OnWindowInfoChanged();
        }

        /// <summary>
        /// Only stores the flag and notifies the editor. Nothing in this panel acts on it.
        /// </summary>
        private void cbMultShow_CheckedChanged(object sender, EventArgs e)
        {
            weatherForecastInfo.MultiLine = cbMultShow.Checked;
            OnWindowInfoChanged();
        }

		private void numUpdateTime_ValueChanged(object sender, EventArgs e)
		{
            // The value is whole hours within numUpdateTime's 1 to 24.
            weatherForecastInfo.UpdateTime = (int)numUpdateTime.Value;
            OnWindowInfoChanged();
        }
        #endregion

    }
}
