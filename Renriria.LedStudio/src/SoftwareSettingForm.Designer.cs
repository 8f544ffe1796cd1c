namespace Renriria.LedStudio
{
    partial class SoftwareSettingForm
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
            this.labelCount = new System.Windows.Forms.Label();
            this.numCount = new System.Windows.Forms.NumericUpDown();
            this.lbCanvas = new System.Windows.Forms.ListBox();
            this.labelX = new System.Windows.Forms.Label();
            this.numX = new System.Windows.Forms.NumericUpDown();
            this.labelY = new System.Windows.Forms.Label();
            this.numY = new System.Windows.Forms.NumericUpDown();
            this.labelWidth = new System.Windows.Forms.Label();
            this.numWidth = new System.Windows.Forms.NumericUpDown();
            this.labelHeight = new System.Windows.Forms.Label();
            this.numHeight = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // labelCount
            // 
            this.labelCount.AutoSize = true;
            this.labelCount.Location = new System.Drawing.Point(22, 20);
            this.labelCount.Name = "labelCount";
            this.labelCount.Size = new System.Drawing.Size(71, 12);
            this.labelCount.TabIndex = 0;
            this.labelCount.Text = "LED屏数量：";
            // 
            // numCount
            // 
            this.numCount.Location = new System.Drawing.Point(100, 16);
            this.numCount.Name = "numCount";
            this.numCount.Size = new System.Drawing.Size(80, 21);
            this.numCount.TabIndex = 1;
            this.numCount.ValueChanged += new System.EventHandler(this.numCount_ValueChanged);
            // 
            // lbCanvas
            // 
            this.lbCanvas.FormattingEnabled = true;
            this.lbCanvas.ItemHeight = 12;
            this.lbCanvas.Location = new System.Drawing.Point(24, 50);
            this.lbCanvas.Name = "lbCanvas";
            this.lbCanvas.Size = new System.Drawing.Size(120, 136);
            this.lbCanvas.TabIndex = 2;
            this.lbCanvas.SelectedIndexChanged += new System.EventHandler(this.lbCanvas_SelectedIndexChanged);
            // 
            // labelX
            // 
            this.labelX.AutoSize = true;
            this.labelX.Location = new System.Drawing.Point(160, 54);
            this.labelX.Name = "labelX";
            this.labelX.Size = new System.Drawing.Size(47, 12);
            this.labelX.TabIndex = 3;
            this.labelX.Text = "起点X：";
            // 
            // numX
            // 
            this.numX.Location = new System.Drawing.Point(213, 50);
            this.numX.Name = "numX";
            this.numX.Size = new System.Drawing.Size(100, 21);
            this.numX.TabIndex = 4;
            this.numX.ValueChanged += new System.EventHandler(this.rect_ValueChanged);
            // 
            // labelY
            // 
            this.labelY.AutoSize = true;
            this.labelY.Location = new System.Drawing.Point(160, 84);
            this.labelY.Name = "labelY";
            this.labelY.Size = new System.Drawing.Size(47, 12);
            this.labelY.TabIndex = 5;
            this.labelY.Text = "起点Y：";
            // 
            // numY
            // 
            this.numY.Location = new System.Drawing.Point(213, 80);
            this.numY.Name = "numY";
            this.numY.Size = new System.Drawing.Size(100, 21);
            this.numY.TabIndex = 6;
            this.numY.ValueChanged += new System.EventHandler(this.rect_ValueChanged);
            // 
            // labelWidth
            // 
            this.labelWidth.AutoSize = true;
            this.labelWidth.Location = new System.Drawing.Point(160, 114);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.Size = new System.Drawing.Size(41, 12);
            this.labelWidth.TabIndex = 7;
            this.labelWidth.Text = "宽度：";
            // 
            // numWidth
            // 
            this.numWidth.Location = new System.Drawing.Point(213, 110);
            this.numWidth.Name = "numWidth";
            this.numWidth.Size = new System.Drawing.Size(100, 21);
            this.numWidth.TabIndex = 8;
            this.numWidth.ValueChanged += new System.EventHandler(this.rect_ValueChanged);
            // 
            // labelHeight
            // 
            this.labelHeight.AutoSize = true;
            this.labelHeight.Location = new System.Drawing.Point(160, 144);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.Size = new System.Drawing.Size(41, 12);
            this.labelHeight.TabIndex = 9;
            this.labelHeight.Text = "高度：";
            // 
            // numHeight
            // 
            this.numHeight.Location = new System.Drawing.Point(213, 140);
            this.numHeight.Name = "numHeight";
            this.numHeight.Size = new System.Drawing.Size(100, 21);
            this.numHeight.TabIndex = 10;
            this.numHeight.ValueChanged += new System.EventHandler(this.rect_ValueChanged);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(238, 200);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 11;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // SoftwareSettingForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(337, 238);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.numHeight);
            this.Controls.Add(this.labelHeight);
            this.Controls.Add(this.numWidth);
            this.Controls.Add(this.labelWidth);
            this.Controls.Add(this.numY);
            this.Controls.Add(this.labelY);
            this.Controls.Add(this.numX);
            this.Controls.Add(this.labelX);
            this.Controls.Add(this.lbCanvas);
            this.Controls.Add(this.numCount);
            this.Controls.Add(this.labelCount);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SoftwareSettingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "屏幕设置";
            ((System.ComponentModel.ISupportInitialize)(this.numCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numHeight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelCount;
        private System.Windows.Forms.NumericUpDown numCount;
        private System.Windows.Forms.ListBox lbCanvas;
        private System.Windows.Forms.Label labelX;
        private System.Windows.Forms.NumericUpDown numX;
        private System.Windows.Forms.Label labelY;
        private System.Windows.Forms.NumericUpDown numY;
        private System.Windows.Forms.Label labelWidth;
        private System.Windows.Forms.NumericUpDown numWidth;
        private System.Windows.Forms.Label labelHeight;
        private System.Windows.Forms.NumericUpDown numHeight;
        private System.Windows.Forms.Button btnOK;
    }
}
