namespace Renriria.LedStudio
{
	partial class SimpleCanvasSettingForm
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.NumericUpDown numHeight;
		private System.Windows.Forms.NumericUpDown numY;
		private System.Windows.Forms.NumericUpDown numWidth;
		private System.Windows.Forms.NumericUpDown numX;
		private System.Windows.Forms.Label labelHeight;
		private System.Windows.Forms.Label labelWidth;
		private System.Windows.Forms.Label labelY;
		private System.Windows.Forms.Label labelX;
		private System.Windows.Forms.ComboBox cboImageType;
		private System.Windows.Forms.Button btScan;
		private System.Windows.Forms.Button btnBackColor;
		private System.Windows.Forms.RadioButton rbBackImage;
		private System.Windows.Forms.RadioButton rbBackCol;
		private System.Windows.Forms.TextBox tbBackImage;
		private System.Windows.Forms.Label lbtype;

		/// <summary>
		/// Disposing resources used by the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleCanvasSettingForm));
			this.numHeight = new System.Windows.Forms.NumericUpDown();
			this.numY = new System.Windows.Forms.NumericUpDown();
			this.numWidth = new System.Windows.Forms.NumericUpDown();
			this.numX = new System.Windows.Forms.NumericUpDown();
			this.labelHeight = new System.Windows.Forms.Label();
			this.labelWidth = new System.Windows.Forms.Label();
			this.labelY = new System.Windows.Forms.Label();
			this.labelX = new System.Windows.Forms.Label();
			this.cboImageType = new System.Windows.Forms.ComboBox();
			this.btScan = new System.Windows.Forms.Button();
			this.btnBackColor = new System.Windows.Forms.Button();
			this.rbBackImage = new System.Windows.Forms.RadioButton();
			this.rbBackCol = new System.Windows.Forms.RadioButton();
			this.tbBackImage = new System.Windows.Forms.TextBox();
			this.lbtype = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numHeight)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numX)).BeginInit();
			this.SuspendLayout();
			// 
			// numHeight
			// 
			this.numHeight.Location = new System.Drawing.Point(251, 49);
			this.numHeight.Name = "numHeight";
			this.numHeight.Size = new System.Drawing.Size(100, 21);
			this.numHeight.TabIndex = 15;
			// 
			// numY
			// 
			this.numY.Location = new System.Drawing.Point(75, 49);
			this.numY.Name = "numY";
			this.numY.Size = new System.Drawing.Size(100, 21);
			this.numY.TabIndex = 14;
			// 
			// numWidth
			// 
			this.numWidth.Location = new System.Drawing.Point(251, 24);
			this.numWidth.Name = "numWidth";
			this.numWidth.Size = new System.Drawing.Size(100, 21);
			this.numWidth.TabIndex = 17;
			// 
			// numX
			// 
			this.numX.Location = new System.Drawing.Point(75, 24);
			this.numX.Name = "numX";
			this.numX.Size = new System.Drawing.Size(100, 21);
			this.numX.TabIndex = 16;
			// 
			// labelHeight
			// 
			this.labelHeight.AutoSize = true;
			this.labelHeight.Location = new System.Drawing.Point(198, 51);
			this.labelHeight.Name = "labelHeight";
			this.labelHeight.Size = new System.Drawing.Size(41, 12);
			this.labelHeight.TabIndex = 11;
			this.labelHeight.Text = "高度：";
			// 
			// labelWidth
			// 
			this.labelWidth.AutoSize = true;
			this.labelWidth.Location = new System.Drawing.Point(198, 26);
			this.labelWidth.Name = "labelWidth";
			this.labelWidth.Size = new System.Drawing.Size(41, 12);
			this.labelWidth.TabIndex = 9;
			this.labelWidth.Text = "宽度：";
			// 
			// labelY
			// 
			this.labelY.AutoSize = true;
			this.labelY.Location = new System.Drawing.Point(22, 51);
			this.labelY.Name = "labelY";
			this.labelY.Size = new System.Drawing.Size(47, 12);
			this.labelY.TabIndex = 12;
			this.labelY.Text = "起点Y：";
			// 
			// labelX
			// 
			this.labelX.AutoSize = true;
			this.labelX.Location = new System.Drawing.Point(22, 26);
			this.labelX.Name = "labelX";
			this.labelX.Size = new System.Drawing.Size(47, 12);
			this.labelX.TabIndex = 10;
			this.labelX.Text = "起点X：";
			// 
			// cboImageType
			// 
			this.cboImageType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboImageType.FormattingEnabled = true;
			this.cboImageType.Items.AddRange(new object[] {
			"拉伸",
			"缩放",
			"居中",
			"平铺"});
			this.cboImageType.Location = new System.Drawing.Point(110, 139);
			this.cboImageType.Name = "cboImageType";
			this.cboImageType.Size = new System.Drawing.Size(241, 20);
			this.cboImageType.TabIndex = 24;
			this.cboImageType.SelectedIndexChanged += new System.EventHandler(this.cboImageType_SelectedIndexChanged);
			// 
			// btScan
			// 
			this.btScan.Location = new System.Drawing.Point(303, 110);
			this.btScan.Name = "btScan";
			this.btScan.Size = new System.Drawing.Size(48, 23);
			this.btScan.TabIndex = 23;
			this.btScan.Text = "浏览";
			this.btScan.UseVisualStyleBackColor = true;
			this.btScan.Click += new System.EventHandler(this.btScan_Click);
			// 
			// btnBackColor
			// 
			this.btnBackColor.BackColor = System.Drawing.SystemColors.ControlDark;
			this.btnBackColor.Location = new System.Drawing.Point(110, 82);
			this.btnBackColor.Name = "btnBackColor";
			this.btnBackColor.Size = new System.Drawing.Size(241, 25);
			this.btnBackColor.TabIndex = 22;
			this.btnBackColor.UseVisualStyleBackColor = false;
			this.btnBackColor.Click += new System.EventHandler(this.btnBackColor_Click);
			// 
			// rbBackImage
			// 
			this.rbBackImage.AutoSize = true;
			this.rbBackImage.Location = new System.Drawing.Point(24, 113);
			this.rbBackImage.Name = "rbBackImage";
			this.rbBackImage.Size = new System.Drawing.Size(83, 16);
			this.rbBackImage.TabIndex = 21;
			this.rbBackImage.TabStop = true;
			this.rbBackImage.Text = "背景图片：";
			this.rbBackImage.UseVisualStyleBackColor = true;
			// 
			// rbBackCol
			// 
			this.rbBackCol.AutoSize = true;
			this.rbBackCol.Location = new System.Drawing.Point(24, 87);
			this.rbBackCol.Name = "rbBackCol";
			this.rbBackCol.Size = new System.Drawing.Size(83, 16);
			this.rbBackCol.TabIndex = 20;
			this.rbBackCol.TabStop = true;
			this.rbBackCol.Text = "背景颜色：";
			this.rbBackCol.UseVisualStyleBackColor = true;
			this.rbBackCol.CheckedChanged += new System.EventHandler(this.rbBackCol_CheckedChanged);
			// 
			// tbBackImage
			// 
			this.tbBackImage.Location = new System.Drawing.Point(110, 110);
			this.tbBackImage.Name = "tbBackImage";
			this.tbBackImage.ReadOnly = true;
			this.tbBackImage.Size = new System.Drawing.Size(187, 21);
			this.tbBackImage.TabIndex = 19;
			// 
			// lbtype
			// 
			this.lbtype.AutoSize = true;
			this.lbtype.Location = new System.Drawing.Point(24, 142);
			this.lbtype.Name = "lbtype";
			this.lbtype.Size = new System.Drawing.Size(65, 12);
			this.lbtype.TabIndex = 18;
			this.lbtype.Text = "图片方式：";
			// 
			// SimpleCanvasSettingForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(374, 182);
			this.Controls.Add(this.cboImageType);
			this.Controls.Add(this.btScan);
			this.Controls.Add(this.btnBackColor);
			this.Controls.Add(this.rbBackImage);
			this.Controls.Add(this.rbBackCol);
			this.Controls.Add(this.tbBackImage);
			this.Controls.Add(this.lbtype);
			this.Controls.Add(this.numHeight);
			this.Controls.Add(this.numY);
			this.Controls.Add(this.numWidth);
			this.Controls.Add(this.numX);
			this.Controls.Add(this.labelHeight);
			this.Controls.Add(this.labelWidth);
			this.Controls.Add(this.labelY);
			this.Controls.Add(this.labelX);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SimpleCanvasSettingForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "画布设置";
			((System.ComponentModel.ISupportInitialize)(this.numHeight)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numX)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
