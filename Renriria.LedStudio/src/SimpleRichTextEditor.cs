/*
 * Lets a user edit the rich text of a display window's first text item in a dialog, sending each
 * edit to the window's renderer as it happens. AttachToWindow must run first to capture the
 * renderer and item; otherwise ShowDialog returns Cancel without opening the dialog.
 */
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public class SimpleRichTextEditor : ISimplePropertyEditor
    {
        private SimpleDisplayWindow displayWindow;
        private RichTextRenderer renderer;
        RichTextInfo windowInfo;
        RichTextInfo.TextItem textItem;
        RichTextEditor editor = new RichTextEditor();

        public bool TopMost
        {
            get
            {
                return editor.TopMost;
            }
            set
            {
                editor.TopMost = value;
            }
        }

        public void AttachToWindow(SimpleDisplayWindow window)
        {
            if (window == null)
            {
                return;
            }
            // A window whose renderer is some other type is ignored, so any earlier attachment
            // stays in place.
            if (!(window.Renderer is RichTextRenderer))
            {
                return;
            }

            displayWindow = window;

            renderer = window.Renderer as RichTextRenderer;
            windowInfo = renderer.CurrentInfo as RichTextInfo;
            // Only the item at index 0 is edited, and its RTF seeds the editor.
            textItem = windowInfo.GetItemByIndex(0);

            editor.Rtf = textItem.Rtf;
        }

        public DialogResult ShowDialog()
        {
            if (renderer == null)
            {
                return DialogResult.Cancel;
            }

            if (textItem == null)
            {
                return DialogResult.Cancel;
            }

            // Each change goes to the renderer as an UpdateRtf command and is then stored on the
            // item, so the display and the stored text match the editor.
            editor.RtfChanged += () =>
            {
                renderer.OnCommand(new RichTextRenderer.Command()
                {
                    Name = "UpdateRtf",
                    Param = editor.Rtf
                });

                textItem.Rtf = editor.Rtf;
            };

            // Closing the dialog asks the renderer for a preview of the result.
            editor.FormClosing += (o, e) =>
            {
                if (renderer != null)
                {
                    renderer.SimplePreview();
                }
            };


            return editor.ShowDialog();
        }
    }
}
