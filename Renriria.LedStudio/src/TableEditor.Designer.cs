namespace Renriria.LedStudio {
    partial class TableEditor {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TableEditor));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.editButton = new System.Windows.Forms.ToolStripButton();
            this.mergerButton = new System.Windows.Forms.ToolStripButton();
            this.fontComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.fontSizeComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.backColorButton = new System.Windows.Forms.ToolStripButton();
            this.fontColorButton = new System.Windows.Forms.ToolStripButton();
            this.boldButton = new System.Windows.Forms.ToolStripButton();
            this.italicButton = new System.Windows.Forms.ToolStripButton();
            this.underLineButton = new System.Windows.Forms.ToolStripButton();
            this.leftButton = new System.Windows.Forms.ToolStripButton();
            this.centerButton = new System.Windows.Forms.ToolStripButton();
            this.rightButton = new System.Windows.Forms.ToolStripButton();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Column1 = new SpannedDataGridView.DataGridViewTextBoxColumnEx();
            this.Column2 = new SpannedDataGridView.DataGridViewTextBoxColumnEx();
            this.Column3 = new SpannedDataGridView.DataGridViewTextBoxColumnEx();
            this.Column4 = new SpannedDataGridView.DataGridViewTextBoxColumnEx();
            this.Column5 = new SpannedDataGridView.DataGridViewTextBoxColumnEx();
            this.Column6 = new SpannedDataGridView.DataGridViewTextBoxColumnEx();
            this.Column7 = new SpannedDataGridView.DataGridViewTextBoxColumnEx();
            this.Column8 = new SpannedDataGridView.DataGridViewTextBoxColumnEx();
            this.Column9 = new SpannedDataGridView.DataGridViewTextBoxColumnEx();
            this.dataGridViewTextBoxColumnEx1 = new SpannedDataGridView.DataGridViewTextBoxColumnEx();
            this.dataGridViewTextBoxColumnEx2 = new SpannedDataGridView.DataGridViewTextBoxColumnEx();
            this.dataGridViewTextBoxColumnEx3 = new SpannedDataGridView.DataGridViewTextBoxColumnEx();
            this.dataGridViewTextBoxColumnEx4 = new SpannedDataGridView.DataGridViewTextBoxColumnEx();
            this.dataGridViewTextBoxColumnEx5 = new SpannedDataGridView.DataGridViewTextBoxColumnEx();
            this.dataGridViewTextBoxColumnEx6 = new SpannedDataGridView.DataGridViewTextBoxColumnEx();
            this.dataGridViewTextBoxColumnEx7 = new SpannedDataGridView.DataGridViewTextBoxColumnEx();
            this.dataGridViewTextBoxColumnEx8 = new SpannedDataGridView.DataGridViewTextBoxColumnEx();
            this.dataGridViewTextBoxColumnEx9 = new SpannedDataGridView.DataGridViewTextBoxColumnEx();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editButton,
            this.mergerButton,
            this.fontComboBox,
            this.fontSizeComboBox,
            this.backColorButton,
            this.fontColorButton,
            this.boldButton,
            this.italicButton,
            this.underLineButton,
            this.leftButton,
            this.centerButton,
            this.rightButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(582, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // editButton
            // 
            this.editButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.editButton.Image = ((System.Drawing.Image)(resources.GetObject("editButton.Image")));
            this.editButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(23, 22);
            this.editButton.Text = "编辑表格属性";
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            // 
            // mergerButton
            // 
            this.mergerButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.mergerButton.Image = ((System.Drawing.Image)(resources.GetObject("mergerButton.Image")));
            this.mergerButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mergerButton.Name = "mergerButton";
            this.mergerButton.Size = new System.Drawing.Size(23, 22);
            this.mergerButton.Text = "合并/拆分单元格";
            this.mergerButton.Click += new System.EventHandler(this.mergerButton_Click);
            // 
            // fontComboBox
            // 
            this.fontComboBox.Name = "fontComboBox";
            this.fontComboBox.Size = new System.Drawing.Size(121, 25);
            this.fontComboBox.SelectedIndexChanged += new System.EventHandler(this.fontComboBox_SelectedIndexChanged);
            // 
            // fontSizeComboBox
            // 
            this.fontSizeComboBox.Name = "fontSizeComboBox";
            this.fontSizeComboBox.Size = new System.Drawing.Size(75, 25);
            this.fontSizeComboBox.SelectedIndexChanged += new System.EventHandler(this.fontSizeComboBox_SelectedIndexChanged);
            // 
            // backColorButton
            // 
            this.backColorButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.backColorButton.Image = ((System.Drawing.Image)(resources.GetObject("backColorButton.Image")));
            this.backColorButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.backColorButton.Name = "backColorButton";
            this.backColorButton.Size = new System.Drawing.Size(23, 22);
            this.backColorButton.Text = "单元格背景色";
            this.backColorButton.Click += new System.EventHandler(this.backColorButton_Click);
            // 
            // fontColorButton
            // 
            this.fontColorButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.fontColorButton.Image = ((System.Drawing.Image)(resources.GetObject("fontColorButton.Image")));
            this.fontColorButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.fontColorButton.Name = "fontColorButton";
            this.fontColorButton.Size = new System.Drawing.Size(23, 22);
            this.fontColorButton.Text = "单元格字体颜色";
            this.fontColorButton.Click += new System.EventHandler(this.fontColorButton_Click);
            // 
            // boldButton
            // 
            this.boldButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.boldButton.Image = ((System.Drawing.Image)(resources.GetObject("boldButton.Image")));
            this.boldButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.boldButton.Name = "boldButton";
            this.boldButton.Size = new System.Drawing.Size(23, 22);
            this.boldButton.Text = "加粗";
            this.boldButton.Click += new System.EventHandler(this.boldButton_Click);
            // 
            // italicButton
            // 
            this.italicButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.italicButton.Image = ((System.Drawing.Image)(resources.GetObject("italicButton.Image")));
            this.italicButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.italicButton.Name = "italicButton";
            this.italicButton.Size = new System.Drawing.Size(23, 22);
            this.italicButton.Text = "倾斜";
            this.italicButton.Click += new System.EventHandler(this.italicButton_Click);
            // 
            // underLineButton
            // 
            this.underLineButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.underLineButton.Image = ((System.Drawing.Image)(resources.GetObject("underLineButton.Image")));
            this.underLineButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.underLineButton.Name = "underLineButton";
            this.underLineButton.Size = new System.Drawing.Size(23, 22);
            this.underLineButton.Text = "下划线";
            this.underLineButton.Click += new System.EventHandler(this.underLineButton_Click);
            // 
            // leftButton
            // 
            this.leftButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.leftButton.Image = ((System.Drawing.Image)(resources.GetObject("leftButton.Image")));
            this.leftButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.leftButton.Name = "leftButton";
            this.leftButton.Size = new System.Drawing.Size(23, 22);
            this.leftButton.Text = "左对齐";
            this.leftButton.Click += new System.EventHandler(this.leftButton_Click);
            // 
            // centerButton
            // 
            this.centerButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.centerButton.Image = ((System.Drawing.Image)(resources.GetObject("centerButton.Image")));
            this.centerButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.centerButton.Name = "centerButton";
            this.centerButton.Size = new System.Drawing.Size(23, 22);
            this.centerButton.Text = "居中";
            this.centerButton.Click += new System.EventHandler(this.centerButton_Click);
            // 
            // rightButton
            // 
            this.rightButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.rightButton.Image = ((System.Drawing.Image)(resources.GetObject("rightButton.Image")));
            this.rightButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.rightButton.Name = "rightButton";
            this.rightButton.Size = new System.Drawing.Size(23, 22);
            this.rightButton.Text = "右对齐";
            this.rightButton.Click += new System.EventHandler(this.rightButton_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column7,
            this.Column8,
            this.Column9});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 25);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.RowTemplate.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.Size = new System.Drawing.Size(582, 238);
            this.dataGridView1.TabIndex = 2;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDown);
            this.dataGridView1.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView1_ColumnWidthChanged);
            this.dataGridView1.RowHeightChanged += new System.Windows.Forms.DataGridViewRowEventHandler(this.dataGridView1_RowHeightChanged);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "A";
            this.Column1.Name = "Column1";
            this.Column1.Width = 50;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "B";
            this.Column2.Name = "Column2";
            this.Column2.Width = 50;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "C";
            this.Column3.Name = "Column3";
            this.Column3.Width = 50;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "D";
            this.Column4.Name = "Column4";
            this.Column4.Width = 50;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "E";
            this.Column5.Name = "Column5";
            this.Column5.Width = 50;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "F";
            this.Column6.Name = "Column6";
            this.Column6.Width = 50;
            // 
            // Column7
            // 
            this.Column7.HeaderText = "G";
            this.Column7.Name = "Column7";
            this.Column7.Width = 50;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "H";
            this.Column8.Name = "Column8";
            this.Column8.Width = 50;
            // 
            // Column9
            // 
            this.Column9.HeaderText = "I";
            this.Column9.Name = "Column9";
            this.Column9.Width = 50;
            // 
            // dataGridViewTextBoxColumnEx1
            // 
            this.dataGridViewTextBoxColumnEx1.HeaderText = "A";
            this.dataGridViewTextBoxColumnEx1.Name = "dataGridViewTextBoxColumnEx1";
            this.dataGridViewTextBoxColumnEx1.Width = 50;
            // 
            // dataGridViewTextBoxColumnEx2
            // 
            this.dataGridViewTextBoxColumnEx2.HeaderText = "B";
            this.dataGridViewTextBoxColumnEx2.Name = "dataGridViewTextBoxColumnEx2";
            this.dataGridViewTextBoxColumnEx2.Width = 50;
            // 
            // dataGridViewTextBoxColumnEx3
            // 
            this.dataGridViewTextBoxColumnEx3.HeaderText = "C";
            this.dataGridViewTextBoxColumnEx3.Name = "dataGridViewTextBoxColumnEx3";
            this.dataGridViewTextBoxColumnEx3.Width = 50;
            // 
            // dataGridViewTextBoxColumnEx4
            // 
            this.dataGridViewTextBoxColumnEx4.HeaderText = "D";
            this.dataGridViewTextBoxColumnEx4.Name = "dataGridViewTextBoxColumnEx4";
            this.dataGridViewTextBoxColumnEx4.Width = 50;
            // 
            // dataGridViewTextBoxColumnEx5
            // 
            this.dataGridViewTextBoxColumnEx5.HeaderText = "E";
            this.dataGridViewTextBoxColumnEx5.Name = "dataGridViewTextBoxColumnEx5";
            this.dataGridViewTextBoxColumnEx5.Width = 50;
            // 
            // dataGridViewTextBoxColumnEx6
            // 
            this.dataGridViewTextBoxColumnEx6.HeaderText = "F";
            this.dataGridViewTextBoxColumnEx6.Name = "dataGridViewTextBoxColumnEx6";
            this.dataGridViewTextBoxColumnEx6.Width = 50;
            // 
            // dataGridViewTextBoxColumnEx7
            // 
            this.dataGridViewTextBoxColumnEx7.HeaderText = "G";
            this.dataGridViewTextBoxColumnEx7.Name = "dataGridViewTextBoxColumnEx7";
            this.dataGridViewTextBoxColumnEx7.Width = 50;
            // 
            // dataGridViewTextBoxColumnEx8
            // 
            this.dataGridViewTextBoxColumnEx8.HeaderText = "H";
            this.dataGridViewTextBoxColumnEx8.Name = "dataGridViewTextBoxColumnEx8";
            this.dataGridViewTextBoxColumnEx8.Width = 50;
            // 
            // dataGridViewTextBoxColumnEx9
            // 
            this.dataGridViewTextBoxColumnEx9.HeaderText = "I";
            this.dataGridViewTextBoxColumnEx9.Name = "dataGridViewTextBoxColumnEx9";
            this.dataGridViewTextBoxColumnEx9.Width = 50;
            // 
            // TableEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(582, 263);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "TableEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "编辑表格";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton editButton;
        private System.Windows.Forms.ToolStripButton mergerButton;
        private System.Windows.Forms.ToolStripComboBox fontSizeComboBox;
        private System.Windows.Forms.ToolStripButton backColorButton;
        private System.Windows.Forms.ToolStripButton fontColorButton;
        private System.Windows.Forms.ToolStripButton boldButton;
        private System.Windows.Forms.ToolStripButton italicButton;
        private System.Windows.Forms.ToolStripComboBox fontComboBox;
        private System.Windows.Forms.ToolStripButton underLineButton;
        private System.Windows.Forms.ToolStripButton leftButton;
        private System.Windows.Forms.ToolStripButton centerButton;
        private System.Windows.Forms.ToolStripButton rightButton;
        private System.Windows.Forms.DataGridView dataGridView1;
        private SpannedDataGridView.DataGridViewTextBoxColumnEx Column1;
        private SpannedDataGridView.DataGridViewTextBoxColumnEx Column2;
        private SpannedDataGridView.DataGridViewTextBoxColumnEx Column3;
        private SpannedDataGridView.DataGridViewTextBoxColumnEx Column4;
        private SpannedDataGridView.DataGridViewTextBoxColumnEx Column5;
        private SpannedDataGridView.DataGridViewTextBoxColumnEx Column6;
        private SpannedDataGridView.DataGridViewTextBoxColumnEx Column7;
        private SpannedDataGridView.DataGridViewTextBoxColumnEx Column8;
        private SpannedDataGridView.DataGridViewTextBoxColumnEx Column9;
        private SpannedDataGridView.DataGridViewTextBoxColumnEx dataGridViewTextBoxColumnEx1;
        private SpannedDataGridView.DataGridViewTextBoxColumnEx dataGridViewTextBoxColumnEx2;
        private SpannedDataGridView.DataGridViewTextBoxColumnEx dataGridViewTextBoxColumnEx3;
        private SpannedDataGridView.DataGridViewTextBoxColumnEx dataGridViewTextBoxColumnEx4;
        private SpannedDataGridView.DataGridViewTextBoxColumnEx dataGridViewTextBoxColumnEx5;
        private SpannedDataGridView.DataGridViewTextBoxColumnEx dataGridViewTextBoxColumnEx6;
        private SpannedDataGridView.DataGridViewTextBoxColumnEx dataGridViewTextBoxColumnEx7;
        private SpannedDataGridView.DataGridViewTextBoxColumnEx dataGridViewTextBoxColumnEx8;
        private SpannedDataGridView.DataGridViewTextBoxColumnEx dataGridViewTextBoxColumnEx9;
    }
}
