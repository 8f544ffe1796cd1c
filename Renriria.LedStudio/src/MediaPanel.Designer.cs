namespace Renriria.LedStudio
{
    partial class MediaPanel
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MediaPanel));
            this.divider1 = new System.Windows.Forms.Panel();
            this.btnNew = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.btnMoveUp = new System.Windows.Forms.ToolStripButton();
            this.btnMoveDown = new System.Windows.Forms.ToolStripButton();
            this.listView = new System.Windows.Forms.ListView();
            this.chId = new System.Windows.Forms.ColumnHeader();
            this.chFileName = new System.Windows.Forms.ColumnHeader();
            this.lblFile = new System.Windows.Forms.Label();
            this.cbPath = new System.Windows.Forms.CheckBox();
            this.paramBox = new System.Windows.Forms.Panel();
            this.cbTransparent = new System.Windows.Forms.CheckBox();
            this.btnBackColor = new System.Windows.Forms.Button();
            this.labelBackColor = new System.Windows.Forms.Label();
            this.commonPanel = new CommonPropertyPanel();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // divider1
            // 
            this.divider1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.divider1.Location = new System.Drawing.Point(14, 121);
            this.divider1.Name = "divider1";
            this.divider1.Size = new System.Drawing.Size(400, 1);
            this.divider1.TabIndex = 1;
            // 
            // btnNew
            // 
            this.btnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
            this.btnNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(23, 22);
            this.btnNew.Text = "toolStripButton1";
            this.btnNew.ToolTipText = "增加文件";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(23, 22);
            this.btnDelete.Text = "toolStripButton1";
            this.btnDelete.ToolTipText = "删除文件";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // toolStrip
            // 
            this.toolStrip.AutoSize = false;
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnMoveUp,
            this.btnMoveDown,
            this.btnDelete,
            this.btnNew});
            this.toolStrip.Location = new System.Drawing.Point(23, 127);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.toolStrip.Size = new System.Drawing.Size(380, 25);
            this.toolStrip.TabIndex = 2;
            this.toolStrip.Text = "toolStrip1";
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveUp.Image")));
            this.btnMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(23, 22);
            this.btnMoveUp.Text = "toolStripButton1";
            this.btnMoveUp.ToolTipText = "上移文件";
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveDown.Image")));
            this.btnMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(23, 22);
            this.btnMoveDown.Text = "toolStripButton1";
            this.btnMoveDown.ToolTipText = "下移文件";
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // listView
            // 
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chId,
            this.chFileName});
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView.HideSelection = false;
            this.listView.Location = new System.Drawing.Point(23, 151);
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(380, 127);
            this.listView.TabIndex = 3;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            // 
            // chId
            // 
            this.chId.Text = "序号";
            // 
            // chFileName
            // 
            this.chFileName.Text = "文件名";
            this.chFileName.Width = 300;
            // 
            // lblFile
            // 
            this.lblFile.AutoSize = true;
            this.lblFile.Location = new System.Drawing.Point(25, 132);
            this.lblFile.Name = "lblFile";
            this.lblFile.Size = new System.Drawing.Size(41, 12);
            this.lblFile.TabIndex = 4;
            this.lblFile.Text = "文件：";
            // 
            // cbPath
            // 
            this.cbPath.AutoSize = true;
            this.cbPath.Location = new System.Drawing.Point(77, 131);
            this.cbPath.Name = "cbPath";
            this.cbPath.Size = new System.Drawing.Size(72, 16);
            this.cbPath.TabIndex = 5;
            this.cbPath.Text = "显示路径";
            this.cbPath.UseVisualStyleBackColor = true;
            this.cbPath.CheckedChanged += new System.EventHandler(this.cbPath_CheckedChanged);
            // 
            // paramBox
            // 
            this.paramBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.paramBox.Location = new System.Drawing.Point(23, 284);
            this.paramBox.Name = "paramBox";
            this.paramBox.Size = new System.Drawing.Size(380, 128);
            this.paramBox.TabIndex = 6;
            // 
            // cbTransparent
            // 
            this.cbTransparent.AutoSize = true;
            this.cbTransparent.Location = new System.Drawing.Point(197, 94);
            this.cbTransparent.Name = "cbTransparent";
            this.cbTransparent.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbTransparent.Size = new System.Drawing.Size(66, 16);
            this.cbTransparent.TabIndex = 8;
            this.cbTransparent.Text = " ：透明";
            this.cbTransparent.UseVisualStyleBackColor = true;
            this.cbTransparent.CheckedChanged += new System.EventHandler(this.cbTransparent_CheckedChanged);
            // 
            // btnBackColor
            // 
            this.btnBackColor.BackColor = System.Drawing.SystemColors.ControlDark;
            this.btnBackColor.Location = new System.Drawing.Point(73, 89);
            this.btnBackColor.Name = "btnBackColor";
            this.btnBackColor.Size = new System.Drawing.Size(103, 25);
            this.btnBackColor.TabIndex = 7;
            this.btnBackColor.UseVisualStyleBackColor = false;
            this.btnBackColor.Click += new System.EventHandler(this.btnBackColor_Click);
            // 
            // labelBackColor
            // 
            this.labelBackColor.AutoSize = true;
            this.labelBackColor.Location = new System.Drawing.Point(23, 95);
            this.labelBackColor.Name = "labelBackColor";
            this.labelBackColor.Size = new System.Drawing.Size(41, 12);
            this.labelBackColor.TabIndex = 6;
            this.labelBackColor.Text = "背景：";
            // 
            // commonPanel
            // 
            this.commonPanel.Location = new System.Drawing.Point(0, 0);
            this.commonPanel.Name = "commonPanel";
            this.commonPanel.Size = new System.Drawing.Size(428, 94);
            this.commonPanel.TabIndex = 0;
            // 
            // MediaPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbTransparent);
            this.Controls.Add(this.paramBox);
            this.Controls.Add(this.btnBackColor);
            this.Controls.Add(this.labelBackColor);
            this.Controls.Add(this.cbPath);
            this.Controls.Add(this.lblFile);
            this.Controls.Add(this.listView);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.divider1);
            this.Controls.Add(this.commonPanel);
            this.Name = "MediaPanel";
            this.Size = new System.Drawing.Size(428, 423);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private CommonPropertyPanel commonPanel;
        private System.Windows.Forms.Panel divider1;
        private System.Windows.Forms.ToolStripButton btnNew;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton btnMoveUp;
        private System.Windows.Forms.ToolStripButton btnMoveDown;
        private System.Windows.Forms.ListView listView;
        private System.Windows.Forms.Label lblFile;
        private System.Windows.Forms.CheckBox cbPath;
        private System.Windows.Forms.ColumnHeader chId;
        private System.Windows.Forms.ColumnHeader chFileName;
        private System.Windows.Forms.Panel paramBox;
        private System.Windows.Forms.CheckBox cbTransparent;
        private System.Windows.Forms.Button btnBackColor;
        private System.Windows.Forms.Label labelBackColor;
    }
}
