namespace LorleDex {
  partial class CreateBoxListForm {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.lstBox = new DevExpress.XtraEditors.ListBoxControl();
      this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
      this.btnRemove = new DevExpress.XtraEditors.SimpleButton();
      this.btnUp = new DevExpress.XtraEditors.SimpleButton();
      this.btnDown = new DevExpress.XtraEditors.SimpleButton();
      this.btnSave = new DevExpress.XtraEditors.SimpleButton();
      this.lblSize = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)(this.lstBox)).BeginInit();
      this.SuspendLayout();
      // 
      // lstBox
      // 
      this.lstBox.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
      this.lstBox.Appearance.Options.UseFont = true;
      this.lstBox.Location = new System.Drawing.Point(20, 20);
      this.lstBox.Name = "lstBox";
      this.lstBox.Size = new System.Drawing.Size(300, 240);
      this.lstBox.TabIndex = 0;
      // 
      // btnAdd
      // 
      this.btnAdd.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
      this.btnAdd.Appearance.Options.UseFont = true;
      this.btnAdd.Location = new System.Drawing.Point(340, 20);
      this.btnAdd.Name = "btnAdd";
      this.btnAdd.Size = new System.Drawing.Size(90, 30);
      this.btnAdd.TabIndex = 1;
      this.btnAdd.Text = "添加";
      this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
      // 
      // btnRemove
      // 
      this.btnRemove.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
      this.btnRemove.Appearance.Options.UseFont = true;
      this.btnRemove.Location = new System.Drawing.Point(340, 60);
      this.btnRemove.Name = "btnRemove";
      this.btnRemove.Size = new System.Drawing.Size(90, 30);
      this.btnRemove.TabIndex = 2;
      this.btnRemove.Text = "删除";
      this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
      // 
      // btnUp
      // 
      this.btnUp.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
      this.btnUp.Appearance.Options.UseFont = true;
      this.btnUp.Location = new System.Drawing.Point(340, 100);
      this.btnUp.Name = "btnUp";
      this.btnUp.Size = new System.Drawing.Size(90, 30);
      this.btnUp.TabIndex = 3;
      this.btnUp.Text = "上移";
      this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
      // 
      // btnDown
      // 
      this.btnDown.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
      this.btnDown.Appearance.Options.UseFont = true;
      this.btnDown.Location = new System.Drawing.Point(340, 140);
      this.btnDown.Name = "btnDown";
      this.btnDown.Size = new System.Drawing.Size(90, 30);
      this.btnDown.TabIndex = 4;
      this.btnDown.Text = "下移";
      this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
      // 
      // btnSave
      // 
      this.btnSave.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
      this.btnSave.Appearance.Options.UseFont = true;
      this.btnSave.Location = new System.Drawing.Point(340, 230);
      this.btnSave.Name = "btnSave";
      this.btnSave.Size = new System.Drawing.Size(90, 30);
      this.btnSave.TabIndex = 5;
      this.btnSave.Text = "保存";
      this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
      // 
      // lblSize
      // 
      this.lblSize.Location = new System.Drawing.Point(20, 272);
      this.lblSize.Name = "lblSize";
      this.lblSize.Size = new System.Drawing.Size(300, 14);
      this.lblSize.TabIndex = 6;
      this.lblSize.Text = "共0个箱体";
      // 
      // CreateBoxListForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(452, 300);
      this.Controls.Add(this.lblSize);
      this.Controls.Add(this.btnSave);
      this.Controls.Add(this.btnDown);
      this.Controls.Add(this.btnUp);
      this.Controls.Add(this.btnRemove);
      this.Controls.Add(this.btnAdd);
      this.Controls.Add(this.lstBox);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "CreateBoxListForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "新建箱体文件";
      ((System.ComponentModel.ISupportInitialize)(this.lstBox)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private DevExpress.XtraEditors.ListBoxControl lstBox;
    private DevExpress.XtraEditors.SimpleButton btnAdd;
    private DevExpress.XtraEditors.SimpleButton btnRemove;
    private DevExpress.XtraEditors.SimpleButton btnUp;
    private DevExpress.XtraEditors.SimpleButton btnDown;
    private DevExpress.XtraEditors.SimpleButton btnSave;
    private DevExpress.XtraEditors.LabelControl lblSize;
  }
}
