/*
 * Hosts one docked rich-text editor control in a form, exposes its content as the Rtf property,
 * and re-raises the control's change notification as its own RtfChanged event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public class RichTextEditor : Form, IRichTextEditor
    {
        private IContainer components;
        private RichTextEditorControl editor1;

        public RichTextEditor()
        {
            InitializeComponent();
            // Subscribed after InitializeComponent, so any change the control raises while its
            // starting RTF is set is not forwarded.
            editor1.RtfChanged += OnRtfChanged;
        }

        public string Rtf
        {
            get { return editor1.Rtf; }
            set { editor1.Rtf = value; }
        }

        public event Action RtfChanged;
        private void OnRtfChanged()
        {
            // The event is null when nothing has subscribed.
            if (RtfChanged != null)
            {
                RtfChanged();
            }
        }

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RichTextEditor));
            editor1 = new RichTextEditorControl();
            SuspendLayout();
            // 
            // editor1
            // 
            editor1.AutoScroll = true;
            editor1.Dock = DockStyle.Fill;
            editor1.EditorForeColor = Color.Black;
            editor1.ImeMode = ImeMode.On;
            editor1.Location = new Point(0, 0);
            editor1.Name = "editor1";
            editor1.Rtf = "{\\rtf1\\ansi\\ansicpg936\\deff0\\deflang1033\\deflangfe2052{\\fonttbl{\\f0\\fnil\\fcharset134 \\'cb\\'ce\\'cc\\'e5;}}\r\n\\viewkind4\\uc1\\pard\\lang2052\\f0\\fs18\\par\r\n}\r\n";
            editor1.Size = new Size(611, 488);
            editor1.TabIndex = 0;
            // 
            // RichTextEditor
            // 
            AutoScaleDimensions = new SizeF(6f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(611, 488);
            Controls.Add(editor1);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "RichTextEditor";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "多行文本编辑器";
            ResumeLayout(false);
        }
    }
}
