namespace Renriria.LedStudio
{
    partial class TimeOfPlayingSettingForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.listView = new System.Windows.Forms.ListView();
            this.chID = new System.Windows.Forms.ColumnHeader();
            this.chOrder = new System.Windows.Forms.ColumnHeader();
            this.chCanvasID = new System.Windows.Forms.ColumnHeader();
            this.chPlayTime = new System.Windows.Forms.ColumnHeader();
            this.chStopTime = new System.Windows.Forms.ColumnHeader();
            this.chDate = new System.Windows.Forms.ColumnHeader();
            this.chWeek = new System.Windows.Forms.ColumnHeader();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnQuite = new System.Windows.Forms.Button();
            this.cbPalying = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chID,
            this.chOrder,
            this.chCanvasID,
            this.chPlayTime,
            this.chStopTime,
            this.chDate,
            this.chWeek});
            this.listView.Cursor = System.Windows.Forms.Cursors.Default;
            this.listView.FullRowSelect = true;
            this.listView.GridLines = true;
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView.HideSelection = false;
            this.listView.Location = new System.Drawing.Point(0, -1);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(612, 287);
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listView_MouseDoubleCliceed);
            // 
            // chID
            // 
            this.chID.Text = "序号";
            this.chID.Width = 40;
            // 
            // chOrder
            // 
            this.chOrder.Text = "指令内容";
            this.chOrder.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.chOrder.Width = 110;
            // 
            // chCanvasID
            // 
            this.chCanvasID.Text = "节目文件";
            this.chCanvasID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.chCanvasID.Width = 80;
            // 
            // chPlayTime
            // 
            this.chPlayTime.Text = "开始时间";
            this.chPlayTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // chStopTime
            // 
            this.chStopTime.Text = "停止时间";
            this.chStopTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // chDate
            // 
            this.chDate.Text = "播放日期";
            this.chDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.chDate.Width = 170;
            // 
            // chWeek
            // 
            this.chWeek.Text = "播放星期";
            this.chWeek.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.chWeek.Width = 110;
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(202, 292);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(75, 23);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "编辑";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(283, 292);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "增加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(364, 292);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 1;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(445, 292);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(75, 23);
            this.btnClear.TabIndex = 1;
            this.btnClear.Text = "清空";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnQuite
            // 
            this.btnQuite.Location = new System.Drawing.Point(526, 292);
            this.btnQuite.Name = "btnQuite";
            this.btnQuite.Size = new System.Drawing.Size(75, 23);
            this.btnQuite.TabIndex = 1;
            this.btnQuite.Text = "退出";
            this.btnQuite.UseVisualStyleBackColor = true;
            this.btnQuite.Click += new System.EventHandler(this.btnQuite_Click);
            // 
            // cbPalying
            // 
            this.cbPalying.AutoSize = true;
            this.cbPalying.Location = new System.Drawing.Point(12, 296);
            this.cbPalying.Name = "cbPalying";
            this.cbPalying.Size = new System.Drawing.Size(108, 16);
            this.cbPalying.TabIndex = 2;
            this.cbPalying.Text = "启动播放时段表";
            this.cbPalying.UseVisualStyleBackColor = true;
            this.cbPalying.CheckedChanged += new System.EventHandler(this.cbPlaying_CheckedChanged);
            // 
            // TimeOfPlayingSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(611, 325);
            this.Controls.Add(this.cbPalying);
            this.Controls.Add(this.btnQuite);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.listView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TimeOfPlayingSettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "播放时段表";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListView listView;
        private System.Windows.Forms.ColumnHeader chID;
        private System.Windows.Forms.ColumnHeader chCanvasID;
        private System.Windows.Forms.ColumnHeader chPlayTime;
        private System.Windows.Forms.ColumnHeader chStopTime;
        private System.Windows.Forms.ColumnHeader chDate;
        private System.Windows.Forms.ColumnHeader chWeek;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnQuite;
        private System.Windows.Forms.CheckBox cbPalying;
        private System.Windows.Forms.ColumnHeader chOrder;
    }
}
