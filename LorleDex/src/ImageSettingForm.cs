/*
 * Edits a processor's screen brightness (red, green and blue separately), contrast and sharpness
 * through an IProcessorController, with each value on its own tab as a spin editor paired with a
 * slider. Moving a slider copies its value into the spin editor. A spin change copies the value
 * back into the slider and, unless the form is filling itself, stores the new value and starts
 * that setting's timer. Every CHANGE_INTERVAL ms each running timer sends the current value to the
 * controller only if it differs from the last one sent, and stops on the first tick that finds
 * nothing new. The controller is read only once, at construction.
 */
namespace LorleDex
{
    #region using

    using DevExpress.XtraEditors;
    using System;
    using System.Windows.Forms;

    #endregion

    /// <summary>
    /// 屏幕图像设置窗体
    /// </summary>
    public class ImageSettingForm : XtraForm
    {
        #region Constraints

        /// <summary>
        /// 滑块控件值改变的间隔时间，防止滑动滑块过程中连续发送多个命令
        /// </summary>
        private const int CHANGE_INTERVAL = 50;

        #endregion

        #region Fields

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The designer caps the three brightness channels and contrast at 255 and sharpness at 16,
        /// on both the spin editors and the sliders, so the upper end of each value fits the byte
        /// casts in SetBright, SetContrast and SetSharpness.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage pageBrightness;
        private DevExpress.XtraEditors.SpinEdit spinBrightR;
        private DevExpress.XtraEditors.LabelControl lblBrightR;
        private DevExpress.XtraEditors.TrackBarControl sliderBrightR;
        private DevExpress.XtraEditors.SpinEdit spinBrightB;
        private DevExpress.XtraEditors.SpinEdit spinBrightG;
        private DevExpress.XtraEditors.LabelControl lblBrightB;
        private DevExpress.XtraEditors.TrackBarControl sliderBrightB;
        private DevExpress.XtraEditors.LabelControl lblBrightG;
        private DevExpress.XtraEditors.TrackBarControl sliderBrightG;
        private DevExpress.XtraTab.XtraTabPage pageContrast;
        private DevExpress.XtraTab.XtraTabPage pageSharpness;
        private DevExpress.XtraEditors.SpinEdit spinSharpness;
        private DevExpress.XtraEditors.LabelControl lblSharpness;
        private DevExpress.XtraEditors.TrackBarControl sliderSharpness;
        private DevExpress.XtraEditors.SpinEdit spinContrast;
        private DevExpress.XtraEditors.LabelControl lblContrast;
        private DevExpress.XtraEditors.TrackBarControl sliderContrast;

        /// <summary>
        /// 控制器对象
        /// </summary>
        private IProcessorController controller;

        /// <summary>
        /// 是否正在更新滑块控件的值，在这个的时候，要避免滑块控件的值改变事件反向发送命令
        /// </summary>
        private bool isUpdatingControl;

        /// <summary>
        /// 历史亮度
        /// </summary>
        private Brightness lastBright;

        /// <summary>
        /// 当前亮度
        /// </summary>
        private Brightness bright;

        /// <summary>
        /// 亮度改变的延时处理
        /// </summary>
        private Timer brightTimer;

        /// <summary>
        /// 历史对比度
        /// </summary>
        private Contrast lastContrast;

        /// <summary>
        /// 当前对比度
        /// </summary>
        private Contrast contrast;

        /// <summary>
        /// 对比度改变的延时处理
        /// </summary>
        private Timer contrastTimer;

        /// <summary>
        /// 历史锐化
        /// </summary>
        private byte lastSharpness;

        /// <summary>
        /// 当前锐化
        /// </summary>
        private byte sharpness;

        /// <summary>
        /// 锐化改变的延时处理
        /// </summary>
        private Timer sharpnessTimer;

        #endregion

