namespace Renriria.LedStudio
{
    partial class VideoParamPanel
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
            this.lblMode = new System.Windows.Forms.Label();
            this.cboLayout = new System.Windows.Forms.ComboBox();
            this.cboMode = new System.Windows.Forms.ComboBox();
            this.numTime = new System.Windows.Forms.NumericUpDown();
            this.lblTimeUnit = new System.Windows.Forms.Label();
            this.lblVolumeTitle = new System.Windows.Forms.Label();
            this.labelProgressTitle = new System.Windows.Forms.Label();
            this.trackVolume = new System.Windows.Forms.TrackBar();
            this.trackProgress = new System.Windows.Forms.TrackBar();
            this.lblVolume = new System.Windows.Forms.Label();
            this.lblProgress = new System.Windows.Forms.Label();
            this.btnPreview = new System.Windows.Forms.Button();
            this.lblDuration = new System.Windows.Forms.Label();
            this.lblDivider = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackProgress)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMode
            // 
            this.lblMode.AutoSize = true;
            this.lblMode.Location = new System.Drawing.Point(23, 16);
            this.lblMode.Name = "lblMode";
            this.lblMode.Size = new System.Drawing.Size(41, 12);
            this.lblMode.TabIndex = 0;
            this.lblMode.Text = "效果：";
            // 
            // cboLayout
            // 
            this.cboLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLayout.FormattingEnabled = true;
            this.cboLayout.Location = new System.Drawing.Point(70, 13);
            this.cboLayout.Name = "cboLayout";
            this.cboLayout.Size = new System.Drawing.Size(85, 20);
            this.cboLayout.TabIndex = 1;
            this.cboLayout.SelectedIndexChanged += new System.EventHandler(this.cboLayout_SelectedIndexChanged);
            // 
            // cboMode
            // 
            this.cboMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMode.FormattingEnabled = true;
            this.cboMode.Location = new System.Drawing.Point(165, 13);
            this.cboMode.Name = "cboMode";
            this.cboMode.Size = new System.Drawing.Size(85, 20);
            this.cboMode.TabIndex = 2;
            this.cboMode.SelectedIndexChanged += new System.EventHandler(this.cboMode_SelectedIndexChanged);
            // 
            // numTime
            // 
            this.numTime.Location = new System.Drawing.Point(264, 13);
            this.numTime.Maximum = new decimal(new int[] { 86400, 0, 0, 0 });
            this.numTime.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numTime.Name = "numTime";
            this.numTime.Size = new System.Drawing.Size(63, 21);
            this.numTime.TabIndex = 3;
            this.numTime.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numTime.ValueChanged += new System.EventHandler(this.numTime_ValueChanged);
            // 
            // lblTimeUnit
            // 
            this.lblTimeUnit.AutoSize = true;
            this.lblTimeUnit.Location = new System.Drawing.Point(337, 17);
            this.lblTimeUnit.Name = "lblTimeUnit";
            this.lblTimeUnit.Size = new System.Drawing.Size(17, 12);
            this.lblTimeUnit.TabIndex = 0;
            this.lblTimeUnit.Text = "次";
            // 
            // lblVolumeTitle
            // 
            this.lblVolumeTitle.AutoSize = true;
            this.lblVolumeTitle.Location = new System.Drawing.Point(23, 54);
            this.lblVolumeTitle.Name = "lblVolumeTitle";
            this.lblVolumeTitle.Size = new System.Drawing.Size(41, 12);
            this.lblVolumeTitle.TabIndex = 0;
            this.lblVolumeTitle.Text = "音量：";
            // 
            // labelProgressTitle
            // 
            this.labelProgressTitle.AutoSize = true;
            this.labelProgressTitle.Location = new System.Drawing.Point(23, 92);
            this.labelProgressTitle.Name = "labelProgressTitle";
            this.labelProgressTitle.Size = new System.Drawing.Size(41, 12);
            this.labelProgressTitle.TabIndex = 0;
            this.labelProgressTitle.Text = "进度：";
            // 
            // trackVolume
            // 
            this.trackVolume.Location = new System.Drawing.Point(61, 51);
            this.trackVolume.Maximum = 100;
            this.trackVolume.Name = "trackVolume";
            this.trackVolume.Size = new System.Drawing.Size(181, 45);
            this.trackVolume.TabIndex = 4;
            this.trackVolume.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackVolume.Scroll += new System.EventHandler(this.trackVolume_Scroll);
            // 
            // trackProgress
            // 
            this.trackProgress.Location = new System.Drawing.Point(61, 89);
            this.trackProgress.Maximum = 10000;
            this.trackProgress.Name = "trackProgress";
            this.trackProgress.Size = new System.Drawing.Size(181, 45);
            this.trackProgress.TabIndex = 4;
            this.trackProgress.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackProgress.Scroll += new System.EventHandler(this.trackProgress_Scroll);
            // 
            // lblVolume
            // 
            this.lblVolume.AutoSize = true;
            this.lblVolume.Location = new System.Drawing.Point(242, 54);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(29, 12);
            this.lblVolume.TabIndex = 0;
            this.lblVolume.Text = "100%";
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Location = new System.Drawing.Point(240, 92);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(53, 12);
            this.lblProgress.TabIndex = 0;
            this.lblProgress.Text = "00:00:00";
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(304, 49);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(51, 23);
            this.btnPreview.TabIndex = 5;
            this.btnPreview.Text = "预览";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // lblDuration
            // 
            this.lblDuration.AutoSize = true;
            this.lblDuration.Location = new System.Drawing.Point(304, 92);
            this.lblDuration.Name = "lblDuration";
            this.lblDuration.Size = new System.Drawing.Size(53, 12);
            this.lblDuration.TabIndex = 6;
            this.lblDuration.Text = "00:00:00";
            // 
            // lblDivider
            // 
            this.lblDivider.AutoSize = true;
            this.lblDivider.Location = new System.Drawing.Point(292, 92);
            this.lblDivider.Name = "lblDivider";
            this.lblDivider.Size = new System.Drawing.Size(11, 12);
            this.lblDivider.TabIndex = 6;
            this.lblDivider.Text = "/";
            // 
            // VideoParamPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblDivider);
            this.Controls.Add(this.lblDuration);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.trackProgress);
            this.Controls.Add(this.trackVolume);
            this.Controls.Add(this.numTime);
            this.Controls.Add(this.cboMode);
            this.Controls.Add(this.cboLayout);
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.lblVolume);
            this.Controls.Add(this.lblTimeUnit);
            this.Controls.Add(this.labelProgressTitle);
            this.Controls.Add(this.lblVolumeTitle);
            this.Controls.Add(this.lblMode);
            this.Name = "VideoParamPanel";
            this.Size = new System.Drawing.Size(379, 128);
            ((System.ComponentModel.ISupportInitialize)(this.numTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackProgress)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblMode;
        private System.Windows.Forms.ComboBox cboLayout;
        private System.Windows.Forms.ComboBox cboMode;
        private System.Windows.Forms.NumericUpDown numTime;
        private System.Windows.Forms.Label lblTimeUnit;
        private System.Windows.Forms.Label lblVolumeTitle;
        private System.Windows.Forms.Label labelProgressTitle;
        private System.Windows.Forms.TrackBar trackVolume;
        private System.Windows.Forms.TrackBar trackProgress;
        private System.Windows.Forms.Label lblVolume;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.Label lblDuration;
        private System.Windows.Forms.Label lblDivider;
    }
}
