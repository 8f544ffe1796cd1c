/*
 * Collects a title, a row count and a column count for a new table. The OK and Cancel buttons
 * carry DialogResult values, so showing the form modally returns OK or Cancel, and the caller then
 * reads Title, RowCount and ColumnCount.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio {
    public class CreateTableDialog : Form {
        private System.ComponentModel.IContainer components;
        private Label lblTitle;
        private TextBox tbTitle;
        private Label lblRow;
        private NumericUpDown numRow;
        private Label lblCol;
        private NumericUpDown numCol;
        private Button cancelButton;
        private Button okButton;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.lblTitle = new System.Windows.Forms.Label();
            this.tbTitle = new System.Windows.Forms.TextBox();
            this.lblRow = new System.Windows.Forms.Label();
            this.numRow = new System.Windows.Forms.NumericUpDown();
            this.lblCol = new System.Windows.Forms.Label();
            this.numCol = new System.Windows.Forms.NumericUpDown();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCol)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(16, 19);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(41, 12);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "标题：";
            // 
            // tbTitle
            // 
            this.tbTitle.Location = new System.Drawing.Point(63, 16);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.Size = new System.Drawing.Size(225, 21);
            this.tbTitle.TabIndex = 1;
            // 
            // lblRow
            // 
            this.lblRow.AutoSize = true;
            this.lblRow.Location = new System.Drawing.Point(16, 50);
            this.lblRow.Name = "lblRow";
            this.lblRow.Size = new System.Drawing.Size(41, 12);
            this.lblRow.TabIndex = 0;
            this.lblRow.Text = "行数：";
            // 
            // numRow
            // 
            this.numRow.Location = new System.Drawing.Point(63, 48);
            this.numRow.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRow.Name = "numRow";
            this.numRow.Size = new System.Drawing.Size(82, 21);
            this.numRow.TabIndex = 2;
            this.numRow.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // lblCol
            // 
            this.lblCol.AutoSize = true;
            this.lblCol.Location = new System.Drawing.Point(159, 50);
            this.lblCol.Name = "lblCol";
            this.lblCol.Size = new System.Drawing.Size(41, 12);
            this.lblCol.TabIndex = 0;
            this.lblCol.Text = "列数：";
            // 
            // numCol
            // 
            this.numCol.Location = new System.Drawing.Point(206, 48);
            this.numCol.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numCol.Name = "numCol";
            this.numCol.Size = new System.Drawing.Size(82, 21);
            this.numCol.TabIndex = 2;
            this.numCol.Value = new decimal(new int[] {
            4,
            0,
            0,
            0});
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(222, 86);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(66, 23);
            this.cancelButton.TabIndex = 10;
            this.cancelButton.Text = "取消";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(141, 86);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(65, 23);
            this.okButton.TabIndex = 9;
            this.okButton.Text = "确定";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // CreateTableDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(310, 121);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.numCol);
            this.Controls.Add(this.numRow);
            this.Controls.Add(this.lblCol);
            this.Controls.Add(this.tbTitle);
            this.Controls.Add(this.lblRow);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CreateTableDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "表格属性";
            ((System.ComponentModel.ISupportInitialize)(this.numRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCol)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Returns the text box contents as typed, so an empty title is possible.
        /// </summary>
        public string Title { get { return this.tbTitle.Text; } }
        /// <summary>
        /// The decimal value is cast to int, and its minimum of 1 rules out zero or negative
        /// counts. Rows default to 5 and columns to 4.
        /// </summary>
        public int RowCount { get { return (int)this.numRow.Value; } }
        public int ColumnCount { get { return (int)this.numCol.Value; } }

        public CreateTableDialog() {
            this.InitializeComponent();
        }
    }
}
