namespace LorleDex {
    partial class TestForm {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.SimpleButton btnUpgrade;
        private DevExpress.XtraEditors.SimpleButton btnUpgradeMultiple;
        private DevExpress.XtraEditors.SimpleButton btnUpgrade2;
        private DevExpress.XtraEditors.SimpleButton btnUpgradeMultiple2;
        private DevExpress.XtraEditors.SimpleButton btnTest1;
        private DevExpress.XtraEditors.SimpleButton btnTest2;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.btnUpgrade = new DevExpress.XtraEditors.SimpleButton();
            this.btnUpgradeMultiple = new DevExpress.XtraEditors.SimpleButton();
            this.btnUpgrade2 = new DevExpress.XtraEditors.SimpleButton();
            this.btnUpgradeMultiple2 = new DevExpress.XtraEditors.SimpleButton();
            this.btnTest1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnTest2 = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // btnUpgrade
            // 
            this.btnUpgrade.Location = new System.Drawing.Point(88, 38);
            this.btnUpgrade.Name = "btnUpgrade";
            this.btnUpgrade.Size = new System.Drawing.Size(194, 71);
            this.btnUpgrade.TabIndex = 0;
            this.btnUpgrade.Text = "升级单张CPU0";
            this.btnUpgrade.Click += new System.EventHandler(this.btnUpgrade_Click);
            // 
            // btnUpgradeMultiple
            // 
            this.btnUpgradeMultiple.Location = new System.Drawing.Point(88, 258);
            this.btnUpgradeMultiple.Name = "btnUpgradeMultiple";
            this.btnUpgradeMultiple.Size = new System.Drawing.Size(194, 71);
            this.btnUpgradeMultiple.TabIndex = 1;
            this.btnUpgradeMultiple.Text = "升级多张CPU0";
            this.btnUpgradeMultiple.Click += new System.EventHandler(this.btnUpgradeMultiple_Click);
            // 
            // btnUpgrade2
            // 
            this.btnUpgrade2.Location = new System.Drawing.Point(356, 38);
            this.btnUpgrade2.Name = "btnUpgrade2";
            this.btnUpgrade2.Size = new System.Drawing.Size(194, 71);
            this.btnUpgrade2.TabIndex = 0;
            this.btnUpgrade2.Text = "升级单张CPU1";
            this.btnUpgrade2.Click += new System.EventHandler(this.btnUpgrade2_Click);
            // 
            // btnUpgradeMultiple2
            // 
            this.btnUpgradeMultiple2.Location = new System.Drawing.Point(356, 258);
            this.btnUpgradeMultiple2.Name = "btnUpgradeMultiple2";
            this.btnUpgradeMultiple2.Size = new System.Drawing.Size(194, 71);
            this.btnUpgradeMultiple2.TabIndex = 1;
            this.btnUpgradeMultiple2.Text = "升级多张CPU1";
            this.btnUpgradeMultiple2.Click += new System.EventHandler(this.btnUpgradeMultiple2_Click);
            // 
            // btnTest1
            // 
            this.btnTest1.Location = new System.Drawing.Point(88, 142);
            this.btnTest1.Name = "btnTest1";
            this.btnTest1.Size = new System.Drawing.Size(194, 79);
            this.btnTest1.TabIndex = 2;
            this.btnTest1.Text = "测试1";
            this.btnTest1.Click += new System.EventHandler(this.btnTest1_Click);
            // 
            // btnTest2
            // 
            this.btnTest2.Location = new System.Drawing.Point(356, 142);
            this.btnTest2.Name = "btnTest2";
            this.btnTest2.Size = new System.Drawing.Size(194, 79);
            this.btnTest2.TabIndex = 2;
            this.btnTest2.Text = "测试2";
            this.btnTest2.Click += new System.EventHandler(this.btnTest2_Click);
            // 
            // TestForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(634, 367);
            this.Controls.Add(this.btnTest2);
            this.Controls.Add(this.btnTest1);
            this.Controls.Add(this.btnUpgradeMultiple2);
            this.Controls.Add(this.btnUpgradeMultiple);
            this.Controls.Add(this.btnUpgrade2);
            this.Controls.Add(this.btnUpgrade);
            this.Name = "TestForm";
            this.Text = "TestForm";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
