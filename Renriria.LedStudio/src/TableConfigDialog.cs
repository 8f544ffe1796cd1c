/*
 * A modal dialog that edits a table's title text, title font, title color and grid color. Each
 * value is kept in the control that shows it: the text box text, the font button's Tag, and the
 * two color buttons' BackColor. The properties read and write those controls directly. The click
 * handlers seed a standard picker with the current value and write back only on OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
	/// <summary>
	/// 表格设置对话框
	/// </summary>
	public partial class TableConfigDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label colorLabel;
		private System.Windows.Forms.TextBox tbTitle;
		private System.Windows.Forms.Button fontButton;
		private System.Windows.Forms.Button titleColorButton;
		private System.Windows.Forms.Label lblGridColor;
		private System.Windows.Forms.Button gridColorButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Label lblTitleColor;

		#region 属性

		public String Title
		{
			get
			{
				return tbTitle.Text;
			}
			set
			{
				tbTitle.Text = value;
			}
		}

		public Font TitleFont
		{
			get
			{
				// Yields null until a non-null font has been assigned, because the designer leaves
				// Tag unset.
				return fontButton.Tag as Font;
			}
			set
			{
				// Null is ignored, so the previous font and button look stay.
				if (value == null)
				{
					return;
				}
				fontButton.Tag = value.Clone();
				// The preview keeps the button's own size, e.g. a 20pt bold font shows bold at the
				// button size while the text reads "name,20pt".
				fontButton.Font = new Font(value.Name, fontButton.Font.Size, value.Style);
				fontButton.Text = value.Name + "," + value.Size + "pt";
			}
		}

		public Color TitleColor
		{
			get
			{
				return titleColorButton.BackColor;
			}
			set
			{
				titleColorButton.BackColor = value;
			}
		}

		public Color GridColor
		{
			get
			{
				return gridColorButton.BackColor;
			}
			set
			{
				gridColorButton.BackColor = value;
			}
		}
		#endregion

		#region 构造函数

		public TableConfigDialog()
		{
			InitializeComponent();
		}
		#endregion

		#region 事件响应
		private void titleColorButton_Click(object sender, System.EventArgs e)
		{
			ColorDialog d = new ColorDialog();
			d.FullOpen = true;
			d.Color = this.TitleColor;
			// On cancel the button color is left unchanged.
			if (d.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			TitleColor = d.Color;
		}

		private void gridColorButton_Click(object sender, System.EventArgs e)
		{
			ColorDialog d = new ColorDialog();
			d.FullOpen = true;
			d.Color = this.GridColor;
			if (d.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			GridColor = d.Color;
		}

		private void fontButton_Click(object sender, System.EventArgs e)
		{
			FontDialog d = new FontDialog();
			d.Font = this.TitleFont;
			if (d.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			// Going through the setter updates Tag, preview and caption together.
			TitleFont = d.Font;
		}
		#endregion
	}
}
