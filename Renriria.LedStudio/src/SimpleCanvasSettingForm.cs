/*
 * Lets the user edit a SimpleLedCanvas's rectangle and background, and applies every change to the
 * canvas as soon as it is made rather than on closing. The constructor loads the canvas state into
 * the controls through UpdateControls, with updatingControls raised so the change handlers stay
 * silent. After that, the rectangle handler calls UpdateCanvasRect and the background handlers go
 * through UpdateBackground.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
	public partial class SimpleCanvasSettingForm : Form
	{
		private SimpleLedCanvas canvas = null;
		/// <summary>
		/// True only while UpdateControls fills the controls, so the handlers don't write
		/// half-loaded values back to the canvas.
		/// </summary>
		private bool updatingControls = false; // To prevent control value changes

		public SimpleCanvasSettingForm(SimpleLedCanvas ledCanvas)
		{
			// The InitializeComponent() call is required for Windows Forms designer support.
			InitializeComponent();

			canvas = ledCanvas;
			UpdateControls();
		}

		private void UpdateControls()
		{
			// With no canvas, the controls keep their designer defaults.
			if(canvas == null)
				return;

			updatingControls = true; // Set flag to prevent recursive updates

			NormalProgram pro = canvas.GetProgramInfo();
			if(pro.UseBackImage) {
				rbBackCol.Checked = false;
				rbBackImage.Checked = true;
			}
			else {
				rbBackCol.Checked = true;
				rbBackImage.Checked = false;
			}
			btnBackColor.BackColor = pro.BackColor;
			tbBackImage.Text = pro.BackImage;

			// Matches the stored layout name against the four item texts; an index of -1 leaves
			// nothing selected.
			cboImageType.SelectedIndex = cboImageType.FindString( pro.BackImageLayout, 0 ); // will be -1 if not found

			//numericUpDown controls for rectangle input
			numX.Minimum = (decimal)Constants.CANVAS_MIN_X;
			// Limits are set before the values below because NumericUpDown rejects a Value outside
			// Minimum..Maximum; a width of 200 would throw against the default maximum of 100.
			numX.Maximum = (decimal)Constants.CANVAS_MAX_X;
			numY.Minimum = (decimal)Constants.CANVAS_MIN_Y;
			numY.Maximum = (decimal)Constants.CANVAS_MAX_Y;
			numWidth.Minimum = (decimal)Constants.CANVAS_MIN_WIDTH;
			numWidth.Maximum = (decimal)Constants.CANVAS_MAX_WIDTH;
			numHeight.Minimum = (decimal)Constants.CANVAS_MIN_HEIGHT;
			numHeight.Maximum = (decimal)Constants.CANVAS_MAX_HEIGHT;

			numX.TextChanged += rect_ValueChanged;
			numY.TextChanged += rect_ValueChanged ;
			numWidth.TextChanged += rect_ValueChanged ;
			numHeight.TextChanged +=  rect_ValueChanged;

			Rectangle rct = canvas.Rect;
			numX.Value = (decimal)rct.X;
			numY.Value = (decimal)rct.Y;
			numWidth.Value = (decimal)rct.Width;
			numHeight.Value = (decimal)rct.Height;

			updatingControls = false; // Turn off
		}

		private void rect_ValueChanged(object sender, EventArgs  e)
		{
			if(updatingControls) return;

			// Casting from decimal truncates any fraction.
			int x=(int)numX.Value;
			int y=(int)numY.Value;
			int width=(int)numWidth.Value;
			int height=(int)numHeight.Value;

			Rectangle rct = new Rectangle(x, y, width, height);
			canvas.UpdateCanvasRect(rct);//update ledCanvas's Ui.
		}

		private void rbBackCol_CheckedChanged(object sender, EventArgs e)
		{
			// Changing either radio flips rbBackCol, so this one handler covers both.
			if(updatingControls) return;
			UpdateBackground();
		}

		private void btnBackColor_Click(object sender, EventArgs e)
		{
			if(updatingControls) return;

			// Show color dialog to get new color
			ColorDialog colorDlg = new ColorDialog();
			colorDlg.FullOpen = true;
			colorDlg.Color = btnBackColor.BackColor;
			if(colorDlg.ShowDialog() != DialogResult.OK)
				return;

			btnBackColor.BackColor = colorDlg.Color;
			UpdateBackground();
		}

		/// <summary>
		/// Has no flag check, so a picked path is kept even when colour mode is on, and then the
		/// colour is applied.
		/// </summary>
		private void btScan_Click(object sender, EventArgs e)
		{
			OpenFileDialog openFileDlg = new OpenFileDialog();
			openFileDlg.Title =  "打开图片文件";
			openFileDlg.Filter = "图片文件(*.bmp;*.png;*.jpg;*.jpeg)|*.bmp;*.png;*.jpg;*.jpeg";
			openFileDlg.CheckFileExists = true;
			openFileDlg.CheckPathExists = true;
			openFileDlg.RestoreDirectory = true;
			if(openFileDlg.ShowDialog() != DialogResult.OK)
				return;

			tbBackImage.Text = openFileDlg.FileName;
			UpdateBackground();
		}

		private void cboImageType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(updatingControls) return;
			UpdateBackground();
		}

		private void UpdateBackground()
		{
			// An image is used only in image mode with an existing file; otherwise the colour
			// applies.
			if(!rbBackCol.Checked && System.IO.File.Exists(tbBackImage.Text)) {
				canvas.SetBackImage(tbBackImage.Text, cboImageType.Text);
			}
			else {
				canvas.SetBackColor(btnBackColor.BackColor);
			}
		}

		protected override bool ProcessDialogKey(Keys keyData)
		{
			// Returning true marks Escape as handled after closing.
			if( keyData == Keys.Escape && ModifierKeys == Keys.None ) { // Escape key
				Close();
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}
	}
}
