namespace Renriria.LedStudio
{
    partial class VcdDvdPanel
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.divider1 = new System.Windows.Forms.Panel();
            this.lableVcdDvd = new System.Windows.Forms.Label();
            this.lbDisks = new System.Windows.Forms.ListBox();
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
            // lableVcdDvd
            // 
            this.lableVcdDvd.AutoSize = true;
            this.lableVcdDvd.Location = new System.Drawing.Point(26, 111);
            this.lableVcdDvd.Name = "lableVcdDvd";
            this.lableVcdDvd.Size = new System.Drawing.Size(59, 12);
            this.lableVcdDvd.TabIndex = 2;
            this.lableVcdDvd.Text = "VCD/DVD：";
            // 
            // lbDisks
            // 
            this.lbDisks.FormattingEnabled = true;
            this.lbDisks.ItemHeight = 12;
            this.lbDisks.Location = new System.Drawing.Point(28, 136);
            this.lbDisks.Name = "lbDisks";
            this.lbDisks.Size = new System.Drawing.Size(378, 268);
            this.lbDisks.TabIndex = 3;
            this.lbDisks.SelectedIndexChanged += new System.EventHandler(this.lbDisks_SelectedIndexChanged);
            // 
            // commonPanel
            // 
            this.commonPanel.Location = new System.Drawing.Point(3, 3);
            this.commonPanel.Name = "commonPanel";
            this.commonPanel.Size = new System.Drawing.Size(428, 94);
            this.commonPanel.TabIndex = 0;
            // 
            // VcdDvdPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbDisks);
            this.Controls.Add(this.lableVcdDvd);
            this.Controls.Add(this.divider1);
            this.Controls.Add(this.commonPanel);
            this.Name = "VcdDvdPanel";
            this.Size = new System.Drawing.Size(428, 423);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private CommonPropertyPanel commonPanel;
        private System.Windows.Forms.Panel divider1;
        private System.Windows.Forms.Label lableVcdDvd;
        private System.Windows.Forms.ListBox lbDisks;
    }
}
