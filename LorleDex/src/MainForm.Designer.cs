namespace LorleDex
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.barButtonGroup1 = new DevExpress.XtraBars.BarButtonGroup();
            this.titleLabel = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonGroup2 = new DevExpress.XtraBars.BarButtonGroup();
            this.menuDevice = new DevExpress.XtraBars.BarSubItem();
            this.menuWizard = new DevExpress.XtraBars.BarButtonItem();
            this.menuExpert = new DevExpress.XtraBars.BarButtonItem();
            this.menuNetLedWizard = new DevExpress.XtraBars.BarButtonItem();
            this.menuSendScreenFile = new DevExpress.XtraBars.BarButtonItem();
            this.menuPlay = new DevExpress.XtraBars.BarSubItem();
            this.menuPlayer = new DevExpress.XtraBars.BarButtonItem();
            this.menuSetting = new DevExpress.XtraBars.BarSubItem();
            this.menuSync = new DevExpress.XtraBars.BarButtonItem();
            this.menuFactorySetting = new DevExpress.XtraBars.BarButtonItem();
            this.menuVgaSetting = new DevExpress.XtraBars.BarButtonItem();
            this.menuUsb = new DevExpress.XtraBars.BarSubItem();
            this.menuUsbFileList = new DevExpress.XtraBars.BarButtonItem();
            this.menuUsbPlayType = new DevExpress.XtraBars.BarButtonItem();
            this.menuUsbPlayPos = new DevExpress.XtraBars.BarButtonItem();
            this.menuImageSetting = new DevExpress.XtraBars.BarSubItem();
            this.menuBrightness = new DevExpress.XtraBars.BarButtonItem();
            this.menuContrast = new DevExpress.XtraBars.BarButtonItem();
            this.menuSharpness = new DevExpress.XtraBars.BarButtonItem();
            this.menuAudioSetting = new DevExpress.XtraBars.BarButtonItem();
            this.menuTask = new DevExpress.XtraBars.BarButtonItem();
            this.menuOutputResolution = new DevExpress.XtraBars.BarButtonItem();
            this.menuSwitchEffect = new DevExpress.XtraBars.BarButtonItem();
            this.menuMVC = new DevExpress.XtraBars.BarButtonItem();
            this.menuTool = new DevExpress.XtraBars.BarSubItem();
            this.menuModuleMangement = new DevExpress.XtraBars.BarButtonItem();
            this.menuBoxList = new DevExpress.XtraBars.BarSubItem();
            this.menuImportBoxList = new DevExpress.XtraBars.BarButtonItem();
            this.menuExportBoxList = new DevExpress.XtraBars.BarButtonItem();
            this.menuNewBoxList = new DevExpress.XtraBars.BarButtonItem();
            this.menuImportFont = new DevExpress.XtraBars.BarButtonItem();
            this.menuImportConfig = new DevExpress.XtraBars.BarButtonItem();
            this.menuExportConfig = new DevExpress.XtraBars.BarButtonItem();
            this.menuInitVcm = new DevExpress.XtraBars.BarButtonItem();
            this.menuUpgradeVcsMCU = new DevExpress.XtraBars.BarButtonItem();
            this.menuAdvancedSetting = new DevExpress.XtraBars.BarButtonItem();
            this.menuHelp = new DevExpress.XtraBars.BarSubItem();
            this.menuAbout = new DevExpress.XtraBars.BarButtonItem();
            this.menuDebug = new DevExpress.XtraBars.BarSubItem();
            this.menuReadFlash = new DevExpress.XtraBars.BarButtonItem();
            this.menuWriteFlash = new DevExpress.XtraBars.BarButtonItem();
            this.menuUpgradeVcs = new DevExpress.XtraBars.BarButtonItem();
            this.menuFactoryTest = new DevExpress.XtraBars.BarButtonItem();
            this.menuSZTest = new DevExpress.XtraBars.BarButtonItem();
            this.menuKSys = new DevExpress.XtraBars.BarSubItem();
            this.menuKSysUpdate = new DevExpress.XtraBars.BarButtonItem();
            this.menuKSysFactoryTest = new DevExpress.XtraBars.BarButtonItem();
            this.menuKSysDevelopment = new DevExpress.XtraBars.BarButtonItem();
            this.dockManager1 = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.consolePanel = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.propertyPanel = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel2_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.documentManager1 = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.layoutPanel = new LorleDex.LayoutPanel();
            this.noDocumentsView1 = new DevExpress.XtraBars.Docking2010.Views.NoDocuments.NoDocumentsView(this.components);
            this.tabbedView1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            this.defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController(this.components);
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.consolePanel.SuspendLayout();
            this.propertyPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.noDocumentsView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.AllowMinimizeRibbon = false;
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.barButtonGroup1,
            this.barButtonGroup2,
            this.titleLabel,
            this.menuHelp,
            this.menuDevice,
            this.menuWizard,
            this.menuWriteFlash,
            this.menuReadFlash,
            this.menuDebug,
            this.menuTool,
            this.menuExportConfig,
            this.menuImportConfig,
            this.menuImportFont,
            this.menuMVC,
            this.menuAbout,
            this.menuSetting,
            this.menuFactorySetting,
            this.menuVgaSetting,
            this.menuUsbPlayType,
            this.menuUsbPlayPos,
            this.menuAudioSetting,
            this.menuTask,
            this.menuOutputResolution,
            this.menuSwitchEffect,
            this.menuBrightness,
            this.menuContrast,
            this.menuSharpness,
            this.menuImportBoxList,
            this.menuSendScreenFile,
            this.menuUsb,
            this.menuImageSetting,
            this.menuUpgradeVcs,
            this.menuUsbFileList,
            this.menuExportBoxList,
            this.menuNewBoxList,
            this.menuSync,
            this.menuPlayer,
            this.menuExpert,
            this.menuPlay,
            this.menuInitVcm,
            this.menuUpgradeVcsMCU,
            this.menuModuleMangement,
            this.menuFactoryTest,
            this.menuBoxList,
            this.menuSZTest,
            this.menuAdvancedSetting,
            this.menuNetLedWizard,
            this.menuKSys,
            this.menuKSysUpdate,
            this.menuKSysFactoryTest,
            this.menuKSysDevelopment});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 1;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.QuickToolbarItemLinks.Add(this.barButtonGroup1);
            this.ribbonControl1.QuickToolbarItemLinks.Add(this.barButtonGroup2);
            this.ribbonControl1.RibbonCaptionAlignment = DevExpress.XtraBars.Ribbon.RibbonCaptionAlignment.Right;
            this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2013;
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowCategoryInCaption = false;
            this.ribbonControl1.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowItemCaptionsInQAT = true;
            this.ribbonControl1.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Hide;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(1162, 32);
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.ShowCustomizationMenu += new DevExpress.XtraBars.Ribbon.RibbonCustomizationMenuEventHandler(this.ribbonControl1_ShowCustomizationMenu);
            // 
            // barButtonGroup1
            // 
            this.barButtonGroup1.Caption = "barButtonGroup1";
            this.barButtonGroup1.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barButtonGroup1.Id = 1;
            this.barButtonGroup1.ItemLinks.Add(this.titleLabel);
            this.barButtonGroup1.Name = "barButtonGroup1";
            // 
            // titleLabel
            // 
            this.titleLabel.Caption = "Renriria  |";
            this.titleLabel.Hint = "_none_";
            this.titleLabel.Id = 3;
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonGroup2
            // 
            this.barButtonGroup2.Caption = "barButtonGroup2";
            this.barButtonGroup2.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.barButtonGroup2.Id = 2;
            this.barButtonGroup2.ItemLinks.Add(this.menuDevice);
            this.barButtonGroup2.ItemLinks.Add(this.menuPlay);
            this.barButtonGroup2.ItemLinks.Add(this.menuSetting);
            this.barButtonGroup2.ItemLinks.Add(this.menuTool);
            this.barButtonGroup2.ItemLinks.Add(this.menuHelp);
            this.barButtonGroup2.ItemLinks.Add(this.menuDebug);
            this.barButtonGroup2.ItemLinks.Add(this.menuKSys);
            this.barButtonGroup2.Name = "barButtonGroup2";
            // 
            // menuDevice
            // 
            this.menuDevice.AllowDrawArrow = DevExpress.Utils.DefaultBoolean.False;
            this.menuDevice.Caption = "调屏";
            this.menuDevice.Hint = "_none_";
            this.menuDevice.Id = 5;
            this.menuDevice.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuWizard),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuExpert),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuNetLedWizard),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuSendScreenFile)});
            this.menuDevice.Name = "menuDevice";
            // 
            // menuWizard
            // 
            this.menuWizard.Caption = "向导调屏";
            this.menuWizard.Id = 8;
            this.menuWizard.Name = "menuWizard";
            this.menuWizard.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuWizard_ItemClick);
            // 
            // menuExpert
            // 
            this.menuExpert.Caption = "专家调屏";
            this.menuExpert.Id = 43;
            this.menuExpert.Name = "menuExpert";
            this.menuExpert.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuExpert_ItemClick);
            // 
            // menuNetLedWizard
            // 
            this.menuNetLedWizard.Caption = "网卡调屏";
            this.menuNetLedWizard.Id = 52;
            this.menuNetLedWizard.Name = "menuNetLedWizard";
            this.menuNetLedWizard.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuLedNetWizard_ItemClick);
            // 
            // menuSendScreenFile
            // 
            this.menuSendScreenFile.Caption = "发送卡调屏";
            this.menuSendScreenFile.Id = 34;
            this.menuSendScreenFile.Name = "menuSendScreenFile";
            this.menuSendScreenFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuSendScreenFile_ItemClick);
            // 
            // menuPlay
            // 
            this.menuPlay.AllowDrawArrow = DevExpress.Utils.DefaultBoolean.False;
            this.menuPlay.Caption = "播放";
            this.menuPlay.Hint = "_none_";
            this.menuPlay.Id = 44;
            this.menuPlay.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuPlayer)});
            this.menuPlay.Name = "menuPlay";
            // 
            // menuPlayer
            // 
            this.menuPlayer.Caption = "打开播放器";
            this.menuPlayer.Id = 42;
            this.menuPlayer.Name = "menuPlayer";
            this.menuPlayer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuPlayer_ItemClick);
            // 
            // menuSetting
            // 
            this.menuSetting.AllowDrawArrow = DevExpress.Utils.DefaultBoolean.False;
            this.menuSetting.Caption = "设置";
            this.menuSetting.Hint = "_none_";
            this.menuSetting.Id = 20;
            this.menuSetting.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuSync),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuFactorySetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuVgaSetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuUsb),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuImageSetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuAudioSetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuTask),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuOutputResolution),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuSwitchEffect),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuMVC)});
            this.menuSetting.Name = "menuSetting";
            // 
            // menuSync
            // 
            this.menuSync.Caption = "同步";
            this.menuSync.Id = 41;
            this.menuSync.Name = "menuSync";
            this.menuSync.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuSync_ItemClick);
            // 
            // menuFactorySetting
            // 
            this.menuFactorySetting.Caption = "出厂设置";
            this.menuFactorySetting.Id = 21;
            this.menuFactorySetting.Name = "menuFactorySetting";
            this.menuFactorySetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuFactorySetting_ItemClick);
            // 
            // menuVgaSetting
            // 
            this.menuVgaSetting.Caption = "VGA调节";
            this.menuVgaSetting.Id = 22;
            this.menuVgaSetting.Name = "menuVgaSetting";
            this.menuVgaSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuVgaSetting_ItemClick);
            // 
            // menuUsb
            // 
            this.menuUsb.Caption = "USB设置";
            this.menuUsb.Id = 35;
            this.menuUsb.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuUsbFileList),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuUsbPlayType),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuUsbPlayPos)});
            this.menuUsb.Name = "menuUsb";
            // 
            // menuUsbFileList
            // 
            this.menuUsbFileList.Caption = "USB文件选择";
            this.menuUsbFileList.Id = 38;
            this.menuUsbFileList.Name = "menuUsbFileList";
            this.menuUsbFileList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuUsbFileList_ItemClick);
            // 
            // menuUsbPlayType
            // 
            this.menuUsbPlayType.Caption = "USB播放类型";
            this.menuUsbPlayType.Id = 23;
            this.menuUsbPlayType.Name = "menuUsbPlayType";
            this.menuUsbPlayType.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuUsbPlayType_ItemClick);
            // 
            // menuUsbPlayPos
            // 
            this.menuUsbPlayPos.Caption = "USB播放记忆";
            this.menuUsbPlayPos.Id = 24;
            this.menuUsbPlayPos.Name = "menuUsbPlayPos";
            this.menuUsbPlayPos.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuUsbPlayPos_ItemClick);
            // 
            // menuImageSetting
            // 
            this.menuImageSetting.Caption = "图像效果设置";
            this.menuImageSetting.Id = 36;
            this.menuImageSetting.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuBrightness),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuContrast),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuSharpness)});
            this.menuImageSetting.Name = "menuImageSetting";
            // 
            // menuBrightness
            // 
            this.menuBrightness.Caption = "亮度";
            this.menuBrightness.Id = 30;
            this.menuBrightness.Name = "menuBrightness";
            this.menuBrightness.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuBrightness_ItemClick);
            // 
            // menuContrast
            // 
            this.menuContrast.Caption = "对比度";
            this.menuContrast.Id = 31;
            this.menuContrast.Name = "menuContrast";
            this.menuContrast.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuContrast_ItemClick);
            // 
            // menuSharpness
            // 
            this.menuSharpness.Caption = "锐化";
            this.menuSharpness.Id = 32;
            this.menuSharpness.Name = "menuSharpness";
            this.menuSharpness.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuSharpness_ItemClick);
            // 
            // menuAudioSetting
            // 
            this.menuAudioSetting.Caption = "声音设置";
            this.menuAudioSetting.Id = 25;
            this.menuAudioSetting.Name = "menuAudioSetting";
            this.menuAudioSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuAudioSetting_ItemClick);
            // 
            // menuTask
            // 
            this.menuTask.Caption = "计划任务";
            this.menuTask.Id = 26;
            this.menuTask.Name = "menuTask";
            this.menuTask.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuTask_ItemClick);
            // 
            // menuOutputResolution
            // 
            this.menuOutputResolution.Caption = "分辨率选择";
            this.menuOutputResolution.Id = 27;
            this.menuOutputResolution.Name = "menuOutputResolution";
            this.menuOutputResolution.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuOutputResolution_ItemClick);
            // 
            // menuSwitchEffect
            // 
            this.menuSwitchEffect.Caption = "切换特效";
            this.menuSwitchEffect.Id = 28;
            this.menuSwitchEffect.Name = "menuSwitchEffect";
            this.menuSwitchEffect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuSwitchEffect_ItemClick);
            // 
            // menuMVC
            // 
            this.menuMVC.Caption = "多功能卡";
            this.menuMVC.Id = 17;
            this.menuMVC.Name = "menuMVC";
            this.menuMVC.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuMVC_ItemClick);
            // 
            // menuTool
            // 
            this.menuTool.AllowDrawArrow = DevExpress.Utils.DefaultBoolean.False;
            this.menuTool.Caption = "工具";
            this.menuTool.Hint = "_none_";
            this.menuTool.Id = 13;
            this.menuTool.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuModuleMangement),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuBoxList),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuImportFont),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuImportConfig),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuExportConfig),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuInitVcm),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuUpgradeVcsMCU),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuAdvancedSetting)});
            this.menuTool.Name = "menuTool";
            // 
            // menuModuleMangement
            // 
            this.menuModuleMangement.Caption = "模组管理";
            this.menuModuleMangement.Id = 47;
            this.menuModuleMangement.Name = "menuModuleMangement";
            this.menuModuleMangement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuModuleMangement_ItemClick);
            // 
            // menuBoxList
            // 
            this.menuBoxList.Caption = "箱体文件管理";
            this.menuBoxList.Id = 49;
            this.menuBoxList.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuImportBoxList),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuExportBoxList),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuNewBoxList)});
            this.menuBoxList.Name = "menuBoxList";
            // 
            // menuImportBoxList
            // 
            this.menuImportBoxList.Caption = "导入箱体文件列表";
            this.menuImportBoxList.Id = 33;
            this.menuImportBoxList.Name = "menuImportBoxList";
            this.menuImportBoxList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuImportBoxList_ItemClick);
            // 
            // menuExportBoxList
            // 
            this.menuExportBoxList.Caption = "导出箱体文件列表";
            this.menuExportBoxList.Id = 39;
            this.menuExportBoxList.Name = "menuExportBoxList";
            this.menuExportBoxList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuExportBoxList_ItemClick);
            // 
            // menuNewBoxList
            // 
            this.menuNewBoxList.Caption = "新建箱体文件列表";
            this.menuNewBoxList.Id = 40;
            this.menuNewBoxList.Name = "menuNewBoxList";
            this.menuNewBoxList.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuNewBoxList_ItemClick);
            // 
            // menuImportFont
            // 
            this.menuImportFont.Caption = "导入字库";
            this.menuImportFont.Id = 16;
            this.menuImportFont.Name = "menuImportFont";
            this.menuImportFont.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuImportFont_ItemClick);
            // 
            // menuImportConfig
            // 
            this.menuImportConfig.Caption = "导入配置";
            this.menuImportConfig.Id = 15;
            this.menuImportConfig.Name = "menuImportConfig";
            this.menuImportConfig.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuImportConfig_ItemClick);
            // 
            // menuExportConfig
            // 
            this.menuExportConfig.Caption = "导出配置";
            this.menuExportConfig.Id = 14;
            this.menuExportConfig.Name = "menuExportConfig";
            this.menuExportConfig.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuExportConfig_ItemClick);
            // 
            // menuInitVcm
            // 
            this.menuInitVcm.Caption = "初始化发送卡参数";
            this.menuInitVcm.Id = 45;
            this.menuInitVcm.Name = "menuInitVcm";
            this.menuInitVcm.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuInitVcm_ItemClick);
            // 
            // menuUpgradeVcsMCU
            // 
            this.menuUpgradeVcsMCU.Caption = "升级接收卡程序";
            this.menuUpgradeVcsMCU.Id = 46;
            this.menuUpgradeVcsMCU.Name = "menuUpgradeVcsMCU";
            this.menuUpgradeVcsMCU.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuUpgradeVcsMCU_ItemClick);
            // 
            // menuAdvancedSetting
            // 
            this.menuAdvancedSetting.Caption = "高级设置";
            this.menuAdvancedSetting.Id = 51;
            this.menuAdvancedSetting.Name = "menuAdvancedSetting";
            this.menuAdvancedSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuAdvancedSetting_ItemClick);
            // 
            // menuHelp
            // 
            this.menuHelp.AllowDrawArrow = DevExpress.Utils.DefaultBoolean.False;
            this.menuHelp.Caption = "帮助";
            this.menuHelp.Hint = "_none_";
            this.menuHelp.Id = 4;
            this.menuHelp.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuAbout)});
            this.menuHelp.Name = "menuHelp";
            // 
            // menuAbout
            // 
            this.menuAbout.Caption = "关于";
            this.menuAbout.Id = 18;
            this.menuAbout.Name = "menuAbout";
            this.menuAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuAbout_ItemClick);
            // 
            // menuDebug
            // 
            this.menuDebug.AllowDrawArrow = DevExpress.Utils.DefaultBoolean.False;
            this.menuDebug.Caption = "调试";
            this.menuDebug.Hint = "_none_";
            this.menuDebug.Id = 12;
            this.menuDebug.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuReadFlash),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuWriteFlash),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuUpgradeVcs),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuFactoryTest),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuSZTest)});
            this.menuDebug.Name = "menuDebug";
            // 
            // menuReadFlash
            // 
            this.menuReadFlash.Caption = "读FLASH";
            this.menuReadFlash.Id = 11;
            this.menuReadFlash.Name = "menuReadFlash";
            this.menuReadFlash.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuReadFlash_ItemClick);
            // 
            // menuWriteFlash
            // 
            this.menuWriteFlash.Caption = "写FLASH";
            this.menuWriteFlash.Id = 10;
            this.menuWriteFlash.Name = "menuWriteFlash";
            this.menuWriteFlash.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuWriteFlash_ItemClick);
            // 
            // menuUpgradeVcs
            // 
            this.menuUpgradeVcs.Caption = "升级接收卡程序";
            this.menuUpgradeVcs.Id = 37;
            this.menuUpgradeVcs.Name = "menuUpgradeVcs";
            this.menuUpgradeVcs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuUpgradeVcs_ItemClick);
            // 
            // menuFactoryTest
            // 
            this.menuFactoryTest.Caption = "工厂测试";
            this.menuFactoryTest.Id = 48;
            this.menuFactoryTest.Name = "menuFactoryTest";
            this.menuFactoryTest.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuFactoryTest_ItemClick);
            // 
            // menuSZTest
            // 
            this.menuSZTest.Caption = "深圳生产测试";
            this.menuSZTest.Id = 50;
            this.menuSZTest.Name = "menuSZTest";
            this.menuSZTest.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuSZTest_ItemClick);
            // 
            // menuKSys
            // 
            this.menuKSys.AllowDrawArrow = DevExpress.Utils.DefaultBoolean.False;
            this.menuKSys.Caption = "KSys";
            this.menuKSys.Hint = "_none_";
            this.menuKSys.Id = 53;
            this.menuKSys.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuKSysUpdate),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuKSysFactoryTest),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuKSysDevelopment)});
            this.menuKSys.Name = "menuKSys";
            // 
            // menuKSysUpdate
            // 
            this.menuKSysUpdate.Caption = "升级程序";
            this.menuKSysUpdate.Id = 54;
            this.menuKSysUpdate.Name = "menuKSysUpdate";
            this.menuKSysUpdate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuKSysTool_ItemClick);
            // 
            // menuKSysFactoryTest
            // 
            this.menuKSysFactoryTest.Caption = "工厂测试程序";
            this.menuKSysFactoryTest.Id = 55;
            this.menuKSysFactoryTest.Name = "menuKSysFactoryTest";
            this.menuKSysFactoryTest.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuKSysTxcDebug_ItemClick);
            // 
            // menuKSysDevelopment
            // 
            this.menuKSysDevelopment.Caption = "研发应用程序";
            this.menuKSysDevelopment.Id = 1;
            this.menuKSysDevelopment.Name = "menuKSysDevelopment";
            this.menuKSysDevelopment.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.menuKSysDevelopment_ItemClick);
            // 
            // dockManager1
            // 
            this.dockManager1.Form = this;
            this.dockManager1.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.consolePanel,
            this.propertyPanel});
            this.dockManager1.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
            "DevExpress.XtraBars.Navigation.TileNavPane",
            "DevExpress.XtraBars.TabFormControl"});
            // 
            // consolePanel
            // 
            this.consolePanel.Controls.Add(this.dockPanel1_Container);
            this.consolePanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.consolePanel.FloatSize = new System.Drawing.Size(1150, 290);
            this.consolePanel.ID = new System.Guid("a872cc49-f7fc-4c92-a3a2-388dcf74cba2");
            this.consolePanel.Location = new System.Drawing.Point(0, 423);
            this.consolePanel.Name = "consolePanel";
            this.consolePanel.Options.AllowDockAsTabbedDocument = false;
            this.consolePanel.Options.AllowDockFill = false;
            this.consolePanel.Options.AllowDockLeft = false;
            this.consolePanel.Options.AllowDockRight = false;
            this.consolePanel.Options.AllowDockTop = false;
            this.consolePanel.Options.ResizeDirection = DevExpress.XtraBars.Docking.Helpers.ResizeDirection.None;
            this.consolePanel.Options.ShowAutoHideButton = false;
            this.consolePanel.Options.ShowCloseButton = false;
            this.consolePanel.Options.ShowMaximizeButton = false;
            this.consolePanel.OriginalSize = new System.Drawing.Size(200, 290);
            this.consolePanel.Size = new System.Drawing.Size(1162, 290);
            this.consolePanel.Text = "控制台";
            // 
            // dockPanel1_Container
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.dockPanel1_Container, DevExpress.Utils.DefaultBoolean.Default);
            this.dockPanel1_Container.Location = new System.Drawing.Point(3, 25);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(1156, 262);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // propertyPanel
            // 
            this.propertyPanel.Controls.Add(this.dockPanel2_Container);
            this.propertyPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.propertyPanel.FloatSize = new System.Drawing.Size(280, 391);
            this.propertyPanel.ID = new System.Guid("933f26e4-f62f-4380-a3b3-238c253cae11");
            this.propertyPanel.Location = new System.Drawing.Point(882, 32);
            this.propertyPanel.Name = "propertyPanel";
            this.propertyPanel.Options.AllowDockAsTabbedDocument = false;
            this.propertyPanel.Options.AllowDockBottom = false;
            this.propertyPanel.Options.AllowDockFill = false;
            this.propertyPanel.Options.AllowDockLeft = false;
            this.propertyPanel.Options.AllowDockTop = false;
            this.propertyPanel.Options.ResizeDirection = DevExpress.XtraBars.Docking.Helpers.ResizeDirection.None;
            this.propertyPanel.Options.ShowAutoHideButton = false;
            this.propertyPanel.Options.ShowCloseButton = false;
            this.propertyPanel.Options.ShowMaximizeButton = false;
            this.propertyPanel.OriginalSize = new System.Drawing.Size(280, 200);
            this.propertyPanel.Size = new System.Drawing.Size(280, 391);
            this.propertyPanel.Text = "属性";
            // 
            // dockPanel2_Container
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.dockPanel2_Container, DevExpress.Utils.DefaultBoolean.Default);
            this.dockPanel2_Container.Location = new System.Drawing.Point(3, 25);
            this.dockPanel2_Container.Name = "dockPanel2_Container";
            this.dockPanel2_Container.Size = new System.Drawing.Size(274, 363);
            this.dockPanel2_Container.TabIndex = 0;
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "Visual Studio 2013 Dark";
            // 
            // documentManager1
            // 
            this.documentManager1.ClientControl = this.layoutPanel;
            this.documentManager1.View = this.noDocumentsView1;
            this.documentManager1.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.noDocumentsView1,
            this.tabbedView1});
            // 
            // layoutPanel
            // 
            this.defaultToolTipController1.SetAllowHtmlText(this.layoutPanel, DevExpress.Utils.DefaultBoolean.Default);
            this.layoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutPanel.Location = new System.Drawing.Point(0, 32);
            this.layoutPanel.Margin = new System.Windows.Forms.Padding(4);
            this.layoutPanel.Name = "layoutPanel";
            this.layoutPanel.Size = new System.Drawing.Size(882, 391);
            this.layoutPanel.TabIndex = 4;
            // 
            // tabbedView1
            // 
            this.tabbedView1.RootContainer.Element = null;
            // 
            // defaultToolTipController1
            // 
            this.defaultToolTipController1.DefaultController.AutoPopDelay = 2500;
            this.defaultToolTipController1.DefaultController.ToolTipLocation = DevExpress.Utils.ToolTipLocation.RightTop;
            this.defaultToolTipController1.DefaultController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.defaultToolTipController1_DefaultController_GetActiveObjectInfo);
            // 
            // popupMenu1
            // 
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.Ribbon = this.ribbonControl1;
            // 
            // MainForm
            // 
            this.AllowFormGlass = DevExpress.Utils.DefaultBoolean.False;
            this.defaultToolTipController1.SetAllowHtmlText(this, DevExpress.Utils.DefaultBoolean.Default);
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1162, 713);
            this.Controls.Add(this.layoutPanel);
            this.Controls.Add(this.propertyPanel);
            this.Controls.Add(this.consolePanel);
            this.Controls.Add(this.ribbonControl1);
            this.Name = "MainForm";
            this.Ribbon = this.ribbonControl1;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.consolePanel.ResumeLayout(false);
            this.propertyPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.noDocumentsView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraBars.Docking.DockPanel propertyPanel;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel2_Container;
        private DevExpress.XtraBars.Docking.DockPanel consolePanel;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager1;
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedView1;
        private LayoutPanel layoutPanel;
        private DevExpress.XtraBars.Docking2010.Views.NoDocuments.NoDocumentsView noDocumentsView1;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup1;
        private DevExpress.XtraBars.BarStaticItem titleLabel;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup2;
        private DevExpress.XtraBars.BarSubItem menuDevice;
        private DevExpress.XtraBars.BarSubItem menuHelp;
        private DevExpress.XtraBars.BarButtonItem menuWizard;
        private DevExpress.XtraBars.BarSubItem menuDebug;
        private DevExpress.XtraBars.BarButtonItem menuReadFlash;
        private DevExpress.XtraBars.BarButtonItem menuWriteFlash;
        private DevExpress.XtraBars.BarSubItem menuTool;
        private DevExpress.XtraBars.BarButtonItem menuImportFont;
        private DevExpress.XtraBars.BarButtonItem menuImportConfig;
        private DevExpress.XtraBars.BarButtonItem menuMVC;
        private DevExpress.XtraBars.BarButtonItem menuExportConfig;
        private DevExpress.XtraBars.BarButtonItem menuAbout;
        private DevExpress.XtraBars.BarSubItem menuSetting;
        private DevExpress.XtraBars.BarButtonItem menuFactorySetting;
        private DevExpress.XtraBars.BarButtonItem menuVgaSetting;
        private DevExpress.XtraBars.BarButtonItem menuUsbPlayPos;
        private DevExpress.XtraBars.BarButtonItem menuUsbPlayType;
        private DevExpress.XtraBars.BarButtonItem menuAudioSetting;
        private DevExpress.XtraBars.BarButtonItem menuTask;
        private DevExpress.XtraBars.BarButtonItem menuOutputResolution;
        private DevExpress.XtraBars.BarButtonItem menuSwitchEffect;
        private DevExpress.XtraBars.BarButtonItem menuBrightness;
        private DevExpress.XtraBars.BarButtonItem menuContrast;
        private DevExpress.XtraBars.BarButtonItem menuSharpness;
        private DevExpress.XtraBars.BarButtonItem menuImportBoxList;
        private DevExpress.XtraBars.BarButtonItem menuSendScreenFile;
        private DevExpress.XtraBars.BarSubItem menuUsb;
        private DevExpress.XtraBars.BarSubItem menuImageSetting;
        private DevExpress.XtraBars.BarButtonItem menuUpgradeVcs;
        private DevExpress.XtraBars.BarButtonItem menuUsbFileList;
        private DevExpress.XtraBars.BarButtonItem menuExportBoxList;
        private DevExpress.XtraBars.BarButtonItem menuNewBoxList;
        private DevExpress.XtraBars.BarButtonItem menuSync;
        private DevExpress.XtraBars.BarButtonItem menuPlayer;
        private DevExpress.XtraBars.BarButtonItem menuExpert;
        private DevExpress.XtraBars.BarSubItem menuPlay;
        private DevExpress.XtraBars.BarButtonItem menuInitVcm;
        private DevExpress.XtraBars.BarButtonItem menuUpgradeVcsMCU;
        private DevExpress.Utils.DefaultToolTipController defaultToolTipController1;
        private DevExpress.XtraBars.BarButtonItem menuModuleMangement;
        private DevExpress.XtraBars.BarButtonItem menuFactoryTest;
        private DevExpress.XtraBars.BarSubItem menuBoxList;
        private DevExpress.XtraBars.BarButtonItem menuSZTest;
        private DevExpress.XtraBars.BarButtonItem menuAdvancedSetting;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem menuNetLedWizard;
        private DevExpress.XtraBars.BarSubItem menuKSys;
        private DevExpress.XtraBars.BarButtonItem menuKSysUpdate;
        private DevExpress.XtraBars.BarButtonItem menuKSysFactoryTest;
        private DevExpress.XtraBars.BarButtonItem menuKSysDevelopment;
    }
}
