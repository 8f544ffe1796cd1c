using DevExpress.Utils;
using System.ComponentModel;
using System.Windows.Forms;

namespace LorleDex
{
    partial class AudioSettingForm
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.spinVoice = new DevExpress.XtraEditors.SpinEdit();
            this.lblVoice = new DevExpress.XtraEditors.LabelControl();
            this.sliderVoice = new DevExpress.XtraEditors.TrackBarControl();
            this.cbMute = new DevExpress.XtraEditors.CheckButton();
            ((System.ComponentModel.ISupportInitialize)(this.spinVoice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderVoice)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderVoice.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // spinVoice
            // 
            this.spinVoice.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinVoice.Location = new System.Drawing.Point(105, 27);
            this.spinVoice.Name = "spinVoice";
            this.spinVoice.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.spinVoice.Properties.Appearance.Options.UseFont = true;
            this.spinVoice.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinVoice.Properties.Mask.EditMask = "n0";
            this.spinVoice.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinVoice.Size = new System.Drawing.Size(71, 26);
            this.spinVoice.TabIndex = 48;
            this.spinVoice.EditValueChanged += new System.EventHandler(this.spinVoice_EditValueChanged);
            // 
            // lblVoice
            // 
            this.lblVoice.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.lblVoice.Location = new System.Drawing.Point(27, 30);
            this.lblVoice.Name = "lblVoice";
            this.lblVoice.Size = new System.Drawing.Size(80, 19);
            this.lblVoice.TabIndex = 47;
            this.lblVoice.Text = "音量大小：";
            // 
            // sliderVoice
            // 
            this.sliderVoice.Cursor = System.Windows.Forms.Cursors.Hand;
            this.sliderVoice.EditValue = null;
            this.sliderVoice.Location = new System.Drawing.Point(22, 70);
            this.sliderVoice.Name = "sliderVoice";
            this.sliderVoice.Properties.AllowFocused = false;
            this.sliderVoice.Properties.AllowMouseWheel = false;
            this.sliderVoice.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.sliderVoice.Properties.LabelAppearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.sliderVoice.Properties.Maximum = 100;
            this.sliderVoice.Properties.ShowValueToolTip = true;
            this.sliderVoice.Properties.TickStyle = TickStyle.None;
            this.sliderVoice.Size = new System.Drawing.Size(233, 45);
            this.sliderVoice.TabIndex = 46;
            this.sliderVoice.TabStop = false;
            this.sliderVoice.EditValueChanged += new System.EventHandler(this.sliderVoice_EditValueChanged);
            // 
            // cbMute
            // 
            this.cbMute.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.cbMute.Appearance.Options.UseFont = true;
            this.cbMute.Location = new System.Drawing.Point(195, 27);
            this.cbMute.Name = "cbMute";
            this.cbMute.Size = new System.Drawing.Size(60, 26);
            this.cbMute.TabIndex = 49;
            this.cbMute.Text = "静音";
            this.cbMute.CheckedChanged += new System.EventHandler(this.cbMute_CheckedChanged);
            // 
            // AudioSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(270, 116);
            this.Controls.Add(this.cbMute);
            this.Controls.Add(this.spinVoice);
            this.Controls.Add(this.lblVoice);
            this.Controls.Add(this.sliderVoice);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AudioSettingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "声音设置";
            ((System.ComponentModel.ISupportInitialize)(this.spinVoice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderVoice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sliderVoice)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SpinEdit spinVoice;
        private DevExpress.XtraEditors.LabelControl lblVoice;
        private DevExpress.XtraEditors.TrackBarControl sliderVoice;
        private DevExpress.XtraEditors.CheckButton cbMute;
        private IProcessorController controller;
        private bool isUpdatingControl;
        private byte lastVoice = 0;
        private byte voice = 0;
        private Timer voiceTimer;
        private const int CHANGE_INTERVAL = 50;
    }
}
