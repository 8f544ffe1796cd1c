namespace Renriria.LedStudio
{
    partial class ImageParamPanel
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
            this.numLeaveTime = new System.Windows.Forms.NumericUpDown();
            this.cboLeaveEffect = new System.Windows.Forms.ComboBox();
            this.lblUnit3 = new System.Windows.Forms.Label();
            this.lblLeaveTime = new System.Windows.Forms.Label();
            this.lblLeaveEffect = new System.Windows.Forms.Label();
            this.numStayTime = new System.Windows.Forms.NumericUpDown();
            this.lblUnit1 = new System.Windows.Forms.Label();
            this.lblStayTime = new System.Windows.Forms.Label();
            this.btnPreview = new System.Windows.Forms.Button();
            this.cboLayout = new System.Windows.Forms.ComboBox();
            this.lblLayout = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numEnterTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLeaveTime)).BeginInit();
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
            this.numEnterTime.Location = new System.Drawing.Point(236, 50);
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
            this.cboEnterEffect.Location = new System.Drawing.Point(55, 50);
            this.cboEnterEffect.Name = "cboEnterEffect";
            this.cboEnterEffect.Size = new System.Drawing.Size(139, 20);
            this.cboEnterEffect.TabIndex = 5;
            this.cboEnterEffect.SelectedIndexChanged += new System.EventHandler(this.cboEnterEffect_SelectedIndexChanged);
            // 
            // lblEnterEffect
            // 
            this.lblEnterEffect.AutoSize = true;
            this.lblEnterEffect.Location = new System.Drawing.Point(14, 54);
            this.lblEnterEffect.Name = "lblEnterEffect";
            this.lblEnterEffect.Size = new System.Drawing.Size(41, 12);
            this.lblEnterEffect.TabIndex = 4;
            this.lblEnterEffect.Text = "特技：";
            // 
            // lblEnterTime
            // 
            this.lblEnterTime.AutoSize = true;
            this.lblEnterTime.Location = new System.Drawing.Point(200, 54);
            this.lblEnterTime.Name = "lblEnterTime";
            this.lblEnterTime.Size = new System.Drawing.Size(41, 12);
            this.lblEnterTime.TabIndex = 4;
            this.lblEnterTime.Text = "时间：";
            // 
            // lblUnit2
            // 
            this.lblUnit2.AutoSize = true;
            this.lblUnit2.Location = new System.Drawing.Point(327, 54);
            this.lblUnit2.Name = "lblUnit2";
            this.lblUnit2.Size = new System.Drawing.Size(17, 12);
            this.lblUnit2.TabIndex = 4;
            this.lblUnit2.Text = "秒";
            // 
            // numLeaveTime
            // 
            this.numLeaveTime.DecimalPlaces = 1;
            this.numLeaveTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numLeaveTime.Location = new System.Drawing.Point(236, 86);
            this.numLeaveTime.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numLeaveTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numLeaveTime.Name = "numLeaveTime";
            this.numLeaveTime.Size = new System.Drawing.Size(85, 21);
            this.numLeaveTime.TabIndex = 11;
            this.numLeaveTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numLeaveTime.ValueChanged += new System.EventHandler(this.numLeaveTime_ValueChanged);
            // 
            // cboLeaveEffect
            // 
            this.cboLeaveEffect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLeaveEffect.FormattingEnabled = true;
            this.cboLeaveEffect.Location = new System.Drawing.Point(55, 86);
            this.cboLeaveEffect.Name = "cboLeaveEffect";
            this.cboLeaveEffect.Size = new System.Drawing.Size(139, 20);
            this.cboLeaveEffect.TabIndex = 10;
            this.cboLeaveEffect.SelectedIndexChanged += new System.EventHandler(this.cboLeaveEffect_SelectedIndexChanged);
            // 
            // lblUnit3
            // 
            this.lblUnit3.AutoSize = true;
            this.lblUnit3.Location = new System.Drawing.Point(327, 90);
            this.lblUnit3.Name = "lblUnit3";
            this.lblUnit3.Size = new System.Drawing.Size(17, 12);
            this.lblUnit3.TabIndex = 9;
            this.lblUnit3.Text = "秒";
            // 
            // lblLeaveTime
            // 
            this.lblLeaveTime.AutoSize = true;
            this.lblLeaveTime.Location = new System.Drawing.Point(200, 90);
            this.lblLeaveTime.Name = "lblLeaveTime";
            this.lblLeaveTime.Size = new System.Drawing.Size(41, 12);
            this.lblLeaveTime.TabIndex = 8;
            this.lblLeaveTime.Text = "时间：";
            // 
            // lblLeaveEffect
            // 
            this.lblLeaveEffect.AutoSize = true;
            this.lblLeaveEffect.Location = new System.Drawing.Point(14, 90);
            this.lblLeaveEffect.Name = "lblLeaveEffect";
            this.lblLeaveEffect.Size = new System.Drawing.Size(41, 12);
            this.lblLeaveEffect.TabIndex = 7;
            this.lblLeaveEffect.Text = "清场：";
            // 
            // numStayTime
            // 
            this.numStayTime.DecimalPlaces = 1;
            this.numStayTime.Increment = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.numStayTime.Location = new System.Drawing.Point(189, 14);
            this.numStayTime.Maximum = new decimal(new int[] {
            86400,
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
            this.numStayTime.TabIndex = 14;
            this.numStayTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numStayTime.ValueChanged += new System.EventHandler(this.numStayTime_ValueChanged);
            // 
            // lblUnit1
            // 
            this.lblUnit1.AutoSize = true;
            this.lblUnit1.Location = new System.Drawing.Point(280, 18);
            this.lblUnit1.Name = "lblUnit1";
            this.lblUnit1.Size = new System.Drawing.Size(17, 12);
            this.lblUnit1.TabIndex = 13;
            this.lblUnit1.Text = "秒";
            // 
            // lblStayTime
            // 
            this.lblStayTime.AutoSize = true;
            this.lblStayTime.Location = new System.Drawing.Point(150, 18);
            this.lblStayTime.Name = "lblStayTime";
            this.lblStayTime.Size = new System.Drawing.Size(41, 12);
            this.lblStayTime.TabIndex = 12;
            this.lblStayTime.Text = "停留：";
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(302, 13);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(51, 23);
            this.btnPreview.TabIndex = 15;
            this.btnPreview.Text = "预览";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // cboLayout
            // 
            this.cboLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLayout.FormattingEnabled = true;
            this.cboLayout.Location = new System.Drawing.Point(55, 14);
            this.cboLayout.Name = "cboLayout";
            this.cboLayout.Size = new System.Drawing.Size(85, 20);
            this.cboLayout.TabIndex = 17;
            this.cboLayout.SelectedIndexChanged += new System.EventHandler(this.cboLayout_SelectedIndexChanged);
            // 
            // lblLayout
            // 
            this.lblLayout.AutoSize = true;
            this.lblLayout.Location = new System.Drawing.Point(14, 18);
            this.lblLayout.Name = "lblLayout";
            this.lblLayout.Size = new System.Drawing.Size(41, 12);
            this.lblLayout.TabIndex = 16;
            this.lblLayout.Text = "效果：";
            // 
            // ImageParamPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboLayout);
            this.Controls.Add(this.lblLayout);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.numStayTime);
            this.Controls.Add(this.lblUnit1);
            this.Controls.Add(this.lblStayTime);
            this.Controls.Add(this.numLeaveTime);
            this.Controls.Add(this.cboLeaveEffect);
            this.Controls.Add(this.lblUnit3);
            this.Controls.Add(this.lblLeaveTime);
            this.Controls.Add(this.lblLeaveEffect);
            this.Controls.Add(this.numEnterTime);
            this.Controls.Add(this.cboEnterEffect);
            this.Controls.Add(this.lblUnit2);
            this.Controls.Add(this.lblEnterTime);
            this.Controls.Add(this.lblEnterEffect);
            this.Name = "ImageParamPanel";
            this.Size = new System.Drawing.Size(379, 128);
            ((System.ComponentModel.ISupportInitialize)(this.numEnterTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLeaveTime)).EndInit();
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
        private System.Windows.Forms.NumericUpDown numLeaveTime;
        private System.Windows.Forms.ComboBox cboLeaveEffect;
        private System.Windows.Forms.Label lblUnit3;
        private System.Windows.Forms.Label lblLeaveTime;
        private System.Windows.Forms.Label lblLeaveEffect;
        private System.Windows.Forms.NumericUpDown numStayTime;
        private System.Windows.Forms.Label lblUnit1;
        private System.Windows.Forms.Label lblStayTime;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.ComboBox cboLayout;
        private System.Windows.Forms.Label lblLayout;
    }
}
