namespace Renriria.LedStudio
{
    partial class ProgramPropertyPanel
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
            this.labelName = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.cbPlayByLength = new System.Windows.Forms.CheckBox();
            this.numTotalLength = new System.Windows.Forms.NumericUpDown();
            this.labelSecond = new System.Windows.Forms.Label();
            this.divider1 = new System.Windows.Forms.Panel();
            this.rbBackColor = new System.Windows.Forms.RadioButton();
            this.btnBackColor = new System.Windows.Forms.Button();
            this.rbBackImage = new System.Windows.Forms.RadioButton();
            this.tbBackImage = new System.Windows.Forms.TextBox();
            this.btScan = new System.Windows.Forms.Button();
            this.labelImageType = new System.Windows.Forms.Label();
            this.cboImageType = new System.Windows.Forms.ComboBox();
            this.divider2 = new System.Windows.Forms.Panel();
            this.labelMusic = new System.Windows.Forms.Label();
            this.lbMusic = new System.Windows.Forms.ListBox();
            this.btnAddMusic = new System.Windows.Forms.Button();
            this.btnDeleteMusic = new System.Windows.Forms.Button();
            this.btnMusicUp = new System.Windows.Forms.Button();
            this.btnMusicDown = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numTotalLength)).BeginInit();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(23, 18);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(65, 12);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "节目名称：";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(110, 14);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(241, 21);
            this.tbName.TabIndex = 1;
            this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
            // 
            // cbPlayByLength
            // 
            this.cbPlayByLength.AutoSize = true;
            this.cbPlayByLength.Location = new System.Drawing.Point(24, 47);
            this.cbPlayByLength.Name = "cbPlayByLength";
            this.cbPlayByLength.Size = new System.Drawing.Size(84, 16);
            this.cbPlayByLength.TabIndex = 2;
            this.cbPlayByLength.Text = "指定时长：";
            this.cbPlayByLength.UseVisualStyleBackColor = true;
            this.cbPlayByLength.CheckedChanged += new System.EventHandler(this.cbPlayByLength_CheckedChanged);
            // 
            // numTotalLength
            // 
            this.numTotalLength.Location = new System.Drawing.Point(110, 44);
            this.numTotalLength.Maximum = new decimal(new int[] {
            86400,
            0,
            0,
            0});
            this.numTotalLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTotalLength.Name = "numTotalLength";
            this.numTotalLength.Size = new System.Drawing.Size(100, 21);
            this.numTotalLength.TabIndex = 3;
            this.numTotalLength.Value = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.numTotalLength.ValueChanged += new System.EventHandler(this.numTotalLength_ValueChanged);
            // 
            // labelSecond
            // 
            this.labelSecond.AutoSize = true;
            this.labelSecond.Location = new System.Drawing.Point(216, 48);
            this.labelSecond.Name = "labelSecond";
            this.labelSecond.Size = new System.Drawing.Size(17, 12);
            this.labelSecond.TabIndex = 4;
            this.labelSecond.Text = "秒";
            // 
            // divider1
            // 
            this.divider1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.divider1.Location = new System.Drawing.Point(14, 76);
            this.divider1.Name = "divider1";
            this.divider1.Size = new System.Drawing.Size(400, 1);
            this.divider1.TabIndex = 5;
            // 
            // rbBackColor
            // 
            this.rbBackColor.AutoSize = true;
            this.rbBackColor.Location = new System.Drawing.Point(24, 92);
            this.rbBackColor.Name = "rbBackColor";
            this.rbBackColor.Size = new System.Drawing.Size(83, 16);
            this.rbBackColor.TabIndex = 6;
            this.rbBackColor.TabStop = true;
            this.rbBackColor.Text = "背景颜色：";
            this.rbBackColor.UseVisualStyleBackColor = true;
            this.rbBackColor.CheckedChanged += new System.EventHandler(this.rbBackColor_CheckedChanged);
            // 
            // btnBackColor
            // 
            this.btnBackColor.BackColor = System.Drawing.SystemColors.ControlDark;
            this.btnBackColor.Location = new System.Drawing.Point(110, 87);
            this.btnBackColor.Name = "btnBackColor";
            this.btnBackColor.Size = new System.Drawing.Size(241, 25);
            this.btnBackColor.TabIndex = 7;
            this.btnBackColor.UseVisualStyleBackColor = false;
            this.btnBackColor.Click += new System.EventHandler(this.btnBackColor_Click);
            // 
            // rbBackImage
            // 
            this.rbBackImage.AutoSize = true;
            this.rbBackImage.Location = new System.Drawing.Point(24, 121);
            this.rbBackImage.Name = "rbBackImage";
            this.rbBackImage.Size = new System.Drawing.Size(83, 16);
            this.rbBackImage.TabIndex = 8;
            this.rbBackImage.TabStop = true;
            this.rbBackImage.Text = "背景图片：";
            this.rbBackImage.UseVisualStyleBackColor = true;
            // 
            // tbBackImage
            // 
            this.tbBackImage.Location = new System.Drawing.Point(110, 118);
            this.tbBackImage.Name = "tbBackImage";
            this.tbBackImage.ReadOnly = true;
            this.tbBackImage.Size = new System.Drawing.Size(187, 21);
            this.tbBackImage.TabIndex = 9;
            // 
            // btScan
            // 
            this.btScan.Location = new System.Drawing.Point(303, 117);
            this.btScan.Name = "btScan";
            this.btScan.Size = new System.Drawing.Size(48, 23);
            this.btScan.TabIndex = 10;
            this.btScan.Text = "浏览";
            this.btScan.UseVisualStyleBackColor = true;
            this.btScan.Click += new System.EventHandler(this.btScan_Click);
            // 
            // labelImageType
            // 
            this.labelImageType.AutoSize = true;
            this.labelImageType.Location = new System.Drawing.Point(24, 151);
            this.labelImageType.Name = "labelImageType";
            this.labelImageType.Size = new System.Drawing.Size(65, 12);
            this.labelImageType.TabIndex = 11;
            this.labelImageType.Text = "图片方式：";
            // 
            // cboImageType
            // 
            this.cboImageType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboImageType.FormattingEnabled = true;
            this.cboImageType.Items.AddRange(new object[] {
            "拉伸",
            "缩放",
            "居中",
            "平铺"});
            this.cboImageType.Location = new System.Drawing.Point(110, 147);
            this.cboImageType.Name = "cboImageType";
            this.cboImageType.Size = new System.Drawing.Size(241, 20);
            this.cboImageType.TabIndex = 12;
            this.cboImageType.SelectedIndexChanged += new System.EventHandler(this.cboImageType_SelectedIndexChanged);
            // 
            // divider2
            // 
            this.divider2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.divider2.Location = new System.Drawing.Point(14, 180);
            this.divider2.Name = "divider2";
            this.divider2.Size = new System.Drawing.Size(400, 1);
            this.divider2.TabIndex = 13;
            // 
            // labelMusic
            // 
            this.labelMusic.AutoSize = true;
            this.labelMusic.Location = new System.Drawing.Point(24, 194);
            this.labelMusic.Name = "labelMusic";
            this.labelMusic.Size = new System.Drawing.Size(65, 12);
            this.labelMusic.TabIndex = 14;
            this.labelMusic.Text = "背景音乐：";
            // 
            // lbMusic
            // 
            this.lbMusic.FormattingEnabled = true;
            this.lbMusic.HorizontalScrollbar = true;
            this.lbMusic.ItemHeight = 12;
            this.lbMusic.Location = new System.Drawing.Point(24, 214);
            this.lbMusic.Name = "lbMusic";
            this.lbMusic.Size = new System.Drawing.Size(380, 160);
            this.lbMusic.TabIndex = 15;
            this.lbMusic.SelectedIndexChanged += new System.EventHandler(this.lbMusic_SelectedIndexChanged);
            // 
            // btnAddMusic
            // 
            this.btnAddMusic.Location = new System.Drawing.Point(24, 384);
            this.btnAddMusic.Name = "btnAddMusic";
            this.btnAddMusic.Size = new System.Drawing.Size(60, 23);
            this.btnAddMusic.TabIndex = 16;
            this.btnAddMusic.Text = "添加";
            this.btnAddMusic.UseVisualStyleBackColor = true;
            this.btnAddMusic.Click += new System.EventHandler(this.btnAddMusic_Click);
            // 
            // btnDeleteMusic
            // 
            this.btnDeleteMusic.Location = new System.Drawing.Point(90, 384);
            this.btnDeleteMusic.Name = "btnDeleteMusic";
            this.btnDeleteMusic.Size = new System.Drawing.Size(60, 23);
            this.btnDeleteMusic.TabIndex = 17;
            this.btnDeleteMusic.Text = "删除";
            this.btnDeleteMusic.UseVisualStyleBackColor = true;
            this.btnDeleteMusic.Click += new System.EventHandler(this.btnDeleteMusic_Click);
            // 
            // btnMusicUp
            // 
            this.btnMusicUp.Location = new System.Drawing.Point(156, 384);
            this.btnMusicUp.Name = "btnMusicUp";
            this.btnMusicUp.Size = new System.Drawing.Size(60, 23);
            this.btnMusicUp.TabIndex = 18;
            this.btnMusicUp.Text = "上移";
            this.btnMusicUp.UseVisualStyleBackColor = true;
            this.btnMusicUp.Click += new System.EventHandler(this.btnMusicUp_Click);
            // 
            // btnMusicDown
            // 
            this.btnMusicDown.Location = new System.Drawing.Point(222, 384);
            this.btnMusicDown.Name = "btnMusicDown";
            this.btnMusicDown.Size = new System.Drawing.Size(60, 23);
            this.btnMusicDown.TabIndex = 19;
            this.btnMusicDown.Text = "下移";
            this.btnMusicDown.UseVisualStyleBackColor = true;
            this.btnMusicDown.Click += new System.EventHandler(this.btnMusicDown_Click);
            // 
            // ProgramPropertyPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnMusicDown);
            this.Controls.Add(this.btnMusicUp);
            this.Controls.Add(this.btnDeleteMusic);
            this.Controls.Add(this.btnAddMusic);
            this.Controls.Add(this.lbMusic);
            this.Controls.Add(this.labelMusic);
            this.Controls.Add(this.divider2);
            this.Controls.Add(this.cboImageType);
            this.Controls.Add(this.labelImageType);
            this.Controls.Add(this.btScan);
            this.Controls.Add(this.tbBackImage);
            this.Controls.Add(this.rbBackImage);
            this.Controls.Add(this.btnBackColor);
            this.Controls.Add(this.rbBackColor);
            this.Controls.Add(this.divider1);
            this.Controls.Add(this.labelSecond);
            this.Controls.Add(this.numTotalLength);
            this.Controls.Add(this.cbPlayByLength);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.labelName);
            this.Name = "ProgramPropertyPanel";
            this.Size = new System.Drawing.Size(428, 423);
            ((System.ComponentModel.ISupportInitialize)(this.numTotalLength)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.CheckBox cbPlayByLength;
        private System.Windows.Forms.NumericUpDown numTotalLength;
        private System.Windows.Forms.Label labelSecond;
        private System.Windows.Forms.Panel divider1;
        private System.Windows.Forms.RadioButton rbBackColor;
        private System.Windows.Forms.Button btnBackColor;
        private System.Windows.Forms.RadioButton rbBackImage;
        private System.Windows.Forms.TextBox tbBackImage;
        private System.Windows.Forms.Button btScan;
        private System.Windows.Forms.Label labelImageType;
        private System.Windows.Forms.ComboBox cboImageType;
        private System.Windows.Forms.Panel divider2;
        private System.Windows.Forms.Label labelMusic;
        private System.Windows.Forms.ListBox lbMusic;
        private System.Windows.Forms.Button btnAddMusic;
        private System.Windows.Forms.Button btnDeleteMusic;
        private System.Windows.Forms.Button btnMusicUp;
        private System.Windows.Forms.Button btnMusicDown;
    }
}