        #region Methods

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            tabControl = new DevExpress.XtraTab.XtraTabControl();
            pageBrightness = new DevExpress.XtraTab.XtraTabPage();
            spinBrightB = new DevExpress.XtraEditors.SpinEdit();
            spinBrightG = new DevExpress.XtraEditors.SpinEdit();
            lblBrightB = new DevExpress.XtraEditors.LabelControl();
            sliderBrightB = new DevExpress.XtraEditors.TrackBarControl();
            lblBrightG = new DevExpress.XtraEditors.LabelControl();
            sliderBrightG = new DevExpress.XtraEditors.TrackBarControl();
            spinBrightR = new DevExpress.XtraEditors.SpinEdit();
            lblBrightR = new DevExpress.XtraEditors.LabelControl();
            sliderBrightR = new DevExpress.XtraEditors.TrackBarControl();
            pageContrast = new DevExpress.XtraTab.XtraTabPage();
            spinContrast = new DevExpress.XtraEditors.SpinEdit();
            lblContrast = new DevExpress.XtraEditors.LabelControl();
            sliderContrast = new DevExpress.XtraEditors.TrackBarControl();
            pageSharpness = new DevExpress.XtraTab.XtraTabPage();
            spinSharpness = new DevExpress.XtraEditors.SpinEdit();
            lblSharpness = new DevExpress.XtraEditors.LabelControl();
            sliderSharpness = new DevExpress.XtraEditors.TrackBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.pageBrightness.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinBrightB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBrightG.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBrightB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBrightB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBrightG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBrightG.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBrightR.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBrightR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBrightR.Properties)).BeginInit();
            this.pageContrast.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinContrast.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderContrast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderContrast.Properties)).BeginInit();
            this.pageSharpness.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinSharpness.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderSharpness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderSharpness.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.pageBrightness;
            this.tabControl.Size = new System.Drawing.Size(521, 240);
            this.tabControl.TabIndex = 0;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageBrightness,
            this.pageContrast,
            this.pageSharpness});
            // 
            // pageBrightness
            // 
            this.pageBrightness.Controls.Add(this.spinBrightB);
            this.pageBrightness.Controls.Add(this.spinBrightG);
            this.pageBrightness.Controls.Add(this.lblBrightB);
            this.pageBrightness.Controls.Add(this.sliderBrightB);
            this.pageBrightness.Controls.Add(this.lblBrightG);
            this.pageBrightness.Controls.Add(this.sliderBrightG);
            this.pageBrightness.Controls.Add(this.spinBrightR);
            this.pageBrightness.Controls.Add(this.lblBrightR);
            this.pageBrightness.Controls.Add(this.sliderBrightR);
            this.pageBrightness.Name = "pageBrightness";
            this.pageBrightness.Size = new System.Drawing.Size(515, 211);
            this.pageBrightness.Text = "亮度";
            // 
            // spinBrightB
            // 
            this.spinBrightB.EditValue = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.spinBrightB.Location = new System.Drawing.Point(75, 138);
            this.spinBrightB.Name = "spinBrightB";
            this.spinBrightB.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.spinBrightB.Properties.Appearance.Options.UseFont = true;
            this.spinBrightB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinBrightB.Properties.Mask.EditMask = "d";
            this.spinBrightB.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.spinBrightB.Size = new System.Drawing.Size(78, 26);
            this.spinBrightB.TabIndex = 39;
            this.spinBrightB.EditValueChanged += new System.EventHandler(this.spinBrightB_EditValueChanged);
            // 
            // spinBrightG
            // 
            this.spinBrightG.EditValue = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.spinBrightG.Location = new System.Drawing.Point(75, 85);
            this.spinBrightG.Name = "spinBrightG";
            this.spinBrightG.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.spinBrightG.Properties.Appearance.Options.UseFont = true;
            this.spinBrightG.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinBrightG.Properties.Mask.EditMask = "d";
            this.spinBrightG.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.spinBrightG.Size = new System.Drawing.Size(78, 26);
            this.spinBrightG.TabIndex = 39;
            this.spinBrightG.EditValueChanged += new System.EventHandler(this.spinBrightG_EditValueChanged);
            // 
            // lblBrightB
            // 
            this.lblBrightB.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblBrightB.Location = new System.Drawing.Point(47, 141);
            this.lblBrightB.Name = "lblBrightB";
            this.lblBrightB.Size = new System.Drawing.Size(32, 19);
            this.lblBrightB.TabIndex = 38;
            this.lblBrightB.Text = "蓝：";
            // 
            // sliderBrightB
            // 
            this.sliderBrightB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sliderBrightB.EditValue = 128;
            this.sliderBrightB.Location = new System.Drawing.Point(173, 141);
            this.sliderBrightB.Name = "sliderBrightB";
            this.sliderBrightB.Properties.AllowFocused = false;
            this.sliderBrightB.Properties.AllowMouseWheel = false;
            this.sliderBrightB.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.sliderBrightB.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sliderBrightB.Properties.Maximum = 255;
            this.sliderBrightB.Properties.ShowValueToolTip = true;
            this.sliderBrightB.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.sliderBrightB.Size = new System.Drawing.Size(307, 45);
            this.sliderBrightB.TabIndex = 37;
            this.sliderBrightB.TabStop = false;
            this.sliderBrightB.Value = 128;
            this.sliderBrightB.EditValueChanged += new System.EventHandler(this.sliderBrightB_EditValueChanged);
            // 
            // lblBrightG
            // 
            this.lblBrightG.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblBrightG.Location = new System.Drawing.Point(47, 88);
            this.lblBrightG.Name = "lblBrightG";
            this.lblBrightG.Size = new System.Drawing.Size(32, 19);
            this.lblBrightG.TabIndex = 38;
            this.lblBrightG.Text = "绿：";
            // 
            // sliderBrightG
            // 
            this.sliderBrightG.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sliderBrightG.EditValue = 128;
            this.sliderBrightG.Location = new System.Drawing.Point(173, 88);
            this.sliderBrightG.Name = "sliderBrightG";
            this.sliderBrightG.Properties.AllowFocused = false;
            this.sliderBrightG.Properties.AllowMouseWheel = false;
            this.sliderBrightG.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.sliderBrightG.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sliderBrightG.Properties.Maximum = 255;
            this.sliderBrightG.Properties.ShowValueToolTip = true;
            this.sliderBrightG.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.sliderBrightG.Size = new System.Drawing.Size(307, 45);
            this.sliderBrightG.TabIndex = 37;
            this.sliderBrightG.TabStop = false;
            this.sliderBrightG.Value = 128;
            this.sliderBrightG.EditValueChanged += new System.EventHandler(this.sliderBrightG_EditValueChanged);
            // 
            // spinBrightR
            // 
            this.spinBrightR.EditValue = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.spinBrightR.Location = new System.Drawing.Point(75, 31);
            this.spinBrightR.Name = "spinBrightR";
            this.spinBrightR.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.spinBrightR.Properties.Appearance.Options.UseFont = true;
            this.spinBrightR.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinBrightR.Properties.Mask.EditMask = "d";
            this.spinBrightR.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.spinBrightR.Size = new System.Drawing.Size(78, 26);
            this.spinBrightR.TabIndex = 36;
            this.spinBrightR.EditValueChanged += new System.EventHandler(this.spinBrightR_EditValueChanged);
            // 
            // lblBrightR
            // 
            this.lblBrightR.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblBrightR.Location = new System.Drawing.Point(47, 34);
            this.lblBrightR.Name = "lblBrightR";
            this.lblBrightR.Size = new System.Drawing.Size(22, 19);
            this.lblBrightR.TabIndex = 35;
            this.lblBrightR.Text = "红:";
            // 
            // sliderBrightR
            // 
            this.sliderBrightR.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sliderBrightR.EditValue = 128;
            this.sliderBrightR.Location = new System.Drawing.Point(173, 34);
            this.sliderBrightR.Name = "sliderBrightR";
            this.sliderBrightR.Properties.AllowFocused = false;
            this.sliderBrightR.Properties.AllowMouseWheel = false;
            this.sliderBrightR.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.sliderBrightR.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sliderBrightR.Properties.Maximum = 255;
            this.sliderBrightR.Properties.ShowValueToolTip = true;
            this.sliderBrightR.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.sliderBrightR.Size = new System.Drawing.Size(307, 45);
            this.sliderBrightR.TabIndex = 1;
            this.sliderBrightR.TabStop = false;
            this.sliderBrightR.Value = 128;
            this.sliderBrightR.EditValueChanged += new System.EventHandler(this.sliderBrightR_EditValueChanged);
            // 
            // pageContrast
            // 
            this.pageContrast.Controls.Add(this.spinContrast);
            this.pageContrast.Controls.Add(this.lblContrast);
            this.pageContrast.Controls.Add(this.sliderContrast);
            this.pageContrast.Name = "pageContrast";
            this.pageContrast.Size = new System.Drawing.Size(515, 211);
            this.pageContrast.Text = "对比度";
            // 
            // spinContrast
            // 
            this.spinContrast.EditValue = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.spinContrast.Location = new System.Drawing.Point(75, 85);
            this.spinContrast.Name = "spinContrast";
            this.spinContrast.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.spinContrast.Properties.Appearance.Options.UseFont = true;
            this.spinContrast.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinContrast.Properties.Mask.EditMask = "d";
            this.spinContrast.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.spinContrast.Size = new System.Drawing.Size(78, 26);
            this.spinContrast.TabIndex = 48;
            this.spinContrast.EditValueChanged += new System.EventHandler(this.spinContrast_EditValueChanged);
            // 
            // lblContrast
            // 
            this.lblContrast.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblContrast.Location = new System.Drawing.Point(31, 88);
            this.lblContrast.Name = "lblContrast";
            this.lblContrast.Size = new System.Drawing.Size(48, 19);
            this.lblContrast.TabIndex = 46;
            this.lblContrast.Text = "级别：";
            // 
            // sliderContrast
            // 
            this.sliderContrast.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sliderContrast.EditValue = 128;
            this.sliderContrast.Location = new System.Drawing.Point(173, 88);
            this.sliderContrast.Name = "sliderContrast";
            this.sliderContrast.Properties.AllowFocused = false;
            this.sliderContrast.Properties.AllowMouseWheel = false;
            this.sliderContrast.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.sliderContrast.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sliderContrast.Properties.Maximum = 255;
            this.sliderContrast.Properties.ShowValueToolTip = true;
            this.sliderContrast.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.sliderContrast.Size = new System.Drawing.Size(307, 45);
            this.sliderContrast.TabIndex = 43;
            this.sliderContrast.TabStop = false;
            this.sliderContrast.Value = 128;
            this.sliderContrast.EditValueChanged += new System.EventHandler(this.sliderContrast_EditValueChanged);
            // 
            // pageSharpness
            // 
            this.pageSharpness.Controls.Add(this.spinSharpness);
            this.pageSharpness.Controls.Add(this.lblSharpness);
            this.pageSharpness.Controls.Add(this.sliderSharpness);
            this.pageSharpness.Name = "pageSharpness";
            this.pageSharpness.Size = new System.Drawing.Size(515, 211);
            this.pageSharpness.Text = "锐化";
            // 
            // spinSharpness
            // 
            this.spinSharpness.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinSharpness.Location = new System.Drawing.Point(75, 85);
            this.spinSharpness.Name = "spinSharpness";
            this.spinSharpness.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.spinSharpness.Properties.Appearance.Options.UseFont = true;
            this.spinSharpness.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinSharpness.Properties.Mask.EditMask = "d";
            this.spinSharpness.Properties.MaxValue = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.spinSharpness.Size = new System.Drawing.Size(78, 26);
            this.spinSharpness.TabIndex = 45;
            this.spinSharpness.EditValueChanged += new System.EventHandler(this.spinSharpness_EditValueChanged);
            // 
            // lblSharpness
            // 
            this.lblSharpness.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblSharpness.Location = new System.Drawing.Point(31, 88);
            this.lblSharpness.Name = "lblSharpness";
            this.lblSharpness.Size = new System.Drawing.Size(48, 19);
            this.lblSharpness.TabIndex = 44;
            this.lblSharpness.Text = "级别：";
            // 
            // sliderSharpness
            // 
            this.sliderSharpness.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sliderSharpness.EditValue = null;
            this.sliderSharpness.Location = new System.Drawing.Point(173, 88);
            this.sliderSharpness.Name = "sliderSharpness";
            this.sliderSharpness.Properties.AllowFocused = false;
            this.sliderSharpness.Properties.AllowMouseWheel = false;
            this.sliderSharpness.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.sliderSharpness.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sliderSharpness.Properties.Maximum = 16;
            this.sliderSharpness.Properties.ShowValueToolTip = true;
            this.sliderSharpness.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.sliderSharpness.Size = new System.Drawing.Size(307, 45);
            this.sliderSharpness.TabIndex = 43;
            this.sliderSharpness.TabStop = false;
            this.sliderSharpness.EditValueChanged += new System.EventHandler(this.sliderSharpness_EditValueChanged);
            // 
            // ImageSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(521, 240);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImageSettingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "图像设置";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.pageBrightness.ResumeLayout(false);
            this.pageBrightness.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinBrightB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBrightG.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBrightB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBrightB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBrightG.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBrightG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBrightR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBrightR.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderBrightR)).EndInit();
            this.pageContrast.ResumeLayout(false);
            this.pageContrast.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinContrast.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderContrast.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderContrast)).EndInit();
            this.pageSharpness.ResumeLayout(false);
            this.pageSharpness.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinSharpness.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderSharpness.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderSharpness)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// 初始化图像设置窗口
        /// </summary>
        /// <param name="processorController">控制器对象</param>
        public ImageSettingForm(IProcessorController processorController)
        {
            // The controls must exist before InitData writes into them. InitData also runs before
            // the timers are created, which works only because isUpdatingControl stops the spin
            // handlers from reaching the setters that start those timers.
            InitializeComponent();
            this.controller = processorController;
            //初始化数据
            this.InitData();

            //亮度改变的延时处理，避免滑动过程中连续发送大量命令
            this.brightTimer = new Timer();
            // Example: dragging red from 100 to 130 over about 120 ms updates bright on every
            // step, but each tick sends only the value current at that moment, say 115, then 128,
            // then 130. The next tick finds lastBright equal to bright and stops the timer.
            this.brightTimer.Interval = CHANGE_INTERVAL;
            this.brightTimer.Tick += (o, e) =>
            {
                //历史比较，避免无改变的情况下仍发送改变命令
                if (this.lastBright != this.bright)
                {
                    // lastBright is updated even when there is no controller, so a null controller
                    // just drops the value and the timer stops on the following tick.
                    this.lastBright = this.bright;
                    if (this.controller != null)
                    {
                        this.controller.ScreenBrightness = this.bright;
                    }
                }
                else
                {
                    // Stopping only after an unchanged tick means each run of changes ends with
                    // one idle interval; the next SetBright call starts the timer again.
                    this.brightTimer.Stop();
                }
            };

            //同亮度
            this.contrastTimer = new Timer();
            this.contrastTimer.Interval = CHANGE_INTERVAL;
            this.contrastTimer.Tick += (o, e) =>
            {
                // Same compare, send or stop rule as brightness; contrast goes out with r, g and b
                // all equal, because SetContrast writes one value into all three.
                if (this.lastContrast != this.contrast)
                {
                    this.lastContrast = this.contrast;
                    if (this.controller != null)
                    {
                        this.controller.ScreenContrast = this.contrast;
                    }
                }
                else
                {
                    this.contrastTimer.Stop();
                }
            };

            //同亮度
            this.sharpnessTimer = new Timer();
            this.sharpnessTimer.Interval = CHANGE_INTERVAL;
            this.sharpnessTimer.Tick += (o, e) =>
            {
                // sharpness is a plain byte, so this is a direct value comparison.
                if (this.lastSharpness != this.sharpness)
                {
                    this.lastSharpness = this.sharpness;
                    if (this.controller != null)
                    {
                        this.controller.Sharpness = this.sharpness;
                    }
                }
                else
                {
                    this.sharpnessTimer.Stop();
                }
            };
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitData()
        {
            // While this flag is true, the spin handlers still copy their values to the sliders
            // but return before calling any setter, so filling the form sends no command and
            // starts no timer.
            this.isUpdatingControl = true;
            //读取各个显示设置
            this.bright = this.controller.ScreenBrightness;
            this.contrast = this.controller.ScreenContrast;
            this.sharpness = this.controller.Sharpness;

            //记录历史记录，避免无改变的情况下仍然发送改变命令
            this.lastBright = this.bright;
            // Seeding the last values with what was just read means a tick sends nothing until the
            // user actually picks a different value.
            this.lastContrast = this.contrast;
            this.lastSharpness = this.sharpness;

            //更新滑块控件的值
            this.spinBrightR.Value = this.bright.r;
            this.spinBrightG.Value = this.bright.g;
            this.spinBrightB.Value = this.bright.b;

            // Only the red component of contrast is shown. SetContrast later writes the single
            // spin value into all three components, so any different g or b read here is replaced
            // on the first edit.
            this.spinContrast.Value = this.contrast.r;

            this.spinSharpness.Value = this.sharpness;
            // Cleared so that later edits, whether typed, spun or dragged, reach the setters and
            // the timers.
            this.isUpdatingControl = false;
        }

        /// <summary>
        /// 设置窗体初始显示页面
        /// </summary>
        /// <param name="page">Brightness, Contrast, Sharpness</param>
        public void SetInitPage(string page)
        {
            // Names are matched exactly and case-sensitively. Any other string, including null,
            // falls to default and leaves the current tab selected, which is brightness as set by
            // the designer.
            switch (page)
            {
                case "Brightness":
                    this.tabControl.SelectedTabPage = this.pageBrightness;
                    break;
                case "Contrast":
                    this.tabControl.SelectedTabPage = this.pageContrast;
                    break;
                case "Sharpness":
                    this.tabControl.SelectedTabPage = this.pageSharpness;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 更改亮度
        /// </summary>
        private void SetBright()
        {
            // All three channels are reread from the spin editors, not only the one that changed,
            // so bright always matches what the form shows.
            this.bright.r = (byte)this.spinBrightR.Value;
            this.bright.g = (byte)this.spinBrightG.Value;
            this.bright.b = (byte)this.spinBrightB.Value;
            // Sending is left to the timer; this method only records the value and makes sure the
            // timer is running.
            this.brightTimer.Start();
        }

        /// <summary>
        /// 更改对比度
        /// </summary>
        private void SetContrast()
        {
            // One spin editor feeds all three components, so contrast is always sent with equal
            // red, green and blue.
            this.contrast.r = (byte)this.spinContrast.Value;
            this.contrast.g = (byte)this.spinContrast.Value;
            this.contrast.b = (byte)this.spinContrast.Value;
            this.contrastTimer.Start();
        }

        /// <summary>
        /// 更改锐化
        /// </summary>
        private void SetSharpness()
        {
            // The spin value is a decimal, and the "d" mask with a maximum of 16 keeps it a whole
            // number that fits in a byte.
            this.sharpness = (byte)this.spinSharpness.Value;
            this.sharpnessTimer.Start();
        }

        /// <summary>
        /// 亮度红值改变
        /// </summary>
        private void spinBrightR_EditValueChanged(object sender, EventArgs e)
        {
            //数值同步给滑块控件
            this.sliderBrightR.Value = (int)this.spinBrightR.Value;
            // The slider is synced before this check, so it follows the spin editor even while
            // InitData is filling the form.
            if (this.isUpdatingControl)
            {
                return;
            }
            // A slider move arrives here as well, because the slider handler sets the spin value
            // and that change raises this event.
            this.SetBright();
        }

        /// <summary>
        /// 亮度绿值改变
        /// </summary>
        private void spinBrightG_EditValueChanged(object sender, EventArgs e)
        {
            //数值同步给滑块控件
            this.sliderBrightG.Value = (int)this.spinBrightG.Value;
            if (this.isUpdatingControl)
            {
                return;
            }
            this.SetBright();
        }

        /// <summary>
        /// 亮度蓝值改变
        /// </summary>
        private void spinBrightB_EditValueChanged(object sender, EventArgs e)
        {
            //数值同步给滑块控件
            this.sliderBrightB.Value = (int)this.spinBrightB.Value;
            if (this.isUpdatingControl)
            {
                return;
            }
            this.SetBright();
        }

        /// <summary>
        /// 对比度值改变
        /// </summary>
        private void spinContrast_EditValueChanged(object sender, EventArgs e)
        {
            //数值同步给滑块控件
            this.sliderContrast.Value = (int)this.spinContrast.Value;
            if (this.isUpdatingControl)
            {
                return;
            }
            this.SetContrast();
        }

        /// <summary>
        /// 锐化值改变
        /// </summary>
        private void spinSharpness_EditValueChanged(object sender, EventArgs e)
        {
            //数值同步给滑块控件
            this.sliderSharpness.Value = (int)this.spinSharpness.Value;
            if (this.isUpdatingControl)
            {
                return;
            }
            this.SetSharpness();
        }

        /// <summary>
        /// 亮度红值滑块改变
        /// </summary>
        private void sliderBrightR_EditValueChanged(object sender, EventArgs e)
        {
            //数值同步给微调框控件
            this.spinBrightR.Value = this.sliderBrightR.Value;
        }

        /// <summary>
        /// 亮度绿值滑块改变
        /// </summary>
        private void sliderBrightG_EditValueChanged(object sender, EventArgs e)
        {
            //数值同步给微调框控件
            this.spinBrightG.Value = this.sliderBrightG.Value;
        }

        /// <summary>
        /// 亮度蓝值滑块改变
        /// </summary>
        private void sliderBrightB_EditValueChanged(object sender, EventArgs e)
        {
            //数值同步给微调框控件
            this.spinBrightB.Value = this.sliderBrightB.Value;
        }

        /// <summary>
        /// 对比度值滑块改变
        /// </summary>
        private void sliderContrast_EditValueChanged(object sender, EventArgs e)
        {
            //数值同步给微调框控件
            this.spinContrast.Value = this.sliderContrast.Value;
        }

        /// <summary>
        /// 锐化值滑块改变
        /// </summary>
        private void sliderSharpness_EditValueChanged(object sender, EventArgs e)
        {
            //数值同步给微调框控件
            this.spinSharpness.Value = this.sliderSharpness.Value;
        }
        #endregion
    }
}
