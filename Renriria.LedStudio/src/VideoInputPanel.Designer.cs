namespace Renriria.LedStudio
{
    partial class VideoInputPanel
    {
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.divider1 = new System.Windows.Forms.Panel();
            this.labelVideoDevice = new System.Windows.Forms.Label();
            this.commonPanel = new Renriria.LedStudio.CommonPropertyPanel();
            this.cboVideoDevice = new System.Windows.Forms.ComboBox();
            this.labelAudioDevice = new System.Windows.Forms.Label();
            this.cboAudioDevice = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // divider1
            // 
            this.divider1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.divider1.Location = new System.Drawing.Point(14, 95);
            this.divider1.Name = "divider1";
            this.divider1.Size = new System.Drawing.Size(400, 1);
            this.divider1.TabIndex = 1;
            // 
            // labelVideoDevice
            // 
            this.labelVideoDevice.AutoSize = true;
            this.labelVideoDevice.Location = new System.Drawing.Point(26, 111);
            this.labelVideoDevice.Name = "labelVideoDevice";
            this.labelVideoDevice.Size = new System.Drawing.Size(89, 12);
            this.labelVideoDevice.TabIndex = 2;
            this.labelVideoDevice.Text = "视频输入设备：";
            // 
            // commonPanel
            // 
            this.commonPanel.Location = new System.Drawing.Point(3, 3);
            this.commonPanel.Name = "commonPanel";
            this.commonPanel.Size = new System.Drawing.Size(428, 94);
            this.commonPanel.TabIndex = 0;
            // 
            // cboVideoDevice
            // 
            this.cboVideoDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboVideoDevice.FormattingEnabled = true;
            this.cboVideoDevice.Location = new System.Drawing.Point(121, 107);
            this.cboVideoDevice.Name = "cboVideoDevice";
            this.cboVideoDevice.Size = new System.Drawing.Size(268, 20);
            this.cboVideoDevice.TabIndex = 3;
            this.cboVideoDevice.SelectedIndexChanged += new System.EventHandler(this.cboVideoDevice_SelectedIndexChanged);
            // 
            // labelAudioDevice
            // 
            this.labelAudioDevice.AutoSize = true;
            this.labelAudioDevice.Location = new System.Drawing.Point(26, 143);
            this.labelAudioDevice.Name = "labelAudioDevice";
            this.labelAudioDevice.Size = new System.Drawing.Size(89, 12);
            this.labelAudioDevice.TabIndex = 2;
            this.labelAudioDevice.Text = "音频输入设备：";
            // 
            // cboAudioDevice
            // 
            this.cboAudioDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAudioDevice.FormattingEnabled = true;
            this.cboAudioDevice.Location = new System.Drawing.Point(121, 139);
            this.cboAudioDevice.Name = "cboAudioDevice";
            this.cboAudioDevice.Size = new System.Drawing.Size(268, 20);
            this.cboAudioDevice.TabIndex = 3;
            this.cboAudioDevice.SelectedIndexChanged += new System.EventHandler(this.cboAudioDevice_SelectedIndexChanged);
            // 
            // VideoInputPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboAudioDevice);
            this.Controls.Add(this.cboVideoDevice);
            this.Controls.Add(this.labelAudioDevice);
            this.Controls.Add(this.labelVideoDevice);
            this.Controls.Add(this.divider1);
            this.Controls.Add(this.commonPanel);
            this.Name = "VideoInputPanel";
            this.Size = new System.Drawing.Size(428, 423);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CommonPropertyPanel commonPanel;
        private System.Windows.Forms.Panel divider1;
        private System.Windows.Forms.Label labelVideoDevice;
        private System.Windows.Forms.ComboBox cboVideoDevice;
        private System.Windows.Forms.Label labelAudioDevice;
        private System.Windows.Forms.ComboBox cboAudioDevice;
    }
}
