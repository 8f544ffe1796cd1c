namespace LorleDex
{
    partial class BoxLayoutForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BoxLayoutForm));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip16 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem16 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip17 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem17 = new DevExpress.Utils.ToolTipItem();
            this.barManager = new DevExpress.XtraBars.BarManager();
            this.toolBar = new DevExpress.XtraBars.Bar();
            this.menuShowId = new DevExpress.XtraBars.BarCheckItem();
            this.menuShowPos = new DevExpress.XtraBars.BarCheckItem();
            this.menuShowGrid = new DevExpress.XtraBars.BarCheckItem();
            this.menuShowArrow = new DevExpress.XtraBars.BarCheckItem();
            this.menuSelectP1 = new DevExpress.XtraBars.BarButtonItem();
            this.menuSelectP2 = new DevExpress.XtraBars.BarButtonItem();
            this.menuSelectP3 = new DevExpress.XtraBars.BarButtonItem();
            this.menuSelectP4 = new DevExpress.XtraBars.BarButtonItem();
            this.menuEdit = new DevExpress.XtraBars.BarButtonItem();
            this.menuUndo = new DevExpress.XtraBars.BarButtonItem();
            this.menuRedo = new DevExpress.XtraBars.BarButtonItem();
            this.menuZoomIn = new DevExpress.XtraBars.BarButtonItem();
            this.menuZoomOut = new DevExpress.XtraBars.BarButtonItem();
            this.menuFinish = new DevExpress.XtraBars.BarButtonItem();
            this.menuWizard = new DevExpress.XtraBars.BarButtonItem();
            this.menuBack = new DevExpress.XtraBars.BarButtonItem();
            this.menuReset = new DevExpress.XtraBars.BarButtonItem();
            this.menuDone = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.repositoryItemTrackBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemTrackBar();
            this.bgPanel = new DevExpress.XtraEditors.PanelControl();
            this.screenPanel = new System.Windows.Forms.Panel();
            this.defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bgPanel)).BeginInit();
            this.bgPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.toolBar});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.menuShowId,
            this.menuShowPos,
            this.menuShowGrid,
            this.menuShowArrow,
            this.menuSelectP1,
            this.menuSelectP2,
            this.menuSelectP3,
            this.menuSelectP4,
            this.menuEdit,
            this.menuZoomIn,
            this.menuZoomOut,
            this.menuFinish,
            this.menuUndo,
            this.menuRedo,
            this.menuWizard,
            this.menuBack,
            this.menuReset,
            this.menuDone});
            this.barManager.MaxItemId = 32;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTrackBar1});
            // 
            // toolBar
            // 
            this.toolBar.BarName = "toolBar";
            this.toolBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.toolBar.DockCol = 0;
            this.toolBar.DockRow = 0;
            this.toolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.toolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuShowId, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuShowPos),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuShowGrid),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuShowArrow),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuSelectP1, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuSelectP2),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuSelectP3),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuSelectP4),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuEdit, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuUndo, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuRedo),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuZoomIn, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuZoomOut),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuFinish, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuWizard, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuBack),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuReset),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuDone, true)});
            this.toolBar.OptionsBar.AllowQuickCustomization = false;
            this.toolBar.OptionsBar.DisableClose = true;
            this.toolBar.OptionsBar.DisableCustomization = true;
            this.toolBar.OptionsBar.UseWholeRow = true;
            this.toolBar.Text = "toolBar";
            // 
            // menuShowId
            // 
            this.menuShowId.BindableChecked = true;
            this.menuShowId.Checked = true;
            this.menuShowId.Glyph = ((System.Drawing.Image)(resources.GetObject("menuShowId.Glyph")));
            this.menuShowId.Id = 1;
            this.menuShowId.ItemAppearance.Pressed.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.menuShowId.ItemAppearance.Pressed.Options.UseBackColor = true;
            this.menuShowId.Name = "menuShowId";
            toolTipItem1.Text = "显示接收卡编号";
            superToolTip1.Items.Add(toolTipItem1);
            this.menuShowId.SuperTip = superToolTip1;
            this.menuShowId.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.menuShowId_CheckedChanged);
            // 
            // menuShowPos
            // 
            this.menuShowPos.BindableChecked = true;
            this.menuShowPos.Checked = true;
            this.menuShowPos.Glyph = ((System.Drawing.Image)(resources.GetObject("menuShowPos.Glyph")));
            this.menuShowPos.Id = 2;
            this.menuShowPos.ItemAppearance.Pressed.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.menuShowPos.ItemAppearance.Pressed.Options.UseBackColor = true;
            this.menuShowPos.Name = "menuShowPos";
            toolTipItem2.Text = "显示接收卡位置和大小";
            superToolTip2.Items.Add(toolTipItem2);
            this.menuShowPos.SuperTip = superToolTip2;
            this.menuShowPos.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.menuShowPos_CheckedChanged);
            // 
            // menuShowGrid
            // 
            this.menuShowGrid.BindableChecked = true;
            this.menuShowGrid.Checked = true;
            this.menuShowGrid.Glyph = ((System.Drawing.Image)(resources.GetObject("menuShowGrid.Glyph")));
            this.menuShowGrid.Id = 4;
            this.menuShowGrid.ItemAppearance.Pressed.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.menuShowGrid.ItemAppearance.Pressed.Options.UseBackColor = true;
            this.menuShowGrid.Name = "menuShowGrid";
            toolTipItem3.Text = "显示模组网格线";
            superToolTip3.Items.Add(toolTipItem3);
            this.menuShowGrid.SuperTip = superToolTip3;
            this.menuShowGrid.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.menuShowGrid_CheckedChanged);
            // 
            // menuShowArrow
            // 
            this.menuShowArrow.BindableChecked = true;
            this.menuShowArrow.Checked = true;
            this.menuShowArrow.Glyph = ((System.Drawing.Image)(resources.GetObject("menuShowArrow.Glyph")));
            this.menuShowArrow.Id = 8;
            this.menuShowArrow.ItemAppearance.Pressed.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.menuShowArrow.ItemAppearance.Pressed.Options.UseBackColor = true;
            this.menuShowArrow.Name = "menuShowArrow";
            toolTipItem4.Text = "显示接收卡连接";
            superToolTip4.Items.Add(toolTipItem4);
            this.menuShowArrow.SuperTip = superToolTip4;
            this.menuShowArrow.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.menuShowArrow_CheckedChanged);
            // 
            // menuSelectP1
            // 
            this.menuSelectP1.Caption = "P1";
            this.menuSelectP1.Glyph = ((System.Drawing.Image)(resources.GetObject("menuSelectP1.Glyph")));
            this.menuSelectP1.Id = 9;
            this.menuSelectP1.Name = "menuSelectP1";
            toolTipItem5.Text = "选择P1口所有接收卡";
            superToolTip5.Items.Add(toolTipItem5);
            this.menuSelectP1.SuperTip = superToolTip5;
            this.menuSelectP1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuSelectP1_ItemClick);
            // 
            // menuSelectP2
            // 
            this.menuSelectP2.Caption = "P2";
            this.menuSelectP2.Glyph = ((System.Drawing.Image)(resources.GetObject("menuSelectP2.Glyph")));
            this.menuSelectP2.Id = 10;
            this.menuSelectP2.Name = "menuSelectP2";
            toolTipItem6.Text = "选择P2口所有接收卡";
            superToolTip6.Items.Add(toolTipItem6);
            this.menuSelectP2.SuperTip = superToolTip6;
            this.menuSelectP2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuSelectP2_ItemClick);
            // 
            // menuSelectP3
            // 
            this.menuSelectP3.Caption = "P3";
            this.menuSelectP3.Glyph = ((System.Drawing.Image)(resources.GetObject("menuSelectP3.Glyph")));
            this.menuSelectP3.Id = 11;
            this.menuSelectP3.Name = "menuSelectP3";
            toolTipItem7.Text = "选择P3口所有接收卡";
            superToolTip7.Items.Add(toolTipItem7);
            this.menuSelectP3.SuperTip = superToolTip7;
            this.menuSelectP3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuSelectP3_ItemClick);
            // 
            // menuSelectP4
            // 
            this.menuSelectP4.Caption = "P4";
            this.menuSelectP4.Glyph = ((System.Drawing.Image)(resources.GetObject("menuSelectP4.Glyph")));
            this.menuSelectP4.Id = 12;
            this.menuSelectP4.Name = "menuSelectP4";
            toolTipItem8.Text = "选择P4口所有接收卡";
            superToolTip8.Items.Add(toolTipItem8);
            this.menuSelectP4.SuperTip = superToolTip8;
            this.menuSelectP4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuSelectP4_ItemClick);
            // 
            // menuEdit
            // 
            this.menuEdit.Caption = "编辑";
            this.menuEdit.Glyph = ((System.Drawing.Image)(resources.GetObject("menuEdit.Glyph")));
            this.menuEdit.Id = 13;
            this.menuEdit.Name = "menuEdit";
            toolTipItem9.Text = "修改接收卡属性";
            superToolTip9.Items.Add(toolTipItem9);
            this.menuEdit.SuperTip = superToolTip9;
            this.menuEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuEdit_ItemClick);
            // 
            // menuUndo
            // 
            this.menuUndo.Glyph = ((System.Drawing.Image)(resources.GetObject("menuUndo.Glyph")));
            this.menuUndo.Id = 26;
            this.menuUndo.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Z));
            this.menuUndo.Name = "menuUndo";
            toolTipItem10.Text = "撤销(Ctrl-Z)";
            superToolTip10.Items.Add(toolTipItem10);
            this.menuUndo.SuperTip = superToolTip10;
            this.menuUndo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuUndo_ItemClick);
            // 
            // menuRedo
            // 
            this.menuRedo.Glyph = ((System.Drawing.Image)(resources.GetObject("menuRedo.Glyph")));
            this.menuRedo.Id = 27;
            this.menuRedo.ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y));
            this.menuRedo.Name = "menuRedo";
            this.menuRedo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuRedo_ItemClick);
            // 
            // menuZoomIn
            // 
            this.menuZoomIn.Glyph = ((System.Drawing.Image)(resources.GetObject("menuZoomIn.Glyph")));
            this.menuZoomIn.Id = 23;
            this.menuZoomIn.Name = "menuZoomIn";
            toolTipItem11.Text = "放大";
            superToolTip11.Items.Add(toolTipItem11);
            this.menuZoomIn.SuperTip = superToolTip11;
            this.menuZoomIn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuZoomIn_ItemClick);
            // 
            // menuZoomOut
            // 
            this.menuZoomOut.Glyph = ((System.Drawing.Image)(resources.GetObject("menuZoomOut.Glyph")));
            this.menuZoomOut.Id = 24;
            this.menuZoomOut.Name = "menuZoomOut";
            toolTipItem12.Text = "缩小";
            superToolTip12.Items.Add(toolTipItem12);
            this.menuZoomOut.SuperTip = superToolTip12;
            this.menuZoomOut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuZoomOut_ItemClick);
            // 
            // menuFinish
            // 
            this.menuFinish.Glyph = ((System.Drawing.Image)(resources.GetObject("menuFinish.Glyph")));
            this.menuFinish.Id = 25;
            this.menuFinish.Name = "menuFinish";
            toolTipItem13.Text = "应用";
            superToolTip13.Items.Add(toolTipItem13);
            this.menuFinish.SuperTip = superToolTip13;
            this.menuFinish.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuFinish_ItemClick);
            // 
            // menuWizard
            // 
            this.menuWizard.Glyph = ((System.Drawing.Image)(resources.GetObject("menuWizard.Glyph")));
            this.menuWizard.Id = 28;
            this.menuWizard.Name = "menuWizard";
            toolTipItem14.Text = "智能串线";
            superToolTip14.Items.Add(toolTipItem14);
            this.menuWizard.SuperTip = superToolTip14;
            this.menuWizard.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuWizard_ItemClick);
            // 
            // menuBack
            // 
            this.menuBack.Glyph = ((System.Drawing.Image)(resources.GetObject("menuBack.Glyph")));
            this.menuBack.Id = 29;
            this.menuBack.Name = "menuBack";
            toolTipItem15.Text = "后退一步";
            superToolTip15.Items.Add(toolTipItem15);
            this.menuBack.SuperTip = superToolTip15;
            this.menuBack.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuBack_ItemClick);
            // 
            // menuReset
            // 
            this.menuReset.Glyph = ((System.Drawing.Image)(resources.GetObject("menuReset.Glyph")));
            this.menuReset.Id = 30;
            this.menuReset.Name = "menuReset";
            toolTipItem16.Text = "重新开始";
            superToolTip16.Items.Add(toolTipItem16);
            this.menuReset.SuperTip = superToolTip16;
            this.menuReset.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuReset_ItemClick);
            // 
            // menuDone
            // 
            this.menuDone.Caption = "完成";
            this.menuDone.Id = 31;
            this.menuDone.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.menuDone.ItemAppearance.Normal.Options.UseFont = true;
            this.menuDone.Name = "menuDone";
            toolTipItem17.Text = "保存当前串线设置并退出";
            superToolTip17.Items.Add(toolTipItem17);
            this.menuDone.SuperTip = superToolTip17;
            this.menuDone.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuDone_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1018, 44);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 523);
            this.barDockControlBottom.Size = new System.Drawing.Size(1018, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 44);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 479);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1018, 44);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 479);
            // 
            // repositoryItemTrackBar1
            // 
            this.repositoryItemTrackBar1.LabelAppearance.Options.UseTextOptions = true;
            this.repositoryItemTrackBar1.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemTrackBar1.Name = "repositoryItemTrackBar1";
            // 
            // bgPanel
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.bgPanel, DevExpress.Utils.DefaultBoolean.Default);
            this.bgPanel.Controls.Add(this.screenPanel);
            this.bgPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bgPanel.Location = new System.Drawing.Point(0, 44);
            this.bgPanel.Name = "bgPanel";
            this.bgPanel.Size = new System.Drawing.Size(1018, 479);
            this.bgPanel.TabIndex = 5;
            // 
            // screenPanel
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.screenPanel, DevExpress.Utils.DefaultBoolean.Default);
            this.screenPanel.BackColor = System.Drawing.Color.Black;
            this.screenPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.screenPanel.Location = new System.Drawing.Point(2, 2);
            this.screenPanel.Name = "screenPanel";
            this.screenPanel.Size = new System.Drawing.Size(1014, 475);
            this.screenPanel.TabIndex = 0;
            this.screenPanel.SizeChanged += new System.EventHandler(this.screenPanel_Resize);
            this.screenPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.screenPanel_Paint);
            this.screenPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.screenPanel_MouseDown);
            this.screenPanel.MouseHover += new System.EventHandler(this.screenPanel_MouseHover);
            this.screenPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.screenPanel_MouseMove);
            this.screenPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.screenPanel_MouseUp);
            // 
            // defaultToolTipController1
            // 
            this.defaultToolTipController1.DefaultController.AutoPopDelay = 2500;
            this.defaultToolTipController1.DefaultController.ToolTipLocation = DevExpress.Utils.ToolTipLocation.RightTop;
            // 
            // BoxLayoutForm
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1018, 523);
            this.Controls.Add(this.bgPanel);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "BoxLayoutForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "大屏布局设置";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BoxLayoutForm_FormClosing);
            this.Shown += new System.EventHandler(this.BoxLayoutForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTrackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bgPanel)).EndInit();
            this.bgPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar toolBar;
        private DevExpress.XtraEditors.PanelControl bgPanel;
        private System.Windows.Forms.Panel screenPanel;
        private DevExpress.XtraBars.BarCheckItem menuShowId;
        private DevExpress.XtraBars.BarCheckItem menuShowPos;
        private DevExpress.XtraBars.BarCheckItem menuShowGrid;
        private DevExpress.XtraBars.BarCheckItem menuShowArrow;
        private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar repositoryItemTrackBar1;
        private DevExpress.XtraBars.BarButtonItem menuSelectP1;
        private DevExpress.XtraBars.BarButtonItem menuSelectP2;
        private DevExpress.XtraBars.BarButtonItem menuSelectP3;
        private DevExpress.XtraBars.BarButtonItem menuSelectP4;
        private DevExpress.XtraBars.BarButtonItem menuEdit;
        private DevExpress.XtraBars.BarButtonItem menuZoomIn;
        private DevExpress.XtraBars.BarButtonItem menuZoomOut;
        private DevExpress.XtraBars.BarButtonItem menuFinish;
        private DevExpress.Utils.DefaultToolTipController defaultToolTipController1;
        private DevExpress.XtraBars.BarButtonItem menuUndo;
        private DevExpress.XtraBars.BarButtonItem menuRedo;
        private DevExpress.XtraBars.BarButtonItem menuWizard;
        private DevExpress.XtraBars.BarButtonItem menuBack;
        private DevExpress.XtraBars.BarButtonItem menuReset;
        private DevExpress.XtraBars.BarButtonItem menuDone;
    }
}
