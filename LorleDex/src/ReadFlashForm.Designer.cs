namespace LorleDex
{
    partial class ReadFlashForm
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
            this.lblAddress = new DevExpress.XtraEditors.LabelControl();
            this.tbAddress = new DevExpress.XtraEditors.TextEdit();
            this.lblFile = new DevExpress.XtraEditors.LabelControl();
            this.tbFile = new DevExpress.XtraEditors.ButtonEdit();
            this.pbProgress = new DevExpress.XtraEditors.ProgressBarControl();
            this.btnRead = new DevExpress.XtraEditors.SimpleButton();
            this.lblLength = new DevExpress.XtraEditors.LabelControl();
            this.tbLength = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.tbAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbProgress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbLength.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblAddress
            // 
            this.lblAddress.Location = new System.Drawing.Point(12, 12);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(24, 14);
            this.lblAddress.TabIndex = 0;
            this.lblAddress.Text = "地址";
            // 
            // tbAddress
            // 
            this.tbAddress.EditValue = "0x000000";
            this.tbAddress.Location = new System.Drawing.Point(42, 11);
            this.tbAddress.Name = "tbAddress";
            this.tbAddress.Size = new System.Drawing.Size(68, 20);
            this.tbAddress.TabIndex = 1;
            // 
            // lblFile
            // 
            this.lblFile.Location = new System.Drawing.Point(233, 12);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(24, 14);
            this.lblFile.TabIndex = 0;
            this.lblFile.Text = "文件";
            // 
            // tbFile
            // 
            this.tbFile.Location = new System.Drawing.Point(263, 9);
            this.tbFile.Name = "tbFile";
            this.tbFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.tbFile.Properties.ReadOnly = true;
            this.tbFile.Size = new System.Drawing.Size(81, 20);
            this.tbFile.TabIndex = 3;
            this.tbFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.tbFile_ButtonClick);
            // 
            // pbProgress
            // 
            this.pbProgress.Location = new System.Drawing.Point(12, 46);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Properties.DisplayFormat.FormatString = "读取{0}%";
            this.pbProgress.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.pbProgress.Properties.ShowTitle = true;
            this.pbProgress.Size = new System.Drawing.Size(285, 18);
            this.pbProgress.TabIndex = 3;
            // 
            // btnRead
            // 
            this.btnRead.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.btnRead.Appearance.Options.UseFont = true;
            this.btnRead.Location = new System.Drawing.Point(303, 47);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(41, 17);
            this.btnRead.TabIndex = 4;
            this.btnRead.Text = "确定";
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // lblLength
            // 
            this.lblLength.Location = new System.Drawing.Point(122, 12);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(24, 14);
            this.lblLength.TabIndex = 0;
            this.lblLength.Text = "长度";
            // 
            // tbLength
            // 
            this.tbLength.EditValue = "1k";
            this.tbLength.Location = new System.Drawing.Point(152, 9);
            this.tbLength.Name = "tbLength";
            this.tbLength.Size = new System.Drawing.Size(68, 20);
            this.tbLength.TabIndex = 2;
            // 
            // ReadFlashForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(361, 78);
            this.Controls.Add(this.btnRead);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.tbFile);
            this.Controls.Add(this.tbLength);
            this.Controls.Add(this.tbAddress);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.lblLength);
            this.Controls.Add(this.lblAddress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReadFlashForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "读FLASH";
            ((System.ComponentModel.ISupportInitialize)(this.tbAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbProgress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbLength.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblAddress;
        private DevExpress.XtraEditors.TextEdit tbAddress;
        private DevExpress.XtraEditors.LabelControl lblFile;
        private DevExpress.XtraEditors.ButtonEdit tbFile;
        private DevExpress.XtraEditors.ProgressBarControl pbProgress;
        private DevExpress.XtraEditors.SimpleButton btnRead;
        private DevExpress.XtraEditors.LabelControl lblLength;
        private DevExpress.XtraEditors.TextEdit tbLength;
    }
}
