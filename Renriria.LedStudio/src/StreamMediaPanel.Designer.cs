namespace Renriria.LedStudio
{
    partial class StreamMediaPanel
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
            this.divider1 = new System.Windows.Forms.Panel();
            this.lblUrl = new System.Windows.Forms.Label();
            this.tbUrl = new System.Windows.Forms.TextBox();
            this.btnPreview = new System.Windows.Forms.Button();
            this.commonPanel = new Renriria.LedStudio.CommonPropertyPanel();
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
            // lblUrl
            // 
            this.lblUrl.AutoSize = true;
            this.lblUrl.Location = new System.Drawing.Point(26, 111);
            this.lblUrl.Name = "lblUrl";
            this.lblUrl.Size = new System.Drawing.Size(29, 12);
            this.lblUrl.TabIndex = 2;
            this.lblUrl.Text = "Url:";
            // 
            // tbUrl
            // 
            this.tbUrl.Location = new System.Drawing.Point(61, 108);
            this.tbUrl.Name = "tbUrl";
            this.tbUrl.Size = new System.Drawing.Size(292, 21);
            this.tbUrl.TabIndex = 3;
            this.tbUrl.TextChanged += new System.EventHandler(this.tbUrl_TextChanged);
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(359, 105);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(38, 25);
            this.btnPreview.TabIndex = 9;
            this.btnPreview.Text = "预览";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // commonPanel
            // 
            this.commonPanel.Location = new System.Drawing.Point(3, 3);
            this.commonPanel.Name = "commonPanel";
            this.commonPanel.Size = new System.Drawing.Size(428, 94);
            this.commonPanel.TabIndex = 0;
            // 
            // StreamMediaPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.tbUrl);
            this.Controls.Add(this.lblUrl);
            this.Controls.Add(this.divider1);
            this.Controls.Add(this.commonPanel);
            this.Name = "StreamMediaPanel";
            this.Size = new System.Drawing.Size(428, 423);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private CommonPropertyPanel commonPanel;
        private System.Windows.Forms.Panel divider1;
        private System.Windows.Forms.Label lblUrl;
        private System.Windows.Forms.TextBox tbUrl;
        private System.Windows.Forms.Button btnPreview;
    }
}
