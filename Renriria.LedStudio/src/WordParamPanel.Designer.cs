using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    partial class WordParamPanel
    {
        ///// <summary> 
        ///// 必需的设计器变量。
        ///// </summary>
        private IContainer components = null;

        ///// <summary> 
        ///// 清理所有正在使用的资源。
        ///// </summary>
        ///// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>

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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.cbWordOnly = new System.Windows.Forms.CheckBox();
            this.numStayTime = new System.Windows.Forms.NumericUpDown();
            this.numEnterTime = new System.Windows.Forms.NumericUpDown();
            this.label3 = new System.Windows.Forms.Label();
            this.cboEnterEffect = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblUnit2 = new System.Windows.Forms.Label();
            this.lblEnterTime = new System.Windows.Forms.Label();
            this.lblEnterEffect = new System.Windows.Forms.Label();
            this.btnPreview = new System.Windows.Forms.Button();
            this.cboppoCol = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numStayTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEnterTime)).BeginInit();
            this.SuspendLayout();
            // 
            // cbWordOnly
            // 
            this.cbWordOnly.AutoSize = true;
            this.cbWordOnly.Location = new System.Drawing.Point(18, 84);
            this.cbWordOnly.Name = "cbWordOnly";
            this.cbWordOnly.Size = new System.Drawing.Size(84, 16);
            this.cbWordOnly.TabIndex = 0;
            this.cbWordOnly.Text = "只显示文字";
            this.cbWordOnly.UseVisualStyleBackColor = true;
            this.cbWordOnly.CheckedChanged += new System.EventHandler(this.cbWordOnly_CheckedChanged);
            // 
            // numStayTime
            // 
            this.numStayTime.DecimalPlaces = 1;
            this.numStayTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numStayTime.Location = new System.Drawing.Point(255, 48);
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
            this.numStayTime.TabIndex = 13;
            this.numStayTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numStayTime.ValueChanged += new System.EventHandler(this.numStayTime_ValueChanged);
            // 
            // numEnterTime
            // 
            this.numEnterTime.DecimalPlaces = 1;
            this.numEnterTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numEnterTime.Location = new System.Drawing.Point(77, 48);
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
            this.numEnterTime.TabIndex = 14;
            this.numEnterTime.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numEnterTime.ValueChanged += new System.EventHandler(this.numEnterTime_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(168, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(17, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "秒";
            // 
            // cboEnterEffect
            // 
            this.cboEnterEffect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEnterEffect.FormattingEnabled = true;
            this.cboEnterEffect.Location = new System.Drawing.Point(77, 19);
            this.cboEnterEffect.Name = "cboEnterEffect";
            this.cboEnterEffect.Size = new System.Drawing.Size(139, 20);
            this.cboEnterEffect.TabIndex = 12;
            this.cboEnterEffect.SelectedIndexChanged += new System.EventHandler(this.cboEnterEffect_SelIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "特技时间：";
            // 
            // lblUnit2
            // 
            this.lblUnit2.AutoSize = true;
            this.lblUnit2.Location = new System.Drawing.Point(346, 52);
            this.lblUnit2.Name = "lblUnit2";
            this.lblUnit2.Size = new System.Drawing.Size(17, 12);
            this.lblUnit2.TabIndex = 7;
            this.lblUnit2.Text = "秒";
            // 
            // lblEnterTime
            // 
            this.lblEnterTime.AutoSize = true;
            this.lblEnterTime.Location = new System.Drawing.Point(192, 52);
            this.lblEnterTime.Name = "lblEnterTime";
            this.lblEnterTime.Size = new System.Drawing.Size(65, 12);
            this.lblEnterTime.TabIndex = 11;
            this.lblEnterTime.Text = "停留时间：";
            // 
            // lblEnterEffect
            // 
            this.lblEnterEffect.AutoSize = true;
            this.lblEnterEffect.Location = new System.Drawing.Point(16, 22);
            this.lblEnterEffect.Name = "lblEnterEffect";
            this.lblEnterEffect.Size = new System.Drawing.Size(41, 12);
            this.lblEnterEffect.TabIndex = 10;
            this.lblEnterEffect.Text = "特技：";
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(255, 17);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(85, 23);
            this.btnPreview.TabIndex = 16;
            this.btnPreview.Text = "预览";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // cboppoCol
            // 
            this.cboppoCol.AutoSize = true;
            this.cboppoCol.Location = new System.Drawing.Point(194, 84);
            this.cboppoCol.Name = "cboppoCol";
            this.cboppoCol.Size = new System.Drawing.Size(72, 16);
            this.cboppoCol.TabIndex = 18;
            this.cboppoCol.Text = "颜色反转";
            this.cboppoCol.UseVisualStyleBackColor = true;
            this.cboppoCol.CheckedChanged += new System.EventHandler(this.cboppoCol_CheckedChanged);
            // 
            // WordParamPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboppoCol);
            this.Controls.Add(this.btnPreview);
            this.Controls.Add(this.numStayTime);
            this.Controls.Add(this.numEnterTime);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboEnterEffect);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblUnit2);
            this.Controls.Add(this.lblEnterTime);
            this.Controls.Add(this.lblEnterEffect);
            this.Controls.Add(this.cbWordOnly);
            this.Name = "WordParamPanel";
            this.Size = new System.Drawing.Size(379, 128);
            ((System.ComponentModel.ISupportInitialize)(this.numStayTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEnterTime)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox cbWordOnly;
        private System.Windows.Forms.NumericUpDown numStayTime;
        private System.Windows.Forms.NumericUpDown numEnterTime;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cboEnterEffect;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblUnit2;
        private System.Windows.Forms.Label lblEnterTime;
        private System.Windows.Forms.Label lblEnterEffect;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.CheckBox cboppoCol;
    }
}
