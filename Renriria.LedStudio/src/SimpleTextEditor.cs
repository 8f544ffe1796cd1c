/*
 * Edits the text, background and font colors, font, transparency and signed scroll speed held in
 * the SimpleTextInfo of a SimpleDisplayWindow's SimpleTextRenderer. AttachToWindow binds the
 * window, renderer and info and loads them into the controls, so it has to run before any handler
 * fires, since every handler uses simpleTextInfo. Each handler writes its value straight into that
 * shared info, then calls OnChangeWindowInfo to ask the renderer for a preview.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Renriria.LedStudio
{
    public partial class SimpleTextEditor : Form, ISimplePropertyEditor
    {
        private SimpleDisplayWindow displayWindow;
        private SimpleTextRenderer renderer;
        private SimpleTextInfo simpleTextInfo;
        /// <summary>
        /// True only while UpdateControls runs; the control events it raises still copy values into
        /// simpleTextInfo, but no preview is requested.
        /// </summary>
        private bool updatingControls = false;

        public SimpleTextEditor()
        {
            InitializeComponent();
        }

        public void AttachToWindow(SimpleDisplayWindow window)
        {
            if (window == null) return;
            // A window whose renderer is not a SimpleTextRenderer is ignored, and any earlier
            // binding stays in place.
            if ((window.Renderer as SimpleTextRenderer) == null) return;

            displayWindow = window;
            renderer = window.Renderer as SimpleTextRenderer;
            simpleTextInfo = renderer.CurrentInfo as SimpleTextInfo;

            UpdateControls();//理论上AttachToWindow及OnShow不会连续触发，不过为了保险这里的控件刷新要绕开生成预览逻辑比较好，否则会不必要的刷新
        }

        private void OnChangeWindowInfo()
        {
            if (renderer == null) return;
            // renderer stays null until AttachToWindow succeeds, so no preview is requested before
            // then.
            if (updatingControls) return;
    
            renderer.SimplePreview();//弹出模式时，所有属性改变会即时反映到预览窗口
        }

        private void UpdateControls()
        {
            // Built before any control changes, because the events raised below can write back
            // into simpleTextInfo.
            var f = GetFontFromInfo();

            updatingControls = true;

            this.tbText.Text = simpleTextInfo.Text;
            this.btnBackColor.BackColor = simpleTextInfo.BackColor;
            this.btnFontColor.BackColor = simpleTextInfo.FontColor;
            this.btnFont.Font = new Font(f.Name, this.btnFont.Font.Size, f.Style);
            this.btnFont.Text = f.Name + "," + f.Size + "pt";

            this.cbTransparent.Checked = simpleTextInfo.Transparent;

            // Speed 0 selects the first scroll entry and resets numSpeed to 10. A negative speed
            // selects the second entry, a positive speed the third, and numSpeed shows the
            // magnitude: -30 gives index 1 and 30. numSpeed only accepts 1 to 1000, so a larger
            // magnitude makes the Value assignment throw.
            int i = simpleTextInfo.Speed;
            if (i == 0)
            {
                this.cboScroll.SelectedIndex = 0;
                this.numSpeed.Value = 10;
            }
            else if (i < 0)
            {
                // Changing SelectedIndex fires UpdateSpeed with numSpeed's old value, so Speed is
                // briefly wrong until the next line's ValueChanged stores the right magnitude.
                this.cboScroll.SelectedIndex = 1;
                this.numSpeed.Value = -i;
            }
            else
            {
                this.cboScroll.SelectedIndex = 2;
                this.numSpeed.Value = i;
            }
            UpdateSpeedControls();

            updatingControls = false;
        }

        private void UpdateSpeedControls()
        {
            if (this.cboScroll.SelectedIndex == 0)
            {
                this.numSpeed.Enabled = false;
            }
            else
            {
                this.numSpeed.Enabled = true;
            }
        }


        private void btnBackColor_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.FullOpen = true;
            dlg.Color = simpleTextInfo.BackColor;
            // Cancelling leaves both the info and the preview unchanged.
            if (dlg.ShowDialog() != DialogResult.OK) return;

            simpleTextInfo.BackColor = dlg.Color;
            this.btnBackColor.BackColor = simpleTextInfo.BackColor;

            OnChangeWindowInfo();
        }

        private void btnFontColor_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.FullOpen = true;
            dlg.Color = simpleTextInfo.FontColor;
            if (dlg.ShowDialog() != DialogResult.OK) return;

            simpleTextInfo.FontColor = dlg.Color;
            this.btnFontColor.BackColor = simpleTextInfo.FontColor;

            OnChangeWindowInfo();
        }

        private void btnFont_Click(object sender, EventArgs e)
        {
            FontDialog dlg = new FontDialog();
            dlg.Font = GetFontFromInfo();
            if (dlg.ShowDialog() != DialogResult.OK) return;

            Font font = dlg.Font;

            // The button draws the chosen face and style at its own size, while its caption
            // carries the point size, e.g. a 12-point pick ends in ",12pt".
            this.btnFont.Font = new Font(font.Name, this.btnFont.Font.Size, font.Style);
            this.btnFont.Text = font.Name + "," + font.Size + "pt";

            SetFontToInfo(font);

            OnChangeWindowInfo();
        }

        private void cbTransparent_CheckedChanged(object sender, EventArgs e)
        {
            simpleTextInfo.Transparent = cbTransparent.Checked;

            OnChangeWindowInfo();
        }

        private void tbText_TextChanged(object sender, EventArgs e)
        {
            simpleTextInfo.Text = tbText.Text;

            OnChangeWindowInfo();
        }

        private void cboScroll_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateSpeed();
            UpdateSpeedControls();
        }

        private void numSpeed_ValueChanged(object sender, EventArgs e)
        {
            UpdateSpeed();
        }

        /// <summary>
        /// Makes a new Font from FontName, FontSize and the four style flags; SetFontToInfo copies
        /// them back, so a dialog pick round-trips through the info.
        /// </summary>
        private Font GetFontFromInfo()
        {
            FontStyle fontStyle = FontStyle.Regular;
            if (simpleTextInfo.Bold) fontStyle |= FontStyle.Bold;
            if (simpleTextInfo.Italic) fontStyle |= FontStyle.Italic;
            if (simpleTextInfo.Underline) fontStyle |= FontStyle.Underline;
            if (simpleTextInfo.Strikeout) fontStyle |= FontStyle.Strikeout;
            Font font = new Font(simpleTextInfo.FontName, simpleTextInfo.FontSize, fontStyle);
            return font;
        }

        private void SetFontToInfo(Font font)
        {
            simpleTextInfo.FontName = font.Name;
            simpleTextInfo.FontSize = font.Size;
            simpleTextInfo.Bold = font.Bold;
            simpleTextInfo.Italic = font.Italic;
            simpleTextInfo.Underline = font.Underline;
            simpleTextInfo.Strikeout = font.Strikeout;
        }

        /// <summary>
        /// Combines the scroll entry and numSpeed into the signed Speed, and previews only when the
        /// direction or stop state changes.
        /// </summary>
        private void UpdateSpeed()
        {
            int speed = (int)numSpeed.Value;
            if (this.cboScroll.SelectedIndex == 0)
            {
                speed = 0;
            }
            else if (this.cboScroll.SelectedIndex == 1)
            {
                speed = -speed;
            }
            bool modeChanged = false;
            // The product is zero or negative when either speed is zero or the signs differ: 20 to
            // 30 gives 600 and no preview, while 20 to -20 gives -400 and 0 to 0 gives 0, and both
            // preview.
            if (simpleTextInfo.Speed * speed <= 0)
                modeChanged = true;
            simpleTextInfo.Speed = speed;
            if (modeChanged)
                OnChangeWindowInfo();
        }

        #region ISimplePropertyEditor成员

        /// <summary>
        /// Forwards to the Form's own TopMost and ShowDialog for callers holding only
        /// ISimplePropertyEditor.
        /// </summary>
        bool ISimplePropertyEditor.TopMost
        {
            get
            {
                return this.TopMost;
            }
            set
            {
                this.TopMost = value;
            }
        }

        DialogResult ISimplePropertyEditor.ShowDialog()
        {
            return this.ShowDialog();
        }

        #endregion

    }
}
