namespace Renriria.LedStudio
{
    partial class FlashParamPanel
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.btnFlashBackCol = new System.Windows.Forms.Button();
            this.cbTransparent = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbZoom = new System.Windows.Forms.ComboBox();
            this.cbLoop = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "背景色：";
            // 
            // btnFlashBackCol
            // 
            this.btnFlashBackCol.Location = new System.Drawing.Point(71, 11);
            this.btnFlashBackCol.Name = "btnFlashBackCol";
            this.btnFlashBackCol.Size = new System.Drawing.Size(75, 23);
            this.btnFlashBackCol.TabIndex = 1;
            this.btnFlashBackCol.UseVisualStyleBackColor = true;
            this.btnFlashBackCol.Click += new System.EventHandler(this.btnFlashBackCol_Click);
            // 
            // cbTransparent
            // 
            this.cbTransparent.AutoSize = true;
            this.cbTransparent.Location = new System.Drawing.Point(14, 40);
            this.cbTransparent.Name = "cbTransparent";
            this.cbTransparent.Size = new System.Drawing.Size(102, 16);
            this.cbTransparent.TabIndex = 2;
            this.cbTransparent.Text = "Flash背景透明";
            this.cbTransparent.UseVisualStyleBackColor = true;
            this.cbTransparent.CheckedChanged += new System.EventHandler(this.cbTransparent_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 93);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "缩放模式：";
            // 
            // cmbZoom
            // 
            this.cmbZoom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbZoom.FormattingEnabled = true;
            this.cmbZoom.Items.AddRange(new object[] {
            "ShowAll",
            "NoBorder",
            "ExactFit"});
            this.cmbZoom.Location = new System.Drawing.Point(71, 90);
            this.cmbZoom.Name = "cmbZoom";
            this.cmbZoom.Size = new System.Drawing.Size(121, 20);
            this.cmbZoom.TabIndex = 4;
            this.cmbZoom.SelectedIndexChanged += new System.EventHandler(this.cmbZoom_SelIndexChanged);
            // 
            // cbLoop
            // 
            this.cbLoop.AutoSize = true;
            this.cbLoop.Location = new System.Drawing.Point(14, 68);
            this.cbLoop.Name = "cbLoop";
            this.cbLoop.Size = new System.Drawing.Size(72, 16);
            this.cbLoop.TabIndex = 5;
            this.cbLoop.Text = "循环播放";
            this.cbLoop.UseVisualStyleBackColor = true;
            this.cbLoop.CheckedChanged += new System.EventHandler(this.cbLoop_CheckedChanged);
            // 
            // FlashParamPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbLoop);
            this.Controls.Add(this.cmbZoom);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbTransparent);
            this.Controls.Add(this.btnFlashBackCol);
            this.Controls.Add(this.label1);
            this.Name = "FlashParamPanel";
            this.Size = new System.Drawing.Size(379, 128);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnFlashBackCol;
        private System.Windows.Forms.CheckBox cbTransparent;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbZoom;
        private System.Windows.Forms.CheckBox cbLoop;
    }
}
