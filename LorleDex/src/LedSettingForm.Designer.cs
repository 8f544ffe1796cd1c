namespace LorleDex
{
    partial class LedSettingForm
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
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.pageEffect = new DevExpress.XtraTab.XtraTabPage();
            this.btnSaveParamToDevice = new DevExpress.XtraEditors.SimpleButton();
            this.btnLoadBdtFile = new DevExpress.XtraEditors.SimpleButton();
            this.effectPanel = new EffectPanel();
            this.pageScreen = new DevExpress.XtraTab.XtraTabPage();
            this.lblOffsetX = new DevExpress.XtraEditors.LabelControl();
            this.lblOffsetY = new DevExpress.XtraEditors.LabelControl();
            this.spinScreenX = new DevExpress.XtraEditors.SpinEdit();
            this.spinScreenY = new DevExpress.XtraEditors.SpinEdit();
            this.lblScreenWidth = new DevExpress.XtraEditors.LabelControl();
            this.lblScreenHeight = new DevExpress.XtraEditors.LabelControl();
            this.spinScreenWidth = new DevExpress.XtraEditors.SpinEdit();
            this.spinScreenHeight = new DevExpress.XtraEditors.SpinEdit();
            this.btnSaveScreen = new DevExpress.XtraEditors.SimpleButton();
            this.btnBoxLayout = new DevExpress.XtraEditors.SimpleButton();
            this.pageBright = new DevExpress.XtraTab.XtraTabPage();
            this.chkSameRGB = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.spinBrightB = new DevExpress.XtraEditors.SpinEdit();
            this.spinBrightG = new DevExpress.XtraEditors.SpinEdit();
            this.lblBrightB = new DevExpress.XtraEditors.LabelControl();
            this.sliderBrightB = new DevExpress.XtraEditors.TrackBarControl();
            this.lblBrightG = new DevExpress.XtraEditors.LabelControl();
            this.sliderBrightG = new DevExpress.XtraEditors.TrackBarControl();
            this.spinBrightR = new DevExpress.XtraEditors.SpinEdit();
            this.lblBrightR = new DevExpress.XtraEditors.LabelControl();
            this.sliderBrightR = new DevExpress.XtraEditors.TrackBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.pageEffect.SuspendLayout();
            this.pageScreen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinScreenX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinScreenY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinScreenWidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinScreenHeight.Properties)).BeginInit();
            this.pageBright.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSameRGB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBrightB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBrightG.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBrightB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBrightB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBrightG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBrightG.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBrightR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBrightR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBrightR.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.pageEffect;
            this.tabControl.Size = new System.Drawing.Size(646, 354);
            this.tabControl.TabIndex = 0;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageEffect,
            this.pageScreen,
            this.pageBright});
            this.tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControl_SelectedPageChanged);
            // 
            // pageEffect
            // 
            this.pageEffect.Controls.Add(this.btnSaveParamToDevice);
            this.pageEffect.Controls.Add(this.btnLoadBdtFile);
            this.pageEffect.Controls.Add(this.effectPanel);
            this.pageEffect.Name = "pageEffect";
            this.pageEffect.Size = new System.Drawing.Size(640, 325);
            this.pageEffect.Text = "显示效果";
            // 
            // btnSaveParamToDevice
            // 
            this.btnSaveParamToDevice.Location = new System.Drawing.Point(513, 219);
            this.btnSaveParamToDevice.Name = "btnSaveParamToDevice";
            this.btnSaveParamToDevice.Size = new System.Drawing.Size(94, 32);
            this.btnSaveParamToDevice.TabIndex = 1;
            this.btnSaveParamToDevice.Text = "固化参数";
            this.btnSaveParamToDevice.Click += new System.EventHandler(this.btnSaveParamToDevice_Click);
            // 
            // btnLoadBdtFile
            // 
            this.btnLoadBdtFile.Location = new System.Drawing.Point(513, 266);
            this.btnLoadBdtFile.Name = "btnLoadBdtFile";
            this.btnLoadBdtFile.Size = new System.Drawing.Size(94, 32);
            this.btnLoadBdtFile.TabIndex = 1;
            this.btnLoadBdtFile.Text = "载入接收卡配置";
            this.btnLoadBdtFile.Click += new System.EventHandler(this.btnLoadBdtFile_Click);
            // 
            // effectPanel
            // 
            this.effectPanel.Location = new System.Drawing.Point(11, 17);
            this.effectPanel.Name = "effectPanel";
            this.effectPanel.Size = new System.Drawing.Size(621, 290);
            this.effectPanel.TabIndex = 0;
            // 
            // pageScreen
            // 
            this.pageScreen.Controls.Add(this.lblOffsetX);
            this.pageScreen.Controls.Add(this.lblOffsetY);
            this.pageScreen.Controls.Add(this.spinScreenX);
            this.pageScreen.Controls.Add(this.spinScreenY);
            this.pageScreen.Controls.Add(this.lblScreenWidth);
            this.pageScreen.Controls.Add(this.lblScreenHeight);
            this.pageScreen.Controls.Add(this.spinScreenWidth);
            this.pageScreen.Controls.Add(this.spinScreenHeight);
            this.pageScreen.Controls.Add(this.btnSaveScreen);
            this.pageScreen.Controls.Add(this.btnBoxLayout);
            this.pageScreen.Name = "pageScreen";
            this.pageScreen.Size = new System.Drawing.Size(640, 325);
            this.pageScreen.Text = "大屏连接";
            // 
            // lblOffsetX
            // 
            this.lblOffsetX.Location = new System.Drawing.Point(38, 30);
            this.lblOffsetX.Name = "lblOffsetX";
            this.lblOffsetX.Size = new System.Drawing.Size(84, 14);
            this.lblOffsetX.TabIndex = 13;
            this.lblOffsetX.Text = "大屏水平偏移：";
            // 
            // lblOffsetY
            // 
            this.lblOffsetY.Location = new System.Drawing.Point(38, 64);
            this.lblOffsetY.Name = "lblOffsetY";
            this.lblOffsetY.Size = new System.Drawing.Size(84, 14);
            this.lblOffsetY.TabIndex = 12;
            this.lblOffsetY.Text = "大屏垂直偏移：";
            // 
            // spinScreenX
            // 
            this.spinScreenX.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinScreenX.Location = new System.Drawing.Point(128, 27);
            this.spinScreenX.Name = "spinScreenX";
            this.spinScreenX.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinScreenX.Properties.IsFloatValue = false;
            this.spinScreenX.Properties.Mask.EditMask = "d";
            this.spinScreenX.Properties.MaxValue = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.spinScreenX.Size = new System.Drawing.Size(84, 20);
            this.spinScreenX.TabIndex = 11;
            // 
            // spinScreenY
            // 
            this.spinScreenY.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinScreenY.Location = new System.Drawing.Point(128, 61);
            this.spinScreenY.Name = "spinScreenY";
            this.spinScreenY.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinScreenY.Properties.IsFloatValue = false;
            this.spinScreenY.Properties.Mask.EditMask = "d";
            this.spinScreenY.Properties.MaxValue = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.spinScreenY.Size = new System.Drawing.Size(84, 20);
            this.spinScreenY.TabIndex = 14;
            // 
            // lblScreenWidth
            // 
            this.lblScreenWidth.Location = new System.Drawing.Point(272, 30);
            this.lblScreenWidth.Name = "lblScreenWidth";
            this.lblScreenWidth.Size = new System.Drawing.Size(84, 14);
            this.lblScreenWidth.TabIndex = 9;
            this.lblScreenWidth.Text = "大屏水平点数：";
            // 
            // lblScreenHeight
            // 
            this.lblScreenHeight.Location = new System.Drawing.Point(272, 64);
            this.lblScreenHeight.Name = "lblScreenHeight";
            this.lblScreenHeight.Size = new System.Drawing.Size(84, 14);
            this.lblScreenHeight.TabIndex = 8;
            this.lblScreenHeight.Text = "大屏垂直点数：";
            // 
            // spinScreenWidth
            // 
            this.spinScreenWidth.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinScreenWidth.Location = new System.Drawing.Point(362, 27);
            this.spinScreenWidth.Name = "spinScreenWidth";
            this.spinScreenWidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinScreenWidth.Properties.IsFloatValue = false;
            this.spinScreenWidth.Properties.Mask.EditMask = "d";
            this.spinScreenWidth.Properties.MaxValue = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.spinScreenWidth.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinScreenWidth.Size = new System.Drawing.Size(84, 20);
            this.spinScreenWidth.TabIndex = 7;
            // 
            // spinScreenHeight
            // 
            this.spinScreenHeight.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinScreenHeight.Location = new System.Drawing.Point(362, 61);
            this.spinScreenHeight.Name = "spinScreenHeight";
            this.spinScreenHeight.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinScreenHeight.Properties.IsFloatValue = false;
            this.spinScreenHeight.Properties.Mask.EditMask = "d";
            this.spinScreenHeight.Properties.MaxValue = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.spinScreenHeight.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinScreenHeight.Size = new System.Drawing.Size(84, 20);
            this.spinScreenHeight.TabIndex = 10;
            // 
            // btnSaveScreen
            // 
            this.btnSaveScreen.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnSaveScreen.Appearance.Options.UseFont = true;
            this.btnSaveScreen.Location = new System.Drawing.Point(188, 111);
            this.btnSaveScreen.Name = "btnSaveScreen";
            this.btnSaveScreen.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnSaveScreen.Size = new System.Drawing.Size(124, 54);
            this.btnSaveScreen.TabIndex = 0;
            this.btnSaveScreen.Text = "固化";
            this.btnSaveScreen.Click += new System.EventHandler(this.btnSaveScreen_Click);
            // 
            // btnBoxLayout
            // 
            this.btnBoxLayout.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnBoxLayout.Appearance.Options.UseFont = true;
            this.btnBoxLayout.Location = new System.Drawing.Point(38, 111);
            this.btnBoxLayout.Name = "btnBoxLayout";
            this.btnBoxLayout.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnBoxLayout.Size = new System.Drawing.Size(124, 54);
            this.btnBoxLayout.TabIndex = 0;
            this.btnBoxLayout.Text = "智能串线";
            this.btnBoxLayout.Click += new System.EventHandler(this.btnBoxLayout_Click);
            // 
            // pageBright
            // 
            this.pageBright.Controls.Add(this.chkSameRGB);
            this.pageBright.Controls.Add(this.simpleButton1);
            this.pageBright.Controls.Add(this.spinBrightB);
            this.pageBright.Controls.Add(this.spinBrightG);
            this.pageBright.Controls.Add(this.lblBrightB);
            this.pageBright.Controls.Add(this.sliderBrightB);
            this.pageBright.Controls.Add(this.lblBrightG);
            this.pageBright.Controls.Add(this.sliderBrightG);
            this.pageBright.Controls.Add(this.spinBrightR);
            this.pageBright.Controls.Add(this.lblBrightR);
            this.pageBright.Controls.Add(this.sliderBrightR);
            this.pageBright.Name = "pageBright";
            this.pageBright.Size = new System.Drawing.Size(640, 325);
            this.pageBright.Text = "亮度调节";
            // 
            // chkSameRGB
            // 
            this.chkSameRGB.Location = new System.Drawing.Point(71, 185);
            this.chkSameRGB.Name = "chkSameRGB";
            this.chkSameRGB.Properties.AllowFocused = false;
            this.chkSameRGB.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.chkSameRGB.Properties.Appearance.Options.UseFont = true;
            this.chkSameRGB.Properties.Caption = "统一调整";
            this.chkSameRGB.Size = new System.Drawing.Size(98, 23);
            this.chkSameRGB.TabIndex = 50;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.simpleButton1.Appearance.Options.UseFont = true;
            this.simpleButton1.Location = new System.Drawing.Point(497, 27);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.simpleButton1.Size = new System.Drawing.Size(124, 54);
            this.simpleButton1.TabIndex = 49;
            this.simpleButton1.Text = "固化";
            this.simpleButton1.Click += new System.EventHandler(this.btnSaveBright_Click);
            // 
            // spinBrightB
            // 
            this.spinBrightB.EditValue = new decimal(new int[] {
            512,
            0,
            0,
            0});
            this.spinBrightB.Location = new System.Drawing.Point(71, 131);
            this.spinBrightB.Name = "spinBrightB";
            this.spinBrightB.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.spinBrightB.Properties.Appearance.Options.UseFont = true;
            this.spinBrightB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinBrightB.Properties.Mask.EditMask = "d";
            this.spinBrightB.Properties.MaxValue = new decimal(new int[] {
            512,
            0,
            0,
            0});
            this.spinBrightB.Size = new System.Drawing.Size(78, 26);
            this.spinBrightB.TabIndex = 47;
            this.spinBrightB.EditValueChanged += new System.EventHandler(this.spinBrightB_EditValueChanged);
            // 
            // spinBrightG
            // 
            this.spinBrightG.EditValue = new decimal(new int[] {
            512,
            0,
            0,
            0});
            this.spinBrightG.Location = new System.Drawing.Point(71, 78);
            this.spinBrightG.Name = "spinBrightG";
            this.spinBrightG.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.spinBrightG.Properties.Appearance.Options.UseFont = true;
            this.spinBrightG.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinBrightG.Properties.Mask.EditMask = "d";
            this.spinBrightG.Properties.MaxValue = new decimal(new int[] {
            512,
            0,
            0,
            0});
            this.spinBrightG.Size = new System.Drawing.Size(78, 26);
            this.spinBrightG.TabIndex = 48;
            this.spinBrightG.EditValueChanged += new System.EventHandler(this.spinBrightG_EditValueChanged);
            // 
            // lblBrightB
            // 
            this.lblBrightB.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblBrightB.Location = new System.Drawing.Point(43, 134);
            this.lblBrightB.Name = "lblBrightB";
            this.lblBrightB.Size = new System.Drawing.Size(32, 19);
            this.lblBrightB.TabIndex = 45;
            this.lblBrightB.Text = "蓝：";
            // 
            // sliderBrightB
            // 
            this.sliderBrightB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sliderBrightB.EditValue = 512;
            this.sliderBrightB.Location = new System.Drawing.Point(169, 134);
            this.sliderBrightB.Name = "sliderBrightB";
            this.sliderBrightB.Properties.AllowFocused = false;
            this.sliderBrightB.Properties.AllowMouseWheel = false;
            this.sliderBrightB.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.sliderBrightB.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sliderBrightB.Properties.Maximum = 512;
            this.sliderBrightB.Properties.ShowValueToolTip = true;
            this.sliderBrightB.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.sliderBrightB.Size = new System.Drawing.Size(307, 45);
            this.sliderBrightB.TabIndex = 44;
            this.sliderBrightB.TabStop = false;
            this.sliderBrightB.Value = 512;
            this.sliderBrightB.EditValueChanged += new System.EventHandler(this.sliderBrightB_EditValueChanged);
            // 
            // lblBrightG
            // 
            this.lblBrightG.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblBrightG.Location = new System.Drawing.Point(43, 81);
            this.lblBrightG.Name = "lblBrightG";
            this.lblBrightG.Size = new System.Drawing.Size(32, 19);
            this.lblBrightG.TabIndex = 46;
            this.lblBrightG.Text = "绿：";
            // 
            // sliderBrightG
            // 
            this.sliderBrightG.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sliderBrightG.EditValue = 512;
            this.sliderBrightG.Location = new System.Drawing.Point(169, 81);
            this.sliderBrightG.Name = "sliderBrightG";
            this.sliderBrightG.Properties.AllowFocused = false;
            this.sliderBrightG.Properties.AllowMouseWheel = false;
            this.sliderBrightG.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.sliderBrightG.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sliderBrightG.Properties.Maximum = 512;
            this.sliderBrightG.Properties.ShowValueToolTip = true;
            this.sliderBrightG.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.sliderBrightG.Size = new System.Drawing.Size(307, 45);
            this.sliderBrightG.TabIndex = 43;
            this.sliderBrightG.TabStop = false;
            this.sliderBrightG.Value = 512;
            this.sliderBrightG.EditValueChanged += new System.EventHandler(this.sliderBrightG_EditValueChanged);
            // 
            // spinBrightR
            // 
            this.spinBrightR.EditValue = new decimal(new int[] {
            512,
            0,
            0,
            0});
            this.spinBrightR.Location = new System.Drawing.Point(71, 24);
            this.spinBrightR.Name = "spinBrightR";
            this.spinBrightR.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.spinBrightR.Properties.Appearance.Options.UseFont = true;
            this.spinBrightR.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinBrightR.Properties.Mask.EditMask = "d";
            this.spinBrightR.Properties.MaxValue = new decimal(new int[] {
            512,
            0,
            0,
            0});
            this.spinBrightR.Size = new System.Drawing.Size(78, 26);
            this.spinBrightR.TabIndex = 42;
            this.spinBrightR.EditValueChanged += new System.EventHandler(this.spinBrightR_EditValueChanged);
            // 
            // lblBrightR
            // 
            this.lblBrightR.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblBrightR.Location = new System.Drawing.Point(43, 27);
            this.lblBrightR.Name = "lblBrightR";
            this.lblBrightR.Size = new System.Drawing.Size(22, 19);
            this.lblBrightR.TabIndex = 41;
            this.lblBrightR.Text = "红:";
            // 
            // sliderBrightR
            // 
            this.sliderBrightR.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sliderBrightR.EditValue = 512;
            this.sliderBrightR.Location = new System.Drawing.Point(169, 27);
            this.sliderBrightR.Name = "sliderBrightR";
            this.sliderBrightR.Properties.AllowFocused = false;
            this.sliderBrightR.Properties.AllowMouseWheel = false;
            this.sliderBrightR.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.sliderBrightR.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sliderBrightR.Properties.Maximum = 512;
            this.sliderBrightR.Properties.ShowValueToolTip = true;
            this.sliderBrightR.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.sliderBrightR.Size = new System.Drawing.Size(307, 45);
            this.sliderBrightR.TabIndex = 40;
            this.sliderBrightR.TabStop = false;
            this.sliderBrightR.Value = 512;
            this.sliderBrightR.EditValueChanged += new System.EventHandler(this.sliderBrightR_EditValueChanged);
            // 
            // LedSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(646, 354);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LedSettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "专家设置";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.pageEffect.ResumeLayout(false);
            this.pageScreen.ResumeLayout(false);
            this.pageScreen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinScreenX.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinScreenY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinScreenWidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinScreenHeight.Properties)).EndInit();
            this.pageBright.ResumeLayout(false);
            this.pageBright.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSameRGB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBrightB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBrightG.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBrightB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBrightB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBrightG.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBrightG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBrightR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBrightR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBrightR)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage pageEffect;
        private EffectPanel effectPanel;
        private DevExpress.XtraEditors.SimpleButton btnLoadBdtFile;
        private DevExpress.XtraEditors.SimpleButton btnSaveParamToDevice;
        private DevExpress.XtraTab.XtraTabPage pageScreen;
        private DevExpress.XtraEditors.SimpleButton btnBoxLayout;
        private DevExpress.XtraEditors.LabelControl lblScreenWidth;
        private DevExpress.XtraEditors.LabelControl lblScreenHeight;
        private DevExpress.XtraEditors.SpinEdit spinScreenWidth;
        private DevExpress.XtraEditors.SpinEdit spinScreenHeight;
        private DevExpress.XtraEditors.SimpleButton btnSaveScreen;
        private DevExpress.XtraEditors.LabelControl lblOffsetX;
        private DevExpress.XtraEditors.LabelControl lblOffsetY;
        private DevExpress.XtraEditors.SpinEdit spinScreenX;
        private DevExpress.XtraEditors.SpinEdit spinScreenY;
        private DevExpress.XtraTab.XtraTabPage pageBright;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SpinEdit spinBrightB;
        private DevExpress.XtraEditors.SpinEdit spinBrightG;
        private DevExpress.XtraEditors.LabelControl lblBrightB;
        private DevExpress.XtraEditors.TrackBarControl sliderBrightB;
        private DevExpress.XtraEditors.LabelControl lblBrightG;
        private DevExpress.XtraEditors.TrackBarControl sliderBrightG;
        private DevExpress.XtraEditors.SpinEdit spinBrightR;
        private DevExpress.XtraEditors.LabelControl lblBrightR;
        private DevExpress.XtraEditors.TrackBarControl sliderBrightR;
        private DevExpress.XtraEditors.CheckEdit chkSameRGB;
    }
}
