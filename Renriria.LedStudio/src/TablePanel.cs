/*
 * Edits a table window's settings: the background colour, transparency, and an ordered list of
 * table items whose rows match the TableInfo items one to one. Every edit is written straight into
 * tableInfo and then raised as WindowInfoChanged with the canvas, program and window ids. Renderer
 * work, such as previewing or redrawing a table, goes out as RendererCommand. Initialize must run
 * before anything else, since the model and the events' window id come from it. Selecting a row
 * re-initialises the single param panel for that item and asks for a preview; two flags hold those
 * side effects back while the page changes the list itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    /// <summary>
    /// 表格窗口属性页面：背景、表格列表、每个表格的参数面板，以及打开表格编辑器。
    /// </summary>
    public partial class TablePanel : UserControl, IWindowPropertyPanel
    {
        private TableInfo tableInfo;
        /// <summary>
        /// True while UpdateControls copies the model into the controls, so the change events those
        /// writes raise are not reported by OnChangeWindowInfo as user edits.
        /// </summary>
        private bool updatingControls;
        /// <summary>
        /// Set while two rows swap places, so the selection that follows the moved row neither
        /// rebuilds the param panel nor sends a preview.
        /// </summary>
        private bool movingListItem;
        /// <summary>
        /// Null whenever no row is selected; otherwise the one panel inside paramBox, with its
        /// three events wired to this page.
        /// </summary>
        private TableParamPanel paramPanel;

        public int CanvasId { get; private set; }
        public int ProgramId { get; private set; }
        public WindowInfo Info { get { return tableInfo; } }

        public event CanvasEventHandler WindowRectChanged;
        public event CanvasEventHandler WindowNameChanged;
        public event CanvasEventHandler WindowBorderChanged;
        public event CanvasEventHandler WindowInfoChanged;
        public event CanvasEventHandler RendererCommand;

        public TablePanel()
        {
            InitializeComponent();

            commonPanel.WindowRectChanged += OnChangeWindowRect;
            commonPanel.WindowNameChanged += OnChangeWindowName;
            commonPanel.WindowBorderChanged += OnChangeWindowBorder;
        }

        public void Initialize(int canvasId, int programId, WindowInfo windowInfo)
        {
            CanvasId = canvasId;
            ProgramId = programId;
            // windowInfo must be a TableInfo; otherwise UpdateControls fails on its first read.
            tableInfo = windowInfo as TableInfo;

            // The common panel gets the same info for position, name and border; its changes come
            // back through the handlers wired in the constructor.
            commonPanel.Initialize(windowInfo, this);
            UpdateControls();
            // The rebuilt list has no selection yet, so this removes any panel left from an
            // earlier window; selecting row 0 next raises SelectedIndexChanged, which builds the
            // panel for the first item and sends a Preview.
            UpdateParamPanel();
            if (listView.Items.Count > 0)
            {
                listView.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// Rebuilds the list in model order, so a row index is also the item index. Each row's
        /// Tag holds its item.
        /// </summary>
        private void UpdateControls()
        {
            updatingControls = true;
            btnBackColor.BackColor = tableInfo.BackColor;
            cbTransparent.Checked = tableInfo.Transparent;

            listView.Items.Clear();
            for (int i = 0; i < tableInfo.GetItemCount(); ++i)
            {
                TableInfo.TableItem item = tableInfo.GetItemByIndex(i);
                ListViewItem li = new ListViewItem(item.Name);
                li.Tag = item;
                listView.Items.Add(li);
            }
            UpdateButtons();
            updatingControls = false;
        }

        private void UpdateButtons()
        {
            // Example with 3 rows: row 2 selected enables Edit, Delete and Move Up but not Move
            // Down, because 2 is the last index; with nothing selected the index is -1 and all
            // four are off.
            int index = GetSelectedIndex();
            btnEdit.Enabled = index >= 0;
            btnDelete.Enabled = index >= 0;
            btnMoveUp.Enabled = index > 0;
            btnMoveDown.Enabled = index >= 0 && index < listView.Items.Count - 1;
        }

        private int GetSelectedIndex()
        {
            // Only the first entry of SelectedIndices is used; -1 stands for no selection, and
            // every caller tests for it before indexing.
            if (listView.SelectedIndices.Count == 0)
            {
                return -1;
            }
            return listView.SelectedIndices[0];
        }

        public void UpdateWindowRect()
        {
            commonPanel.UpdateWindowRect();
        }

        public void HandleRendererEvent(object o)
        {
        }

        /// <summary>
        /// Every event raised here carries the canvas id, program id and window id before its own
        /// payload.
        /// </summary>
        private void OnChangeWindowRect(Rectangle rect)
        {
            if (WindowRectChanged != null)
            {
                WindowRectChanged(CanvasId, ProgramId, Info.Id, rect);
            }
        }

        private void OnChangeWindowName(string name)
        {
            if (WindowNameChanged != null)
            {
                WindowNameChanged(CanvasId, ProgramId, Info.Id, name);
            }
        }

        private void OnChangeWindowBorder(int width, Color color)
        {
            if (WindowBorderChanged != null)
            {
                // Receivers read the border as a two-item list: width, then colour.
                WindowBorderChanged(CanvasId, ProgramId, Info.Id, new List<object>() { width, color });
            }
        }

        private void OnChangeWindowInfo()
        {
            if (updatingControls) return;

            if (WindowInfoChanged != null)
            {
                // The whole TableInfo is sent, not the changed field, so receivers get the current
                // state of every item.
                WindowInfoChanged(CanvasId, ProgramId, Info.Id, tableInfo);
            }
        }

        private void OnRendererCommand(TableRenderer.Command command)
        {
            if (RendererCommand != null)
            {
                RendererCommand(CanvasId, ProgramId, Info.Id, command);
            }
        }

        /// <summary>
        /// The param panel renames the item itself; the selected row follows.
        /// </summary>
        private void OnChangeItemName()
        {
            int index = GetSelectedIndex();
            if (index >= 0)
            {
                // Row index equals item index, so the new name is read back from the model rather
                // than passed by the event.
                listView.Items[index].Text = tableInfo.GetItemByIndex(index).Name;
            }
            OnChangeWindowInfo();
        }

        /// <summary>
        /// One param panel is made and then re-initialised for each selected item.
        /// </summary>
        private void UpdateParamPanel()
        {
            int index = GetSelectedIndex();
            if (index < 0)
            {
                if (paramPanel != null)
                {
                    paramBox.Controls.Remove(paramPanel);
                    paramPanel.Dispose();
                    paramPanel = null;
                }
                return;
            }
            if (paramPanel == null)
            {
                paramPanel = new TableParamPanel();
                paramPanel.NameChanged += OnChangeItemName;
                paramPanel.ParamChanged += OnChangeWindowInfo;
                paramPanel.RendererCommand += OnRendererCommand;
                paramBox.Controls.Add(paramPanel);
            }
            // The handlers above are attached only when the panel is created, so re-initialising
            // it for another item does not add them twice.
            paramPanel.Initialize(tableInfo.GetItemByIndex(index));
        }

        /// <summary>
        /// Every edit in the table editor is copied into the item at once and shown on the
        /// window. ShowDialog blocks until the editor closes.
        /// </summary>
        private void ShowEditor(TableInfo.TableItem item)
        {
            TableEditor editor = new TableEditor();
            editor.TopMost = true;
            editor.TableContent = item;
            // Writes the editor's content back into the same item object that the model and the
            // row's Tag hold, then reports the change and redraws that table.
            editor.DataGridChanged += () =>
            {
                item.CopyFrom(editor.TableContent);
                OnChangeWindowInfo();
                OnRendererCommand(new TableRenderer.Command { Name = "UpdateTable", Param = item });
            };
            // The table is drawn before the dialog opens, so the window shows the item being
            // edited even if nothing is changed.
            OnRendererCommand(new TableRenderer.Command { Name = "UpdateTable", Param = item });
            editor.ShowDialog();
        }

        private void btnBackColor_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.FullOpen = true;
            dlg.Color = tableInfo.BackColor;
            // Cancel leaves both the model and the button colour unchanged.
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            tableInfo.BackColor = dlg.Color;
            btnBackColor.BackColor = tableInfo.BackColor;
            OnChangeWindowInfo();
        }

        private void cbTransparent_CheckedChanged(object sender, EventArgs e)
        {
            // When UpdateControls sets Checked, this writes back the value the model already
            // holds, and the flag keeps it from being reported.
            tableInfo.Transparent = cbTransparent.Checked;
            OnChangeWindowInfo();
        }

        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The buttons are refreshed even during a swap, so they match the moved row's new
            // position at once.
            UpdateButtons();
            if (movingListItem)
            {
                return;
            }
            // A deselection leaves the param panel as it is; clearing it is left to
            // btnDelete_Click and Initialize.
            int index = GetSelectedIndex();
            if (index < 0)
            {
                return;
            }
            UpdateParamPanel();
            OnRendererCommand(new TableRenderer.Command
            {
                Name = "Preview",
                Param = listView.Items[index].Tag
            });
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            CreateTableDialog dialog = new CreateTableDialog();
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The name counts from the current item count: with 2 items the new one is named 表格3;
            // after deletes it can equal an existing name.
            TableInfo.TableItem item = tableInfo.AddTableItem("表格" + (tableInfo.GetItemCount() + 1), dialog.RowCount, dialog.ColumnCount);
            item.Title = dialog.Title;
            ListViewItem li = new ListViewItem(item.Name);
            li.Tag = item;
            listView.Items.Add(li);
            // Selecting the new row raises SelectedIndexChanged, which builds its param panel and
            // previews it before the editor opens.
            li.Selected = true;
            OnChangeWindowInfo();
            ShowEditor(item);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            int index = GetSelectedIndex();
            if (index < 0)
            {
                return;
            }
            ShowEditor(tableInfo.GetItemByIndex(index));
        }

        private void listView_DoubleClick(object sender, MouseEventArgs e)
        {
            // A double-click edits the selected row the same way as the Edit button.
            btnEdit_Click(sender, e);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            int index = GetSelectedIndex();
            if (index < 0)
            {
                return;
            }
            // Model and list drop the same index, so row indices keep matching item indices.
            tableInfo.RemoveTableItem(index);
            listView.Items.RemoveAt(index);
            OnChangeWindowInfo();
            if (listView.Items.Count == 0)
            {
                UpdateParamPanel();
                UpdateButtons();
                // Nothing is left to preview.
                OnRendererCommand(new TableRenderer.Command { Name = "StopPreview" });
                return;
            }
            // Selects the row that took the deleted one's place, or the new last row: deleting
            // index 2 of 3 leaves 2 rows and selects index 1, which rebuilds the panel and
            // previews it.
            listView.Items[Math.Min(index, listView.Items.Count - 1)].Selected = true;
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            int index = GetSelectedIndex();
            // index < 1 covers both no selection (-1) and the top row (0), which cannot move up.
            if (index < 1)
            {
                return;
            }
            tableInfo.MoveTableItemUp(index);
            OnChangeWindowInfo();
            SwapListViewItem(index, index - 1);
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            int index = GetSelectedIndex();
            if (index < 0 || index >= listView.Items.Count - 1)
            {
                return;
            }
            tableInfo.MoveTableItemDown(index);
            OnChangeWindowInfo();
            SwapListViewItem(index, index + 1);
        }

        /// <summary>
        /// Swaps the rows' Tag and Text, then moves the selection to index1, as the model did.
        /// </summary>
        private void SwapListViewItem(int index0, int index1)
        {
            ListViewItem li0 = listView.Items[index0];
            ListViewItem li1 = listView.Items[index1];
            // Swapping Tag and Text keeps both ListViewItem objects in place instead of removing
            // and re-inserting rows.
            object o = li0.Tag; li0.Tag = li1.Tag; li1.Tag = o;
            string s = li0.Text; li0.Text = li1.Text; li1.Text = s;
            // The param panel already shows the moved item, now at index1, so no rebuild is needed
            // after the selection moves.
            movingListItem = true;
            li1.Selected = true;
            movingListItem = false;
        }
    }
}
