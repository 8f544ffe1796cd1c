namespace LorleDex {
  partial class ImportBoxListForm {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.tbFile = new DevExpress.XtraEditors.ButtonEdit();
      this.lblFile = new DevExpress.XtraEditors.LabelControl();
      this.btnWrite = new DevExpress.XtraEditors.SimpleButton();
      this.pbProgress = new DevExpress.XtraEditors.ProgressBarControl();
      ((System.ComponentModel.ISupportInitialize)(this.tbFile.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbProgress.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // tbFile
      // 
      this.tbFile.Location = new System.Drawing.Point(192, 25);
      this.tbFile.Name = "tbFile";
      this.tbFile.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
      this.tbFile.Properties.Appearance.Options.UseFont = true;
      this.tbFile.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.tbFile.Properties.ReadOnly = true;
      this.tbFile.Size = new System.Drawing.Size(257, 26);
      this.tbFile.TabIndex = 5;
      this.tbFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.tbFile_ButtonClick);
      // 
      // lblFile
      // 
      this.lblFile.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
      this.lblFile.Location = new System.Drawing.Point(35, 28);
      this.lblFile.Name = "lblFile";
      this.lblFile.Size = new System.Drawing.Size(160, 19);
      this.lblFile.TabIndex = 4;
      this.lblFile.Text = "选择箱体文件列表：";
      // 
      // btnWrite
      // 
      this.btnWrite.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
      this.btnWrite.Appearance.Options.UseFont = true;
      this.btnWrite.Location = new System.Drawing.Point(380, 69);
      this.btnWrite.Name = "btnWrite";
      this.btnWrite.Size = new System.Drawing.Size(69, 28);
      this.btnWrite.TabIndex = 7;
      this.btnWrite.Text = "导入";
      this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
      // 
      // pbProgress
      // 
      this.pbProgress.Location = new System.Drawing.Point(35, 69);
      this.pbProgress.Name = "pbProgress";
      this.pbProgress.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
      this.pbProgress.Properties.DisplayFormat.FormatString = "写入{0}%";
      this.pbProgress.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
      this.pbProgress.Properties.ShowTitle = true;
      this.pbProgress.Size = new System.Drawing.Size(329, 28);
      this.pbProgress.TabIndex = 6;
      // 
      // ImportBoxListForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(478, 120);
      this.Controls.Add(this.btnWrite);
      this.Controls.Add(this.pbProgress);
      this.Controls.Add(this.tbFile);
      this.Controls.Add(this.lblFile);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ImportBoxListForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "导入箱体文件列表";
      ((System.ComponentModel.ISupportInitialize)(this.tbFile.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbProgress.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private DevExpress.XtraEditors.ButtonEdit tbFile;
    private DevExpress.XtraEditors.LabelControl lblFile;
    private DevExpress.XtraEditors.SimpleButton btnWrite;
    private DevExpress.XtraEditors.ProgressBarControl pbProgress;
  }
}
