/*
 * Mirrors one StaticTextInfo into text, color, font, spacing and alignment controls, and writes
 * each edit back into that same object. Edits raise WindowInfoChanged and send a "Preview"
 * renderer command. The embedded CommonPropertyPanel edits rect, name and border, and its changes
 * are forwarded with this panel's canvas, program and window ids. Initialize must run before any
 * handler, since every handler dereferences staticTextInfo.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
	public partial class StaticTextPanel : UserControl, IWindowPropertyPanel
	{
		private StaticTextInfo staticTextInfo;
		private bool updatingControls;

		public int CanvasId { get; private set; }
		public int ProgramId { get; private set; }
		public WindowInfo Info => staticTextInfo;

		public StaticTextPanel()
		{
		     
			InitializeComponent();
            //设置委托
			commonPanel.WindowRectChanged += OnChangeWindowRect;
			commonPanel.WindowNameChanged += OnChangeWindowName;
			commonPanel.WindowBorderChanged += OnChangeWindowBorder;
		 
		}
		
		
		
		
		public void Initialize(int canvasId, int programId, WindowInfo windowInfo)
		{
			CanvasId = canvasId;
			ProgramId = programId;
			// windowInfo must be a StaticTextInfo; any other type leaves this null, and
			// UpdateControls then fails on its first field access.
			staticTextInfo = windowInfo as StaticTextInfo;

			commonPanel.Initialize(windowInfo, this);
			UpdateControls();
		}

		private void UpdateControls()
		{
            Font fontFromInfo = GetFontFromInfo();//读取StaticTextInfo的Font信息



			// Setting the controls below fires their change handlers, which write identical values
			// back and send Preview; the flag only stops WindowInfoChanged.
			updatingControls = true;//开始更新

			tbText.Text = staticTextInfo.Text;
			btnBackColor.BackColor = staticTextInfo.BackColor;
			btnFontColor.BackColor = staticTextInfo.FontColor;
			// Only family and style come from the info, while the button keeps its own point size;
			// the caption reports the real size, so FontName Arial with FontSize 12 reads
			// "Arial,12pt".
			btnFont.Font = new Font(fontFromInfo.Name, btnFont.Font.Size, fontFromInfo.Style);
            btnFont.Text = fontFromInfo.Name + "," + fontFromInfo.Size + "pt";
			cbTransparent.Checked = staticTextInfo.Transparent;
			// Only "left", "right" and "center" select an item (0, 1, 2); any other string leaves
			// the previous selection in place.
			if(staticTextInfo.Algin == "left") AlignmentBox.SelectedIndex = 0;
           if (staticTextInfo.Algin == "right") AlignmentBox.SelectedIndex = 1;
            if (staticTextInfo.Algin == "center") AlignmentBox.SelectedIndex = 2;
            // Both boxes keep the NumericUpDown default range of 0 to 100, so a stored value
            // outside it makes the setter throw.
            RowSpacingBox.Value = staticTextInfo.RowSpacing;
            KerningBox.Value = staticTextInfo.Kerning;



            updatingControls = false;//更新完成
		}

		public void UpdateWindowRect()
		{
			commonPanel.UpdateWindowRect();

			OnChangeWindowInfo();
		}

		public void HandleRendererEvent(object o)
		{
		}

		#region Event Handlers
		private void OnChangeWindowRect(Rectangle rect)
		{
			// Rect changes both notify listeners and trigger a preview, whereas name changes only
			// notify.
			if (WindowRectChanged != null) WindowRectChanged(CanvasId, ProgramId, Info.Id, rect);
			OnRendererCommand("Preview");
		}

		private void OnChangeWindowName(string name)
		{
			if (WindowNameChanged != null) WindowNameChanged(CanvasId, ProgramId, Info.Id, name);
		}

		private void OnChangeWindowInfo()
		{
			if (updatingControls) return;
			if(WindowInfoChanged != null) WindowInfoChanged(CanvasId, ProgramId, Info.Id, staticTextInfo);
		}

		private void OnRendererCommand(object o)
		{
			if (RendererCommand != null) RendererCommand(CanvasId, ProgramId, Info.Id, o);
		}

		private void OnChangeWindowBorder(int width, Color color)
		{
			// Width and color travel as a two-item list in that order, so receivers read index 0
			// as the int width and index 1 as the Color.
			if (WindowBorderChanged != null) WindowBorderChanged(CanvasId, ProgramId, Info.Id, new List<object> {width, color});
		}

		/// <summary>
		/// Each event carries the canvas, program and window ids plus a payload: a Rectangle, a
		/// string, the border list, the StaticTextInfo itself, or the renderer command.
		/// </summary>
		public event CanvasEventHandler WindowRectChanged;
		public event CanvasEventHandler WindowNameChanged;
		public event CanvasEventHandler WindowBorderChanged;
		public event CanvasEventHandler WindowInfoChanged;

		public event CanvasEventHandler RendererCommand;
		#endregion

		#region Controls Event Handlers
		private void btnBackColor_Click(object sender, System.EventArgs e)
		{
			//选择背景色
			ColorDialog colorDlg = new ColorDialog();
			colorDlg.FullOpen = true;
			colorDlg.Color = staticTextInfo.BackColor;

			if (colorDlg.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			staticTextInfo.BackColor = colorDlg.Color;
			btnBackColor.BackColor = staticTextInfo.BackColor;

			OnChangeWindowInfo();

            OnRendererCommand("Preview");
			
		}


		private void btnFontColor_Click(object sender, System.EventArgs e)
		{
			//选择字体色
			ColorDialog colorDlg = new ColorDialog();
			colorDlg.FullOpen = true;
			colorDlg.Color = staticTextInfo.FontColor;
			if (colorDlg.ShowDialog() != DialogResult.OK) return;
			staticTextInfo.FontColor = colorDlg.Color;
			btnFontColor.BackColor = staticTextInfo.FontColor;
			OnChangeWindowInfo();

			OnRendererCommand("Preview");
		}

		private void btnFont_Click(object sender, System.EventArgs e)
		{
			FontDialog fontDlg = new FontDialog();
			fontDlg.Font = GetFontFromInfo();
			if (fontDlg.ShowDialog() != DialogResult.OK) return;
			Font font = fontDlg.Font;
            // The button shows the chosen family and style at its own size, and the caption shows
            // the chosen size, the same split UpdateControls uses.
            btnFont.Font = new Font(font.Name, btnFont.Font.Size, font.Style);
            btnFont.Text = font.Name + "," + font.Size + "pt";
            SetFontToInfo(font);
			OnChangeWindowInfo();

            OnRendererCommand("Preview");
		}

		private void cbTransparent_CheckedChanged(object sender, System.EventArgs e)
		{
			staticTextInfo.Transparent = cbTransparent.Checked;
			OnChangeWindowInfo();
			OnRendererCommand("Preview");
		}

		private void tbText_TextChanged(object sender, System.EventArgs e)
		{
			staticTextInfo.Text = tbText.Text;
			OnChangeWindowInfo();
			OnRendererCommand("Preview");
		}
		#endregion

		#region Helpers
		private Font GetFontFromInfo()
		{
			// Flags are OR-ed onto Regular, so Bold and Italic both true give Bold | Italic, and
			// all false gives Regular.
			FontStyle style = FontStyle.Regular;
			if (staticTextInfo.Bold) style |= FontStyle.Bold;
			if (staticTextInfo.Italic) style |= FontStyle.Italic;
			if (staticTextInfo.Underline) style |= FontStyle.Underline;
			if (staticTextInfo.Strikeout) style |= FontStyle.Strikeout;
			return new Font(staticTextInfo.FontName, staticTextInfo.FontSize, style);
		}

		/// <summary>
		/// Copies name, size and all four style flags, so a later GetFontFromInfo rebuilds an
		/// equivalent font.
		/// </summary>
		private void SetFontToInfo(Font font)
		{
			staticTextInfo.FontName = font.Name;
			staticTextInfo.FontSize = font.Size;
			staticTextInfo.Bold = font.Bold;
			staticTextInfo.Italic = font.Italic;
			staticTextInfo.Underline = font.Underline;
			staticTextInfo.Strikeout = font.Strikeout;
		}
        #endregion
        #region Layout Event Handlers
        private void RowSpacing_ValueChanged(object sender, System.EventArgs e)
        {
			staticTextInfo.RowSpacing = (int)RowSpacingBox.Value;//更换行距控件的数值
			OnChangeWindowInfo();
            OnRendererCommand("Preview");
        }

        private void Kerning_ValueChanged(object sender, System.EventArgs e)
        {
			staticTextInfo.Kerning = (int)KerningBox.Value;//换字距控件的数值
			OnChangeWindowInfo();
            OnRendererCommand("Preview");
        }

        private void AlignmentBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
           // SelectedIndex -1 matches none of these, so Algin keeps its old value, yet the change
           // is still reported and previewed.
           if(AlignmentBox.SelectedIndex==0)staticTextInfo.Algin = "left";
           if(AlignmentBox.SelectedIndex == 1) staticTextInfo.Algin = "right";
            if (AlignmentBox.SelectedIndex == 2) staticTextInfo.Algin = "center";
            OnChangeWindowInfo();
            OnRendererCommand("Preview");
        }
        #endregion
    }
}
