namespace LorleDex {
  partial class EditTextForm {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.tbText = new DevExpress.XtraEditors.TextEdit();
      this.btnOk = new DevExpress.XtraEditors.SimpleButton();
      ((System.ComponentModel.ISupportInitialize)(this.tbText.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // tbText
      // 
      this.tbText.Location = new System.Drawing.Point(30, 22);
      this.tbText.Name = "tbText";
      this.tbText.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
      this.tbText.Properties.Appearance.Options.UseFont = true;
      this.tbText.Properties.NullValuePrompt = "输入箱体文件名称";
      this.tbText.Properties.NullValuePromptShowForEmptyValue = true;
      this.tbText.Size = new System.Drawing.Size(168, 26);
      this.tbText.TabIndex = 1;
      // 
      // btnOk
      // 
      this.btnOk.AllowFocus = false;
      this.btnOk.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
      this.btnOk.Appearance.Options.UseFont = true;
      this.btnOk.Location = new System.Drawing.Point(218, 22);
      this.btnOk.Name = "btnOk";
      this.btnOk.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
      this.btnOk.Size = new System.Drawing.Size(75, 26);
      this.btnOk.TabIndex = 2;
      this.btnOk.Text = "确定";
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // EditTextForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(315, 72);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.tbText);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Name = "EditTextForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "EditTextForm";
      ((System.ComponentModel.ISupportInitialize)(this.tbText.Properties)).EndInit();
      this.ResumeLayout(false);
    }

    private DevExpress.XtraEditors.TextEdit tbText;
    private DevExpress.XtraEditors.SimpleButton btnOk;
  }
}
