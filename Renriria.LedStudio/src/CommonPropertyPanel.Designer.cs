namespace Renriria.LedStudio
{
    partial class CommonPropertyPanel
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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelName = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.labelBorder = new System.Windows.Forms.Label();
            this.numBorderWidth = new System.Windows.Forms.NumericUpDown();
            this.btnBorderColor = new System.Windows.Forms.Button();
            this.labelX = new System.Windows.Forms.Label();
            this.numX = new System.Windows.Forms.NumericUpDown();
            this.labelWidth = new System.Windows.Forms.Label();
            this.numWidth = new System.Windows.Forms.NumericUpDown();
            this.labelY = new System.Windows.Forms.Label();
            this.numY = new System.Windows.Forms.NumericUpDown();
            this.labelHeight = new System.Windows.Forms.Label();
            this.numHeight = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numBorderWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(23, 12);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(41, 12);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "名称：";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(72, 8);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(150, 21);
            this.tbName.TabIndex = 1;
            this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
            // 
            // labelBorder
            // 
            this.labelBorder.AutoSize = true;
            this.labelBorder.Location = new System.Drawing.Point(238, 12);
            this.labelBorder.Name = "labelBorder";
            this.labelBorder.Size = new System.Drawing.Size(41, 12);
            this.labelBorder.TabIndex = 2;
            this.labelBorder.Text = "边框：";
            // 
            // numBorderWidth
            // 
            this.numBorderWidth.Location = new System.Drawing.Point(282, 8);
            this.numBorderWidth.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numBorderWidth.Name = "numBorderWidth";
            this.numBorderWidth.Size = new System.Drawing.Size(56, 21);
            this.numBorderWidth.TabIndex = 3;
            this.numBorderWidth.ValueChanged += new System.EventHandler(this.numBorderWidth_ValueChanged);
            // 
            // btnBorderColor
            // 
            this.btnBorderColor.BackColor = System.Drawing.Color.Blue;
            this.btnBorderColor.Location = new System.Drawing.Point(344, 7);
            this.btnBorderColor.Name = "btnBorderColor";
            this.btnBorderColor.Size = new System.Drawing.Size(60, 23);
            this.btnBorderColor.TabIndex = 4;
            this.btnBorderColor.UseVisualStyleBackColor = false;
            this.btnBorderColor.Click += new System.EventHandler(this.btnBorderColor_Click);
            // 
            // labelX
            // 
            this.labelX.AutoSize = true;
            this.labelX.Location = new System.Drawing.Point(23, 41);
            this.labelX.Name = "labelX";
            this.labelX.Size = new System.Drawing.Size(47, 12);
            this.labelX.TabIndex = 5;
            this.labelX.Text = "起点X：";
            // 
            // numX
            // 
            this.numX.Location = new System.Drawing.Point(72, 37);
            this.numX.Name = "numX";
            this.numX.Size = new System.Drawing.Size(100, 21);
            this.numX.TabIndex = 6;
            this.numX.ValueChanged += new System.EventHandler(this.rect_ValueChanged);
            // 
            // labelWidth
            // 
            this.labelWidth.AutoSize = true;
            this.labelWidth.Location = new System.Drawing.Point(238, 41);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.Size = new System.Drawing.Size(41, 12);
            this.labelWidth.TabIndex = 7;
            this.labelWidth.Text = "宽度：";
            // 
            // numWidth
            // 
            this.numWidth.Location = new System.Drawing.Point(282, 37);
            this.numWidth.Name = "numWidth";
            this.numWidth.Size = new System.Drawing.Size(100, 21);
            this.numWidth.TabIndex = 8;
            this.numWidth.ValueChanged += new System.EventHandler(this.rect_ValueChanged);
            // 
            // labelY
            // 
            this.labelY.AutoSize = true;
            this.labelY.Location = new System.Drawing.Point(23, 68);
            this.labelY.Name = "labelY";
            this.labelY.Size = new System.Drawing.Size(47, 12);
            this.labelY.TabIndex = 9;
            this.labelY.Text = "起点Y：";
            // 
            // numY
            // 
            this.numY.Location = new System.Drawing.Point(72, 64);
            this.numY.Name = "numY";
            this.numY.Size = new System.Drawing.Size(100, 21);
            this.numY.TabIndex = 10;
            this.numY.ValueChanged += new System.EventHandler(this.rect_ValueChanged);
            // 
            // labelHeight
            // 
            this.labelHeight.AutoSize = true;
            this.labelHeight.Location = new System.Drawing.Point(238, 68);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.Size = new System.Drawing.Size(41, 12);
            this.labelHeight.TabIndex = 11;
            this.labelHeight.Text = "高度：";
            // 
            // numHeight
            // 
            this.numHeight.Location = new System.Drawing.Point(282, 64);
            this.numHeight.Name = "numHeight";
            this.numHeight.Size = new System.Drawing.Size(100, 21);
            this.numHeight.TabIndex = 12;
            this.numHeight.ValueChanged += new System.EventHandler(this.rect_ValueChanged);
            // 
            // CommonPropertyPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.numHeight);
            this.Controls.Add(this.labelHeight);
            this.Controls.Add(this.numY);
            this.Controls.Add(this.labelY);
            this.Controls.Add(this.numWidth);
            this.Controls.Add(this.labelWidth);
            this.Controls.Add(this.numX);
            this.Controls.Add(this.labelX);
            this.Controls.Add(this.btnBorderColor);
            this.Controls.Add(this.numBorderWidth);
            this.Controls.Add(this.labelBorder);
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.labelName);
            this.Name = "CommonPropertyPanel";
            this.Size = new System.Drawing.Size(428, 94);
            ((System.ComponentModel.ISupportInitialize)(this.numBorderWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHeight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label labelBorder;
        private System.Windows.Forms.NumericUpDown numBorderWidth;
        private System.Windows.Forms.Button btnBorderColor;
        private System.Windows.Forms.Label labelX;
        private System.Windows.Forms.NumericUpDown numX;
        private System.Windows.Forms.Label labelWidth;
        private System.Windows.Forms.NumericUpDown numWidth;
        private System.Windows.Forms.Label labelY;
        private System.Windows.Forms.NumericUpDown numY;
        private System.Windows.Forms.Label labelHeight;
        private System.Windows.Forms.NumericUpDown numHeight;
    }
}
