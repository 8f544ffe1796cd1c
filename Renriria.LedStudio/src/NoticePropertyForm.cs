/*
 * Edits the settings of a scrolling notice and lets the user start or stop it on one canvas or on
 * all of them. Initialize stores the project, fills the screen combo with a leading entry for
 * canvas id 0 followed by one entry per canvas, and copies the project's notice settings into the
 * controls through UpdateControls. Most control handlers then write their value straight back into
 * noticeInfo. Only scroll and speed edits raise WindowInfoChanged, while the play and stop buttons
 * raise RendererCommand with the chosen canvas id. Initialize must run before any handler fires,
 * because every handler uses noticeInfo, and play, stop and speed edits also use project.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public class NoticePropertyForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cbLedID = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbTransparent = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnFont = new System.Windows.Forms.Button();
            this.btnFontColor = new System.Windows.Forms.Button();
            this.labelFont = new System.Windows.Forms.Label();
            this.labelFontColor = new System.Windows.Forms.Label();
            this.numSpeed = new System.Windows.Forms.NumericUpDown();
            this.labelSpeed = new System.Windows.Forms.Label();
            this.btnBackColor = new System.Windows.Forms.Button();
            this.labelBackColor = new System.Windows.Forms.Label();
            this.cboScroll = new System.Windows.Forms.ComboBox();
            this.labelScroll = new System.Windows.Forms.Label();
            this.tbText = new System.Windows.Forms.TextBox();
            this.btnPlay = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnQuit = new System.Windows.Forms.Button();
            this.nudLeftEdge = new System.Windows.Forms.NumericUpDown();
            this.nudRightEdge = new System.Windows.Forms.NumericUpDown();
            this.nudLoopNum = new System.Windows.Forms.NumericUpDown();
            this.nudDownEdge = new System.Windows.Forms.NumericUpDown();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLeftEdge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRightEdge)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLoopNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDownEdge)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "屏号:";
            // 
            // cbLedID
            // 
            this.cbLedID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLedID.FormattingEnabled = true;
            this.cbLedID.Location = new System.Drawing.Point(46, 7);
            this.cbLedID.Name = "cbLedID";
            this.cbLedID.Size = new System.Drawing.Size(89, 20);
            this.cbLedID.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(141, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "循环次数:";
            // 
            // cbTransparent
            // 
            this.cbTransparent.AutoSize = true;
            this.cbTransparent.Location = new System.Drawing.Point(111, 52);
            this.cbTransparent.Name = "cbTransparent";
            this.cbTransparent.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbTransparent.Size = new System.Drawing.Size(48, 16);
            this.cbTransparent.TabIndex = 3;
            this.cbTransparent.Text = "透明";
            this.cbTransparent.UseVisualStyleBackColor = true;
            this.cbTransparent.CheckedChanged += new System.EventHandler(this.cbTransparent_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 36);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "左边缘:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(113, 36);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "右边缘:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(211, 36);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "下边缘:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnFont);
            this.groupBox1.Controls.Add(this.btnFontColor);
            this.groupBox1.Controls.Add(this.labelFont);
            this.groupBox1.Controls.Add(this.labelFontColor);
            this.groupBox1.Controls.Add(this.numSpeed);
            this.groupBox1.Controls.Add(this.labelSpeed);
            this.groupBox1.Controls.Add(this.btnBackColor);
            this.groupBox1.Controls.Add(this.labelBackColor);
            this.groupBox1.Controls.Add(this.cboScroll);
            this.groupBox1.Controls.Add(this.labelScroll);
            this.groupBox1.Controls.Add(this.cbTransparent);
            this.groupBox1.Location = new System.Drawing.Point(17, 140);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(233, 110);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "位置";
            // 
            // btnFont
            // 
            this.btnFont.Location = new System.Drawing.Point(153, 74);
            this.btnFont.Name = "btnFont";
            this.btnFont.Size = new System.Drawing.Size(74, 25);
            this.btnFont.TabIndex = 15;
            this.btnFont.Text = "宋体";
            this.btnFont.UseVisualStyleBackColor = false;
            this.btnFont.Click += new System.EventHandler(this.btnFont_Click);
            // 
            // btnFontColor
            // 
            this.btnFontColor.BackColor = System.Drawing.SystemColors.ControlDark;
            this.btnFontColor.Location = new System.Drawing.Point(46, 74);
            this.btnFontColor.Name = "btnFontColor";
            this.btnFontColor.Size = new System.Drawing.Size(62, 25);
            this.btnFontColor.TabIndex = 16;
            this.btnFontColor.UseVisualStyleBackColor = false;
            this.btnFontColor.Click += new System.EventHandler(this.btnFontColor_Clicked);
            // 
            // labelFont
            // 
            this.labelFont.AutoSize = true;
            this.labelFont.Location = new System.Drawing.Point(113, 80);
            this.labelFont.Name = "labelFont";
            this.labelFont.Size = new System.Drawing.Size(41, 12);
            this.labelFont.TabIndex = 13;
            this.labelFont.Text = "字体：";
            // 
            // labelFontColor
            // 
            this.labelFontColor.AutoSize = true;
            this.labelFontColor.Location = new System.Drawing.Point(8, 79);
            this.labelFontColor.Name = "labelFontColor";
            this.labelFontColor.Size = new System.Drawing.Size(41, 12);
            this.labelFontColor.TabIndex = 14;
            this.labelFontColor.Text = "文字：";
            // 
            // numSpeed
            // 
            this.numSpeed.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numSpeed.Location = new System.Drawing.Point(153, 21);
            this.numSpeed.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numSpeed.Name = "numSpeed";
            this.numSpeed.Size = new System.Drawing.Size(74, 21);
            this.numSpeed.TabIndex = 12;
            this.numSpeed.ValueChanged += new System.EventHandler(this.numSpeed_ValueChanged);
            // 
            // labelSpeed
            // 
            this.labelSpeed.AutoSize = true;
            this.labelSpeed.Location = new System.Drawing.Point(112, 25);
            this.labelSpeed.Name = "labelSpeed";
            this.labelSpeed.Size = new System.Drawing.Size(41, 12);
            this.labelSpeed.TabIndex = 11;
            this.labelSpeed.Text = "速度：";
            // 
            // btnBackColor
            // 
            this.btnBackColor.BackColor = System.Drawing.SystemColors.ControlDark;
            this.btnBackColor.Location = new System.Drawing.Point(46, 45);
            this.btnBackColor.Name = "btnBackColor";
            this.btnBackColor.Size = new System.Drawing.Size(61, 25);
            this.btnBackColor.TabIndex = 10;
            this.btnBackColor.UseVisualStyleBackColor = false;
            this.btnBackColor.Click += new System.EventHandler(this.btnBackColor_Click);
            // 
            // labelBackColor
            // 
            this.labelBackColor.AutoSize = true;
            this.labelBackColor.Location = new System.Drawing.Point(8, 51);
            this.labelBackColor.Name = "labelBackColor";
            this.labelBackColor.Size = new System.Drawing.Size(41, 12);
            this.labelBackColor.TabIndex = 9;
            this.labelBackColor.Text = "背景：";
            // 
            // cboScroll
            // 
            this.cboScroll.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboScroll.FormattingEnabled = true;
            this.cboScroll.Items.AddRange(new object[] {
            "无",
            "向左",
            "向右"});
            this.cboScroll.Location = new System.Drawing.Point(46, 20);
            this.cboScroll.Name = "cboScroll";
            this.cboScroll.Size = new System.Drawing.Size(61, 20);
            this.cboScroll.TabIndex = 8;
            this.cboScroll.SelectedIndexChanged += new System.EventHandler(this.cboScroll_SelIndexChanged);
            // 
            // labelScroll
            // 
            this.labelScroll.AutoSize = true;
            this.labelScroll.Location = new System.Drawing.Point(7, 23);
            this.labelScroll.Name = "labelScroll";
            this.labelScroll.Size = new System.Drawing.Size(41, 12);
            this.labelScroll.TabIndex = 7;
            this.labelScroll.Text = "滚动：";
            // 
            // tbText
            // 
            this.tbText.Location = new System.Drawing.Point(17, 58);
            this.tbText.Multiline = true;
            this.tbText.Name = "tbText";
            this.tbText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbText.Size = new System.Drawing.Size(287, 79);
            this.tbText.TabIndex = 5;
            // 
            // btnPlay
            // 
            this.btnPlay.Location = new System.Drawing.Point(256, 147);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(48, 23);
            this.btnPlay.TabIndex = 6;
            this.btnPlay.Text = "播放";
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Clicked);
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(256, 188);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(48, 23);
            this.btnStop.TabIndex = 6;
            this.btnStop.Text = "停止播放";
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnQuit
            // 
            this.btnQuit.Location = new System.Drawing.Point(256, 227);
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Size = new System.Drawing.Size(48, 23);
            this.btnQuit.TabIndex = 6;
            this.btnQuit.Text = "退出";
            this.btnQuit.UseVisualStyleBackColor = true;
            this.btnQuit.Click += new System.EventHandler(this.btnQuit_Click);
            // 
            // nudLeftEdge
            // 
            this.nudLeftEdge.Location = new System.Drawing.Point(59, 32);
            this.nudLeftEdge.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudLeftEdge.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudLeftEdge.Name = "nudLeftEdge";
            this.nudLeftEdge.Size = new System.Drawing.Size(49, 21);
            this.nudLeftEdge.TabIndex = 13;
            this.nudLeftEdge.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudLeftEdge.ValueChanged += new System.EventHandler(this.nudLeftEdge_ValueChanged);
            // 
            // nudRightEdge
            // 
            this.nudRightEdge.Location = new System.Drawing.Point(156, 31);
            this.nudRightEdge.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudRightEdge.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudRightEdge.Name = "nudRightEdge";
            this.nudRightEdge.Size = new System.Drawing.Size(49, 21);
            this.nudRightEdge.TabIndex = 13;
            this.nudRightEdge.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudRightEdge.ValueChanged += new System.EventHandler(this.nudRightEdge_ValueChanged);
            // 
            // nudLoopNum
            // 
            this.nudLoopNum.Location = new System.Drawing.Point(201, 7);
            this.nudLoopNum.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudLoopNum.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudLoopNum.Name = "nudLoopNum";
            this.nudLoopNum.Size = new System.Drawing.Size(49, 21);
            this.nudLoopNum.TabIndex = 13;
            this.nudLoopNum.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudLoopNum.ValueChanged += new System.EventHandler(this.nudLoopNum_ValueChanged);
            // 
            // nudDownEdge
            // 
            this.nudDownEdge.Location = new System.Drawing.Point(256, 30);
            this.nudDownEdge.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudDownEdge.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudDownEdge.Name = "nudDownEdge";
            this.nudDownEdge.Size = new System.Drawing.Size(49, 21);
            this.nudDownEdge.TabIndex = 13;
            this.nudDownEdge.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudDownEdge.ValueChanged += new System.EventHandler(this.nudDownEdge_ValueChanged);
            // 
            // NoticePropertyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(322, 262);
            this.Controls.Add(this.nudDownEdge);
            this.Controls.Add(this.nudLoopNum);
            this.Controls.Add(this.nudRightEdge);
            this.Controls.Add(this.nudLeftEdge);
            this.Controls.Add(this.btnQuit);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnPlay);
            this.Controls.Add(this.tbText);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cbLedID);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NoticePropertyForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "通知管理";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLeftEdge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRightEdge)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudLoopNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDownEdge)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Label label1;
        private ComboBox cbLedID;
        private Label label2;
        private CheckBox cbTransparent;
        private Label label3;
        private Label label4;
        private Label label5;
        private GroupBox groupBox1;
        private TextBox tbText;
        private ComboBox cboScroll;
        private Label labelScroll;
        private Button btnBackColor;
        private Label labelBackColor;
        private NumericUpDown numSpeed;
        private Label labelSpeed;
        private Button btnPlay;
        private Button btnStop;
        private Button btnQuit;
        private NumericUpDown nudLeftEdge;
        private NumericUpDown nudRightEdge;
        private NumericUpDown nudLoopNum;
        private NumericUpDown nudDownEdge;

        /// <summary>
        /// Settings being edited; taken from the project in Initialize and written by the handlers
        /// below.
        /// </summary>
        private NoticeInfo noticeInfo;
        private ProjectInfo project;
        /// <summary>
        /// True while UpdateControls pushes stored values into the controls, so the scroll and
        /// speed handlers do not treat those assignments as user edits.
        /// </summary>
        private bool updatingControls;

        private Button btnFont;
        private Button btnFontColor;
        private Label labelFont;
        private Label labelFontColor;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Raised with a canvas id after a scroll or speed edit; the id is 0 when the first combo
        /// entry is selected.
        /// </summary>
        public event Action<int> WindowInfoChanged;
        /// <summary>
        /// Carries the canvas id, the notice, and true to play or false to stop.
        /// </summary>
        public event Action<int, NoticeInfo, bool> RendererCommand;

        /// <summary>
        /// 播放控制改变属性
        /// </summary>
        /// <param name="canvasID"></param>
        private void OnNoticeInfoChanged(int canvasID)
        {
            // Suppressed during UpdateControls so that loading stored values does not report a
            // change.
            if (updatingControls) return;
            if (WindowInfoChanged != null)
                WindowInfoChanged(canvasID);
        }

        /// <summary>
        /// 发送播放/停止命令
        /// </summary>
        /// <param name="canvasID"></param>
        /// <param name="Info"></param>
        /// <param name="bStart"></param>
        private void OnRendererCommand(int canvasID, NoticeInfo Info, bool bStart)
        {
            if (RendererCommand != null)
                RendererCommand(canvasID, Info, bStart);
        }

        public NoticePropertyForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Combo entry i+1 holds canvas index i, which is why the play, stop and speed handlers
        /// subtract one from SelectedIndex.
        /// </summary>
        public void Initialize(ProjectInfo info)
        {
            project = info;
            cbLedID.Items.Add("所有LED屏");
            for (var i = 0; i < project.GetCanvasCount(); i++)
            {
                var canvasInfo = project.GetCanvasByIndex(i);
                cbLedID.Items.Add(canvasInfo.Title);
            }
            cbLedID.SelectedIndex = 0;

            noticeInfo = info.Noticeinfo;
            UpdateControls();
        }

        /// <summary>
        /// 更新控件
        /// </summary>
        private void UpdateControls()
        {
            // The font is built before the guard is set; its name, style and size feed the font
            // button below.
            var font = GetFontFromInfo();
            updatingControls = true;
            {
                tbText.Text = noticeInfo.Text;
                cbTransparent.Checked = noticeInfo.Transparent;
                // Each value assigned here must lie in its spin box's range (1 to 1000 for loop
                // count and margins, 0 to 1000 for the speed magnitude), or NumericUpDown throws
                // ArgumentOutOfRangeException.
                nudLoopNum.Value = noticeInfo.LoopNum;
                nudLeftEdge.Value = noticeInfo.LeftMargin;
                nudRightEdge.Value = noticeInfo.RightMargin;
                nudDownEdge.Value = noticeInfo.BottomMargin;
                btnBackColor.BackColor = noticeInfo.BackColor;
                btnFontColor.BackColor = noticeInfo.FontColor;
                // The button keeps its own point size and takes only the face and style, while its
                // text shows the stored size, so a 12pt font appears as the name followed by
                // ",12pt".
                btnFont.Font = new Font(font.Name, btnFont.Font.Size, font.Style);
                btnFont.Text = font.Name + "," + font.Size + "pt";
                // The sign of speed encodes the scroll mode: 0 selects scroll entry 0 and resets
                // the spin box to 10; a negative value selects entry 1 with its magnitude (-30
                // shows 30); a positive value selects entry 2. UpdateSpeed reverses this mapping.
                int speed = noticeInfo.Speed;
                if (speed == 0)
                {
                    cboScroll.SelectedIndex = 0;
                    numSpeed.Value = 10;
                }
                else if (speed < 0)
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
            updatingControls = false;
        }

        /// <summary>
        /// 获取字体
        /// </summary>
        private Font GetFontFromInfo()
        {
            FontStyle style = FontStyle.Regular;
            if (noticeInfo.Bold)
                style |= FontStyle.Bold;
            if (noticeInfo.Italic)
                style |= FontStyle.Italic;
            if (noticeInfo.Underline)
                style |= FontStyle.Underline;
            if (noticeInfo.Strikeout)
                style |= FontStyle.Strikeout;
            // Style flags accumulate by OR, so bold plus italic gives Bold | Italic.
            Font font = new Font(noticeInfo.FontName, noticeInfo.FontSize, style);
            return font;
        }
        /// <summary>
        /// 设置字体
        /// </summary>
        /// <param name="font"></param>
        private void SetFontToInfo(Font font)
        {
            // Inverse of GetFontFromInfo, with the style stored as four separate flags.
            noticeInfo.FontName = font.Name;
            noticeInfo.FontSize = font.Size;
            noticeInfo.Bold = font.Bold;
            noticeInfo.Italic = font.Italic;
            noticeInfo.Underline = font.Underline;
            noticeInfo.Strikeout = font.Strikeout;
        }
        /// <summary>
        /// 播放
        /// </summary>
        private void btnPlay_Clicked(object sender,EventArgs e)
        {
            // The text box is copied into noticeInfo only here, so text edits reach the settings
            // when play is pressed.
            noticeInfo.Text = tbText.Text;
            // Index 0 (the first entry) or -1 (no selection) targets canvas id 0; otherwise the
            // combo index minus one picks the canvas.
            if (cbLedID.SelectedIndex <= 0)
            {
                OnRendererCommand(0, noticeInfo, true);
            }
            else
            {
                CanvasInfo canvas = project.GetCanvasByIndex(cbLedID.SelectedIndex - 1);
                OnRendererCommand(canvas.Id, noticeInfo, true);
            }
        }
        /// <summary>
        /// 停止播放
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            // Unlike play, this sends the notice without first copying the text box.
            if (cbLedID.SelectedIndex <= 0)
            {
                OnRendererCommand(0, noticeInfo, false);
            }
            else
            {
                CanvasInfo canvas = project.GetCanvasByIndex(cbLedID.SelectedIndex - 1);
                OnRendererCommand(canvas.Id, noticeInfo, false);
            }
        }

        /// <summary>
        /// 左边缘
        /// </summary>
        private void nudLeftEdge_ValueChanged(object sender, EventArgs e)
        {
            int val = (int)nudLeftEdge.Value;
            noticeInfo.LeftMargin = val;
            
        }
        /// <summary>
        /// 右边缘
        /// </summary>
        private void nudRightEdge_ValueChanged(object sender, EventArgs e)
        {
            int val = (int)nudRightEdge.Value;
            noticeInfo.RightMargin = val;
            
        }
        /// <summary>
        /// 下边缘
        /// </summary>
        private void nudDownEdge_ValueChanged(object sender, EventArgs e)
        {
            int val = (int)nudDownEdge.Value;
            noticeInfo.BottomMargin = val;
            
        }
        /// <summary>
        /// 透明
        /// </summary>
        private void cbTransparent_CheckedChanged(object sender, EventArgs e)
        {
            noticeInfo.Transparent = cbTransparent.Checked;
        }
        /// <summary>
        /// 背景颜色
        /// </summary>
        private void btnBackColor_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.FullOpen = true;
            dlg.Color = noticeInfo.BackColor;
            // Cancel leaves both the setting and the button unchanged; the button's BackColor
            // serves as the color swatch.
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            noticeInfo.BackColor = dlg.Color;
            btnBackColor.BackColor = noticeInfo.BackColor;
        }
        /// <summary>
        /// 字体颜色
        /// </summary>
        private void btnFontColor_Clicked(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.FullOpen = true;
            dlg.Color = noticeInfo.FontColor;
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            noticeInfo.FontColor = dlg.Color;
            btnFontColor.BackColor = noticeInfo.FontColor;
        }

       
        private void btnFont_Click(object sender, EventArgs e)
        {
            FontDialog dialog = new FontDialog();
            // The dialog starts from the stored font; the chosen size goes into noticeInfo, while
            // the button keeps its own size.
            dialog.Font = GetFontFromInfo();
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            Font f = dialog.Font;
            btnFont.Font = new Font(f.Name, btnFont.Font.Size, f.Style);
            btnFont.Text = f.Name + "," + f.Size + "pt";
            SetFontToInfo(f);
        }

        private void cboScroll_SelIndexChanged(object sender, EventArgs e)
        {
            UpdateSpeed();
            
        }

        private void numSpeed_ValueChanged(object sender, EventArgs e)
        {
            UpdateSpeed();
            
        }

        private void UpdateSpeed()
        {
            // Skipped while UpdateControls fills the controls, since setting SelectedIndex and
            // Value there fires both handlers that call this.
            if (updatingControls) return;

            // For example, a spin value of 50 stores -50 with scroll entry 1, 50 with entry 2, and
            // 0 with entry 0 whatever the spin value.
            int speed = (int)numSpeed.Value;
            if (cboScroll.SelectedIndex == 0)
                speed = 0;
            else if (cboScroll.SelectedIndex == 1)
                speed = -speed;
            if (noticeInfo.Speed != speed)
            {
                noticeInfo.Speed = speed;
                
            }
            // The change event is raised even when the stored speed was already equal.
            if (cbLedID.SelectedIndex <= 0)
            {
                OnNoticeInfoChanged(0);
            }
            else
            {
                CanvasInfo canvas = project.GetCanvasByIndex(cbLedID.SelectedIndex - 1);
                OnNoticeInfoChanged(canvas.Id);
            }
        }

        

        private void nudLoopNum_ValueChanged(object sender, EventArgs e)
        {
            int loopNum = (int)nudLoopNum.Value;
            noticeInfo.LoopNum = loopNum;
        }

        private void btnQuit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
