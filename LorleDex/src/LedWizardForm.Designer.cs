namespace LorleDex
{
    partial class LedWizardForm : DevExpress.XtraEditors.XtraForm
    {
        private const int MAX_WIDTH = 4096;
        private const int MAX_HEIGHT = 4096;
        private const bool ALWAYS_SEND_DATA = true;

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wizardControl1 = new DevExpress.XtraWizard.WizardControl();
            this.pageWelcome = new DevExpress.XtraWizard.WelcomeWizardPage();
            this.pageMode = new DevExpress.XtraWizard.WizardPage();
            this.pageLearn = new DevExpress.XtraWizard.WizardPage();
            this.pagePort = new DevExpress.XtraWizard.WizardPage();
            this.pageModule = new DevExpress.XtraWizard.WizardPage();
            this.pageRxCardSize = new DevExpress.XtraWizard.WizardPage();
            this.pageScreenSize = new DevExpress.XtraWizard.WizardPage();
            this.pageScreenConnection = new DevExpress.XtraWizard.WizardPage();
            this.pageSimpleEffect = new DevExpress.XtraWizard.WizardPage();
            this.pageDisplayEffect = new DevExpress.XtraWizard.WizardPage();
            this.pageComplete = new DevExpress.XtraWizard.CompletionWizardPage();
            this.btnPrevPage = new DevExpress.XtraEditors.SimpleButton();
            this.picStatus = new System.Windows.Forms.PictureBox();
            this.lblStatus = new DevExpress.XtraEditors.LabelControl();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.lblVcsHint = new DevExpress.XtraEditors.LabelControl();
            this.cbModeRenriria = new DevExpress.XtraEditors.CheckButton();
            this.cbModeRenririaGold = new DevExpress.XtraEditors.CheckButton();
            this.cbModeL = new DevExpress.XtraEditors.CheckButton();
            this.cbModeK = new DevExpress.XtraEditors.CheckButton();
            this.cbModeM = new DevExpress.XtraEditors.CheckButton();
            this.cbModeN = new DevExpress.XtraEditors.CheckButton();
            this.lblLearnHint = new DevExpress.XtraEditors.LabelControl();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.btnLearn = new DevExpress.XtraEditors.SimpleButton();
            this.lblPortX = new DevExpress.XtraEditors.LabelControl();
            this.spinPortX = new DevExpress.XtraEditors.SpinEdit();
            this.lblPortY = new DevExpress.XtraEditors.LabelControl();
            this.spinPortY = new DevExpress.XtraEditors.SpinEdit();
            this.lblPortCx = new DevExpress.XtraEditors.LabelControl();
            this.spinPortCx = new DevExpress.XtraEditors.SpinEdit();
            this.lblPortCy = new DevExpress.XtraEditors.LabelControl();
            this.spinPortCy = new DevExpress.XtraEditors.SpinEdit();
            this.btnSendPortParam = new DevExpress.XtraEditors.SimpleButton();
            this.lstSearch = new DevExpress.XtraEditors.ListBoxControl();
            this.lblVendor = new DevExpress.XtraEditors.LabelControl();
            this.cboVendor = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblSearch = new DevExpress.XtraEditors.LabelControl();
            this.searchBox = new DevExpress.XtraEditors.SearchControl();
            this.lblModuleType = new DevExpress.XtraEditors.LabelControl();
            this.lstModuleName = new DevExpress.XtraEditors.ListBoxControl();
            this.lblModuleInfo = new DevExpress.XtraEditors.LabelControl();
            this.tbModuleInfo = new DevExpress.XtraEditors.MemoEdit();
            this.btnAddModule = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteModule = new DevExpress.XtraEditors.SimpleButton();
            this.btnSmartWizzard = new DevExpress.XtraEditors.SimpleButton();
            this.lblModuleColNum = new DevExpress.XtraEditors.LabelControl();
            this.spinModuleColNum = new DevExpress.XtraEditors.SpinEdit();
            this.lblModuleRowNum = new DevExpress.XtraEditors.LabelControl();
            this.spinModuleRowNum = new DevExpress.XtraEditors.SpinEdit();
            this.lblModuleConnection = new DevExpress.XtraEditors.LabelControl();
            this.cboModuleConnection = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblSectorNum = new DevExpress.XtraEditors.LabelControl();
            this.cboSectorNum = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblBoxSizeTitle = new DevExpress.XtraEditors.LabelControl();
            this.lblBoxSize = new DevExpress.XtraEditors.LabelControl();
            this.picModuleLayout = new System.Windows.Forms.PictureBox();
            this.radioScreenSize = new DevExpress.XtraEditors.RadioGroup();
            this.lblBoxCol = new DevExpress.XtraEditors.LabelControl();
            this.spinModuleHCount = new DevExpress.XtraEditors.SpinEdit();
            this.lblBoxRow = new DevExpress.XtraEditors.LabelControl();
            this.spinModuleVCount = new DevExpress.XtraEditors.SpinEdit();
            this.lblScreenWidth = new DevExpress.XtraEditors.LabelControl();
            this.spinScreenWidth = new DevExpress.XtraEditors.SpinEdit();
            this.lblScreenHeight = new DevExpress.XtraEditors.LabelControl();
            this.spinScreenHeight = new DevExpress.XtraEditors.SpinEdit();
            this.cbScreenPos = new DevExpress.XtraEditors.CheckEdit();
            this.lblOffsetX = new DevExpress.XtraEditors.LabelControl();
            this.spinScreenX = new DevExpress.XtraEditors.SpinEdit();
            this.lblOffsetY = new DevExpress.XtraEditors.LabelControl();
            this.spinScreenY = new DevExpress.XtraEditors.SpinEdit();
            this.lblConnectionHint = new DevExpress.XtraEditors.LabelControl();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.btnH00 = new DevExpress.XtraEditors.SimpleButton();
            this.btnH01 = new DevExpress.XtraEditors.SimpleButton();
            this.btnH10 = new DevExpress.XtraEditors.SimpleButton();
            this.btnH11 = new DevExpress.XtraEditors.SimpleButton();
            this.btnV00 = new DevExpress.XtraEditors.SimpleButton();
            this.btnV01 = new DevExpress.XtraEditors.SimpleButton();
            this.btnV10 = new DevExpress.XtraEditors.SimpleButton();
            this.btnV11 = new DevExpress.XtraEditors.SimpleButton();
            this.btnCustom = new DevExpress.XtraEditors.SimpleButton();
            this.lblCustomize = new DevExpress.XtraEditors.LabelControl();
            this.lblEffectBrightness = new DevExpress.XtraEditors.LabelControl();
            this.btnBrightUp = new DevExpress.XtraEditors.SimpleButton();
            this.btnBrightDown = new DevExpress.XtraEditors.SimpleButton();
            this.lblEffectColor = new DevExpress.XtraEditors.LabelControl();
            this.btnRUp = new DevExpress.XtraEditors.SimpleButton();
            this.btnRDown = new DevExpress.XtraEditors.SimpleButton();
            this.btnGUp = new DevExpress.XtraEditors.SimpleButton();
            this.btnGDown = new DevExpress.XtraEditors.SimpleButton();
            this.btnBUp = new DevExpress.XtraEditors.SimpleButton();
            this.btnBDown = new DevExpress.XtraEditors.SimpleButton();
            this.lblEffectSharpness = new DevExpress.XtraEditors.LabelControl();
            this.btnSharpUp = new DevExpress.XtraEditors.SimpleButton();
            this.btnSharpDown = new DevExpress.XtraEditors.SimpleButton();
            this.lblEffectClock = new DevExpress.XtraEditors.LabelControl();
            this.btnEffectClock = new DevExpress.XtraEditors.SimpleButton();
            this.btnExpertEffect = new DevExpress.XtraEditors.SimpleButton();
            this.effectPanel = new EffectPanel();
            this.btnSaveParamToDevice = new DevExpress.XtraEditors.SimpleButton();
            this.btnSaveScreenFile = new DevExpress.XtraEditors.SimpleButton();
            this.defaultToolTipController1 = new DevExpress.Utils.DefaultToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            this.wizardControl1.SuspendLayout();
            this.pageWelcome.SuspendLayout();
            this.pageMode.SuspendLayout();
            this.pageLearn.SuspendLayout();
            this.pagePort.SuspendLayout();
            this.pageModule.SuspendLayout();
            this.pageRxCardSize.SuspendLayout();
            this.pageScreenSize.SuspendLayout();
            this.pageScreenConnection.SuspendLayout();
            this.pageSimpleEffect.SuspendLayout();
            this.pageDisplayEffect.SuspendLayout();
            this.pageComplete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinPortX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinPortY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinPortCx.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinPortCy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboVendor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstModuleName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbModuleInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinModuleColNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinModuleRowNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboModuleConnection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSectorNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picModuleLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioScreenSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinModuleHCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinModuleVCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinScreenWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinScreenHeight.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbScreenPos.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinScreenX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinScreenY.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.CancelText = "取消";
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.FinishText = "完成";
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.NextText = "下一步 >";
            this.wizardControl1.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            this.pageWelcome,
            this.pageMode,
            this.pageLearn,
            this.pagePort,
            this.pageModule,
            this.pageRxCardSize,
            this.pageScreenSize,
            this.pageScreenConnection,
            this.pageSimpleEffect,
            this.pageDisplayEffect,
            this.pageComplete});
            this.wizardControl1.PreviousText = "< 上一步";
            this.wizardControl1.Size = new System.Drawing.Size(700, 520);
            this.wizardControl1.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(this.wizardControl1_SelectedPageChanging);
            this.wizardControl1.FinishClick += new System.ComponentModel.CancelEventHandler(this.wizardControl1_FinishClick);
            // 
            // pageWelcome
            // 
            this.pageWelcome.Controls.Add(this.picLogo);
            this.pageWelcome.Controls.Add(this.lblVcsHint);
            this.pageWelcome.Text = "欢迎使用调屏向导";
            this.pageWelcome.Name = "pageWelcome";
            this.pageWelcome.Size = new System.Drawing.Size(700, 420);
            this.pageWelcome.PageInit += new System.EventHandler(this.pageWelcome_PageInit);
            this.pageWelcome.PageCommit += new System.EventHandler(this.pageWelcome_PageCommit);
            // 
            // pageMode
            // 
            this.pageMode.Controls.Add(this.cbModeRenriria);
            this.pageMode.Controls.Add(this.cbModeRenririaGold);
            this.pageMode.Controls.Add(this.cbModeL);
            this.pageMode.Controls.Add(this.cbModeK);
            this.pageMode.Controls.Add(this.cbModeM);
            this.pageMode.Controls.Add(this.cbModeN);
            this.pageMode.DescriptionText = "选择发送卡使用的控制系统";
            this.pageMode.Text = "控制系统";
            this.pageMode.Name = "pageMode";
            this.pageMode.Size = new System.Drawing.Size(668, 300);
            this.pageMode.PageInit += new System.EventHandler(this.pageMode_PageInit);
            this.pageMode.PageCommit += new System.EventHandler(this.pageMode_PageCommit);
            // 
            // pageLearn
            // 
            this.pageLearn.Controls.Add(this.lblLearnHint);
            this.pageLearn.Controls.Add(this.labelControl19);
            this.pageLearn.Controls.Add(this.btnLearn);
            this.pageLearn.DescriptionText = "N系统需要先学习接收卡参数";
            this.pageLearn.Text = "参数学习";
            this.pageLearn.Name = "pageLearn";
            this.pageLearn.Size = new System.Drawing.Size(668, 300);
            // 
            // pagePort
            // 
            this.pagePort.Controls.Add(this.lblPortX);
            this.pagePort.Controls.Add(this.spinPortX);
            this.pagePort.Controls.Add(this.lblPortY);
            this.pagePort.Controls.Add(this.spinPortY);
            this.pagePort.Controls.Add(this.lblPortCx);
            this.pagePort.Controls.Add(this.spinPortCx);
            this.pagePort.Controls.Add(this.lblPortCy);
            this.pagePort.Controls.Add(this.spinPortCy);
            this.pagePort.Controls.Add(this.btnSendPortParam);
            this.pagePort.DescriptionText = "设置该网口带载的区域";
            this.pagePort.Text = "网口带载";
            this.pagePort.Name = "pagePort";
            this.pagePort.Size = new System.Drawing.Size(668, 300);
            this.pagePort.PageInit += new System.EventHandler(this.pagePort_PageInit);
            this.pagePort.PageCommit += new System.EventHandler(this.pagePort_PageCommit);
            // 
            // pageModule
            // 
            this.pageModule.Controls.Add(this.lstSearch);
            this.pageModule.Controls.Add(this.lblVendor);
            this.pageModule.Controls.Add(this.cboVendor);
            this.pageModule.Controls.Add(this.lblSearch);
            this.pageModule.Controls.Add(this.searchBox);
            this.pageModule.Controls.Add(this.lblModuleType);
            this.pageModule.Controls.Add(this.lstModuleName);
            this.pageModule.Controls.Add(this.lblModuleInfo);
            this.pageModule.Controls.Add(this.tbModuleInfo);
            this.pageModule.Controls.Add(this.btnAddModule);
            this.pageModule.Controls.Add(this.btnDeleteModule);
            this.pageModule.Controls.Add(this.btnSmartWizzard);
            this.pageModule.DescriptionText = "选择大屏使用的模组";
            this.pageModule.Text = "选择模组";
            this.pageModule.Name = "pageModule";
            this.pageModule.Size = new System.Drawing.Size(668, 300);
            this.pageModule.PageInit += new System.EventHandler(this.pageModule_PageInit);
            this.pageModule.PageCommit += new System.EventHandler(this.pageModule_PageCommit);
            // 
            // pageRxCardSize
            // 
            this.pageRxCardSize.Controls.Add(this.lblModuleColNum);
            this.pageRxCardSize.Controls.Add(this.spinModuleColNum);
            this.pageRxCardSize.Controls.Add(this.lblModuleRowNum);
            this.pageRxCardSize.Controls.Add(this.spinModuleRowNum);
            this.pageRxCardSize.Controls.Add(this.lblModuleConnection);
            this.pageRxCardSize.Controls.Add(this.cboModuleConnection);
            this.pageRxCardSize.Controls.Add(this.lblSectorNum);
            this.pageRxCardSize.Controls.Add(this.cboSectorNum);
            this.pageRxCardSize.Controls.Add(this.lblBoxSizeTitle);
            this.pageRxCardSize.Controls.Add(this.lblBoxSize);
            this.pageRxCardSize.Controls.Add(this.picModuleLayout);
            this.pageRxCardSize.DescriptionText = "设置每张接收卡带载的模组排列";
            this.pageRxCardSize.Text = "接收卡带载";
            this.pageRxCardSize.Name = "pageRxCardSize";
            this.pageRxCardSize.Size = new System.Drawing.Size(668, 300);
            this.pageRxCardSize.PageInit += new System.EventHandler(this.pageRxCardSize_PageInit);
            // 
            // pageScreenSize
            // 
            this.pageScreenSize.Controls.Add(this.radioScreenSize);
            this.pageScreenSize.Controls.Add(this.lblBoxCol);
            this.pageScreenSize.Controls.Add(this.spinModuleHCount);
            this.pageScreenSize.Controls.Add(this.lblBoxRow);
            this.pageScreenSize.Controls.Add(this.spinModuleVCount);
            this.pageScreenSize.Controls.Add(this.lblScreenWidth);
            this.pageScreenSize.Controls.Add(this.spinScreenWidth);
            this.pageScreenSize.Controls.Add(this.lblScreenHeight);
            this.pageScreenSize.Controls.Add(this.spinScreenHeight);
            this.pageScreenSize.Controls.Add(this.cbScreenPos);
            this.pageScreenSize.Controls.Add(this.lblOffsetX);
            this.pageScreenSize.Controls.Add(this.spinScreenX);
            this.pageScreenSize.Controls.Add(this.lblOffsetY);
            this.pageScreenSize.Controls.Add(this.spinScreenY);
            this.pageScreenSize.DescriptionText = "设置大屏的尺寸和偏移";
            this.pageScreenSize.Text = "大屏尺寸";
            this.pageScreenSize.Name = "pageScreenSize";
            this.pageScreenSize.Size = new System.Drawing.Size(668, 300);
            this.pageScreenSize.PageInit += new System.EventHandler(this.pageScreenSize_PageInit);
            this.pageScreenSize.PageCommit += new System.EventHandler(this.pageScreenSize_PageCommit);
            // 
            // pageScreenConnection
            // 
            this.pageScreenConnection.Controls.Add(this.lblConnectionHint);
            this.pageScreenConnection.Controls.Add(this.labelControl16);
            this.pageScreenConnection.Controls.Add(this.labelControl17);
            this.pageScreenConnection.Controls.Add(this.labelControl18);
            this.pageScreenConnection.Controls.Add(this.btnH00);
            this.pageScreenConnection.Controls.Add(this.btnH01);
            this.pageScreenConnection.Controls.Add(this.btnH10);
            this.pageScreenConnection.Controls.Add(this.btnH11);
            this.pageScreenConnection.Controls.Add(this.btnV00);
            this.pageScreenConnection.Controls.Add(this.btnV01);
            this.pageScreenConnection.Controls.Add(this.btnV10);
            this.pageScreenConnection.Controls.Add(this.btnV11);
            this.pageScreenConnection.Controls.Add(this.btnCustom);
            this.pageScreenConnection.Controls.Add(this.lblCustomize);
            this.pageScreenConnection.DescriptionText = "选择接收卡之间的连接方式";
            this.pageScreenConnection.Text = "接收卡连接";
            this.pageScreenConnection.Name = "pageScreenConnection";
            this.pageScreenConnection.Size = new System.Drawing.Size(668, 300);
            this.pageScreenConnection.PageInit += new System.EventHandler(this.pageScreenConnection_PageInit);
            this.pageScreenConnection.PageCommit += new System.EventHandler(this.pageScreenConnection_PageCommit);
            // 
            // pageSimpleEffect
            // 
            this.pageSimpleEffect.Controls.Add(this.lblEffectBrightness);
            this.pageSimpleEffect.Controls.Add(this.btnBrightUp);
            this.pageSimpleEffect.Controls.Add(this.btnBrightDown);
            this.pageSimpleEffect.Controls.Add(this.lblEffectColor);
            this.pageSimpleEffect.Controls.Add(this.btnRUp);
            this.pageSimpleEffect.Controls.Add(this.btnRDown);
            this.pageSimpleEffect.Controls.Add(this.btnGUp);
            this.pageSimpleEffect.Controls.Add(this.btnGDown);
            this.pageSimpleEffect.Controls.Add(this.btnBUp);
            this.pageSimpleEffect.Controls.Add(this.btnBDown);
            this.pageSimpleEffect.Controls.Add(this.lblEffectSharpness);
            this.pageSimpleEffect.Controls.Add(this.btnSharpUp);
            this.pageSimpleEffect.Controls.Add(this.btnSharpDown);
            this.pageSimpleEffect.Controls.Add(this.lblEffectClock);
            this.pageSimpleEffect.Controls.Add(this.btnEffectClock);
            this.pageSimpleEffect.Controls.Add(this.btnExpertEffect);
            this.pageSimpleEffect.DescriptionText = "调整大屏的亮度、色彩、锐度和时钟";
            this.pageSimpleEffect.Text = "调屏调色";
            this.pageSimpleEffect.Name = "pageSimpleEffect";
            this.pageSimpleEffect.Size = new System.Drawing.Size(668, 300);
            this.pageSimpleEffect.PageInit += new System.EventHandler(this.pageSimpleEffect_PageInit);
            this.pageSimpleEffect.PageCommit += new System.EventHandler(this.pageSimpleEffect_PageCommit);
            // 
            // pageDisplayEffect
            // 
            this.pageDisplayEffect.Controls.Add(this.effectPanel);
            this.pageDisplayEffect.DescriptionText = "调整接收卡的显示参数";
            this.pageDisplayEffect.Text = "显示效果";
            this.pageDisplayEffect.Name = "pageDisplayEffect";
            this.pageDisplayEffect.Size = new System.Drawing.Size(668, 300);
            this.pageDisplayEffect.PageInit += new System.EventHandler(this.pageDisplayEffect_PageInit);
            this.pageDisplayEffect.PageCommit += new System.EventHandler(this.pageDisplayEffect_PageCommit);
            // 
            // pageComplete
            // 
            this.pageComplete.Controls.Add(this.btnSaveParamToDevice);
            this.pageComplete.Controls.Add(this.btnSaveScreenFile);
            this.pageComplete.Text = "设置完成";
            this.pageComplete.Name = "pageComplete";
            this.pageComplete.Size = new System.Drawing.Size(700, 420);
            this.pageComplete.PageInit += new System.EventHandler(this.pageComplete_PageInit);
            this.pageComplete.PageCommit += new System.EventHandler(this.pageComplete_PageCommit);
            // 
            // btnPrevPage
            // 
            this.btnPrevPage.Location = new System.Drawing.Point(12, 483);
            this.btnPrevPage.Name = "btnPrevPage";
            this.btnPrevPage.Size = new System.Drawing.Size(90, 26);
            this.btnPrevPage.TabIndex = 0;
            this.btnPrevPage.Text = "< 上一步";
            this.btnPrevPage.Visible = false;
            this.btnPrevPage.Click += new System.EventHandler(this.btnPrevPage_Click);
            // 
            // picStatus
            // 
            this.picStatus.Location = new System.Drawing.Point(112, 484);
            this.picStatus.Name = "picStatus";
            this.picStatus.Size = new System.Drawing.Size(24, 24);
            this.picStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picStatus.TabIndex = 1;
            this.picStatus.TabStop = false;
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(142, 489);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(200, 14);
            this.lblStatus.TabIndex = 2;
            this.lblStatus.Text = "";
            this.lblStatus.Visible = false;
            // 
            // picLogo
            // 
            this.picLogo.Location = new System.Drawing.Point(20, 20);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(120, 120);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLogo.TabIndex = 3;
            this.picLogo.TabStop = false;
            // 
            // lblVcsHint
            // 
            this.lblVcsHint.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblVcsHint.Appearance.Options.UseFont = true;
            this.lblVcsHint.Location = new System.Drawing.Point(160, 20);
            this.lblVcsHint.Name = "lblVcsHint";
            this.lblVcsHint.Size = new System.Drawing.Size(480, 140);
            this.lblVcsHint.TabIndex = 4;
            this.lblVcsHint.Text = "本向导将引导您完成LED显示屏的调试：\r\n选择控制系统和模组，设置接收卡带载与大屏尺寸，\r\n选择接收卡连接方式并调整显示效果。\r\n\r\n开始前请确认发送卡、接收卡已正确连接并通电，\r\n然后点击“下一步”。";
            // 
            // cbModeRenriria
            // 
            this.cbModeRenriria.AllowFocus = false;
            this.cbModeRenriria.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cbModeRenriria.Appearance.Options.UseFont = true;
            this.cbModeRenriria.GroupIndex = 1;
            this.cbModeRenriria.Location = new System.Drawing.Point(60, 20);
            this.cbModeRenriria.Name = "cbModeRenriria";
            this.cbModeRenriria.Size = new System.Drawing.Size(200, 40);
            this.cbModeRenriria.TabIndex = 5;
            this.cbModeRenriria.Text = "博远";
            // 
            // cbModeRenririaGold
            // 
            this.cbModeRenririaGold.AllowFocus = false;
            this.cbModeRenririaGold.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cbModeRenririaGold.Appearance.Options.UseFont = true;
            this.cbModeRenririaGold.GroupIndex = 1;
            this.cbModeRenririaGold.Location = new System.Drawing.Point(60, 70);
            this.cbModeRenririaGold.Name = "cbModeRenririaGold";
            this.cbModeRenririaGold.Size = new System.Drawing.Size(200, 40);
            this.cbModeRenririaGold.TabIndex = 6;
            this.cbModeRenririaGold.Text = "博远Gold";
            // 
            // cbModeL
            // 
            this.cbModeL.AllowFocus = false;
            this.cbModeL.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cbModeL.Appearance.Options.UseFont = true;
            this.cbModeL.GroupIndex = 1;
            this.cbModeL.Location = new System.Drawing.Point(60, 120);
            this.cbModeL.Name = "cbModeL";
            this.cbModeL.Size = new System.Drawing.Size(200, 40);
            this.cbModeL.TabIndex = 7;
            this.cbModeL.Text = "L系统";
            // 
            // cbModeK
            // 
            this.cbModeK.AllowFocus = false;
            this.cbModeK.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cbModeK.Appearance.Options.UseFont = true;
            this.cbModeK.GroupIndex = 1;
            this.cbModeK.Location = new System.Drawing.Point(60, 170);
            this.cbModeK.Name = "cbModeK";
            this.cbModeK.Size = new System.Drawing.Size(200, 40);
            this.cbModeK.TabIndex = 8;
            this.cbModeK.Text = "K系统";
            // 
            // cbModeM
            // 
            this.cbModeM.AllowFocus = false;
            this.cbModeM.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cbModeM.Appearance.Options.UseFont = true;
            this.cbModeM.GroupIndex = 1;
            this.cbModeM.Location = new System.Drawing.Point(60, 220);
            this.cbModeM.Name = "cbModeM";
            this.cbModeM.Size = new System.Drawing.Size(200, 40);
            this.cbModeM.TabIndex = 9;
            this.cbModeM.Text = "M系统";
            // 
            // cbModeN
            // 
            this.cbModeN.AllowFocus = false;
            this.cbModeN.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cbModeN.Appearance.Options.UseFont = true;
            this.cbModeN.GroupIndex = 1;
            this.cbModeN.Location = new System.Drawing.Point(60, 270);
            this.cbModeN.Name = "cbModeN";
            this.cbModeN.Size = new System.Drawing.Size(200, 40);
            this.cbModeN.TabIndex = 10;
            this.cbModeN.Text = "N系统";
            // 
            // lblLearnHint
            // 
            this.lblLearnHint.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblLearnHint.Appearance.Options.UseFont = true;
            this.lblLearnHint.Location = new System.Drawing.Point(40, 30);
            this.lblLearnHint.Name = "lblLearnHint";
            this.lblLearnHint.Size = new System.Drawing.Size(520, 19);
            this.lblLearnHint.TabIndex = 11;
            this.lblLearnHint.Text = "N系统需要学习接收卡参数，请点击“开始学习”。";
            // 
            // labelControl19
            // 
            this.labelControl19.Location = new System.Drawing.Point(40, 64);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(520, 14);
            this.labelControl19.TabIndex = 12;
            this.labelControl19.Text = "学习约需5秒，期间请勿断开设备。";
            // 
            // btnLearn
            // 
            this.btnLearn.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnLearn.Appearance.Options.UseFont = true;
            this.btnLearn.Location = new System.Drawing.Point(40, 100);
            this.btnLearn.Name = "btnLearn";
            this.btnLearn.Size = new System.Drawing.Size(160, 50);
            this.btnLearn.TabIndex = 13;
            this.btnLearn.Text = "开始学习";
            this.btnLearn.Click += new System.EventHandler(this.btnLearn_Click);
            // 
            // lblPortX
            // 
            this.lblPortX.Location = new System.Drawing.Point(40, 33);
            this.lblPortX.Name = "lblPortX";
            this.lblPortX.Size = new System.Drawing.Size(78, 14);
            this.lblPortX.TabIndex = 14;
            this.lblPortX.Text = "水平位置：";
            // 
            // spinPortX
            // 
            this.spinPortX.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinPortX.Location = new System.Drawing.Point(120, 30);
            this.spinPortX.Name = "spinPortX";
            this.spinPortX.Properties.IsFloatValue = false;
            this.spinPortX.Properties.Mask.EditMask = "d";
            this.spinPortX.Properties.MaxValue = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.spinPortX.Properties.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinPortX.Size = new System.Drawing.Size(100, 20);
            this.spinPortX.TabIndex = 15;
            // 
            // lblPortY
            // 
            this.lblPortY.Location = new System.Drawing.Point(40, 73);
            this.lblPortY.Name = "lblPortY";
            this.lblPortY.Size = new System.Drawing.Size(78, 14);
            this.lblPortY.TabIndex = 16;
            this.lblPortY.Text = "垂直位置：";
            // 
            // spinPortY
            // 
            this.spinPortY.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinPortY.Location = new System.Drawing.Point(120, 70);
            this.spinPortY.Name = "spinPortY";
            this.spinPortY.Properties.IsFloatValue = false;
            this.spinPortY.Properties.Mask.EditMask = "d";
            this.spinPortY.Properties.MaxValue = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.spinPortY.Properties.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinPortY.Size = new System.Drawing.Size(100, 20);
            this.spinPortY.TabIndex = 17;
            // 
            // lblPortCx
            // 
            this.lblPortCx.Location = new System.Drawing.Point(40, 113);
            this.lblPortCx.Name = "lblPortCx";
            this.lblPortCx.Size = new System.Drawing.Size(78, 14);
            this.lblPortCx.TabIndex = 18;
            this.lblPortCx.Text = "带载宽度：";
            // 
            // spinPortCx
            // 
            this.spinPortCx.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinPortCx.Location = new System.Drawing.Point(120, 110);
            this.spinPortCx.Name = "spinPortCx";
            this.spinPortCx.Properties.IsFloatValue = false;
            this.spinPortCx.Properties.Mask.EditMask = "d";
            this.spinPortCx.Properties.MaxValue = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.spinPortCx.Properties.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinPortCx.Size = new System.Drawing.Size(100, 20);
            this.spinPortCx.TabIndex = 19;
            // 
            // lblPortCy
            // 
            this.lblPortCy.Location = new System.Drawing.Point(40, 153);
            this.lblPortCy.Name = "lblPortCy";
            this.lblPortCy.Size = new System.Drawing.Size(78, 14);
            this.lblPortCy.TabIndex = 20;
            this.lblPortCy.Text = "带载高度：";
            // 
            // spinPortCy
            // 
            this.spinPortCy.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinPortCy.Location = new System.Drawing.Point(120, 150);
            this.spinPortCy.Name = "spinPortCy";
            this.spinPortCy.Properties.IsFloatValue = false;
            this.spinPortCy.Properties.Mask.EditMask = "d";
            this.spinPortCy.Properties.MaxValue = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.spinPortCy.Properties.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinPortCy.Size = new System.Drawing.Size(100, 20);
            this.spinPortCy.TabIndex = 21;
            // 
            // btnSendPortParam
            // 
            this.btnSendPortParam.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnSendPortParam.Appearance.Options.UseFont = true;
            this.btnSendPortParam.Location = new System.Drawing.Point(260, 150);
            this.btnSendPortParam.Name = "btnSendPortParam";
            this.btnSendPortParam.Size = new System.Drawing.Size(120, 40);
            this.btnSendPortParam.TabIndex = 22;
            this.btnSendPortParam.Text = "发送";
            this.btnSendPortParam.Click += new System.EventHandler(this.btnSendPortParam_Click);
            // 
            // lstSearch
            // 
            this.lstSearch.Location = new System.Drawing.Point(60, 40);
            this.lstSearch.Name = "lstSearch";
            this.lstSearch.Size = new System.Drawing.Size(200, 150);
            this.lstSearch.TabIndex = 23;
            this.lstSearch.Visible = false;
            this.lstSearch.SelectedIndexChanged += new System.EventHandler(this.lstSearch_SelectedIndexChanged);
            // 
            // lblVendor
            // 
            this.lblVendor.Location = new System.Drawing.Point(10, 13);
            this.lblVendor.Name = "lblVendor";
            this.lblVendor.Size = new System.Drawing.Size(40, 14);
            this.lblVendor.TabIndex = 24;
            this.lblVendor.Text = "厂家";
            // 
            // cboVendor
            // 
            this.cboVendor.Location = new System.Drawing.Point(60, 10);
            this.cboVendor.Name = "cboVendor";
            this.cboVendor.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboVendor.Size = new System.Drawing.Size(200, 20);
            this.cboVendor.TabIndex = 25;
            this.cboVendor.SelectedIndexChanged += new System.EventHandler(this.cboVendor_SelectedIndexChanged);
            // 
            // lblSearch
            // 
            this.lblSearch.Location = new System.Drawing.Point(280, 13);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(40, 14);
            this.lblSearch.TabIndex = 26;
            this.lblSearch.Text = "搜索";
            // 
            // searchBox
            // 
            this.searchBox.Client = this.lstSearch;
            this.searchBox.Location = new System.Drawing.Point(320, 10);
            this.searchBox.Name = "searchBox";
            this.searchBox.Properties.NullValuePrompt = "输入厂家名称";
            this.searchBox.Size = new System.Drawing.Size(200, 20);
            this.searchBox.TabIndex = 27;
            this.searchBox.EditValueChanged += new System.EventHandler(this.searchBox_EditValueChanged);
            // 
            // lblModuleType
            // 
            this.lblModuleType.Location = new System.Drawing.Point(10, 43);
            this.lblModuleType.Name = "lblModuleType";
            this.lblModuleType.Size = new System.Drawing.Size(40, 14);
            this.lblModuleType.TabIndex = 28;
            this.lblModuleType.Text = "型号";
            // 
            // lstModuleName
            // 
            this.lstModuleName.Location = new System.Drawing.Point(60, 40);
            this.lstModuleName.Name = "lstModuleName";
            this.lstModuleName.Size = new System.Drawing.Size(200, 250);
            this.lstModuleName.TabIndex = 29;
            this.lstModuleName.SelectedIndexChanged += new System.EventHandler(this.lstModuleName_SelectedIndexChanged);
            // 
            // lblModuleInfo
            // 
            this.lblModuleInfo.Location = new System.Drawing.Point(280, 43);
            this.lblModuleInfo.Name = "lblModuleInfo";
            this.lblModuleInfo.Size = new System.Drawing.Size(60, 14);
            this.lblModuleInfo.TabIndex = 30;
            this.lblModuleInfo.Text = "模组信息";
            // 
            // tbModuleInfo
            // 
            this.tbModuleInfo.Location = new System.Drawing.Point(280, 62);
            this.tbModuleInfo.Name = "tbModuleInfo";
            this.tbModuleInfo.Properties.ReadOnly = true;
            this.tbModuleInfo.Size = new System.Drawing.Size(240, 228);
            this.tbModuleInfo.TabIndex = 31;
            // 
            // btnAddModule
            // 
            this.btnAddModule.Location = new System.Drawing.Point(540, 62);
            this.btnAddModule.Name = "btnAddModule";
            this.btnAddModule.Size = new System.Drawing.Size(100, 32);
            this.btnAddModule.TabIndex = 32;
            this.btnAddModule.Text = "添加模组";
            this.btnAddModule.Click += new System.EventHandler(this.btnAddModule_Click);
            // 
            // btnDeleteModule
            // 
            this.btnDeleteModule.Location = new System.Drawing.Point(540, 104);
            this.btnDeleteModule.Name = "btnDeleteModule";
            this.btnDeleteModule.Size = new System.Drawing.Size(100, 32);
            this.btnDeleteModule.TabIndex = 33;
            this.btnDeleteModule.Text = "删除模组";
            this.btnDeleteModule.Click += new System.EventHandler(this.btnDeleteModule_Click);
            // 
            // btnSmartWizzard
            // 
            this.btnSmartWizzard.Location = new System.Drawing.Point(540, 146);
            this.btnSmartWizzard.Name = "btnSmartWizzard";
            this.btnSmartWizzard.Size = new System.Drawing.Size(100, 32);
            this.btnSmartWizzard.TabIndex = 34;
            this.btnSmartWizzard.Text = "智能设置";
            this.btnSmartWizzard.Click += new System.EventHandler(this.btnSmartWizard_Click);
            // 
            // lblModuleColNum
            // 
            this.lblModuleColNum.Location = new System.Drawing.Point(20, 23);
            this.lblModuleColNum.Name = "lblModuleColNum";
            this.lblModuleColNum.Size = new System.Drawing.Size(78, 14);
            this.lblModuleColNum.TabIndex = 35;
            this.lblModuleColNum.Text = "模组列数：";
            // 
            // spinModuleColNum
            // 
            this.spinModuleColNum.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinModuleColNum.Location = new System.Drawing.Point(100, 20);
            this.spinModuleColNum.Name = "spinModuleColNum";
            this.spinModuleColNum.Properties.IsFloatValue = false;
            this.spinModuleColNum.Properties.Mask.EditMask = "d";
            this.spinModuleColNum.Properties.MaxValue = new decimal(new int[] {
            64,
            0,
            0,
            0});
            this.spinModuleColNum.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinModuleColNum.Size = new System.Drawing.Size(100, 20);
            this.spinModuleColNum.TabIndex = 36;
            this.spinModuleColNum.EditValueChanged += new System.EventHandler(this.spinModuleColNum_ValueChanged);
            // 
            // lblModuleRowNum
            // 
            this.lblModuleRowNum.Location = new System.Drawing.Point(20, 58);
            this.lblModuleRowNum.Name = "lblModuleRowNum";
            this.lblModuleRowNum.Size = new System.Drawing.Size(78, 14);
            this.lblModuleRowNum.TabIndex = 37;
            this.lblModuleRowNum.Text = "模组行数：";
            // 
            // spinModuleRowNum
            // 
            this.spinModuleRowNum.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinModuleRowNum.Location = new System.Drawing.Point(100, 55);
            this.spinModuleRowNum.Name = "spinModuleRowNum";
            this.spinModuleRowNum.Properties.IsFloatValue = false;
            this.spinModuleRowNum.Properties.Mask.EditMask = "d";
            this.spinModuleRowNum.Properties.MaxValue = new decimal(new int[] {
            64,
            0,
            0,
            0});
            this.spinModuleRowNum.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinModuleRowNum.Size = new System.Drawing.Size(100, 20);
            this.spinModuleRowNum.TabIndex = 38;
            this.spinModuleRowNum.EditValueChanged += new System.EventHandler(this.spinModuleRowNum_ValueChanged);
            // 
            // lblModuleConnection
            // 
            this.lblModuleConnection.Location = new System.Drawing.Point(20, 93);
            this.lblModuleConnection.Name = "lblModuleConnection";
            this.lblModuleConnection.Size = new System.Drawing.Size(78, 14);
            this.lblModuleConnection.TabIndex = 39;
            this.lblModuleConnection.Text = "走线方向：";
            // 
            // cboModuleConnection
            // 
            this.cboModuleConnection.Location = new System.Drawing.Point(100, 90);
            this.cboModuleConnection.Name = "cboModuleConnection";
            this.cboModuleConnection.Properties.Items.AddRange(new object[] {
            "从左到右",
            "从右到左",
            "从上到下",
            "从下到上"});
            this.cboModuleConnection.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboModuleConnection.Size = new System.Drawing.Size(100, 20);
            this.cboModuleConnection.TabIndex = 40;
            this.cboModuleConnection.SelectedIndexChanged += new System.EventHandler(this.cboModuleConnection_SelectedIndexChanged);
            // 
            // lblSectorNum
            // 
            this.lblSectorNum.Location = new System.Drawing.Point(20, 128);
            this.lblSectorNum.Name = "lblSectorNum";
            this.lblSectorNum.Size = new System.Drawing.Size(78, 14);
            this.lblSectorNum.TabIndex = 41;
            this.lblSectorNum.Text = "分区数：";
            // 
            // cboSectorNum
            // 
            this.cboSectorNum.Location = new System.Drawing.Point(100, 125);
            this.cboSectorNum.Name = "cboSectorNum";
            this.cboSectorNum.Properties.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.cboSectorNum.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboSectorNum.Size = new System.Drawing.Size(100, 20);
            this.cboSectorNum.TabIndex = 42;
            this.cboSectorNum.SelectedIndexChanged += new System.EventHandler(this.cboSectorNum_SelectedIndexChanged);
            // 
            // lblBoxSizeTitle
            // 
            this.lblBoxSizeTitle.Location = new System.Drawing.Point(20, 170);
            this.lblBoxSizeTitle.Name = "lblBoxSizeTitle";
            this.lblBoxSizeTitle.Size = new System.Drawing.Size(78, 14);
            this.lblBoxSizeTitle.TabIndex = 43;
            this.lblBoxSizeTitle.Text = "箱体大小：";
            // 
            // lblBoxSize
            // 
            this.lblBoxSize.Location = new System.Drawing.Point(100, 170);
            this.lblBoxSize.Name = "lblBoxSize";
            this.lblBoxSize.Size = new System.Drawing.Size(100, 14);
            this.lblBoxSize.TabIndex = 44;
            this.lblBoxSize.Text = "0x0";
            // 
            // picModuleLayout
            // 
            this.picModuleLayout.BackColor = System.Drawing.Color.Gray;
            this.picModuleLayout.Location = new System.Drawing.Point(240, 10);
            this.picModuleLayout.Name = "picModuleLayout";
            this.picModuleLayout.Size = new System.Drawing.Size(400, 280);
            this.picModuleLayout.TabIndex = 45;
            this.picModuleLayout.TabStop = false;
            // 
            // radioScreenSize
            // 
            this.radioScreenSize.Location = new System.Drawing.Point(20, 10);
            this.radioScreenSize.Name = "radioScreenSize";
            this.radioScreenSize.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "按模组数设置"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "按点数设置")});
            this.radioScreenSize.SelectedIndex = 0;
            this.radioScreenSize.Size = new System.Drawing.Size(300, 30);
            this.radioScreenSize.TabIndex = 46;
            this.radioScreenSize.SelectedIndexChanged += new System.EventHandler(this.radioScreenSize_SelectedIndexChanged);
            // 
            // lblBoxCol
            // 
            this.lblBoxCol.Location = new System.Drawing.Point(20, 63);
            this.lblBoxCol.Name = "lblBoxCol";
            this.lblBoxCol.Size = new System.Drawing.Size(78, 14);
            this.lblBoxCol.TabIndex = 47;
            this.lblBoxCol.Text = "水平模组数：";
            // 
            // spinModuleHCount
            // 
            this.spinModuleHCount.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinModuleHCount.Location = new System.Drawing.Point(100, 60);
            this.spinModuleHCount.Name = "spinModuleHCount";
            this.spinModuleHCount.Properties.IsFloatValue = false;
            this.spinModuleHCount.Properties.Mask.EditMask = "d";
            this.spinModuleHCount.Properties.MaxValue = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.spinModuleHCount.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinModuleHCount.Size = new System.Drawing.Size(100, 20);
            this.spinModuleHCount.TabIndex = 48;
            this.spinModuleHCount.EditValueChanged += new System.EventHandler(this.spinModuleHCount_EditValueChanged);
            // 
            // lblBoxRow
            // 
            this.lblBoxRow.Location = new System.Drawing.Point(20, 98);
            this.lblBoxRow.Name = "lblBoxRow";
            this.lblBoxRow.Size = new System.Drawing.Size(78, 14);
            this.lblBoxRow.TabIndex = 49;
            this.lblBoxRow.Text = "垂直模组数：";
            // 
            // spinModuleVCount
            // 
            this.spinModuleVCount.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinModuleVCount.Location = new System.Drawing.Point(100, 95);
            this.spinModuleVCount.Name = "spinModuleVCount";
            this.spinModuleVCount.Properties.IsFloatValue = false;
            this.spinModuleVCount.Properties.Mask.EditMask = "d";
            this.spinModuleVCount.Properties.MaxValue = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.spinModuleVCount.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinModuleVCount.Size = new System.Drawing.Size(100, 20);
            this.spinModuleVCount.TabIndex = 50;
            this.spinModuleVCount.EditValueChanged += new System.EventHandler(this.spinModuleVCount_EditValueChanged);
            // 
            // lblScreenWidth
            // 
            this.lblScreenWidth.Location = new System.Drawing.Point(240, 63);
            this.lblScreenWidth.Name = "lblScreenWidth";
            this.lblScreenWidth.Size = new System.Drawing.Size(78, 14);
            this.lblScreenWidth.TabIndex = 51;
            this.lblScreenWidth.Text = "水平点数：";
            // 
            // spinScreenWidth
            // 
            this.spinScreenWidth.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinScreenWidth.Location = new System.Drawing.Point(320, 60);
            this.spinScreenWidth.Name = "spinScreenWidth";
            this.spinScreenWidth.Properties.IsFloatValue = false;
            this.spinScreenWidth.Properties.Mask.EditMask = "d";
            this.spinScreenWidth.Properties.MaxValue = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.spinScreenWidth.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinScreenWidth.Size = new System.Drawing.Size(100, 20);
            this.spinScreenWidth.TabIndex = 52;
            this.spinScreenWidth.EditValueChanged += new System.EventHandler(this.spinScreenWidth_EditValueChanged);
            // 
            // lblScreenHeight
            // 
            this.lblScreenHeight.Location = new System.Drawing.Point(240, 98);
            this.lblScreenHeight.Name = "lblScreenHeight";
            this.lblScreenHeight.Size = new System.Drawing.Size(78, 14);
            this.lblScreenHeight.TabIndex = 53;
            this.lblScreenHeight.Text = "垂直点数：";
            // 
            // spinScreenHeight
            // 
            this.spinScreenHeight.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinScreenHeight.Location = new System.Drawing.Point(320, 95);
            this.spinScreenHeight.Name = "spinScreenHeight";
            this.spinScreenHeight.Properties.IsFloatValue = false;
            this.spinScreenHeight.Properties.Mask.EditMask = "d";
            this.spinScreenHeight.Properties.MaxValue = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.spinScreenHeight.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinScreenHeight.Size = new System.Drawing.Size(100, 20);
            this.spinScreenHeight.TabIndex = 54;
            this.spinScreenHeight.EditValueChanged += new System.EventHandler(this.spinScreenHeight_EditValueChanged);
            // 
            // cbScreenPos
            // 
            this.cbScreenPos.Location = new System.Drawing.Point(20, 145);
            this.cbScreenPos.Name = "cbScreenPos";
            this.cbScreenPos.Properties.Caption = "设置大屏偏移";
            this.cbScreenPos.Size = new System.Drawing.Size(200, 19);
            this.cbScreenPos.TabIndex = 55;
            this.cbScreenPos.EditValueChanged += new System.EventHandler(this.cbScreenPos_EditValueChanged);
            // 
            // lblOffsetX
            // 
            this.lblOffsetX.Location = new System.Drawing.Point(20, 183);
            this.lblOffsetX.Name = "lblOffsetX";
            this.lblOffsetX.Size = new System.Drawing.Size(78, 14);
            this.lblOffsetX.TabIndex = 56;
            this.lblOffsetX.Text = "水平偏移：";
            // 
            // spinScreenX
            // 
            this.spinScreenX.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinScreenX.Location = new System.Drawing.Point(100, 180);
            this.spinScreenX.Name = "spinScreenX";
            this.spinScreenX.Properties.IsFloatValue = false;
            this.spinScreenX.Properties.Mask.EditMask = "d";
            this.spinScreenX.Properties.MaxValue = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.spinScreenX.Properties.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinScreenX.Size = new System.Drawing.Size(100, 20);
            this.spinScreenX.TabIndex = 57;
            // 
            // lblOffsetY
            // 
            this.lblOffsetY.Location = new System.Drawing.Point(240, 183);
            this.lblOffsetY.Name = "lblOffsetY";
            this.lblOffsetY.Size = new System.Drawing.Size(78, 14);
            this.lblOffsetY.TabIndex = 58;
            this.lblOffsetY.Text = "垂直偏移：";
            // 
            // spinScreenY
            // 
            this.spinScreenY.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinScreenY.Location = new System.Drawing.Point(320, 180);
            this.spinScreenY.Name = "spinScreenY";
            this.spinScreenY.Properties.IsFloatValue = false;
            this.spinScreenY.Properties.Mask.EditMask = "d";
            this.spinScreenY.Properties.MaxValue = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.spinScreenY.Properties.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinScreenY.Size = new System.Drawing.Size(100, 20);
            this.spinScreenY.TabIndex = 59;
            // 
            // lblConnectionHint
            // 
            this.lblConnectionHint.Location = new System.Drawing.Point(20, 8);
            this.lblConnectionHint.Name = "lblConnectionHint";
            this.lblConnectionHint.Size = new System.Drawing.Size(600, 14);
            this.lblConnectionHint.TabIndex = 60;
            this.lblConnectionHint.Text = "请选择与实际连接一致的接收卡走线方式（按第一张接收卡的位置）。";
            // 
            // labelControl16
            // 
            this.labelControl16.Location = new System.Drawing.Point(20, 52);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(64, 14);
            this.labelControl16.TabIndex = 61;
            this.labelControl16.Text = "水平走线";
            // 
            // labelControl17
            // 
            this.labelControl17.Location = new System.Drawing.Point(20, 127);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(64, 14);
            this.labelControl17.TabIndex = 62;
            this.labelControl17.Text = "垂直走线";
            // 
            // labelControl18
            // 
            this.labelControl18.Location = new System.Drawing.Point(20, 202);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(64, 14);
            this.labelControl18.TabIndex = 63;
            this.labelControl18.Text = "自定义";
            // 
            // btnH00
            // 
            this.btnH00.Location = new System.Drawing.Point(90, 35);
            this.btnH00.Name = "btnH00";
            this.btnH00.Size = new System.Drawing.Size(120, 50);
            this.btnH00.TabIndex = 64;
            this.btnH00.Text = "上左起";
            // 
            // btnH01
            // 
            this.btnH01.Location = new System.Drawing.Point(220, 35);
            this.btnH01.Name = "btnH01";
            this.btnH01.Size = new System.Drawing.Size(120, 50);
            this.btnH01.TabIndex = 65;
            this.btnH01.Text = "上右起";
            // 
            // btnH10
            // 
            this.btnH10.Location = new System.Drawing.Point(350, 35);
            this.btnH10.Name = "btnH10";
            this.btnH10.Size = new System.Drawing.Size(120, 50);
            this.btnH10.TabIndex = 66;
            this.btnH10.Text = "下左起";
            // 
            // btnH11
            // 
            this.btnH11.Location = new System.Drawing.Point(480, 35);
            this.btnH11.Name = "btnH11";
            this.btnH11.Size = new System.Drawing.Size(120, 50);
            this.btnH11.TabIndex = 67;
            this.btnH11.Text = "下右起";
            // 
            // btnV00
            // 
            this.btnV00.Location = new System.Drawing.Point(90, 110);
            this.btnV00.Name = "btnV00";
            this.btnV00.Size = new System.Drawing.Size(120, 50);
            this.btnV00.TabIndex = 68;
            this.btnV00.Text = "左上起";
            // 
            // btnV01
            // 
            this.btnV01.Location = new System.Drawing.Point(220, 110);
            this.btnV01.Name = "btnV01";
            this.btnV01.Size = new System.Drawing.Size(120, 50);
            this.btnV01.TabIndex = 69;
            this.btnV01.Text = "右上起";
            // 
            // btnV10
            // 
            this.btnV10.Location = new System.Drawing.Point(350, 110);
            this.btnV10.Name = "btnV10";
            this.btnV10.Size = new System.Drawing.Size(120, 50);
            this.btnV10.TabIndex = 70;
            this.btnV10.Text = "左下起";
            // 
            // btnV11
            // 
            this.btnV11.Location = new System.Drawing.Point(480, 110);
            this.btnV11.Name = "btnV11";
            this.btnV11.Size = new System.Drawing.Size(120, 50);
            this.btnV11.TabIndex = 71;
            this.btnV11.Text = "右下起";
            // 
            // btnCustom
            // 
            this.btnCustom.Location = new System.Drawing.Point(90, 185);
            this.btnCustom.Name = "btnCustom";
            this.btnCustom.Size = new System.Drawing.Size(120, 50);
            this.btnCustom.TabIndex = 72;
            this.btnCustom.Text = "智能串线";
            // 
            // lblCustomize
            // 
            this.lblCustomize.Location = new System.Drawing.Point(220, 203);
            this.lblCustomize.Name = "lblCustomize";
            this.lblCustomize.Size = new System.Drawing.Size(380, 14);
            this.lblCustomize.TabIndex = 73;
            this.lblCustomize.Text = "按实际连接逐张指定接收卡的位置";
            // 
            // lblEffectBrightness
            // 
            this.lblEffectBrightness.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblEffectBrightness.Appearance.Options.UseFont = true;
            this.lblEffectBrightness.Location = new System.Drawing.Point(40, 33);
            this.lblEffectBrightness.Name = "lblEffectBrightness";
            this.lblEffectBrightness.Size = new System.Drawing.Size(60, 19);
            this.lblEffectBrightness.TabIndex = 74;
            this.lblEffectBrightness.Text = "亮度";
            // 
            // btnBrightUp
            // 
            this.btnBrightUp.Location = new System.Drawing.Point(120, 25);
            this.btnBrightUp.Name = "btnBrightUp";
            this.btnBrightUp.Size = new System.Drawing.Size(80, 36);
            this.btnBrightUp.TabIndex = 75;
            this.btnBrightUp.Text = "亮度+";
            this.btnBrightUp.Click += new System.EventHandler(this.btnBrightUp_Click);
            // 
            // btnBrightDown
            // 
            this.btnBrightDown.Location = new System.Drawing.Point(210, 25);
            this.btnBrightDown.Name = "btnBrightDown";
            this.btnBrightDown.Size = new System.Drawing.Size(80, 36);
            this.btnBrightDown.TabIndex = 76;
            this.btnBrightDown.Text = "亮度-";
            this.btnBrightDown.Click += new System.EventHandler(this.btnBrightDown_Click);
            // 
            // lblEffectColor
            // 
            this.lblEffectColor.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblEffectColor.Appearance.Options.UseFont = true;
            this.lblEffectColor.Location = new System.Drawing.Point(40, 83);
            this.lblEffectColor.Name = "lblEffectColor";
            this.lblEffectColor.Size = new System.Drawing.Size(60, 19);
            this.lblEffectColor.TabIndex = 77;
            this.lblEffectColor.Text = "色彩";
            // 
            // btnRUp
            // 
            this.btnRUp.Location = new System.Drawing.Point(120, 75);
            this.btnRUp.Name = "btnRUp";
            this.btnRUp.Size = new System.Drawing.Size(80, 36);
            this.btnRUp.TabIndex = 78;
            this.btnRUp.Text = "红+";
            this.btnRUp.Click += new System.EventHandler(this.btnRUp_Click);
            // 
            // btnRDown
            // 
            this.btnRDown.Location = new System.Drawing.Point(210, 75);
            this.btnRDown.Name = "btnRDown";
            this.btnRDown.Size = new System.Drawing.Size(80, 36);
            this.btnRDown.TabIndex = 79;
            this.btnRDown.Text = "红-";
            this.btnRDown.Click += new System.EventHandler(this.btnRDown_Click);
            // 
            // btnGUp
            // 
            this.btnGUp.Location = new System.Drawing.Point(300, 75);
            this.btnGUp.Name = "btnGUp";
            this.btnGUp.Size = new System.Drawing.Size(80, 36);
            this.btnGUp.TabIndex = 80;
            this.btnGUp.Text = "绿+";
            this.btnGUp.Click += new System.EventHandler(this.btnGUp_Click);
            // 
            // btnGDown
            // 
            this.btnGDown.Location = new System.Drawing.Point(390, 75);
            this.btnGDown.Name = "btnGDown";
            this.btnGDown.Size = new System.Drawing.Size(80, 36);
            this.btnGDown.TabIndex = 81;
            this.btnGDown.Text = "绿-";
            this.btnGDown.Click += new System.EventHandler(this.btnGDown_Click);
            // 
            // btnBUp
            // 
            this.btnBUp.Location = new System.Drawing.Point(480, 75);
            this.btnBUp.Name = "btnBUp";
            this.btnBUp.Size = new System.Drawing.Size(80, 36);
            this.btnBUp.TabIndex = 82;
            this.btnBUp.Text = "蓝+";
            this.btnBUp.Click += new System.EventHandler(this.btnBUp_Click);
            // 
            // btnBDown
            // 
            this.btnBDown.Location = new System.Drawing.Point(570, 75);
            this.btnBDown.Name = "btnBDown";
            this.btnBDown.Size = new System.Drawing.Size(80, 36);
            this.btnBDown.TabIndex = 83;
            this.btnBDown.Text = "蓝-";
            this.btnBDown.Click += new System.EventHandler(this.btnBDown_Click);
            // 
            // lblEffectSharpness
            // 
            this.lblEffectSharpness.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblEffectSharpness.Appearance.Options.UseFont = true;
            this.lblEffectSharpness.Location = new System.Drawing.Point(40, 133);
            this.lblEffectSharpness.Name = "lblEffectSharpness";
            this.lblEffectSharpness.Size = new System.Drawing.Size(60, 19);
            this.lblEffectSharpness.TabIndex = 84;
            this.lblEffectSharpness.Text = "锐度";
            // 
            // btnSharpUp
            // 
            this.btnSharpUp.Location = new System.Drawing.Point(120, 125);
            this.btnSharpUp.Name = "btnSharpUp";
            this.btnSharpUp.Size = new System.Drawing.Size(80, 36);
            this.btnSharpUp.TabIndex = 85;
            this.btnSharpUp.Text = "锐度+";
            this.btnSharpUp.Click += new System.EventHandler(this.btnSharpUp_Click);
            // 
            // btnSharpDown
            // 
            this.btnSharpDown.Location = new System.Drawing.Point(210, 125);
            this.btnSharpDown.Name = "btnSharpDown";
            this.btnSharpDown.Size = new System.Drawing.Size(80, 36);
            this.btnSharpDown.TabIndex = 86;
            this.btnSharpDown.Text = "锐度-";
            this.btnSharpDown.Click += new System.EventHandler(this.btnSharpDown_Click);
            // 
            // lblEffectClock
            // 
            this.lblEffectClock.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblEffectClock.Appearance.Options.UseFont = true;
            this.lblEffectClock.Location = new System.Drawing.Point(40, 183);
            this.lblEffectClock.Name = "lblEffectClock";
            this.lblEffectClock.Size = new System.Drawing.Size(60, 19);
            this.lblEffectClock.TabIndex = 87;
            this.lblEffectClock.Text = "时钟";
            // 
            // btnEffectClock
            // 
            this.btnEffectClock.Location = new System.Drawing.Point(120, 175);
            this.btnEffectClock.Name = "btnEffectClock";
            this.btnEffectClock.Size = new System.Drawing.Size(170, 36);
            this.btnEffectClock.TabIndex = 88;
            this.btnEffectClock.Text = "时钟优化";
            this.btnEffectClock.Click += new System.EventHandler(this.btnEffectClock_Click);
            // 
            // btnExpertEffect
            // 
            this.btnExpertEffect.Location = new System.Drawing.Point(480, 240);
            this.btnExpertEffect.Name = "btnExpertEffect";
            this.btnExpertEffect.Size = new System.Drawing.Size(140, 40);
            this.btnExpertEffect.TabIndex = 89;
            this.btnExpertEffect.Text = "高级设置";
            this.btnExpertEffect.Click += new System.EventHandler(this.btnExpertEffect_Click);
            // 
            // effectPanel
            // 
            this.effectPanel.Location = new System.Drawing.Point(10, 5);
            this.effectPanel.Name = "effectPanel";
            this.effectPanel.Size = new System.Drawing.Size(621, 290);
            this.effectPanel.TabIndex = 90;
            // 
            // btnSaveParamToDevice
            // 
            this.btnSaveParamToDevice.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnSaveParamToDevice.Appearance.Options.UseFont = true;
            this.btnSaveParamToDevice.Location = new System.Drawing.Point(20, 120);
            this.btnSaveParamToDevice.Name = "btnSaveParamToDevice";
            this.btnSaveParamToDevice.Size = new System.Drawing.Size(180, 50);
            this.btnSaveParamToDevice.TabIndex = 91;
            this.btnSaveParamToDevice.Text = "固化参数";
            this.btnSaveParamToDevice.Click += new System.EventHandler(this.btnSaveParamToDevice_Click);
            // 
            // btnSaveScreenFile
            // 
            this.btnSaveScreenFile.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnSaveScreenFile.Appearance.Options.UseFont = true;
            this.btnSaveScreenFile.Location = new System.Drawing.Point(220, 120);
            this.btnSaveScreenFile.Name = "btnSaveScreenFile";
            this.btnSaveScreenFile.Size = new System.Drawing.Size(180, 50);
            this.btnSaveScreenFile.TabIndex = 92;
            this.btnSaveScreenFile.Text = "保存配置文件";
            this.btnSaveScreenFile.Click += new System.EventHandler(this.btnSaveScreenFile_Click);
            // 
            // defaultToolTipController1
            // 
            this.defaultToolTipController1.DefaultController.AutoPopDelay = 10000;
            // 
            // LedWizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(700, 520);
            this.Controls.Add(this.btnPrevPage);
            this.Controls.Add(this.picStatus);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.wizardControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LedWizardForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "向导调屏";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LedWizardForm_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.picStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinPortX.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinPortY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinPortCx.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinPortCy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboVendor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstModuleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbModuleInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinModuleColNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinModuleRowNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboModuleConnection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSectorNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picModuleLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioScreenSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinModuleHCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinModuleVCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinScreenWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinScreenHeight.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbScreenPos.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinScreenX.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinScreenY.Properties)).EndInit();
            this.pageWelcome.ResumeLayout(false);
            this.pageWelcome.PerformLayout();
            this.pageMode.ResumeLayout(false);
            this.pageMode.PerformLayout();
            this.pageLearn.ResumeLayout(false);
            this.pageLearn.PerformLayout();
            this.pagePort.ResumeLayout(false);
            this.pagePort.PerformLayout();
            this.pageModule.ResumeLayout(false);
            this.pageModule.PerformLayout();
            this.pageRxCardSize.ResumeLayout(false);
            this.pageRxCardSize.PerformLayout();
            this.pageScreenSize.ResumeLayout(false);
            this.pageScreenSize.PerformLayout();
            this.pageScreenConnection.ResumeLayout(false);
            this.pageScreenConnection.PerformLayout();
            this.pageSimpleEffect.ResumeLayout(false);
            this.pageSimpleEffect.PerformLayout();
            this.pageDisplayEffect.ResumeLayout(false);
            this.pageDisplayEffect.PerformLayout();
            this.pageComplete.ResumeLayout(false);
            this.pageComplete.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            this.wizardControl1.PerformLayout();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraWizard.WizardControl wizardControl1;
        private DevExpress.XtraWizard.WelcomeWizardPage pageWelcome;
        private DevExpress.XtraWizard.WizardPage pageModule;
        private DevExpress.XtraWizard.CompletionWizardPage pageComplete;
        private DevExpress.XtraWizard.WizardPage pageRxCardSize;
        private DevExpress.XtraWizard.WizardPage pageScreenSize;
        private DevExpress.XtraWizard.WizardPage pageScreenConnection;
        private DevExpress.XtraWizard.WizardPage pageDisplayEffect;
        private DevExpress.XtraEditors.ListBoxControl lstModuleName;
        private DevExpress.XtraEditors.LabelControl lblVendor;
        private DevExpress.XtraEditors.SearchControl searchBox;
        private DevExpress.XtraEditors.ComboBoxEdit cboVendor;
        private DevExpress.XtraEditors.LabelControl lblSearch;
        private DevExpress.XtraEditors.SimpleButton btnSmartWizzard;
        private DevExpress.XtraEditors.SimpleButton btnDeleteModule;
        private DevExpress.XtraEditors.SimpleButton btnAddModule;
        private DevExpress.XtraEditors.MemoEdit tbModuleInfo;
        private DevExpress.XtraEditors.LabelControl lblModuleRowNum;
        private DevExpress.XtraEditors.SpinEdit spinModuleRowNum;
        private DevExpress.XtraEditors.LabelControl lblModuleColNum;
        private DevExpress.XtraEditors.SpinEdit spinModuleColNum;
        private DevExpress.XtraEditors.LabelControl lblScreenWidth;
        private DevExpress.XtraEditors.LabelControl lblScreenHeight;
        private DevExpress.XtraEditors.SpinEdit spinScreenWidth;
        private DevExpress.XtraEditors.SpinEdit spinScreenHeight;
        private DevExpress.XtraEditors.LabelControl lblBoxCol;
        private DevExpress.XtraEditors.LabelControl lblBoxRow;
        private DevExpress.XtraEditors.SpinEdit spinModuleHCount;
        private DevExpress.XtraEditors.SpinEdit spinModuleVCount;
        private DevExpress.XtraEditors.RadioGroup radioScreenSize;
        private DevExpress.XtraEditors.SimpleButton btnH00;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.SimpleButton btnV11;
        private DevExpress.XtraEditors.SimpleButton btnH11;
        private DevExpress.XtraEditors.SimpleButton btnV01;
        private DevExpress.XtraEditors.SimpleButton btnH01;
        private DevExpress.XtraEditors.SimpleButton btnV10;
        private DevExpress.XtraEditors.SimpleButton btnCustom;
        private DevExpress.XtraEditors.SimpleButton btnH10;
        private DevExpress.XtraEditors.SimpleButton btnV00;
        private System.Windows.Forms.PictureBox picStatus;
        private System.Windows.Forms.PictureBox picLogo;
        private DevExpress.XtraEditors.LabelControl lblStatus;
        private DevExpress.XtraEditors.ListBoxControl lstSearch;
        private DevExpress.XtraEditors.SimpleButton btnSaveScreenFile;
        private DevExpress.XtraEditors.SimpleButton btnSaveParamToDevice;
        private DevExpress.XtraEditors.LabelControl lblModuleInfo;
        private DevExpress.XtraEditors.LabelControl lblModuleType;
        private DevExpress.XtraWizard.WizardPage pageMode;
        private DevExpress.XtraWizard.WizardPage pagePort;
        private DevExpress.XtraEditors.CheckButton cbModeN;
        private DevExpress.XtraEditors.CheckButton cbModeL;
        private DevExpress.XtraEditors.CheckButton cbModeK;
        private DevExpress.XtraEditors.CheckButton cbModeM;
        private DevExpress.XtraEditors.LabelControl lblPortX;
        private DevExpress.XtraEditors.LabelControl lblPortY;
        private DevExpress.XtraEditors.LabelControl lblPortCx;
        private DevExpress.XtraEditors.SpinEdit spinPortX;
        private DevExpress.XtraEditors.LabelControl lblPortCy;
        private DevExpress.XtraEditors.SpinEdit spinPortY;
        private DevExpress.XtraEditors.SpinEdit spinPortCx;
        private DevExpress.XtraEditors.SpinEdit spinPortCy;
        private DevExpress.XtraEditors.SimpleButton btnSendPortParam;
        private DevExpress.XtraEditors.CheckButton cbModeRenriria;
        private DevExpress.XtraEditors.LabelControl lblVcsHint;
        private DevExpress.Utils.DefaultToolTipController defaultToolTipController1;
        private DevExpress.XtraEditors.SimpleButton btnPrevPage;
        private System.Windows.Forms.PictureBox picModuleLayout;
        private DevExpress.XtraWizard.WizardPage pageSimpleEffect;
        private DevExpress.XtraEditors.LabelControl lblEffectClock;
        private DevExpress.XtraEditors.LabelControl lblEffectColor;
        private DevExpress.XtraEditors.LabelControl lblEffectSharpness;
        private DevExpress.XtraEditors.LabelControl lblEffectBrightness;
        private DevExpress.XtraEditors.SimpleButton btnEffectClock;
        private DevExpress.XtraEditors.SimpleButton btnBDown;
        private DevExpress.XtraEditors.SimpleButton btnBUp;
        private DevExpress.XtraEditors.SimpleButton btnGDown;
        private DevExpress.XtraEditors.SimpleButton btnGUp;
        private DevExpress.XtraEditors.SimpleButton btnRDown;
        private DevExpress.XtraEditors.SimpleButton btnRUp;
        private DevExpress.XtraEditors.SimpleButton btnBrightDown;
        private DevExpress.XtraEditors.SimpleButton btnSharpDown;
        private DevExpress.XtraEditors.SimpleButton btnSharpUp;
        private DevExpress.XtraEditors.SimpleButton btnBrightUp;
        private DevExpress.XtraEditors.SimpleButton btnExpertEffect;
        private DevExpress.XtraWizard.WizardPage pageLearn;
        private DevExpress.XtraEditors.LabelControl lblLearnHint;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.SimpleButton btnLearn;
        private DevExpress.XtraEditors.LabelControl lblBoxSizeTitle;
        private DevExpress.XtraEditors.LabelControl lblBoxSize;
        private DevExpress.XtraEditors.LabelControl lblCustomize;
        private EffectPanel effectPanel;
        private DevExpress.XtraEditors.ComboBoxEdit cboModuleConnection;
        private DevExpress.XtraEditors.LabelControl lblConnectionHint;
        private DevExpress.XtraEditors.LabelControl lblModuleConnection;
        private DevExpress.XtraEditors.ComboBoxEdit cboSectorNum;
        private DevExpress.XtraEditors.LabelControl lblSectorNum;
        private DevExpress.XtraEditors.CheckEdit cbScreenPos;
        private DevExpress.XtraEditors.LabelControl lblOffsetX;
        private DevExpress.XtraEditors.LabelControl lblOffsetY;
        private DevExpress.XtraEditors.SpinEdit spinScreenX;
        private DevExpress.XtraEditors.SpinEdit spinScreenY;
        private DevExpress.XtraEditors.CheckButton cbModeRenririaGold;

        private bool isDisplayEffectOk;
        private bool isUpdatingModuleList;
        private bool isUpdatingSearchList;
        private bool isUpdatingScreenSize;
        private bool isBoxDataChanged;
        private bool isVcsLayoutChanged;
        private bool isUpdatingModuleCount;
        private string moduleVendor;
        private string moduleName;
        private string modulePath;
        private int moduleWidth;
        private int moduleHeight;
        private string driveType;
        private int groupNum;
        private int moduleRow;
        private int moduleCol;
        private int sectorNum;
        private ModuleDirection moduleDirection;
        private int screenWidth;
        private int screenHeight;
        private int vcsCol;
        private int vcsRow;
        private LedWizardForm.RxCardConnectionType cardConnection;
        private bool screenPosEn;
        private int screenX;
        private int screenY;
        private int boxWidth;
        private int boxHeight;
        private Renriria.UsbUtil.ConnectHelper conn;
        private SendCardController sendcard;
        private IProcessorController processor;
        private System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<Rect>> vcsLayout;
        private System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<BoxNode>> boxLayout;
        private bool isBoxLayoutChanged;
        private System.Collections.Generic.List<DevExpress.XtraEditors.SimpleButton> connectionButtons;
        private bool isVcmInited;
        private bool isVcsInited;
        private bool isScreenParamSaved;
        private bool isTempScreenFileSaved;
        private bool isScreenFileSaved;
        private string tmpScreenFile;
        private bool isConnected;
        private System.Windows.Forms.Timer statusTimer;
        private int portIndex;
        private System.ComponentModel.ComponentResourceManager resources;
        private int totalVcsNum;
        private bool toDisplayEffect;
    }
}
