namespace Renriria.LedStudio
{
	partial class TableConfigDialog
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
		/// 设计器支持所需的方法 - 不要修改
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.colorLabel = new System.Windows.Forms.Label();
			this.tbTitle = new System.Windows.Forms.TextBox();
			this.fontButton = new System.Windows.Forms.Button();
			this.titleColorButton = new System.Windows.Forms.Button();
			this.lblGridColor = new System.Windows.Forms.Label();
			this.gridColorButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.lblTitleColor = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.Location = new System.Drawing.Point(20, 16);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(41, 12);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "标题：";
			// 
			// colorLabel
			// 
			this.colorLabel.AutoSize = true;
			this.colorLabel.Location = new System.Drawing.Point(20, 44);
			this.colorLabel.Name = "colorLabel";
			this.colorLabel.Size = new System.Drawing.Size(41, 12);
			this.colorLabel.TabIndex = 1;
			this.colorLabel.Text = "字体：";
			// 
			// tbTitle
			// 
			this.tbTitle.Location = new System.Drawing.Point(59, 12);
			this.tbTitle.Name = "tbTitle";
			this.tbTitle.Size = new System.Drawing.Size(147, 21);
			this.tbTitle.TabIndex = 2;
			// 
			// fontButton
			// 
			this.fontButton.Location = new System.Drawing.Point(59, 39);
			this.fontButton.Name = "fontButton";
			this.fontButton.Size = new System.Drawing.Size(147, 23);
			this.fontButton.TabIndex = 3;
			this.fontButton.Text = "宋体，9pt";
			this.fontButton.UseVisualStyleBackColor = true;
			this.fontButton.Click += new System.EventHandler(this.fontButton_Click);
			// 
			// titleColorButton
			// 
			this.titleColorButton.BackColor = System.Drawing.SystemColors.ControlDark;
			this.titleColorButton.Location = new System.Drawing.Point(59, 68);
			this.titleColorButton.Name = "titleColorButton";
			this.titleColorButton.Size = new System.Drawing.Size(54, 23);
			this.titleColorButton.TabIndex = 4;
			this.titleColorButton.UseVisualStyleBackColor = false;
			this.titleColorButton.Click += new System.EventHandler(this.titleColorButton_Click);
			// 
			// lblGridColor
			// 
			this.lblGridColor.AutoSize = true;
			this.lblGridColor.Location = new System.Drawing.Point(118, 73);
			this.lblGridColor.Name = "lblGridColor";
			this.lblGridColor.Size = new System.Drawing.Size(41, 12);
			this.lblGridColor.TabIndex = 5;
			this.lblGridColor.Text = "网格：";
			// 
			// gridColorButton
			// 
			this.gridColorButton.BackColor = System.Drawing.SystemColors.ControlDark;
			this.gridColorButton.Location = new System.Drawing.Point(152, 68);
			this.gridColorButton.Name = "gridColorButton";
			this.gridColorButton.Size = new System.Drawing.Size(54, 23);
			this.gridColorButton.TabIndex = 6;
			this.gridColorButton.UseVisualStyleBackColor = false;
			this.gridColorButton.Click += new System.EventHandler(this.gridColorButton_Click);
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(59, 107);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(65, 23);
			this.okButton.TabIndex = 7;
			this.okButton.Text = "确定";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(140, 107);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(66, 23);
			this.cancelButton.TabIndex = 8;
			this.cancelButton.Text = "取消";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// lblTitleColor
			// 
			this.lblTitleColor.Location = new System.Drawing.Point(20, 73);
			this.lblTitleColor.Name = "lblTitleColor";
			this.lblTitleColor.Size = new System.Drawing.Size(41, 12);
			this.lblTitleColor.TabIndex = 5;
			this.lblTitleColor.Text = "颜色：";
			// 
			// TableConfigDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(225, 142);
			this.Controls.Add(this.gridColorButton);
			this.Controls.Add(this.titleColorButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.lblTitleColor);
			this.Controls.Add(this.lblGridColor);
			this.Controls.Add(this.fontButton);
			this.Controls.Add(this.tbTitle);
			this.Controls.Add(this.colorLabel);
			this.Controls.Add(this.lblTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TableConfigDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "表格属性";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
