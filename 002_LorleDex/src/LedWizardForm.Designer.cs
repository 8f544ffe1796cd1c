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
