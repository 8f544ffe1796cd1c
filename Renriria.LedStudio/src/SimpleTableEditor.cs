/*
 * Connects the table editor dialog to a display window whose renderer is a TableRenderer, editing
 * the first table item of its info. AttachToWindow must run first: it stores the window, renderer
 * and item and loads the item into the editor. ShowDialog then copies each grid change back into
 * the item and sends it to the renderer. When the dialog closes, it asks the renderer for a
 * preview.
 */
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public class SimpleTableEditor : ISimplePropertyEditor
    {
        /// <summary>
        /// One editor dialog is created per instance and reused by every ShowDialog call.
        /// </summary>
        private TableEditor editor = new TableEditor();

        private SimpleDisplayWindow displayWindow;
        private TableRenderer renderer;
        private TableInfo tableInfo;

        private TableInfo.TableItem tableItem;

        public bool TopMost
        {
            get { return editor.TopMost; }
            set { editor.TopMost = value; }
        }

        public void AttachToWindow(SimpleDisplayWindow window)
        {
            if (window == null)
            {
                return;
            }

            // A window without a table renderer is ignored, and any earlier attached state stays
            // as it was.
            if (window.Renderer as TableRenderer == null)
            {
                return;
            }

            displayWindow = window;
            renderer = window.Renderer as TableRenderer;
            tableInfo = renderer.CurrentInfo as TableInfo;
            tableItem = tableInfo.GetItemByIndex(0);

            editor.LockRowAndColumnnSize();
            editor.TableContent = tableItem;
        }

        public DialogResult ShowDialog()
        {
            // Returns Cancel without opening the dialog when nothing has been attached.
            if (renderer == null)
            {
                return DialogResult.Cancel;
            }

            if (tableItem == null)
            {
                return DialogResult.Cancel;
            }

            // On each grid change, the item takes the editor's content, the renderer gets an
            // update command carrying the item, and the editor resizes to match it.
            editor.DataGridChanged += () =>
            {
                tableItem.CopyFrom(editor.TableContent);
                renderer.OnCommand(new TableRenderer.Command() { Name = "SimpleUpdateTable", Param = tableItem });
                editor.SyncSize(tableItem);
            };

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
