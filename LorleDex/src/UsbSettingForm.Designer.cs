namespace LorleDex
{
    partial class UsbSettingForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UsbSettingForm));
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.pageUsbType = new DevExpress.XtraTab.XtraTabPage();
            this.btnTypeImage = new DevExpress.XtraEditors.CheckButton();
            this.btnTypeVideo = new DevExpress.XtraEditors.CheckButton();
            this.pageUsbFile = new DevExpress.XtraTab.XtraTabPage();
            this.btnPlay = new DevExpress.XtraEditors.SimpleButton();
            this.btnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.gridUsbFile = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFile = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pageUsbPos = new DevExpress.XtraTab.XtraTabPage();
            this.togglePlayResume = new DevExpress.XtraEditors.ToggleSwitch();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.pageUsbType.SuspendLayout();
            this.pageUsbFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridUsbFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.pageUsbPos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.togglePlayResume.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.pageUsbType;
            this.tabControl.Size = new System.Drawing.Size(449, 262);
            this.tabControl.TabIndex = 0;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageUsbFile,
            this.pageUsbType,
            this.pageUsbPos});
            this.tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControl_SelectedPageChanged);
            // 
            // pageUsbType
            // 
            this.pageUsbType.Controls.Add(this.btnTypeImage);
            this.pageUsbType.Controls.Add(this.btnTypeVideo);
            this.pageUsbType.Name = "pageUsbType";
            this.pageUsbType.Size = new System.Drawing.Size(447, 234);
            this.pageUsbType.Text = "USB播放类型";
            // 
            // btnTypeImage
            // 
            this.btnTypeImage.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnTypeImage.Appearance.Options.UseFont = true;
            this.btnTypeImage.GroupIndex = 1;
            this.btnTypeImage.Image = ((System.Drawing.Image)(resources.GetObject("btnTypeImage.Image")));
            this.btnTypeImage.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnTypeImage.Location = new System.Drawing.Point(103, 126);
            this.btnTypeImage.Name = "btnTypeImage";
            this.btnTypeImage.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnTypeImage.Size = new System.Drawing.Size(239, 72);
            this.btnTypeImage.TabIndex = 0;
            this.btnTypeImage.TabStop = false;
            this.btnTypeImage.Text = "图片文件";
            this.btnTypeImage.CheckedChanged += new System.EventHandler(this.btnTypeImage_CheckedChanged);
            // 
            // btnTypeVideo
            // 
            this.btnTypeVideo.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnTypeVideo.Appearance.Options.UseFont = true;
            this.btnTypeVideo.GroupIndex = 1;
            this.btnTypeVideo.Image = ((System.Drawing.Image)(resources.GetObject("btnTypeVideo.Image")));
            this.btnTypeVideo.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnTypeVideo.Location = new System.Drawing.Point(103, 30);
            this.btnTypeVideo.Name = "btnTypeVideo";
            this.btnTypeVideo.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnTypeVideo.Size = new System.Drawing.Size(239, 72);
            this.btnTypeVideo.TabIndex = 0;
            this.btnTypeVideo.TabStop = false;
            this.btnTypeVideo.Text = "视频文件";
            this.btnTypeVideo.CheckedChanged += new System.EventHandler(this.btnTypeVideo_CheckedChanged);
            // 
            // pageUsbFile
            // 
            this.pageUsbFile.Controls.Add(this.btnPlay);
            this.pageUsbFile.Controls.Add(this.btnRefresh);
            this.pageUsbFile.Controls.Add(this.gridUsbFile);
            this.pageUsbFile.Name = "pageUsbFile";
            this.pageUsbFile.Size = new System.Drawing.Size(443, 233);
            this.pageUsbFile.Text = "USB文件选择";
            // 
            // btnPlay
            // 
            this.btnPlay.Location = new System.Drawing.Point(382, 53);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(54, 23);
            this.btnPlay.TabIndex = 1;
            this.btnPlay.Text = "播放";
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(382, 11);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(54, 23);
            this.btnRefresh.TabIndex = 1;
            this.btnRefresh.Text = "刷新";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // gridUsbFile
            // 
            this.gridUsbFile.Location = new System.Drawing.Point(16, 11);
            this.gridUsbFile.MainView = this.gridView1;
            this.gridUsbFile.Name = "gridUsbFile";
            this.gridUsbFile.Size = new System.Drawing.Size(353, 201);
            this.gridUsbFile.TabIndex = 0;
            this.gridUsbFile.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colIndex,
            this.colFile,
            this.gridStatus});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView1.GridControl = this.gridUsbFile;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsDetail.DetailMode = DevExpress.XtraGrid.Views.Grid.DetailMode.Classic;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colIndex
            // 
            this.colIndex.Caption = "序号";
            this.colIndex.FieldName = "Index";
            this.colIndex.Name = "colIndex";
            this.colIndex.OptionsColumn.AllowEdit = false;
            this.colIndex.Visible = true;
            this.colIndex.VisibleIndex = 0;
            this.colIndex.Width = 40;
            // 
            // colFile
            // 
            this.colFile.Caption = "文件名";
            this.colFile.FieldName = "Name";
            this.colFile.Name = "colFile";
            this.colFile.OptionsColumn.AllowEdit = false;
            this.colFile.Visible = true;
            this.colFile.VisibleIndex = 1;
            this.colFile.Width = 274;
            // 
            // gridStatus
            // 
            this.gridStatus.Caption = "状态";
            this.gridStatus.FieldName = "Status";
            this.gridStatus.Name = "gridStatus";
            this.gridStatus.OptionsColumn.AllowEdit = false;
            this.gridStatus.Visible = true;
            this.gridStatus.VisibleIndex = 2;
            this.gridStatus.Width = 81;
            // 
            // pageUsbPos
            // 
            this.pageUsbPos.Controls.Add(this.togglePlayResume);
            this.pageUsbPos.Name = "pageUsbPos";
            this.pageUsbPos.Size = new System.Drawing.Size(443, 233);
            this.pageUsbPos.Text = "USB播放记忆";
            // 
            // togglePlayResume
            // 
            this.togglePlayResume.Location = new System.Drawing.Point(85, 86);
            this.togglePlayResume.Name = "togglePlayResume";
            this.togglePlayResume.Properties.AllowFocused = false;
            this.togglePlayResume.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 15F);
            this.togglePlayResume.Properties.Appearance.Options.UseFont = true;
            this.togglePlayResume.Properties.AutoHeight = false;
            this.togglePlayResume.Properties.AutoWidth = true;
            this.togglePlayResume.Properties.FullFocusRect = true;
            this.togglePlayResume.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.togglePlayResume.Properties.OffText = "USB播放记忆已关闭";
            this.togglePlayResume.Properties.OnText = "USB播放记忆已开启";
            this.togglePlayResume.Size = new System.Drawing.Size(286, 35);
            this.togglePlayResume.TabIndex = 0;
            this.togglePlayResume.Toggled += new System.EventHandler(this.togglePlayResume_Toggled);
            // 
            // UsbSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(449, 262);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UsbSettingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "USB设置";
            this.Load += new System.EventHandler(this.UsbSettingForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.pageUsbType.ResumeLayout(false);
            this.pageUsbFile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridUsbFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.pageUsbPos.ResumeLayout(false);
            this.pageUsbPos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.togglePlayResume.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage pageUsbType;
        private DevExpress.XtraTab.XtraTabPage pageUsbPos;
        private DevExpress.XtraEditors.CheckButton btnTypeVideo;
        private DevExpress.XtraEditors.CheckButton btnTypeImage;
        private DevExpress.XtraEditors.ToggleSwitch togglePlayResume;
        private DevExpress.XtraTab.XtraTabPage pageUsbFile;
        private DevExpress.XtraGrid.GridControl gridUsbFile;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn colIndex;
        private DevExpress.XtraGrid.Columns.GridColumn colFile;
        private DevExpress.XtraGrid.Columns.GridColumn gridStatus;
        private DevExpress.XtraEditors.SimpleButton btnRefresh;
        private DevExpress.XtraEditors.SimpleButton btnPlay;
    }
}
