/*
 * A property panel for a rich-text window: it shows the window's background settings and its
 * ordered list of text items, and turns each user edit into events that carry CanvasId, ProgramId
 * and the window id. Initialize must be called first; it stores the ids and the RichTextInfo that
 * every later handler reads and writes. Button handlers change the RichTextInfo and the ListView
 * together so list index i always matches item i, then raise WindowInfoChanged. Selecting an item
 * rebuilds the parameter sub-panel and sends a "Preview" command through RendererCommand. The
 * flags updatingControls and movingListItem stop events that the code itself causes from being
 * passed on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Renriria.LedStudio
{
    public partial class RichTextPanel : UserControl, IWindowPropertyPanel
    {
        /// <summary>
        /// es backs WindowRectChanged; every event below uses the same lock-free pattern on its own
        /// field.
        /// </summary>
        CanvasEventHandler es;
        public event CanvasEventHandler WindowRectChanged {
            add {
                CanvasEventHandler handler = es;
                CanvasEventHandler assumed;
                do {
                    assumed = handler;
                    // Combine builds a new delegate from the snapshot, and CompareExchange stores
                    // it only if the field still holds that snapshot. Otherwise it returns the
                    // newer value and the loop retries, so a subscriber added by another thread at
                    // the same moment is not lost.
                    CanvasEventHandler newly = (CanvasEventHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref es, newly, assumed);
                } while (!ReferenceEquals(handler, assumed));
            }
            remove {
                CanvasEventHandler handler = es;
                CanvasEventHandler assumed;
                do {
                    assumed = handler;
                    // Remove works the same way; if value is not subscribed, the same delegate is
                    // stored again and the loop ends.
                    CanvasEventHandler removed = (CanvasEventHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref es, removed, assumed);
                } while (!ReferenceEquals(handler, assumed));
            }
        }
        public int CanvasId { get; private set; }
        public int ProgramId { get; private set; }

        CanvasEventHandler et;
        public event CanvasEventHandler WindowNameChanged {
            add {
                CanvasEventHandler handler = et;
                CanvasEventHandler assumed;
                do {
                    assumed = handler;
                    CanvasEventHandler newly = (CanvasEventHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref et, newly, assumed);
                } while (!ReferenceEquals(handler, assumed));
            }
            remove {
                CanvasEventHandler handler = et;
                CanvasEventHandler assumed;
                do {
                    assumed = handler;
                    CanvasEventHandler removed = (CanvasEventHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref et, removed, assumed);
                } while (!ReferenceEquals(handler, assumed));
            }
        }

        CanvasEventHandler eu;
        public event CanvasEventHandler WindowBorderChanged {
            add {
                CanvasEventHandler handler = eu;
                CanvasEventHandler assumed;
                do {
                    assumed = handler;
                    CanvasEventHandler newly = (CanvasEventHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref eu, newly, assumed);
                } while (!ReferenceEquals(handler, assumed));
            }
            remove {
                CanvasEventHandler handler = eu;
                CanvasEventHandler assumed;
                do {
                    assumed = handler;
                    CanvasEventHandler removed = (CanvasEventHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref eu, removed, assumed);
                } while (!ReferenceEquals(handler, assumed));
            }
        }

        RichTextInfo richTextInfo;
        /// <summary>
        /// The same object as richTextInfo, exposed as its base type; Info.Id is the window id that
        /// every event sends.
        /// </summary>
        public WindowInfo Info { get { return richTextInfo; } }

        CanvasEventHandler ew;
        public event CanvasEventHandler WindowInfoChanged {
            add {
                CanvasEventHandler handler = ew;
                CanvasEventHandler assumed;
                do {
                    assumed = handler;
                    CanvasEventHandler newly = (CanvasEventHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref ew, newly, assumed);
                } while (!ReferenceEquals(handler, assumed));
            }
            remove {
                CanvasEventHandler handler = ew;
                CanvasEventHandler assumed;
                do {
                    assumed = handler;
                    CanvasEventHandler removed = (CanvasEventHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref ew, removed, assumed);
                } while (!ReferenceEquals(handler, assumed));
            }
        }

        CanvasEventHandler ex;
        public event CanvasEventHandler RendererCommand {
            add {
                CanvasEventHandler handler = ex;
                CanvasEventHandler assumed;
                do {
                    assumed = handler;
                    CanvasEventHandler newly = (CanvasEventHandler)Delegate.Combine(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref ex, newly, assumed);
                } while (!ReferenceEquals(handler, assumed));
            }
            remove {
                CanvasEventHandler handler = ex;
                CanvasEventHandler assumed;
                do {
                    assumed = handler;
                    CanvasEventHandler removed = (CanvasEventHandler)Delegate.Remove(assumed, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref ex, removed, assumed);
                } while (!ReferenceEquals(handler, assumed));
            }
        }

        /// <summary>
        /// Set while UpdateControls writes model values into the controls, so the change events
        /// those writes fire are not sent back out as user edits.
        /// </summary>
        bool updatingControls;
        /// <summary>
        /// Set while SwapListViewItem moves the selection, so listView_SelectedIndexChanged skips
        /// rebuilding the parameter panel and sending a new preview.
        /// </summary>
        bool movingListItem;
        /// <summary>
        /// The sub-panel currently hosted in paramBox, or null; ShowParamPanel reuses it when it
        /// can.
        /// </summary>
        UserControl paramPanel;

        public RichTextPanel()
        {
            InitializeComponent();
            // Name, rect and border edits made in the shared common panel are passed on with this
            // panel's ids added.
            commonPanel.WindowRectChanged += OnChangeWindowRect;
            commonPanel.WindowNameChanged += OnChangeWindowName;
            commonPanel.WindowBorderChanged += OnChangeWindowBorder;
        }

        /// <summary>
        /// windowInfo must be a RichTextInfo, because the steps below read its members. The ids are
        /// set first because any event raised while the controls are filled sends them.
        /// </summary>
        public void Initialize(int canvasId, int programId, WindowInfo windowInfo)
        {
            CanvasId = canvasId;
            ProgramId = programId;
            richTextInfo = windowInfo as RichTextInfo;
            commonPanel.Initialize(windowInfo, this);
            UpdateControls();
            // After UpdateControls nothing is selected yet, so this clears the parameter panel;
            // SelectFirstItem then selects item 0, and its SelectedIndexChanged builds the panel
            // and sends the first "Preview".
            UpdateParamPanel();
            SelectFirstItem();
        }

        void SelectFirstItem()
        {
            if (listView.Items.Count > 0)
            {
                listView.Items[0].Selected = true;
            }
        }

        void UpdateControls()
        {
            updatingControls = true;
            // Setting Checked fires cbTransparent_CheckedChanged, which stores the same value
            // again; the updatingControls flag makes its OnChangeWindowInfo return without raising
            // an event.
            btnBackColor.BackColor = richTextInfo.BackColor;
            cbTransparent.Checked = richTextInfo.Transparent;

            listView.Items.Clear();
            // Each ListViewItem keeps its TextItem in Tag, which is what the selection handler
            // sends as the "Preview" parameter.
            for (int i = 0; i < richTextInfo.GetItemCount(); ++i)
            {
                var item = richTextInfo.GetItemByIndex(i);
                string title = item.Title;
                var li = new ListViewItem(title);
                li.Tag = item;
                listView.Items.Add(li);
            }
            UpdateButtons();
            updatingControls = false;
        }

        /// <summary>
        /// Buttons follow the single selection. With 3 items and index 2 selected, Up is enabled (2
        /// &gt; 0) and Down is disabled (2 &lt; 2 fails).
        /// </summary>
        void UpdateButtons()
        {
            btnEdit.Enabled = listView.SelectedIndices.Count > 0;
            btnDelete.Enabled = listView.SelectedIndices.Count > 0;
            btnMoveUp.Enabled = listView.SelectedIndices.Count > 0 && listView.SelectedIndices[0] > 0;
            btnMoveDown.Enabled = listView.SelectedIndices.Count > 0 && listView.SelectedIndices[0] < listView.Items.Count - 1;
        }

        public void UpdateWindowRect()
        {
            commonPanel.UpdateWindowRect();
        }

        public void HandleRendererEvent(Object o)
        {
        }

        void OnChangeWindowRect(Rectangle rect)
        {
            if (es != null)
            {
                es(CanvasId, ProgramId, Info.Id, rect);
            }
        }

        void OnChangeWindowName(string name)
        {
            if (et != null)
            {
                et(CanvasId, ProgramId, Info.Id, name);
            }
        }

        void OnChangeWindowBorder(int width, Color color)
        {
            if (eu != null)
            {
                // Width and color are sent as a two-element list in that order.
                eu(CanvasId, ProgramId, Info.Id, new List<object> { width, color });
            }
        }

        void OnChangeWindowInfo()
        {
            // Skipped during UpdateControls so that filling the controls does not look like an
            // edit.
            if (updatingControls)
            {
                return;
            }
            if (ew != null)
            {
                ew(CanvasId, ProgramId, Info.Id, richTextInfo);
            }
        }

        void OnChangeTitle()
        {
            if (updatingControls)
            {
                return;
            }
            if (ew != null)
            {
                // Renames the selected ListViewItem to the item's new title before listeners are
                // told about the change.
                UpdateListView();
                ew(CanvasId, ProgramId, Info.Id, richTextInfo);
            }
        }

        void OnRendererCommand(RichTextRenderer.Command command)
        {
            if (ex != null)
            {
                ex(CanvasId, ProgramId, Info.Id, command);
            }
        }

        private void btnBackColor_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.FullOpen = true;
            dlg.Color = richTextInfo.BackColor;
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            richTextInfo.BackColor = dlg.Color;
            btnBackColor.BackColor = richTextInfo.BackColor;
            OnChangeWindowInfo();
        }

        private void cbTransparent_CheckedChanged(object sender, EventArgs e)
        {
            richTextInfo.Transparent = cbTransparent.Checked;
            OnChangeWindowInfo();
        }

        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
            if (movingListItem)
            {
                return;
            }
            int index = GetSelectedIndex();
            if (index < 0)
            {
                return;
            }
            UpdateParamPanel();
            // The list item's Tag, the TextItem itself, goes to the renderer as the preview
            // parameter.
            OnRendererCommand( new RichTextRenderer.Command {
                Name = "Preview",  
                Param = listView.Items[index].Tag
            });
        }

        int GetSelectedIndex()
        {
            if (listView.SelectedIndices.Count == 0)
            {
                // -1 means no selection; UpdateParamPanel and the selection handler both test for
                // it.
                return -1;
            }
            int index = listView.SelectedIndices[0];
            return index;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // The model gets the item first, so its position matches the ListViewItem appended
            // next.
            var newItem = richTextInfo.AddTextItem("文本", "");
            string title = newItem.Title;
            int index = richTextInfo.GetItemCount();
            var li = new ListViewItem(title);
            li.Tag = newItem;
            listView.Items.Add(li);
            // Selecting the new row fires listView_SelectedIndexChanged, which builds its
            // parameter panel and previews it before the editor opens.
            li.Selected = true;
            OnChangeWindowInfo();
            ShowEditor(newItem);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (listView.SelectedIndices.Count == 0)
            {
                return;
            }
            int index = listView.SelectedIndices[0];
            var item = richTextInfo.GetItemByIndex(index);
            ShowEditor(item);
        }

        void ShowEditor(RichTextInfo.TextItem textItem)
        {
            var editor = new RichTextEditor();
            editor.TopMost = true;
            editor.Rtf = textItem.Rtf;
            editor.RtfChanged += () => 
            {
                textItem.Rtf = editor.Rtf;
                OnChangeWindowInfo();
                OnRendererCommand(new RichTextRenderer.Command { 
                    Name = "UpdateRtf", 
                    Param = editor.Rtf
                });
            };
            // Sends the item's current RTF to the renderer before the dialog opens. ShowDialog
            // blocks until the editor closes, and each RtfChanged while it is open writes the RTF
            // back to the item, raises WindowInfoChanged and sends "UpdateRtf" again.
            OnRendererCommand(new RichTextRenderer.Command { 
                Name = "UpdateRtf", 
                Param = editor.Rtf
            });
            editor.ShowDialog();            
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (listView.SelectedIndices.Count == 0)
            {
                return;
            }
            int index = listView.SelectedIndices[0];
            // The model item is removed before the ListViewItem, so both lists drop the same
            // index.
            richTextInfo.RemoveTextItem(index);
            // The neighbour is selected before the row is removed. For example, deleting index 1
            // of 3 selects index 2, which becomes index 1 after RemoveAt; deleting the last row
            // selects the one above it. Each new selection fires a "Preview" for that item.
            if (index < listView.Items.Count - 1)
            {
                listView.Items[index + 1].Selected = true;
            }
            else if (index > 0)
            {
                listView.Items[index - 1].Selected = true;
            }
            listView.Items.RemoveAt(index);
            UpdateListViewIndexes();
            UpdateButtons();
            OnChangeWindowInfo();
            // Once the list is empty nothing is left to preview, so the renderer is told to stop.
            if (listView.Items.Count == 0)
            {
                OnRendererCommand(new RichTextRenderer.Command { Name = "StopPreview" });
            }
        }

        void UpdateListViewIndexes()
        {
            foreach (var li in listView.Items)
            {
                var item = li as ListViewItem;
                item.Text = item.Text;
            }
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            if (listView.SelectedIndices.Count == 0)
            {
                return;
            }
            int index = listView.SelectedIndices[0];
            if (index >= listView.Items.Count - 1)
            {
                return;
            }
            // The model moves first, then the ListView rows are swapped to match, so index i still
            // refers to the same item in both.
            richTextInfo.MoveTextItemDown(index);
            OnChangeWindowInfo();
            SwapListViewItem(index, index + 1);
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            if (listView.SelectedIndices.Count == 0)
            {
                return;
            }
            int index = listView.SelectedIndices[0];
            if (index < 1)
            {
                return;
            }
            richTextInfo.MoveTextItemUp(index);
            OnChangeWindowInfo();
            SwapListViewItem(index, index - 1);
        }

        /// <summary>
        /// Only the Tag and Text of the two rows are swapped; the ListViewItem objects stay in
        /// place. Moving index 2 up swaps rows 2 and 1 and selects row 1. Any selection event fires
        /// while movingListItem is set, so only the buttons are refreshed and the same item is not
        /// previewed again.
        /// </summary>
        void SwapListViewItem(int index0, int index1)
        {
            var li0 = listView.Items[index0];
            var li1 = listView.Items[index1];
            object o = li0.Tag; li0.Tag = li1.Tag; li1.Tag = o;
            string s = li0.Text; li0.Text = li1.Text; li1.Text = s;
            movingListItem = true;
            li1.Selected = true;
            movingListItem = false;
        }

        private void listView_DoubleClick(object sender, MouseEventArgs e)
        {
            if (listView.SelectedIndices.Count == 0)
            {
                return;
            }
            int index = listView.SelectedIndices[0];
            var item = richTextInfo.GetItemByIndex(index);
            var editor = new RichTextEditor();
            ShowEditor(item);
        }

        void ShowParamPanel(RichTextInfo.TextItem item)
        {
            // An existing sub-panel is reused and only given the new item, so its TitleChanged,
            // ParamChanged and RendererCommand handlers are attached once per panel instance.
            var panel = paramPanel as IRichTextParamPanel;
            if (panel != null)
            {
                panel.Initialize(item);
                return;
            }
            panel = new RichTextParamPanel();
            panel.Initialize(item);
            panel.TitleChanged += OnChangeTitle;
            panel.ParamChanged += OnChangeWindowInfo;
            panel.RendererCommand += OnRendererCommand;
            SetParamPanel(panel as UserControl);
        }

        /// <summary>
        /// Removes the previous sub-panel from paramBox before adding the new one; passing null
        /// leaves paramBox empty.
        /// </summary>
        void SetParamPanel(UserControl panel)
        {
            if (paramPanel != null)
            {
                paramBox.Controls.Remove(paramPanel);
            }
            paramPanel = panel;
            if (panel != null)
            {
                paramBox.Controls.Add(panel);
            }
        }

        void UpdateParamPanel()
        {
            int index = GetSelectedIndex();
            if (index < 0)
            {
                SetParamPanel(null);
                return;
            }
            object o = listView.Items[index].Tag;
            // Rows whose Tag is not a TextItem get no parameter panel.
            if (o is RichTextInfo.TextItem)
            {
                ShowParamPanel(o as RichTextInfo.TextItem);
                return;
            }
            SetParamPanel(null);
        }

        /// <summary>
        /// Needs a selected row, because it reads SelectedItems[0]; OnChangeTitle calls it for the
        /// row being edited.
        /// </summary>
        void UpdateListView()
        {
            int index = GetSelectedIndex();
            var item = richTextInfo.GetItemByIndex(index);
            string title = item.Title;
            var li = listView.SelectedItems[0];
            li.Text = title;
        }
    }
}
