namespace LorleDex
{
    partial class FactoryTestForm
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
            this.btnTestRenririaMode = new DevExpress.XtraEditors.SimpleButton();
            this.btnTestLMode = new DevExpress.XtraEditors.SimpleButton();
            this.btnTestKMode = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // btnTestRenririaMode
            // 
            this.btnTestRenririaMode.AllowFocus = false;
            this.btnTestRenririaMode.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnTestRenririaMode.Appearance.Options.UseFont = true;
            this.btnTestRenririaMode.Location = new System.Drawing.Point(116, 37);
            this.btnTestRenririaMode.Name = "btnTestRenririaMode";
            this.btnTestRenririaMode.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnTestRenririaMode.Size = new System.Drawing.Size(184, 82);
            this.btnTestRenririaMode.TabIndex = 2;
            this.btnTestRenririaMode.Text = "测试Kystar系统";
            this.btnTestRenririaMode.Click += new System.EventHandler(this.btnTestRenririaMode_Click);
            // 
            // btnTestLMode
            // 
            this.btnTestLMode.AllowFocus = false;
            this.btnTestLMode.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnTestLMode.Appearance.Options.UseFont = true;
            this.btnTestLMode.Location = new System.Drawing.Point(116, 160);
            this.btnTestLMode.Name = "btnTestLMode";
            this.btnTestLMode.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnTestLMode.Size = new System.Drawing.Size(184, 82);
            this.btnTestLMode.TabIndex = 2;
            this.btnTestLMode.Text = "测试L系统";
            this.btnTestLMode.Click += new System.EventHandler(this.btnTestLMode_Click);
            // 
            // btnTestKMode
            // 
            this.btnTestKMode.AllowFocus = false;
            this.btnTestKMode.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnTestKMode.Appearance.Options.UseFont = true;
            this.btnTestKMode.Location = new System.Drawing.Point(116, 283);
            this.btnTestKMode.Name = "btnTestKMode";
            this.btnTestKMode.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnTestKMode.Size = new System.Drawing.Size(184, 82);
            this.btnTestKMode.TabIndex = 2;
            this.btnTestKMode.Text = "测试K系统";
            this.btnTestKMode.Click += new System.EventHandler(this.btnTestKMode_Click);
            // 
            // FactoryTestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(418, 399);
            this.Controls.Add(this.btnTestKMode);
            this.Controls.Add(this.btnTestLMode);
            this.Controls.Add(this.btnTestRenririaMode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FactoryTestForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "工厂测试";
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SimpleButton btnTestRenririaMode;
        private DevExpress.XtraEditors.SimpleButton btnTestLMode;
        private DevExpress.XtraEditors.SimpleButton btnTestKMode;
    }
}
