namespace Renriria.LedStudio
{
    partial class SimpleToolBox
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleToolBox));
            this.iconList = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.btnPlay = new System.Windows.Forms.ToolStripButton();
            this.btnPause = new System.Windows.Forms.ToolStripButton();
            this.btnStop = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSaveMode = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnSaveMode1 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSaveMode2 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSaveMode3 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSaveMode4 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSaveMode5 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSaveMode6 = new System.Windows.Forms.ToolStripMenuItem();
            this.btnLoadMode1 = new System.Windows.Forms.ToolStripButton();
            this.btnLoadMode2 = new System.Windows.Forms.ToolStripButton();
            this.btnLoadMode3 = new System.Windows.Forms.ToolStripButton();
            this.btnLoadMode4 = new System.Windows.Forms.ToolStripButton();
            this.btnLoadMode5 = new System.Windows.Forms.ToolStripButton();
            this.btnLoadMode6 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnBackStage = new System.Windows.Forms.ToolStripButton();
            this.lblVideo = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.btnVideo = new System.Windows.Forms.Button();
            this.btnTable = new System.Windows.Forms.Button();
            this.btnImage = new System.Windows.Forms.Button();
            this.btnStream = new System.Windows.Forms.Button();
            this.btnWeather = new System.Windows.Forms.Button();
            this.btnDoc = new System.Windows.Forms.Button();
            this.btnDateTime = new System.Windows.Forms.Button();
            this.btnTiming = new System.Windows.Forms.Button();
            this.btnSimpleText = new System.Windows.Forms.Button();
            this.btnRichText = new System.Windows.Forms.Button();
            this.btnDVD = new System.Windows.Forms.Button();
            this.btnCamera = new System.Windows.Forms.Button();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // iconList
            // 
            this.iconList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iconList.ImageStream")));
            this.iconList.TransparentColor = System.Drawing.Color.Transparent;
            this.iconList.Images.SetKeyName(0, "camera_icon.png");
            this.iconList.Images.SetKeyName(1, "datetime_icon.png");
            this.iconList.Images.SetKeyName(2, "doc_icon.png");
            this.iconList.Images.SetKeyName(3, "dvd_icon.png");
            this.iconList.Images.SetKeyName(4, "image_icon.png");
            this.iconList.Images.SetKeyName(5, "richtext_icon.png");
            this.iconList.Images.SetKeyName(6, "simpletext_icon.png");
            this.iconList.Images.SetKeyName(7, "stream_icon.png");
            this.iconList.Images.SetKeyName(8, "table_icon.png");
            this.iconList.Images.SetKeyName(9, "timing_icon.png");
            this.iconList.Images.SetKeyName(10, "video_icon.png");
            this.iconList.Images.SetKeyName(11, "weather_icon.png");
            // 
            // toolStrip
            // 
            this.toolStrip.AutoSize = false;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnPlay,
            this.btnPause,
            this.btnStop,
            this.toolStripSeparator3,
            this.btnSaveMode,
            this.btnLoadMode1,
            this.btnLoadMode2,
            this.btnLoadMode3,
            this.btnLoadMode4,
            this.btnLoadMode5,
            this.btnLoadMode6,
            this.toolStripSeparator1,
            this.btnBackStage});
            this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip.Size = new System.Drawing.Size(471, 30);
            this.toolStrip.TabIndex = 7;
            this.toolStrip.Text = "toolStrip1";
            // 
            // btnPlay
            // 
            this.btnPlay.AutoSize = false;
            this.btnPlay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPlay.Image = global::Renriria.LedStudio.Properties.Resources.play;
            this.btnPlay.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnPlay.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(30, 28);
            this.btnPlay.Text = "toolStripButton4";
            this.btnPlay.ToolTipText = "播放";
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // btnPause
            // 
            this.btnPause.AutoSize = false;
            this.btnPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPause.Image = global::Renriria.LedStudio.Properties.Resources.pause;
            this.btnPause.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(30, 28);
            this.btnPause.Text = "toolStripButton5";
            this.btnPause.ToolTipText = "暂停";
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // btnStop
            // 
            this.btnStop.AutoSize = false;
            this.btnStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnStop.Image = global::Renriria.LedStudio.Properties.Resources.stop;
            this.btnStop.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(30, 28);
            this.btnStop.Text = "toolStripButton6";
            this.btnStop.ToolTipText = "停止";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.AutoSize = false;
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 30);
            // 
            // btnSaveMode
            // 
            this.btnSaveMode.AutoSize = false;
            this.btnSaveMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSaveMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSaveMode1,
            this.btnSaveMode2,
            this.btnSaveMode3,
            this.btnSaveMode4,
            this.btnSaveMode5,
            this.btnSaveMode6});
            this.btnSaveMode.Image = global::Renriria.LedStudio.Properties.Resources.save_mode;
            this.btnSaveMode.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSaveMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSaveMode.Name = "btnSaveMode";
            this.btnSaveMode.Size = new System.Drawing.Size(40, 28);
            this.btnSaveMode.ToolTipText = "保存模式";
            // 
            // btnSaveMode1
            // 
            this.btnSaveMode1.Image = global::Renriria.LedStudio.Properties.Resources.mode1;
            this.btnSaveMode1.Name = "btnSaveMode1";
            this.btnSaveMode1.Size = new System.Drawing.Size(107, 22);
            this.btnSaveMode1.Tag = "1";
            this.btnSaveMode1.Text = "模式1";
            this.btnSaveMode1.Click += new System.EventHandler(this.btnSaveMode_Click);
            // 
            // btnSaveMode2
            // 
            this.btnSaveMode2.Image = global::Renriria.LedStudio.Properties.Resources.mode2;
            this.btnSaveMode2.Name = "btnSaveMode2";
            this.btnSaveMode2.Size = new System.Drawing.Size(107, 22);
            this.btnSaveMode2.Tag = "2";
            this.btnSaveMode2.Text = "模式2";
            this.btnSaveMode2.Click += new System.EventHandler(this.btnSaveMode_Click);
            // 
            // btnSaveMode3
            // 
            this.btnSaveMode3.Image = global::Renriria.LedStudio.Properties.Resources.mode3;
            this.btnSaveMode3.Name = "btnSaveMode3";
            this.btnSaveMode3.Size = new System.Drawing.Size(107, 22);
            this.btnSaveMode3.Tag = "3";
            this.btnSaveMode3.Text = "模式3";
            this.btnSaveMode3.Click += new System.EventHandler(this.btnSaveMode_Click);
            // 
            // btnSaveMode4
            // 
            this.btnSaveMode4.Image = global::Renriria.LedStudio.Properties.Resources.mode4;
            this.btnSaveMode4.Name = "btnSaveMode4";
            this.btnSaveMode4.Size = new System.Drawing.Size(107, 22);
            this.btnSaveMode4.Tag = "4";
            this.btnSaveMode4.Text = "模式4";
            this.btnSaveMode4.Click += new System.EventHandler(this.btnSaveMode_Click);
            // 
            // btnSaveMode5
            // 
            this.btnSaveMode5.Image = global::Renriria.LedStudio.Properties.Resources.mode5;
            this.btnSaveMode5.Name = "btnSaveMode5";
            this.btnSaveMode5.Size = new System.Drawing.Size(107, 22);
            this.btnSaveMode5.Tag = "5";
            this.btnSaveMode5.Text = "模式5";
            this.btnSaveMode5.Click += new System.EventHandler(this.btnSaveMode_Click);
            // 
            // btnSaveMode6
            // 
            this.btnSaveMode6.Image = global::Renriria.LedStudio.Properties.Resources.mode6;
            this.btnSaveMode6.Name = "btnSaveMode6";
            this.btnSaveMode6.Size = new System.Drawing.Size(107, 22);
            this.btnSaveMode6.Tag = "6";
            this.btnSaveMode6.Text = "模式6";
            this.btnSaveMode6.Click += new System.EventHandler(this.btnSaveMode_Click);
            // 
            // btnLoadMode1
            // 
            this.btnLoadMode1.AutoSize = false;
            this.btnLoadMode1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLoadMode1.Image = global::Renriria.LedStudio.Properties.Resources.mode1;
            this.btnLoadMode1.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnLoadMode1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLoadMode1.Name = "btnLoadMode1";
            this.btnLoadMode1.Size = new System.Drawing.Size(30, 28);
            this.btnLoadMode1.Tag = "1";
            this.btnLoadMode1.ToolTipText = "载入模式1";
            this.btnLoadMode1.Click += new System.EventHandler(this.btnLoadMode_Click);
            // 
            // btnLoadMode2
            // 
            this.btnLoadMode2.AutoSize = false;
            this.btnLoadMode2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLoadMode2.Image = global::Renriria.LedStudio.Properties.Resources.mode2;
            this.btnLoadMode2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnLoadMode2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLoadMode2.Name = "btnLoadMode2";
            this.btnLoadMode2.Size = new System.Drawing.Size(30, 28);
            this.btnLoadMode2.Tag = "2";
            this.btnLoadMode2.ToolTipText = "载入模式2";
            this.btnLoadMode2.Click += new System.EventHandler(this.btnLoadMode_Click);
            // 
            // btnLoadMode3
            // 
            this.btnLoadMode3.AutoSize = false;
            this.btnLoadMode3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLoadMode3.Image = global::Renriria.LedStudio.Properties.Resources.mode3;
            this.btnLoadMode3.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnLoadMode3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLoadMode3.Name = "btnLoadMode3";
            this.btnLoadMode3.Size = new System.Drawing.Size(30, 28);
            this.btnLoadMode3.Tag = "3";
            this.btnLoadMode3.ToolTipText = "载入模式3";
            this.btnLoadMode3.Click += new System.EventHandler(this.btnLoadMode_Click);
            // 
            // btnLoadMode4
            // 
            this.btnLoadMode4.AutoSize = false;
            this.btnLoadMode4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLoadMode4.Image = global::Renriria.LedStudio.Properties.Resources.mode4;
            this.btnLoadMode4.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnLoadMode4.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLoadMode4.Name = "btnLoadMode4";
            this.btnLoadMode4.Size = new System.Drawing.Size(30, 28);
            this.btnLoadMode4.Tag = "4";
            this.btnLoadMode4.ToolTipText = "载入模式4";
            this.btnLoadMode4.Click += new System.EventHandler(this.btnLoadMode_Click);
            // 
            // btnLoadMode5
            // 
            this.btnLoadMode5.AutoSize = false;
            this.btnLoadMode5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLoadMode5.Image = global::Renriria.LedStudio.Properties.Resources.mode5;
            this.btnLoadMode5.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnLoadMode5.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLoadMode5.Name = "btnLoadMode5";
            this.btnLoadMode5.Size = new System.Drawing.Size(30, 28);
            this.btnLoadMode5.Tag = "5";
            this.btnLoadMode5.ToolTipText = "载入模式5";
            this.btnLoadMode5.Click += new System.EventHandler(this.btnLoadMode_Click);
            // 
            // btnLoadMode6
            // 
            this.btnLoadMode6.AutoSize = false;
            this.btnLoadMode6.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnLoadMode6.Image = global::Renriria.LedStudio.Properties.Resources.mode6;
            this.btnLoadMode6.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnLoadMode6.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLoadMode6.Name = "btnLoadMode6";
            this.btnLoadMode6.Size = new System.Drawing.Size(30, 28);
            this.btnLoadMode6.Tag = "6";
            this.btnLoadMode6.ToolTipText = "载入模式6";
            this.btnLoadMode6.Click += new System.EventHandler(this.btnLoadMode_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.AutoSize = false;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 30);
            // 
            // btnBackStage
            // 
            this.btnBackStage.AutoSize = false;
            this.btnBackStage.CheckOnClick = true;
            this.btnBackStage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnBackStage.Image = global::Renriria.LedStudio.Properties.Resources.backstage;
            this.btnBackStage.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnBackStage.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBackStage.Name = "btnBackStage";
            this.btnBackStage.Size = new System.Drawing.Size(30, 28);
            this.btnBackStage.Text = "toolStripButton6";
            this.btnBackStage.ToolTipText = "后台播放";
            this.btnBackStage.Click += new System.EventHandler(this.btnBackStage_Click);
            // 
            // lblVideo
            // 
            this.lblVideo.ForeColor = System.Drawing.Color.White;
            this.lblVideo.Location = new System.Drawing.Point(32, 117);
            this.lblVideo.Name = "lblVideo";
            this.lblVideo.Size = new System.Drawing.Size(65, 30);
            this.lblVideo.TabIndex = 8;
            this.lblVideo.Text = "视频";
            this.lblVideo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(146, 117);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 30);
            this.label1.TabIndex = 9;
            this.label1.Text = "图片";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(260, 117);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 30);
            this.label2.TabIndex = 10;
            this.label2.Text = "文档";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(374, 117);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 30);
            this.label3.TabIndex = 11;
            this.label3.Text = "表格";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(374, 222);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 30);
            this.label4.TabIndex = 15;
            this.label4.Text = "天气";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label5
            // 
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(260, 222);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 30);
            this.label5.TabIndex = 14;
            this.label5.Text = "倒计时";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(146, 222);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 30);
            this.label6.TabIndex = 13;
            this.label6.Text = "日期/时间";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Location = new System.Drawing.Point(32, 222);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 30);
            this.label7.TabIndex = 12;
            this.label7.Text = "多行文本";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(374, 327);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 30);
            this.label8.TabIndex = 19;
            this.label8.Text = "流媒体";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(260, 327);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 30);
            this.label9.TabIndex = 18;
            this.label9.Text = "VCD/DVD";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label10
            // 
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(146, 327);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(65, 30);
            this.label10.TabIndex = 17;
            this.label10.Text = "摄像头";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label11
            // 
            this.label11.ForeColor = System.Drawing.Color.White;
            this.label11.Location = new System.Drawing.Point(32, 327);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 30);
            this.label11.TabIndex = 16;
            this.label11.Text = "滚动文本";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnVideo
            // 
            this.btnVideo.BackColor = System.Drawing.Color.Transparent;
            this.btnVideo.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.btnVideo.FlatAppearance.BorderSize = 0;
            this.btnVideo.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnVideo.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnVideo.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnVideo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnVideo.ForeColor = System.Drawing.Color.White;
            this.btnVideo.ImageIndex = 10;
            this.btnVideo.ImageList = this.iconList;
            this.btnVideo.Location = new System.Drawing.Point(32, 52);
            this.btnVideo.Margin = new System.Windows.Forms.Padding(0);
            this.btnVideo.Name = "btnVideo";
            this.btnVideo.Size = new System.Drawing.Size(65, 65);
            this.btnVideo.TabIndex = 0;
            this.btnVideo.TabStop = false;
            this.btnVideo.UseVisualStyleBackColor = false;
            // 
            // btnTable
            // 
            this.btnTable.BackColor = System.Drawing.Color.Transparent;
            this.btnTable.FlatAppearance.BorderSize = 0;
            this.btnTable.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnTable.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnTable.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnTable.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTable.ForeColor = System.Drawing.Color.White;
            this.btnTable.ImageIndex = 8;
            this.btnTable.ImageList = this.iconList;
            this.btnTable.Location = new System.Drawing.Point(374, 52);
            this.btnTable.Margin = new System.Windows.Forms.Padding(0);
            this.btnTable.Name = "btnTable";
            this.btnTable.Size = new System.Drawing.Size(65, 65);
            this.btnTable.TabIndex = 5;
            this.btnTable.TabStop = false;
            this.btnTable.UseVisualStyleBackColor = false;
            // 
            // btnImage
            // 
            this.btnImage.BackColor = System.Drawing.Color.Transparent;
            this.btnImage.FlatAppearance.BorderSize = 0;
            this.btnImage.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnImage.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnImage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImage.ForeColor = System.Drawing.Color.White;
            this.btnImage.ImageIndex = 4;
            this.btnImage.ImageList = this.iconList;
            this.btnImage.Location = new System.Drawing.Point(146, 52);
            this.btnImage.Margin = new System.Windows.Forms.Padding(0);
            this.btnImage.Name = "btnImage";
            this.btnImage.Size = new System.Drawing.Size(65, 65);
            this.btnImage.TabIndex = 1;
            this.btnImage.TabStop = false;
            this.btnImage.UseVisualStyleBackColor = false;
            // 
            // btnStream
            // 
            this.btnStream.BackColor = System.Drawing.Color.Transparent;
            this.btnStream.FlatAppearance.BorderSize = 0;
            this.btnStream.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnStream.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnStream.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnStream.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStream.ForeColor = System.Drawing.Color.White;
            this.btnStream.ImageIndex = 7;
            this.btnStream.ImageList = this.iconList;
            this.btnStream.Location = new System.Drawing.Point(374, 262);
            this.btnStream.Margin = new System.Windows.Forms.Padding(0);
            this.btnStream.Name = "btnStream";
            this.btnStream.Size = new System.Drawing.Size(65, 65);
            this.btnStream.TabIndex = 5;
            this.btnStream.TabStop = false;
            this.btnStream.UseVisualStyleBackColor = false;
            // 
            // btnWeather
            // 
            this.btnWeather.BackColor = System.Drawing.Color.Transparent;
            this.btnWeather.FlatAppearance.BorderSize = 0;
            this.btnWeather.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnWeather.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnWeather.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnWeather.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnWeather.ForeColor = System.Drawing.Color.White;
            this.btnWeather.ImageIndex = 11;
            this.btnWeather.ImageList = this.iconList;
            this.btnWeather.Location = new System.Drawing.Point(374, 157);
            this.btnWeather.Margin = new System.Windows.Forms.Padding(0);
            this.btnWeather.Name = "btnWeather";
            this.btnWeather.Size = new System.Drawing.Size(65, 65);
            this.btnWeather.TabIndex = 5;
            this.btnWeather.TabStop = false;
            this.btnWeather.UseVisualStyleBackColor = false;
            // 
            // btnDoc
            // 
            this.btnDoc.BackColor = System.Drawing.Color.Transparent;
            this.btnDoc.FlatAppearance.BorderSize = 0;
            this.btnDoc.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnDoc.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDoc.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDoc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDoc.ForeColor = System.Drawing.Color.White;
            this.btnDoc.ImageIndex = 2;
            this.btnDoc.ImageList = this.iconList;
            this.btnDoc.Location = new System.Drawing.Point(260, 52);
            this.btnDoc.Margin = new System.Windows.Forms.Padding(0);
            this.btnDoc.Name = "btnDoc";
            this.btnDoc.Size = new System.Drawing.Size(65, 65);
            this.btnDoc.TabIndex = 2;
            this.btnDoc.TabStop = false;
            this.btnDoc.UseVisualStyleBackColor = false;
            // 
            // btnDateTime
            // 
            this.btnDateTime.BackColor = System.Drawing.Color.Transparent;
            this.btnDateTime.FlatAppearance.BorderSize = 0;
            this.btnDateTime.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnDateTime.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDateTime.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDateTime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDateTime.ForeColor = System.Drawing.Color.White;
            this.btnDateTime.ImageIndex = 1;
            this.btnDateTime.ImageList = this.iconList;
            this.btnDateTime.Location = new System.Drawing.Point(146, 157);
            this.btnDateTime.Margin = new System.Windows.Forms.Padding(0);
            this.btnDateTime.Name = "btnDateTime";
            this.btnDateTime.Size = new System.Drawing.Size(65, 65);
            this.btnDateTime.TabIndex = 3;
            this.btnDateTime.TabStop = false;
            this.btnDateTime.UseVisualStyleBackColor = false;
            // 
            // btnTiming
            // 
            this.btnTiming.BackColor = System.Drawing.Color.Transparent;
            this.btnTiming.FlatAppearance.BorderSize = 0;
            this.btnTiming.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnTiming.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnTiming.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnTiming.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTiming.ForeColor = System.Drawing.Color.White;
            this.btnTiming.ImageIndex = 9;
            this.btnTiming.ImageList = this.iconList;
            this.btnTiming.Location = new System.Drawing.Point(260, 157);
            this.btnTiming.Margin = new System.Windows.Forms.Padding(0);
            this.btnTiming.Name = "btnTiming";
            this.btnTiming.Size = new System.Drawing.Size(65, 65);
            this.btnTiming.TabIndex = 4;
            this.btnTiming.TabStop = false;
            this.btnTiming.UseVisualStyleBackColor = false;
            // 
            // btnSimpleText
            // 
            this.btnSimpleText.BackColor = System.Drawing.Color.Transparent;
            this.btnSimpleText.FlatAppearance.BorderSize = 0;
            this.btnSimpleText.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnSimpleText.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnSimpleText.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnSimpleText.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSimpleText.ForeColor = System.Drawing.Color.White;
            this.btnSimpleText.ImageIndex = 6;
            this.btnSimpleText.ImageList = this.iconList;
            this.btnSimpleText.Location = new System.Drawing.Point(32, 262);
            this.btnSimpleText.Margin = new System.Windows.Forms.Padding(0);
            this.btnSimpleText.Name = "btnSimpleText";
            this.btnSimpleText.Size = new System.Drawing.Size(65, 65);
            this.btnSimpleText.TabIndex = 4;
            this.btnSimpleText.TabStop = false;
            this.btnSimpleText.UseVisualStyleBackColor = false;
            // 
            // btnRichText
            // 
            this.btnRichText.BackColor = System.Drawing.Color.Transparent;
            this.btnRichText.FlatAppearance.BorderSize = 0;
            this.btnRichText.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnRichText.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnRichText.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnRichText.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRichText.ForeColor = System.Drawing.Color.White;
            this.btnRichText.ImageIndex = 5;
            this.btnRichText.ImageList = this.iconList;
            this.btnRichText.Location = new System.Drawing.Point(32, 157);
            this.btnRichText.Margin = new System.Windows.Forms.Padding(0);
            this.btnRichText.Name = "btnRichText";
            this.btnRichText.Size = new System.Drawing.Size(65, 65);
            this.btnRichText.TabIndex = 3;
            this.btnRichText.TabStop = false;
            this.btnRichText.UseVisualStyleBackColor = false;
            // 
            // btnDVD
            // 
            this.btnDVD.BackColor = System.Drawing.Color.Transparent;
            this.btnDVD.FlatAppearance.BorderSize = 0;
            this.btnDVD.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnDVD.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnDVD.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnDVD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDVD.ForeColor = System.Drawing.Color.White;
            this.btnDVD.ImageIndex = 3;
            this.btnDVD.ImageList = this.iconList;
            this.btnDVD.Location = new System.Drawing.Point(260, 262);
            this.btnDVD.Margin = new System.Windows.Forms.Padding(0);
            this.btnDVD.Name = "btnDVD";
            this.btnDVD.Size = new System.Drawing.Size(65, 65);
            this.btnDVD.TabIndex = 4;
            this.btnDVD.TabStop = false;
            this.btnDVD.UseVisualStyleBackColor = false;
            // 
            // btnCamera
            // 
            this.btnCamera.BackColor = System.Drawing.Color.Transparent;
            this.btnCamera.FlatAppearance.BorderSize = 0;
            this.btnCamera.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btnCamera.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCamera.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCamera.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCamera.ForeColor = System.Drawing.Color.White;
            this.btnCamera.ImageIndex = 0;
            this.btnCamera.ImageList = this.iconList;
            this.btnCamera.Location = new System.Drawing.Point(146, 262);
            this.btnCamera.Margin = new System.Windows.Forms.Padding(0);
            this.btnCamera.Name = "btnCamera";
            this.btnCamera.Size = new System.Drawing.Size(65, 65);
            this.btnCamera.TabIndex = 3;
            this.btnCamera.TabStop = false;
            this.btnCamera.UseVisualStyleBackColor = false;
            // 
            // SimpleToolBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(96, 96, 96);
            this.ClientSize = new System.Drawing.Size(471, 371);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblVideo);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.btnVideo);
            this.Controls.Add(this.btnTable);
            this.Controls.Add(this.btnImage);
            this.Controls.Add(this.btnStream);
            this.Controls.Add(this.btnWeather);
            this.Controls.Add(this.btnDoc);
            this.Controls.Add(this.btnDateTime);
            this.Controls.Add(this.btnTiming);
            this.Controls.Add(this.btnSimpleText);
            this.Controls.Add(this.btnRichText);
            this.Controls.Add(this.btnDVD);
            this.Controls.Add(this.btnCamera);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "SimpleToolBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "工具箱";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SimpleToolBox_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SimpleToolBox_KeyDown);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnVideo;
        private System.Windows.Forms.Button btnImage;
        private System.Windows.Forms.Button btnDoc;
        private System.Windows.Forms.Button btnWeather;
        private System.Windows.Forms.Button btnSimpleText;
        private System.Windows.Forms.Button btnRichText;
        private System.Windows.Forms.Button btnCamera;
        private System.Windows.Forms.Button btnDVD;
        private System.Windows.Forms.Button btnStream;
        private System.Windows.Forms.Button btnDateTime;
        private System.Windows.Forms.Button btnTiming;
        private System.Windows.Forms.Button btnTable;
        private System.Windows.Forms.ImageList iconList;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnPlay;
        private System.Windows.Forms.ToolStripButton btnPause;
        private System.Windows.Forms.ToolStripButton btnStop;
        private System.Windows.Forms.Label lblVideo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ToolStripDropDownButton btnSaveMode;
        private System.Windows.Forms.ToolStripMenuItem btnSaveMode1;
        private System.Windows.Forms.ToolStripMenuItem btnSaveMode2;
        private System.Windows.Forms.ToolStripMenuItem btnSaveMode3;
        private System.Windows.Forms.ToolStripMenuItem btnSaveMode4;
        private System.Windows.Forms.ToolStripMenuItem btnSaveMode5;
        private System.Windows.Forms.ToolStripMenuItem btnSaveMode6;
        private System.Windows.Forms.ToolStripButton btnLoadMode1;
        private System.Windows.Forms.ToolStripButton btnLoadMode2;
        private System.Windows.Forms.ToolStripButton btnLoadMode3;
        private System.Windows.Forms.ToolStripButton btnLoadMode4;
        private System.Windows.Forms.ToolStripButton btnLoadMode5;
        private System.Windows.Forms.ToolStripButton btnLoadMode6;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnBackStage;
    }
}
