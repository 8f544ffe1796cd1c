using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    /// <summary>
    /// 富文本编辑控件：带字体、粗体、斜体、下划线、颜色和对齐工具栏的富文本框。
    /// </summary>
    public partial class RichTextEditorControl : UserControl
    {
        /// <summary>
        /// True while the toolbar shows the selection's format or Rtf is set from outside, so
        /// those writes are not taken as edits.
        /// </summary>
        private bool updating;

        public event Action RtfChanged;

        public RichTextEditorControl()
        {
            InitializeComponent();

            foreach (FontFamily ff in FontFamily.Families)
            {
                fontComboBox.Items.Add(ff.Name);
            }
            // This fills sizes 5 to 72, the same start as the table editor.
            for (int i = 5; i <= 72; i++)
            {
                fontSizeComboBox.Items.Add(i);
            }
        }

        /// <summary>
        /// Setting the text does not raise RtfChanged.
        /// </summary>
        public string Rtf
        {
            get { return richTextBox.Rtf; }
            set
            {
                updating = true;
                richTextBox.Rtf = value;
                updating = false;
                UpdateToolStrip();
            }
        }

        /// <summary>
        /// Colour of text that carries no colour of its own.
        /// </summary>
        public Color EditorForeColor
        {
            get { return richTextBox.ForeColor; }
            set { richTextBox.ForeColor = value; }
        }

        private void OnRtfChanged()
        {
            if (updating) return;

            if (RtfChanged != null)
            {
                RtfChanged();
            }
        }

        /// <summary>
        /// A selection mixing fonts has no SelectionFont; the box's own font stands in for it.
        /// </summary>
        private Font GetSelectionFont()
        {
            Font font = richTextBox.SelectionFont;
            if (font == null)
            {
                font = richTextBox.Font;
            }
            return font;
        }

        /// <summary>
        /// Formatting changes raise no TextChanged, so each toolbar action reports itself.
        /// </summary>
        private void SetSelectionFont(Font font)
        {
            richTextBox.SelectionFont = font;
            OnRtfChanged();
            UpdateToolStrip();
            richTextBox.Focus();
        }

        private void ToggleStyle(FontStyle flag)
        {
            Font font = GetSelectionFont();
            FontStyle style = font.Style ^ flag;
            SetSelectionFont(new Font(font, style));
        }

        private void SetAlignment(HorizontalAlignment alignment)
        {
            richTextBox.SelectionAlignment = alignment;
            OnRtfChanged();
            UpdateToolStrip();
            richTextBox.Focus();
        }

        /// <summary>
        /// Shows the selection's font, style and alignment on the toolbar.
        /// </summary>
        private void UpdateToolStrip()
        {
            bool old = updating;
            updating = true;

            Font font = GetSelectionFont();
            fontComboBox.Text = font.Name;
            fontSizeComboBox.Text = font.Size.ToString();
            boldButton.Checked = font.Bold;
            italicButton.Checked = font.Italic;
            underLineButton.Checked = font.Underline;

            HorizontalAlignment align = richTextBox.SelectionAlignment;
            leftButton.Checked = align == HorizontalAlignment.Left;
            centerButton.Checked = align == HorizontalAlignment.Center;
            rightButton.Checked = align == HorizontalAlignment.Right;

            updating = old;
        }

        private void richTextBox_TextChanged(object sender, EventArgs e)
        {
            OnRtfChanged();
        }

        private void richTextBox_SelectionChanged(object sender, EventArgs e)
        {
            UpdateToolStrip();
        }

        private void fontComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (updating) return;

            Font font = GetSelectionFont();
            SetSelectionFont(new Font(fontComboBox.Text, font.Size, font.Style));
        }

        private void fontSizeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (updating) return;

            float size;
            if (!float.TryParse(fontSizeComboBox.Text, out size) || size <= 0)
            {
                return;
            }
            Font font = GetSelectionFont();
            SetSelectionFont(new Font(font.FontFamily, size, font.Style));
        }

        private void boldButton_Click(object sender, EventArgs e)
        {
            ToggleStyle(FontStyle.Bold);
        }

        private void italicButton_Click(object sender, EventArgs e)
        {
            ToggleStyle(FontStyle.Italic);
        }

        private void underLineButton_Click(object sender, EventArgs e)
        {
            ToggleStyle(FontStyle.Underline);
        }

        private void fontColorButton_Click(object sender, EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.FullOpen = true;
                dlg.Color = richTextBox.SelectionColor;
                // Cancelling leaves the text as it was and reports nothing.
                if (dlg.ShowDialog(this) != DialogResult.OK) return;

                richTextBox.SelectionColor = dlg.Color;
            }
            OnRtfChanged();
            richTextBox.Focus();
        }

        private void leftButton_Click(object sender, EventArgs e)
        {
            SetAlignment(HorizontalAlignment.Left);
        }

        private void centerButton_Click(object sender, EventArgs e)
        {
            SetAlignment(HorizontalAlignment.Center);
        }

        private void rightButton_Click(object sender, EventArgs e)
        {
            SetAlignment(HorizontalAlignment.Right);
        }
    }
}
