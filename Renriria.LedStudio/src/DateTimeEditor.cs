/*
 * Lets a user edit the clock style, background color, transparency and number font of a window
 * whose renderer is a DateTimeRenderer. Each change is written straight into the renderer's
 * DateTimeInfo, and then the renderer is asked for a preview. AttachToWindow must run first: it
 * stores the window, renderer and info, then fills the controls, and the handlers all read
 * dateTimeInfo. While UpdateControls fills the controls, the updatingControls flag keeps the style
 * handler from writing back and stops previews. Font settings live in numItem as a name, a size
 * and four style flags, and two helper methods convert them to and from a Font.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public partial class DateTimeEditor : Form, ISimplePropertyEditor
    {
        private SimpleDisplayWindow displayWindow;
        private DateTimeRenderer renderer;
        private DateTimeInfo dateTimeInfo;
        /// <summary>
        /// True only while UpdateControls sets control values, so that changes made by code are not
        /// treated as user edits.
        /// </summary>
        private bool updatingControls;

        public DateTimeEditor()
        {
            InitializeComponent();
        }

        #region ISimplePropertyEditor
        public void AttachToWindow(SimpleDisplayWindow window)
        {
            if (window == null)
            {
                return;
            }
            // A window whose renderer is not a DateTimeRenderer is ignored, and any earlier
            // attachment stays in place.
            if (window.Renderer as DateTimeRenderer == null)
            {
                return;
            }
            displayWindow = window;
            renderer = window.Renderer as DateTimeRenderer;
            dateTimeInfo = renderer.CurrentInfo as DateTimeInfo;
            this.UpdateControls();
        }

        private void UpdateControls()
        {
            //更新时间风格列表
            //更新字体及颜色
            Font effectiveFont;
            effectiveFont = this.GetFontFromInfo();
            updatingControls = true;
            // FindString matches the start of an item's text; a style not found in the list falls
            // back to index 0, the first entry.
            int fontIndex = this.cboTimeStyle.FindString(dateTimeInfo.TimeStyle);
            if (fontIndex < 0)
            {
                fontIndex = 0;
            }
            this.cboTimeStyle.SelectedIndex = fontIndex;
            this.btnBackColor.BackColor = dateTimeInfo.BackColor;
            this.btnFontColor.BackColor = dateTimeInfo.numItem.FontColor;
            // Only the face and style come from the info, and the button keeps its own size; the
            // real point size appears only in the text, e.g. "宋体,12pt".
            this.btnFont.Font = new Font(
                effectiveFont.Name,
                btnFont.Font.Size,
                effectiveFont.Style);
            this.btnFont.Text = "" + effectiveFont.Name + "," + effectiveFont.Size + "pt";
            this.cbTransparent.Checked = dateTimeInfo.Transparent;
            // Runs while the flag is still set, so the buttons follow the style just selected.
            this.UpdateButtonState();
            updatingControls = false;
        }

        private void UpdateButtonState()
        {
            //根据时间风格更改按钮状态
            if (this.cboTimeStyle.SelectedIndex == 0)
            {
                this.btnFont.Enabled = true;
                this.btnFontColor.Enabled = true;
            }
            else
            {
                this.btnFont.Enabled = false;
                this.btnFontColor.Enabled = false;
            }

        }

        /// <summary>
        /// Shared last step of every edit: it previews only once a renderer is attached and never
        /// during UpdateControls.
        /// </summary>
        private void OnChangeWindowInfo()
        {
            if (renderer == null)
            {
                return;
            }
            if (updatingControls)
            {
                return;
            }
            renderer.SimplePreview();
        }
        private void cboTimeStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (updatingControls)
            {
                return;
            }
            // TimeStyle stores the item's display text, which is the same string UpdateControls
            // later looks up with FindString.
            dateTimeInfo.TimeStyle = this.cboTimeStyle.SelectedItem.ToString();
            this.UpdateButtonState();
            this.OnChangeWindowInfo();
        }

        private void btnBackColor_Click(object sender, EventArgs e)
        {//背景颜色
         //显示颜色选择框
            ColorDialog dialog;
            dialog = new ColorDialog();
            dialog.FullOpen = true;
            dialog.Color = dateTimeInfo.BackColor;
            if (dialog.ShowDialog() != DialogResult.OK)
            //如果选择了确定，那么修改属性
            {
                return;
            }
            dateTimeInfo.BackColor = dialog.Color;
            this.btnBackColor.BackColor = dateTimeInfo.BackColor;
            this.OnChangeWindowInfo();
        }

        private void btnFontColor_Click(object sender, EventArgs e)
        {
            //显示颜色选择框
            ColorDialog dialog;
            dialog = new ColorDialog();
            dialog.FullOpen = true;
            dialog.Color = dateTimeInfo.numItem.FontColor;
            if (dialog.ShowDialog() != DialogResult.OK)
            //如果选择了确定，那么修改属性
            {
                return;
            }
            dateTimeInfo.numItem.FontColor = dialog.Color;
            this.btnFontColor.BackColor = dateTimeInfo.numItem.FontColor;
            this.OnChangeWindowInfo();
        }

        /// <summary>
        /// There is no updatingControls check here, so UpdateControls rewrites the same value;
        /// OnChangeWindowInfo then skips the preview.
        /// </summary>
        private void cbTransparent_CheckedChanged(object sender, EventArgs e)
        {
            //设置透明属性
            dateTimeInfo.Transparent = this.cbTransparent.Checked;
            this.OnChangeWindowInfo();
        }

        private void btnFont_Click(object sender, EventArgs e)
        {
            //显示字体选择框
            FontDialog dialog;
            dialog = new FontDialog();
            dialog.Font = this.GetFontFromInfo();
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            var reFont = dialog.Font;
            // The button shows the chosen family and style at its own size, while the label text
            // carries the chosen size.
            btnFont.Font = new Font(
                reFont.Name,
                btnFont.Font.Size,
                reFont.Style);
            this.btnFont.Text = "" + reFont.Name + "," + reFont.Size + "pt";
            //持久化属性
            this.SetFontToInfo(reFont);
            this.OnChangeWindowInfo();
        }

        #endregion

        #region 辅助方法
        /// <summary>
        /// Builds the style from the four numItem flags, e.g. Bold and Italic both set give
        /// Bold|Italic, then creates the font with the stored name and size.
        /// </summary>
        private Font GetFontFromInfo()
        {
            //根据信息中的字体属性，创建Font对象
            FontStyle style;
            style = FontStyle.Regular;
            if (dateTimeInfo.numItem.Bold)
            {
                style = style | FontStyle.Bold;
            }
            if (dateTimeInfo.numItem.Italic)
            {
                style = style | FontStyle.Italic;
            }
            if (dateTimeInfo.numItem.Underline)
            {
                style = style | FontStyle.Underline;
            }
            if (dateTimeInfo.numItem.Strikeout)
            {
                style = style | FontStyle.Strikeout;
            }
            Font result;
            result = new Font(dateTimeInfo.numItem.FontName, dateTimeInfo.numItem.FontSize, style);
            return result;
        }

        /// <summary>
        /// Inverse of GetFontFromInfo, so reading the font back after saving gives the same name,
        /// size and style flags.
        /// </summary>
        private void SetFontToInfo(Font font)
        {
            dateTimeInfo.numItem.FontName = font.Name;
            dateTimeInfo.numItem.FontSize = (float)font.Size;
            dateTimeInfo.numItem.Bold = font.Bold;
            dateTimeInfo.numItem.Italic = font.Italic;
            dateTimeInfo.numItem.Underline = font.Underline;
            dateTimeInfo.numItem.Strikeout = font.Strikeout;
        }
        #endregion
        #region Control 接口实现
        /// <summary>
        /// These explicit interface members forward to the Form's own TopMost and modal ShowDialog,
        /// so a caller holding only the interface can control the editor.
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
