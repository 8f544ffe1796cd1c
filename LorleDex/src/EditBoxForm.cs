/*
 * Modal dialog that edits module row and column counts and a horizontal and vertical position,
 * with each value passed in and read back as text. An empty string leaves its field blank with a
 * prompt. The OK handler only checks the entered text, and the caller reads the Row, Col, PosX and
 * PosY properties afterwards.
 */
using System;
using System.Windows.Forms;

namespace LorleDex
{
    public class EditBoxForm : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl lblModuleCol;
        private DevExpress.XtraEditors.LabelControl lblModuleRow;
        private DevExpress.XtraEditors.LabelControl lblPosX;
        private DevExpress.XtraEditors.LabelControl lblPosY;
        private DevExpress.XtraEditors.TextEdit tbModuleCol;
        private DevExpress.XtraEditors.TextEdit tbModuleRow;
        private DevExpress.XtraEditors.TextEdit tbPosX;
        private DevExpress.XtraEditors.TextEdit tbPosY;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lblModuleCol = new DevExpress.XtraEditors.LabelControl();
            lblModuleRow = new DevExpress.XtraEditors.LabelControl();
            lblPosX = new DevExpress.XtraEditors.LabelControl();
            lblPosY = new DevExpress.XtraEditors.LabelControl();
            tbModuleCol = new DevExpress.XtraEditors.TextEdit();
            tbModuleRow = new DevExpress.XtraEditors.TextEdit();
            tbPosX = new DevExpress.XtraEditors.TextEdit();
            tbPosY = new DevExpress.XtraEditors.TextEdit();
            btnOk = new DevExpress.XtraEditors.SimpleButton();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)tbModuleCol.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tbModuleRow.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tbPosX.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tbPosY.Properties).BeginInit();
            SuspendLayout();

            lblModuleCol.Location = new System.Drawing.Point(26, 31);
            lblModuleCol.Name = "lblModuleCol";
            lblModuleCol.Size = new System.Drawing.Size(72, 14);
            lblModuleCol.TabIndex = 0;
            lblModuleCol.Text = "横向模组数：";

            lblModuleRow.Location = new System.Drawing.Point(26, 69);
            lblModuleRow.Name = "lblModuleRow";
            lblModuleRow.Size = new System.Drawing.Size(72, 14);
            lblModuleRow.TabIndex = 0;
            lblModuleRow.Text = "纵向模组数：";

            lblPosX.Location = new System.Drawing.Point(26, 107);
            lblPosX.Name = "lblPosX";
            lblPosX.Size = new System.Drawing.Size(60, 14);
            lblPosX.TabIndex = 0;
            lblPosX.Text = "水平位置：";

            lblPosY.Location = new System.Drawing.Point(26, 145);
            lblPosY.Name = "lblPosY";
            lblPosY.Size = new System.Drawing.Size(60, 14);
            lblPosY.TabIndex = 0;
            lblPosY.Text = "垂直位置：";

            tbModuleCol.Location = new System.Drawing.Point(100, 28);
            tbModuleCol.Name = "tbModuleCol";
            tbModuleCol.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            tbModuleCol.Properties.Mask.EditMask = "d";
            tbModuleCol.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            tbModuleCol.Properties.NullValuePrompt = "不同数值";
            tbModuleCol.Properties.NullValuePromptShowForEmptyValue = true;
            tbModuleCol.Size = new System.Drawing.Size(92, 20);
            tbModuleCol.TabIndex = 1;

            tbModuleRow.Location = new System.Drawing.Point(100, 66);
            tbModuleRow.Name = "tbModuleRow";
            tbModuleRow.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            tbModuleRow.Properties.Mask.EditMask = "d";
            tbModuleRow.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            tbModuleRow.Properties.NullValuePrompt = "不同数值";
            tbModuleRow.Properties.NullValuePromptShowForEmptyValue = true;
            tbModuleRow.Size = new System.Drawing.Size(92, 20);
            tbModuleRow.TabIndex = 2;

            tbPosX.Location = new System.Drawing.Point(100, 104);
            tbPosX.Name = "tbPosX";
            tbPosX.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            tbPosX.Properties.Mask.EditMask = "d";
            tbPosX.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            tbPosX.Properties.NullValuePrompt = "不同数值";
            tbPosX.Properties.NullValuePromptShowForEmptyValue = true;
            tbPosX.Size = new System.Drawing.Size(92, 20);
            tbPosX.TabIndex = 3;

            tbPosY.Location = new System.Drawing.Point(100, 142);
            tbPosY.Name = "tbPosY";
            tbPosY.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            tbPosY.Properties.Mask.EditMask = "d";
            tbPosY.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            tbPosY.Properties.NullValuePrompt = "不同数值";
            tbPosY.Properties.NullValuePromptShowForEmptyValue = true;
            tbPosY.Size = new System.Drawing.Size(92, 20);
            tbPosY.TabIndex = 4;

            btnOk.AllowFocus = false;
            btnOk.Location = new System.Drawing.Point(52, 181);
            btnOk.Name = "btnOk";
            btnOk.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            btnOk.Size = new System.Drawing.Size(61, 23);
            btnOk.TabIndex = 2;
            btnOk.Text = "确定";
            btnOk.Click += new EventHandler(btnOk_Click);

            btnCancel.AllowFocus = false;
            btnCancel.Location = new System.Drawing.Point(131, 181);
            btnCancel.Name = "btnCancel";
            btnCancel.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            btnCancel.Size = new System.Drawing.Size(61, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "取消";
            btnCancel.Click += new EventHandler(btnCancel_Click);

            AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(214, 223);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            Controls.Add(tbPosY);
            Controls.Add(tbPosX);
            Controls.Add(tbModuleRow);
            Controls.Add(tbModuleCol);
            Controls.Add(lblPosY);
            Controls.Add(lblPosX);
            Controls.Add(lblModuleRow);
            Controls.Add(lblModuleCol);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EditBoxForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "接收卡属性";
            ((System.ComponentModel.ISupportInitialize)tbModuleCol.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)tbModuleRow.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)tbPosX.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)tbPosY.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// A box whose argument is empty shows the prompt text. A non-empty argument clears the
        /// prompt, replacing the one the designer code set.
        /// </summary>
        public EditBoxForm(string row, string col, string x, string y)
        {
            InitializeComponent();

            tbModuleRow.Text = row;
            tbModuleCol.Text = col;
            tbPosX.Text = x;
            tbPosY.Text = y;

            if (tbModuleRow.Text == "")
            {
                tbModuleRow.Properties.NullValuePrompt = "不同的值";
            }
            else
            {
                tbModuleRow.Properties.NullValuePrompt = "";
            }

            if (tbModuleCol.Text == "")
            {
                tbModuleCol.Properties.NullValuePrompt = "不同的值";
            }
            else
            {
                tbModuleCol.Properties.NullValuePrompt = "";
            }

            if (tbPosX.Text == "")
            {
                tbPosX.Properties.NullValuePrompt = "不同的值";
            }
            else
            {
                tbPosX.Properties.NullValuePrompt = "";
            }

            if (tbPosY.Text == "")
            {
                tbPosY.Properties.NullValuePrompt = "不同的值";
            }
            else
            {
                tbPosY.Properties.NullValuePrompt = "";
            }
        }

        /// <summary>
        /// The four properties return the raw editor text, so a blank field comes back as an empty
        /// string rather than a number.
        /// </summary>
        public string Row
        {
            get { return tbModuleRow.Text; }
        }

        public string Col
        {
            get { return tbModuleCol.Text; }
        }

        public string PosX
        {
            get { return tbPosX.Text; }
        }

        public string PosY
        {
            get { return tbPosY.Text; }
        }

        /// <summary>
        /// Checks the fields without storing anything: an empty field is accepted as is, rows and
        /// columns must parse to a positive int, and positions may be any int. For example, a row
        /// of "0" is rejected, while a PosX of "-5" or "0" passes. The first bad field gets focus
        /// with its text selected and the dialog stays open. Only when every field passes does
        /// DialogResult OK close it.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            int row = 0;
            int col = 0;
            int posx = 0;
            int posy = 0;

            if (Row != "")
            {
                if (!int.TryParse(Row, out row) || row <= 0)
                {
                    Util.ShowErrorMessage("模组行数无效", "错误", MessageBoxIcon.Error);
                    tbModuleRow.Focus();
                    tbModuleRow.SelectAll();
                    return;
                }
            }

            if (Col != "")
            {
                if (!int.TryParse(Col, out col) || col <= 0)
                {
                    Util.ShowErrorMessage("模组列数无效", "错误", MessageBoxIcon.Error);
                    tbModuleCol.Focus();
                    tbModuleCol.SelectAll();
                    return;
                }
            }

            if (PosX != "")
            {
                if (!int.TryParse(PosX, out posx))
                {
                    Util.ShowErrorMessage("水平位置无效", "错误", MessageBoxIcon.Error);
                    tbPosX.Focus();
                    tbPosX.SelectAll();
                    return;
                }
            }

            if (PosY != "")
            {
                if (!int.TryParse(PosY, out posy))
                {
                    Util.ShowErrorMessage("垂直位置无效", "错误", MessageBoxIcon.Error);
                    tbPosY.Focus();
                    tbPosY.SelectAll();
                    return;
                }
            }

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Closes the modal dialog reporting Cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
