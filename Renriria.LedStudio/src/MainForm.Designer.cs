namespace Renriria.LedStudio
{
    partial class MainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNew = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuControl = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPlay = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPause = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStop = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuNotice = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPPT = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuTool = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuWord = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuBrush = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuNotePad = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuCalculator = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSoftwareSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBackstage = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStartSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuScreenSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLuminance = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEDID = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCalibration = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFunCard = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAdvancedSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPlayTimeList = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDebug = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDebugEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDebugTable = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.canvasTab = new System.Windows.Forms.TabControl();
            this.propertyBox = new System.Windows.Forms.Panel();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.btnNew = new System.Windows.Forms.ToolStripButton();
            this.btnOpen = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCanvas = new System.Windows.Forms.ToolStripButton();
            this.btnEdit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPlay = new System.Windows.Forms.ToolStripButton();
            this.btnPause = new System.Windows.Forms.ToolStripButton();
            this.btnStop = new System.Windows.Forms.ToolStripButton();
            this.mainMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuControl,
            this.MenuTool,
            this.menuSetting,
            this.MenuHelp,
            this.menuDebug});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(656, 25);
            this.mainMenu.TabIndex = 0;
            this.mainMenu.Text = "menuStrip1";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuNew,
            this.menuOpen,
            this.menuSave,
            this.menuSaveAs,
            this.toolStripSeparator1,
            this.menuExit});
            this.menuFile.Name = "menuFile";
            this.menuFile.Size = new System.Drawing.Size(58, 21);
            this.menuFile.Text = "文件(&F)";
            // 
            // menuNew
            // 
            this.menuNew.Name = "menuNew";
            this.menuNew.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.menuNew.Size = new System.Drawing.Size(215, 22);
            this.menuNew.Text = "新建(&N)";
            this.menuNew.Click += new System.EventHandler(this.menuNew_Click);
            // 
            // menuOpen
            // 
            this.menuOpen.Name = "menuOpen";
            this.menuOpen.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.menuOpen.Size = new System.Drawing.Size(215, 22);
            this.menuOpen.Text = "打开(&O)...";
            this.menuOpen.Click += new System.EventHandler(this.menuOpen_Click);
            // 
            // menuSave
            // 
            this.menuSave.Name = "menuSave";
            this.menuSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.menuSave.Size = new System.Drawing.Size(215, 22);
            this.menuSave.Text = "保存(&S)";
            this.menuSave.Click += new System.EventHandler(this.menuSave_Click);
            // 
            // menuSaveAs
            // 
            this.menuSaveAs.Name = "menuSaveAs";
            this.menuSaveAs.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.S)));
            this.menuSaveAs.Size = new System.Drawing.Size(215, 22);
            this.menuSaveAs.Text = "另存为(&A)...";
            this.menuSaveAs.Click += new System.EventHandler(this.menuSaveAs_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(212, 6);
            // 
            // menuExit
            // 
            this.menuExit.Name = "menuExit";
            this.menuExit.Size = new System.Drawing.Size(215, 22);
            this.menuExit.Text = "退出(&X)";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // menuControl
            // 
            this.menuControl.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuPlay,
            this.menuPause,
            this.menuStop,
            this.MenuNotice,
            this.MenuPPT});
            this.menuControl.Name = "menuControl";
            this.menuControl.Size = new System.Drawing.Size(60, 21);
            this.menuControl.Text = "控制(&C)";
            // 
            // menuPlay
            // 
            this.menuPlay.Name = "menuPlay";
            this.menuPlay.Size = new System.Drawing.Size(203, 22);
            this.menuPlay.Text = "播放(&P)";
            this.menuPlay.Click += new System.EventHandler(this.menuPlay_Click);
            // 
            // menuPause
            // 
            this.menuPause.Name = "menuPause";
            this.menuPause.Size = new System.Drawing.Size(203, 22);
            this.menuPause.Text = "暂停(&A)";
            this.menuPause.Click += new System.EventHandler(this.menuPause_Click);
            // 
            // menuStop
            // 
            this.menuStop.Name = "menuStop";
            this.menuStop.Size = new System.Drawing.Size(203, 22);
            this.menuStop.Text = "停止(&S)";
            this.menuStop.Click += new System.EventHandler(this.menuStop_Click);
            // 
            // MenuNotice
            // 
            this.MenuNotice.Name = "MenuNotice";
            this.MenuNotice.Size = new System.Drawing.Size(203, 22);
            this.MenuNotice.Text = "通知管理(&I)";
            this.MenuNotice.Click += new System.EventHandler(this.MenuNotice_Clicked);
            // 
            // MenuPPT
            // 
            this.MenuPPT.Name = "MenuPPT";
            this.MenuPPT.Size = new System.Drawing.Size(203, 22);
            this.MenuPPT.Text = "播放PowerPoint文件(&L)";
            this.MenuPPT.Click += new System.EventHandler(this.MenuPPT_Click);
            // 
            // MenuTool
            // 
            this.MenuTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuWord,
            this.MenuExcel,
            this.MenuBrush,
            this.MenuNotePad,
            this.MenuCalculator});
            this.MenuTool.Name = "MenuTool";
            this.MenuTool.Size = new System.Drawing.Size(59, 21);
            this.MenuTool.Text = "工具(&T)";
            // 
            // MenuWord
            // 
            this.MenuWord.Name = "MenuWord";
            this.MenuWord.Size = new System.Drawing.Size(130, 22);
            this.MenuWord.Text = "Word";
            this.MenuWord.Click += new System.EventHandler(this.MenuWord_Clicked);
            // 
            // MenuExcel
            // 
            this.MenuExcel.Name = "MenuExcel";
            this.MenuExcel.Size = new System.Drawing.Size(130, 22);
            this.MenuExcel.Text = "Excel";
            this.MenuExcel.Click += new System.EventHandler(this.MenuExcel_Clicked);
            // 
            // MenuBrush
            // 
            this.MenuBrush.Name = "MenuBrush";
            this.MenuBrush.Size = new System.Drawing.Size(130, 22);
            this.MenuBrush.Text = "画笔(&P)";
            this.MenuBrush.Click += new System.EventHandler(this.MenuBrush_Clicked);
            // 
            // MenuNotePad
            // 
            this.MenuNotePad.Name = "MenuNotePad";
            this.MenuNotePad.Size = new System.Drawing.Size(130, 22);
            this.MenuNotePad.Text = "记事本(&N)";
            this.MenuNotePad.Click += new System.EventHandler(this.MenuNotePad_Clicked);
            // 
            // MenuCalculator
            // 
            this.MenuCalculator.Name = "MenuCalculator";
            this.MenuCalculator.Size = new System.Drawing.Size(130, 22);
            this.MenuCalculator.Text = "计算器(&C)";
            this.MenuCalculator.Click += new System.EventHandler(this.MenuCalculator_Clicked);
            // 
            // menuSetting
            // 
            this.menuSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSoftwareSetting,
            this.menuBackstage,
            this.MenuStartSetting,
            this.toolStripSeparator4,
            this.menuScreenSetting,
            this.menuLuminance,
            this.menuEDID,
            this.menuCalibration,
            this.menuMonitor,
            this.MenuFunCard,
            this.menuAdvancedSetting,
            this.MenuPlayTimeList});
            this.menuSetting.Name = "menuSetting";
            this.menuSetting.Size = new System.Drawing.Size(59, 21);
            this.menuSetting.Text = "设置(&S)";
            // 
            // menuSoftwareSetting
            // 
            this.menuSoftwareSetting.Name = "menuSoftwareSetting";
            this.menuSoftwareSetting.Size = new System.Drawing.Size(151, 22);
            this.menuSoftwareSetting.Text = "屏幕设置(&A)";
            this.menuSoftwareSetting.Click += new System.EventHandler(this.menuSoftwareSetting_Click);
            // 
            // menuBackstage
            // 
            this.menuBackstage.Name = "menuBackstage";
            this.menuBackstage.Size = new System.Drawing.Size(151, 22);
            this.menuBackstage.Text = "后台播放(&B)";
            this.menuBackstage.Click += new System.EventHandler(this.menuBackstage_Click);
            // 
            // MenuStartSetting
            // 
            this.MenuStartSetting.Name = "MenuStartSetting";
            this.MenuStartSetting.Size = new System.Drawing.Size(151, 22);
            this.MenuStartSetting.Text = "启动设置(&T)";
            this.MenuStartSetting.Click += new System.EventHandler(this.MenuStartSetting_Clicked);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(148, 6);
            // 
            // menuScreenSetting
            // 
            this.menuScreenSetting.Name = "menuScreenSetting";
            this.menuScreenSetting.Size = new System.Drawing.Size(151, 22);
            this.menuScreenSetting.Text = "软件设置(&S)";
            this.menuScreenSetting.Click += new System.EventHandler(this.menuScreenSetting_Click);
            // 
            // menuLuminance
            // 
            this.menuLuminance.Name = "menuLuminance";
            this.menuLuminance.Size = new System.Drawing.Size(151, 22);
            this.menuLuminance.Text = "亮度调节(&L)";
            this.menuLuminance.Click += new System.EventHandler(this.menuLuminance_Click);
            // 
            // menuEDID
            // 
            this.menuEDID.Name = "menuEDID";
            this.menuEDID.Size = new System.Drawing.Size(151, 22);
            this.menuEDID.Text = "修改EDID(&E)";
            this.menuEDID.Click += new System.EventHandler(this.menuEDID_Click);
            // 
            // menuCalibration
            // 
            this.menuCalibration.Name = "menuCalibration";
            this.menuCalibration.Size = new System.Drawing.Size(151, 22);
            this.menuCalibration.Text = "校正(&C)";
            this.menuCalibration.Click += new System.EventHandler(this.menuCalibration_Click);
            // 
            // menuMonitor
            // 
            this.menuMonitor.Name = "menuMonitor";
            this.menuMonitor.Size = new System.Drawing.Size(151, 22);
            this.menuMonitor.Text = "状态监测(&M)";
            this.menuMonitor.Click += new System.EventHandler(this.menuMonitor_Click);
            // 
            // MenuFunCard
            // 
            this.MenuFunCard.Name = "MenuFunCard";
            this.MenuFunCard.Size = new System.Drawing.Size(151, 22);
            this.MenuFunCard.Text = "多功能卡(&G)";
            this.MenuFunCard.Click += new System.EventHandler(this.MenuFunCard_Click);
            // 
            // menuAdvancedSetting
            // 
            this.menuAdvancedSetting.Name = "menuAdvancedSetting";
            this.menuAdvancedSetting.Size = new System.Drawing.Size(151, 22);
            this.menuAdvancedSetting.Text = "高级设置(&V)";
            this.menuAdvancedSetting.Click += new System.EventHandler(this.menuAdvancedSetting_Click);
            // 
            // MenuPlayTimeList
            // 
            this.MenuPlayTimeList.Name = "MenuPlayTimeList";
            this.MenuPlayTimeList.Size = new System.Drawing.Size(151, 22);
            this.MenuPlayTimeList.Text = "播放时段表(&P)";
            this.MenuPlayTimeList.Click += new System.EventHandler(this.MenuPlayTimeList_Click);
            // 
            // MenuHelp
            // 
            this.MenuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuAbout});
            this.MenuHelp.Name = "MenuHelp";
            this.MenuHelp.Size = new System.Drawing.Size(61, 21);
            this.MenuHelp.Text = "帮助(&H)";
            // 
            // MenuAbout
            // 
            this.MenuAbout.Name = "MenuAbout";
            this.MenuAbout.Size = new System.Drawing.Size(109, 22);
            this.MenuAbout.Text = "关于...";
            this.MenuAbout.Click += new System.EventHandler(this.MenuAbout_Clicked);
            // 
            // menuDebug
            // 
            this.menuDebug.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.menuDebug.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDebugEditor,
            this.menuDebugTable});
            this.menuDebug.Name = "menuDebug";
            this.menuDebug.Size = new System.Drawing.Size(59, 21);
            this.menuDebug.Text = "Debug";
            // 
            // menuDebugEditor
            // 
            this.menuDebugEditor.Name = "menuDebugEditor";
            this.menuDebugEditor.Size = new System.Drawing.Size(111, 22);
            this.menuDebugEditor.Text = "Editor";
            this.menuDebugEditor.Click += new System.EventHandler(this.menuDebugEditor_Click);
            // 
            // menuDebugTable
            // 
            this.menuDebugTable.Name = "menuDebugTable";
            this.menuDebugTable.Size = new System.Drawing.Size(111, 22);
            this.menuDebugTable.Text = "Table";
            this.menuDebugTable.Click += new System.EventHandler(this.menuDebugTable_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.IsSplitterFixed = true;
            this.splitContainer.Location = new System.Drawing.Point(0, 50);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.canvasTab);
            this.splitContainer.Panel1.Margin = new System.Windows.Forms.Padding(2);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.propertyBox);
            this.splitContainer.Panel2.Margin = new System.Windows.Forms.Padding(2);
            this.splitContainer.Size = new System.Drawing.Size(656, 429);
            this.splitContainer.SplitterDistance = 218;
            this.splitContainer.TabIndex = 2;
            // 
            // canvasTab
            // 
            this.canvasTab.Location = new System.Drawing.Point(3, 3);
            this.canvasTab.Name = "canvasTab";
            this.canvasTab.SelectedIndex = 0;
            this.canvasTab.Size = new System.Drawing.Size(215, 423);
            this.canvasTab.TabIndex = 0;
            this.canvasTab.SelectedIndexChanged += new System.EventHandler(this.canvasTab_SelectedIndexChanged);
            // 
            // propertyBox
            // 
            this.propertyBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.propertyBox.Location = new System.Drawing.Point(3, 3);
            this.propertyBox.Name = "propertyBox";
            this.propertyBox.Size = new System.Drawing.Size(428, 423);
            this.propertyBox.TabIndex = 0;
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNew,
            this.btnOpen,
            this.btnSave,
            this.toolStripSeparator3,
            this.btnCanvas,
            this.btnEdit,
            this.toolStripSeparator2,
            this.btnPlay,
            this.btnPause,
            this.btnStop});
            this.toolStrip.Location = new System.Drawing.Point(0, 25);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(656, 25);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.Text = "toolStrip1";
            // 
            // btnNew
            // 
            this.btnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
            this.btnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(23, 22);
            this.btnNew.Text = "toolStripButton1";
            this.btnNew.ToolTipText = "新建";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnOpen.Image = ((System.Drawing.Image)(resources.GetObject("btnOpen.Image")));
            this.btnOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(23, 22);
            this.btnOpen.Text = "toolStripButton2";
            this.btnOpen.ToolTipText = "打开";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(23, 22);
            this.btnSave.Text = "toolStripButton3";
            this.btnSave.ToolTipText = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // btnCanvas
            // 
            this.btnCanvas.Checked = true;
            this.btnCanvas.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnCanvas.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCanvas.Image = ((System.Drawing.Image)(resources.GetObject("btnCanvas.Image")));
            this.btnCanvas.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCanvas.Name = "btnCanvas";
            this.btnCanvas.Size = new System.Drawing.Size(23, 22);
            this.btnCanvas.Text = "toolStripButton1";
            this.btnCanvas.ToolTipText = "显示/隐藏播放窗";
            this.btnCanvas.Click += new System.EventHandler(this.btnCanvas_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.Checked = true;
            this.btnEdit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.btnEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnEdit.Image = ((System.Drawing.Image)(resources.GetObject("btnEdit.Image")));
            this.btnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(23, 22);
            this.btnEdit.Text = "toolStripButton2";
            this.btnEdit.ToolTipText = "允许/禁止编辑";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // btnPlay
            // 
            this.btnPlay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPlay.Image = ((System.Drawing.Image)(resources.GetObject("btnPlay.Image")));
            this.btnPlay.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(23, 22);
            this.btnPlay.Text = "toolStripButton4";
            this.btnPlay.ToolTipText = "播放";
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // btnPause
            // 
            this.btnPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnPause.Image = ((System.Drawing.Image)(resources.GetObject("btnPause.Image")));
            this.btnPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(23, 22);
            this.btnPause.Text = "toolStripButton5";
            this.btnPause.ToolTipText = "暂停";
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // btnStop
            // 
            this.btnStop.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnStop.Image = ((System.Drawing.Image)(resources.GetObject("btnStop.Image")));
            this.btnStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(23, 22);
            this.btnStop.Text = "toolStripButton6";
            this.btnStop.ToolTipText = "停止";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(656, 479);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.mainMenu);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MainMenuStrip = this.mainMenu;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LedStudio";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip mainMenu;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuNew;
        private System.Windows.Forms.ToolStripMenuItem menuOpen;
        private System.Windows.Forms.ToolStripMenuItem menuSave;
        private System.Windows.Forms.ToolStripMenuItem menuSaveAs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuExit;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.TabControl canvasTab;
        private System.Windows.Forms.Panel propertyBox;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripMenuItem menuControl;
        private System.Windows.Forms.ToolStripMenuItem menuPlay;
        private System.Windows.Forms.ToolStripMenuItem menuPause;
        private System.Windows.Forms.ToolStripMenuItem menuStop;
        private System.Windows.Forms.ToolStripButton btnNew;
        private System.Windows.Forms.ToolStripButton btnOpen;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnPlay;
        private System.Windows.Forms.ToolStripButton btnPause;
        private System.Windows.Forms.ToolStripButton btnStop;
        private System.Windows.Forms.ToolStripMenuItem menuDebug;
        private System.Windows.Forms.ToolStripMenuItem menuDebugEditor;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnCanvas;
        private System.Windows.Forms.ToolStripButton btnEdit;
        private System.Windows.Forms.ToolStripMenuItem menuSetting;
        private System.Windows.Forms.ToolStripMenuItem menuSoftwareSetting;
        private System.Windows.Forms.ToolStripMenuItem menuScreenSetting;
        private System.Windows.Forms.ToolStripMenuItem menuLuminance;
        private System.Windows.Forms.ToolStripMenuItem menuEDID;
        private System.Windows.Forms.ToolStripMenuItem menuCalibration;
        private System.Windows.Forms.ToolStripMenuItem menuMonitor;
        private System.Windows.Forms.ToolStripMenuItem MenuNotice;
        private System.Windows.Forms.ToolStripMenuItem MenuTool;
        private System.Windows.Forms.ToolStripMenuItem MenuWord;
        private System.Windows.Forms.ToolStripMenuItem MenuExcel;
        private System.Windows.Forms.ToolStripMenuItem MenuBrush;
        private System.Windows.Forms.ToolStripMenuItem MenuNotePad;
        private System.Windows.Forms.ToolStripMenuItem MenuCalculator;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem menuBackstage;
        private System.Windows.Forms.ToolStripMenuItem MenuStartSetting;
        private System.Windows.Forms.ToolStripMenuItem MenuHelp;
        private System.Windows.Forms.ToolStripMenuItem MenuAbout;
        private System.Windows.Forms.ToolStripMenuItem MenuPPT;
        private System.Windows.Forms.ToolStripMenuItem MenuPlayTimeList;
        private System.Windows.Forms.ToolStripMenuItem MenuFunCard;
        private System.Windows.Forms.ToolStripMenuItem menuAdvancedSetting;
        private System.Windows.Forms.ToolStripMenuItem menuDebugTable;
    }
}
