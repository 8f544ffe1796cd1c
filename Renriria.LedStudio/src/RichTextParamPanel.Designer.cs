namespace Renriria.LedStudio
{
    partial class RichTextParamPanel
    {
        // <summary> 
        // 必需的设计器变量。
        // </summary>
        private System.ComponentModel.IContainer components = null;

        // <summary> 
        // 清理所有正在使用的资源。
        // </summary>
        // <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        // <summary> 
        // 设计器支持所需的方法 - 不要
        // 使用代码编辑器修改此方法的内容。
        // </summary>
        private void InitializeComponent()
        {
            this.numEnterTime = new System.Windows.Forms.NumericUpDown();
            this.cboEnterEffect = new System.Windows.Forms.ComboBox();
            this.lblEnterEffect = new System.Windows.Forms.Label();
            this.lblEnterTime = new System.Windows.Forms.Label();
            this.lblUnit2 = new System.Windows.Forms.Label();
            this.btnPreview = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tbName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numStayTime = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numEnterTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStayTime)).BeginInit();
            this.SuspendLayout();
            // 
            // numEnterTime
            // 
            this.numEnterTime.DecimalPlaces = 1;
            this.numEnterTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numEnterTime.Location = new System.Drawing.Point(75, 76);
            this.numEnterTime.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numEnterTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numEnterTime.Name = "numEnterTime";
            this.numEnterTime.Size = new System.Drawing.Size(85, 21);
            this.numEnterTime.TabIndex = 6;
            this.numEnterTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numEnterTime.ValueChanged += new System.EventHandler(this.numEnterTime_ValueChanged);
            // 
            // cboEnterEffect
            // 
            this.cboEnterEffect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEnterEffect.FormattingEnabled = true;
            this.cboEnterEffect.Location = new System.Drawing.Point(75, 47);
            this.cboEnterEffect.Name = "cboEnterEffect";
            this.cboEnterEffect.Size = new System.Drawing.Size(139, 20);
            this.cboEnterEffect.TabIndex = 5;
            this.cboEnterEffect.SelectedIndexChanged += new System.EventHandler(this.cboEnterEffect_SelectedIndexChanged);
            // 
            // lblEnterEffect
            // 
            this.lblEnterEffect.AutoSize = true;
            this.lblEnterEffect.Location = new System.Drawing.Point(14, 50);
            this.lblEnterEffect.Name = "lblEnterEffect";
            this.lblEnterEffect.Size = new System.Drawing.Size(41, 12);
            this.lblEnterEffect.TabIndex = 4;
            this.lblEnterEffect.Text = "特技：";
            // 
            // lblEnterTime
            // 
            this.lblEnterTime.AutoSize = true;
            this.lblEnterTime.Location = new System.Drawing.Point(190, 80);
            this.lblEnterTime.Name = "lblEnterTime";
            this.lblEnterTime.Size = new System.Drawing.Size(65, 12);
            this.lblEnterTime.TabIndex = 4;
            this.lblEnterTime.Text = "停留时间：";
            // 
            // lblUnit2
            // 
            this.lblUnit2.AutoSize = true;
            this.lblUnit2.Location = new System.Drawing.Point(344, 80);
            this.lblUnit2.Name = "lblUnit2";
            this.lblUnit2.Size = new System.Drawing.Size(17, 12);
            this.lblUnit2.TabIndex = 4;
            this.lblUnit2.Text = "秒";
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(253, 45);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(85, 23);
            this.btnPreview.TabIndex = 15;
            this.btnPreview.Text = "预览";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 18;
            this.label1.Text = "名称：";
            // 
            // tbName
            // 
            this.tbName.Location = new System.Drawing.Point(75, 17);
            this.tbName.Name = "tbName";
            this.tbName.Size = new System.Drawing.Size(139, 21);
            this.tbName.TabIndex = 19;
            this.tbName.TextChanged += new System.EventHandler(this.tbName_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "特技时间：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(166, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "秒";
            // 
            // numStayTime
            // 
            this.numStayTime.DecimalPlaces = 1;
            this.numStayTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numStayTime.Location = new System.Drawing.Point(253, 76);
            this.numStayTime.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numStayTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numStayTime.Name = "numStayTime";
            this.numStayTime.Size = new System.Drawing.Size(85, 21);
            this.numStayTime.TabIndex = 6;
            this.numStayTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numStayTime.ValueChanged += new System.EventHandler(this.numStayTime_ValueChanged);
            // 
            // RichTextParamPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tbName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.numStayTime);
            this.Controls.Add(this.numEnterTime);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboEnterEffect);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblUnit2);
            this.Controls.Add(this.lblEnterTime);
            this.Controls.Add(this.lblEnterEffect);
            this.Name = "RichTextParamPanel";
            this.Size = new System.Drawing.Size(379, 128);
            ((System.ComponentModel.ISupportInitialize)(this.numEnterTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStayTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.NumericUpDown numEnterTime;
        private System.Windows.Forms.ComboBox cboEnterEffect;
        private System.Windows.Forms.Label lblEnterEffect;
        private System.Windows.Forms.Label lblEnterTime;
        private System.Windows.Forms.Label lblUnit2;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numStayTime;
    }
}
