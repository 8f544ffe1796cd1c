/*
 * Edits one media window: a list of files, shown in the order the window plays them, plus its
 * background colour and transparency. Each edit is made to the shared MediaInfo first and then
 * reported to listeners with the events this class raises. The three CommonPropertyPanel events
 * (rect, name, border) are forwarded with this panel's canvas, program and window ids. Selecting a
 * list item rebuilds or reuses a type-specific parameter panel inside paramBox and asks the
 * renderer to preview that file. Renderer messages come back through HandleRendererEvent and reach
 * the video panel only. Initialize must run before any other member, because nearly every member
 * reads mediaInfo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace Renriria.LedStudio
{
    public partial class MediaPanel : UserControl, IWindowPropertyPanel
    {
        /// <summary>
        /// Set only by Initialize. Every outgoing event carries it so the receiver can locate the
        /// window.
        /// </summary>
        public int CanvasId { get; private set; }
        public int ProgramId { get; private set; }

        public event CanvasEventHandler WindowRectChanged;
        public event CanvasEventHandler WindowNameChanged;
        public event CanvasEventHandler WindowBorderChanged;
        public event CanvasEventHandler WindowInfoChanged;
        public event CanvasEventHandler RendererCommand;

        /// <summary>
        /// Exposes the same MediaInfo object this panel edits, typed as the base WindowInfo.
        /// </summary>
        public WindowInfo Info { get { return mediaInfo; } }

        /// <summary>
        /// The model behind the list: ListView row i shows the file at index i in this object, and
        /// row Tags hold its FileItem objects.
        /// </summary>
        private MediaInfo mediaInfo;
        /// <summary>
        /// While true, OnChangeWindowInfo sends nothing, so refilling controls from the model is
        /// not reported as a user edit.
        /// </summary>
        private bool updatingControls;
        /// <summary>
        /// While true, listView_SelectedIndexChanged only refreshes buttons, so a move keeps the
        /// current parameter panel and does not restart the preview.
        /// </summary>
        private bool movingListItem;
        /// <summary>
        /// The parameter panel currently hosted in paramBox, or null when no file is selected.
        /// </summary>
        private UserControl paramPanel;

        /// <summary>
        /// 每种文件类型支持的后缀名列表
        /// </summary>
        private readonly Dictionary<string, string> supportedTypes = new Dictionary<string, string>
        {
            {"视频文件", "*.avi;*.wmv;*.mp4;*.flv;*.mkv;*.rm;*.rmvb"},
            {"图片文件", "*.bmp;*.png;*.jpg;*.jpeg"},
            {"FLASH文件", "*.swf"},
            {"Word文档", "*.doc;*.docx;*.rtf"},
            {"Excel文件", "*.xls;*.xlsx;*.xla;*.xlm;*.xlt;*.xll;*.wks"},
            {"TXT文件", "*.txt"}
        };

        /// <summary>
        /// Only this method and Initialize read the dictionary below: keys are the type names
        /// matched by btnNew_Click, and values are semicolon-separated "*.ext" patterns used both
        /// as dialog filters and for lookup.
        /// </summary>
        public MediaPanel()
        {
            InitializeComponent();

            // The common panel reports bare values; these handlers add canvas, program and window
            // ids before raising this panel's own events.
            commonPanel.WindowRectChanged += OnChangeWindowRect;
            commonPanel.WindowNameChanged += OnChangeWindowName;
            commonPanel.WindowBorderChanged += OnChangeWindowBorder;
        }

        /// <summary>
        /// 设置初始化参数
        /// </summary>
        /// <param name="canvasId">所在的屏体ID</param>
        /// <param name="programId">所在的节目ID</param>
        /// <param name="windowInfo">显示窗口信息</param>
        public void Initialize(int canvasId, int programId, WindowInfo windowInfo)
        {
            // The ids and mediaInfo are stored before anything else, because UpdateControls and
            // the event handlers read them.
            CanvasId = canvasId;
            ProgramId = programId;
            mediaInfo = windowInfo as MediaInfo;

            commonPanel.Initialize(windowInfo, this);
            // UpdateControls leaves the list unselected, so UpdateParamPanel clears the parameter
            // area; SelectFirstItem then fires SelectedIndexChanged, which builds the first file's
            // panel and sends a Preview command.
            UpdateControls();
            UpdateParamPanel();
            SelectFirstItem();
        }

        /// <summary>
        /// 选中第一项
        /// </summary>
        private void SelectFirstItem()
        {
            // On an empty list nothing is selected, so no panel is shown and no preview is sent.
            if (listView.Items.Count > 0)
            {
                listView.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// 更新控件
        /// </summary>
        private void UpdateControls()
        {
            // Setting Checked below raises cbTransparent_CheckedChanged, which writes the same
            // value back to the model; the flag stops that handler from sending a change notice.
            updatingControls = true;

            btnBackColor.BackColor = mediaInfo.BackColor;
            cbTransparent.Checked = mediaInfo.Transparent;

            listView.Items.Clear();

            // Rows are numbered from 1: the file at model index 0 is shown as "1".
            for (int i = 0; i < mediaInfo.GetItemCount(); i++)
            {
                MediaInfo.FileItem item = mediaInfo.GetItemByIndex(i);

                int id = i + 1;
                string text = item.FileName;
                if (!cbPath.Checked)
                {
                    // With the path box unchecked, "D:\media\a.mp4" is shown as "a.mp4"; the full
                    // name stays on the FileItem in Tag.
                    text = Path.GetFileName(text);
                }

                ListViewItem lvi = new ListViewItem(id.ToString());
                lvi.SubItems.Add(text);
                lvi.Tag = item;
                listView.Items.Add(lvi);
            }

            UpdateButtons();

            updatingControls = false;
        }

        /// <summary>
        /// 更新按钮使能状态
        /// </summary>
        private void UpdateButtons()
        {
            // With 3 items and the last one (index 2) selected, delete and move-up are enabled and
            // move-down is disabled; with nothing selected, all three are disabled.
            btnDelete.Enabled = listView.SelectedIndices.Count > 0;

            btnMoveUp.Enabled = listView.SelectedIndices.Count > 0
                                && listView.SelectedIndices[0] > 0;

            btnMoveDown.Enabled = listView.SelectedIndices.Count > 0
                                  && listView.SelectedIndices[0] < listView.Items.Count - 1;
        }

        /// <summary>
        /// 更新ListView中的文件序号
        /// </summary>
        private void UpdateListViewIndexes()
        {
            // Renumbers rows after a removal: deleting the second of three rows leaves the others
            // numbered 1 and 2.
            foreach (ListViewItem lvi in listView.Items)
            {
                lvi.Text = (lvi.Index + 1).ToString();
            }
        }

        /// <summary>
        /// 更新ListView中的文件名显示
        /// </summary>
        private void UpdateListViewFileNames()
        {

        }


        /// <summary>
        /// 更新窗口位置
        /// </summary>
        public void UpdateWindowRect()
        {
            // Only the common panel displays the rectangle, so the call is passed straight on.
            commonPanel.UpdateWindowRect();
        }

        /// <summary>
        /// 响应渲染通知消息
        /// </summary>
        /// <param name="o">渲染器发来的消息</param>
        public void HandleRendererEvent(object o)
        {
            MediaRenderer.Message msg = o as MediaRenderer.Message;
            if (o == null)
            {
                return;
            }

            // Messages are applied only when the current parameter panel belongs to the message's
            // item, so reports about a file that is no longer selected are dropped.
            if (paramPanel == null || paramPanel.Tag != msg.Item)
            {
                return;
            }

            if (msg.Item is MediaInfo.VideoItem)
            {
                IVideoParamPanel vpp = paramPanel as IVideoParamPanel;
                if (vpp == null)
                {
                    return;
                }

                // Param is unboxed according to the message name: a float for PositionChanged, a
                // long for TimeChanged and DurationChanged. Any other name is ignored.
                switch (msg.Name)
                {
                    case "PositionChanged":
                        vpp.SetVideoPosition((float)msg.Param);
                        break;
                    case "TimeChanged":
                        vpp.SetVideoTime((long)msg.Param);
                        break;
                    case "DurationChanged":
                        vpp.SetVideoDuration((long)msg.Param);
                        break;
                }
            }
        }

        /// <summary>
        /// 通知外部此窗口的位置发生变化
        /// </summary>
        /// <param name="rect">窗口位置</param>
        private void OnChangeWindowRect(Rectangle rect)
        {
            if (WindowRectChanged != null)
            {
                // Each of these forwarders sends nothing when no handler is attached.
                WindowRectChanged(CanvasId, ProgramId, Info.Id, rect);
            }
        }

        /// <summary>
        /// 通知外部此窗口的名字发生变化
        /// </summary>
        /// <param name="name">窗口名字</param>
        private void OnChangeWindowName(string name)
        {
            if (WindowNameChanged != null)
            {
                WindowNameChanged(CanvasId, ProgramId, Info.Id, name);
            }
        }

        /// <summary>
        /// 通知外部此窗口的边框数据变化
        /// </summary>
        /// <param name="width">边框宽度</param>
        /// <param name="color">边框颜色</param>
        private void OnChangeWindowBorder(int width, Color color)
        {
            if (WindowBorderChanged != null)
            {
                // Width and colour are packed in that order into a List<object>, so receivers must
                // read them by position.
                WindowBorderChanged(CanvasId, ProgramId, Info.Id, new List<object> { width, color });
            }
        }

        /// <summary>
        /// 通知外部窗口信息参数发生变化
        /// </summary>
        private void OnChangeWindowInfo()
        {
            // Suppressed while UpdateControls refills the controls from the model.
            if (updatingControls)
            {
                return;
            }

            if (WindowInfoChanged != null)
            {
                // Sends the whole MediaInfo object rather than the single field that changed.
                WindowInfoChanged(CanvasId, ProgramId, Info.Id, mediaInfo);
            }
        }

        /// <summary>
        /// 通知渲染器发送一个命令
        /// </summary>
        /// <param name="command">渲染命令</param>
        private void OnRendererCommand(MediaRenderer.Command command)
        {
            if (RendererCommand != null)
            {
                RendererCommand(CanvasId, ProgramId, Info.Id, command);
            }
        }

        /// <summary>
        /// 是否显示路径
        /// </summary>
        private void cbPath_CheckedChanged(object sender, EventArgs e)
        {
            // Display text is rebuilt from each row's FileItem, because a shortened name cannot be
            // turned back into a full path.
            foreach (ListViewItem lvi in listView.Items)
            {
                string text = (lvi.Tag as MediaInfo.FileItem).FileName;
                if (!cbPath.Checked)
                {
                    text = Path.GetFileName(text);
                }

                // Sub-item 1 is the file name column; the Text of the row itself holds the row
                // number.
                lvi.SubItems[1].Text = text;
            }
        }

        /// <summary>
        /// 增加文件
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = GetFileFilter();
            // FilterIndex is 1-based, so the dialog opens on the first entry, the combined "all
            // playable files" filter built by GetFileFilter.
            ofd.FilterIndex = 1;
            ofd.RestoreDirectory = true;
            if (ofd.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The type comes from the file's extension, not from the filter the user picked. A
            // file with an unlisted extension gets an empty type and falls through to the error
            // branch.
            string filetype = GetFileType(ofd.FileName);
            MediaInfo.FileItem item;

            switch (filetype)
            {
                case "视频文件":
                    item = mediaInfo.AddVideoItem(ofd.FileName);
                    break;
                case "图片文件":
                    item = mediaInfo.AddImageItem(ofd.FileName);
                    break;
                case "FLASH文件":
                    item = mediaInfo.AddFlashItem(ofd.FileName);
                    break;
                case "Word文档":
                    item = mediaInfo.AddWordItem(ofd.FileName);
                    break;
                case "Excel文件":
                    item = mediaInfo.AddExcelItem(ofd.FileName);
                    break;
                case "TXT文件":
                    item = mediaInfo.AddTXTItem(ofd.FileName);
                    break;
                default:
                    Util.ShowMessageBox("不支持的文件类型", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
            }

            string text = item.FileName;
            // The count is read after the add, so it is the new row's 1-based number: with two
            // files already listed, the new row shows "3".
            int id = mediaInfo.GetItemCount();
            if (!cbPath.Checked)
            {
                text = Path.GetFileName(text);
            }
            ListViewItem lvi = new ListViewItem(id.ToString());
            lvi.SubItems.Add(text);
            lvi.Tag = item;
            listView.Items.Add(lvi);
            // The change notice goes out before the row is selected; selecting it then loads its
            // parameter panel and sends a Preview command for the new file.
            OnChangeWindowInfo();

            lvi.Selected = true;
        }

        /// <summary>
        /// 生成打开文件对话框的文件类型过滤字符串
        /// </summary>
        private string GetFileFilter()
        {
            // Builds the combined entry first and the per-type entries after it. With types A =
            // "*.x" and B = "*.y;*.z" the result is
            // "所有可播放文件(*.x;*.y;*.z)|*.x;*.y;*.z|A(*.x)|*.x|B(*.y;*.z)|*.y;*.z".
            List<string> allListItems = new List<string>();

            string strFilter = "";
            foreach (string key in supportedTypes.Keys)
            {
                string strListItems = supportedTypes[key];
                // Each fragment begins with "|", so appending all fragments after the combined
                // pattern leaves the required separators between entries.
                strFilter += "|" + key + "(" + strListItems + ")|" + strListItems;

                allListItems.Add(strListItems);
            }

            string strAllItems = string.Join(";", allListItems);
            strFilter = "所有可播放文件(" + strAllItems + ")|" + strAllItems + strFilter;

            return strFilter;
        }

        /// <summary>
        /// 获取给定文件名的类型
        /// </summary>
        /// <param name="filename">文件名</param>
        /// <returns>文件类型，不支持时为空字符串</returns>
        private string GetFileType(string filename)
        {
            // Lower-casing and adding "*" make the extension match the dictionary patterns:
            // "Clip.MP4" gives ".mp4", which becomes "*.mp4" and matches the video list.
            string ext = Path.GetExtension(filename).ToLower();
            string strExt = "*" + ext;
            string filetype = "";
            foreach (string key in supportedTypes.Keys)
            {
                string value = supportedTypes[key];
                List<string> extList = value.Split(';').ToList();
                // Matches whole list entries only, so "*.doc" does not match "*.docx". No
                // extension appears under two types, so stopping at the first hit picks the only
                // match.
                if (extList.IndexOf(strExt) >= 0)
                {
                    filetype = key;
                    break;
                }
            }

            return filetype;
        }
        /// <summary>
        /// 删除文件
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (listView.SelectedIndices.Count == 0)
            {
                return;
            }

            int index = listView.SelectedIndices[0];

            // The model removal uses the same index, because list rows and model items are kept in
            // the same order.
            mediaInfo.RemoveFileItem(index);

            // 先改变另一项的选中状态
            if (index < listView.Items.Count - 1)
            {
                // The neighbour is selected while the old row is still present, so index + 1 and
                // index - 1 still refer to the rows around it. Deleting row 2 of 3 selects row 1.
                // The selection change previews the neighbour and loads its parameter panel.
                listView.Items[index + 1].Selected = true;
            }
            else if (index > 0)
            {
                listView.Items[index - 1].Selected = true;
            }

            // A single remaining row has no neighbour, so the list ends up empty with nothing
            // selected.
            listView.Items.RemoveAt(index);
            UpdateListViewIndexes();
            UpdateButtons();
            OnChangeWindowInfo();

            // 如果一个文件都没有了，就把预览停掉
            if (listView.Items.Count == 0)
            {
                OnRendererCommand(new MediaRenderer.Command { Name = "StopPreview" });
            }
        }
        /// <summary>
        /// 下移文件
        /// </summary>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            // Move handlers update the model first, then report the change, then swap the two rows
            // so the list again matches the model.
            if (listView.SelectedIndices.Count == 0)
            {
                return;
            }

            int index = listView.SelectedIndices[0];
            // The last row cannot move down; the button state normally prevents this call, and
            // this check covers it anyway.
            if (index >= listView.Items.Count - 1)
            {
                return;
            }

            mediaInfo.MoveFileItemDown(index);
            OnChangeWindowInfo();

            // Moving row 1 of 3 down swaps rows 1 and 2 and leaves row 2 selected.
            SwapListViewItem(index, index + 1);
        }

        /// <summary>
        /// 上移文件
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            if (listView.SelectedIndices.Count == 0)
            {
                return;
            }

            int index = listView.SelectedIndices[0];
            // The first row cannot move up.
            if (index < 1)
            {
                return;
            }

            mediaInfo.MoveFileItemUp(index);
            OnChangeWindowInfo();

            SwapListViewItem(index, index - 1);
        }

        /// <summary>
        /// 交换两个列表项的信息（不涉及移动或者文件名显示位置）
        /// </summary>
        private void SwapListViewItem(int index0, int index1)
        {
            // Swaps the FileItem tags and the displayed names but not the rows themselves, so the
            // number column (row Text) stays 1, 2, 3 in order.
            ListViewItem lvi0 = listView.Items[index0];
            ListViewItem lvi1 = listView.Items[index1];

            object tag = lvi0.Tag;
            lvi0.Tag = lvi1.Tag;
            lvi1.Tag = tag;

            string fileName = lvi0.SubItems[1].Text;
            lvi0.SubItems[1].Text = lvi1.SubItems[1].Text;
            lvi1.SubItems[1].Text = fileName;

            // The selection moves with the file. The flag keeps the parameter panel, which still
            // refers to the same FileItem, and avoids a new Preview command.
            movingListItem = true;
            lvi1.Selected = true;
            movingListItem = false;
        }

        /// <summary>
        /// 响应列表的选中状态变更的事件
        /// </summary>
        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Buttons are refreshed for every selection change, including the ones made during a
            // swap.
            UpdateButtons();
            if (movingListItem)
            {
                return;
            }

            int index = GetSelectedIndex();
            // Runs even when nothing is selected, so that the old parameter panel is removed.
            UpdateParamPanel();
            if (index < 0)
            {
                return;
            }

            // Param is the selected row's FileItem, which the renderer uses to pick the file to
            // preview.
            OnRendererCommand(new MediaRenderer.Command { Name = "Preview", Param = listView.Items[index].Tag });
        }

        /// <summary>
        /// 设置背景色
        /// </summary>
        private void btnBackColor_Click(object sender, EventArgs e)
        {
            ColorDialog cd = new ColorDialog();
            cd.FullOpen = true;
            // The dialog starts at the current colour. Cancelling leaves the model, the button
            // colour and the listeners unchanged.
            cd.Color = mediaInfo.BackColor;

            if (cd.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            mediaInfo.BackColor = cd.Color;
            btnBackColor.BackColor = mediaInfo.BackColor;
            OnChangeWindowInfo();
        }
        /// <summary>
        /// 透明开关
        /// </summary>
        private void cbTransparent_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the model even while UpdateControls is running; only the notice is suppressed
            // then.
            mediaInfo.Transparent = cbTransparent.Checked;
            OnChangeWindowInfo();
        }

        /// <summary>
        /// 更新参数面板
        /// </summary>
        private void UpdateParamPanel()
        {
            int index = GetSelectedIndex();
            if (index < 0)
            {
                SetParamPanel(null);
                return;
            }

            object tag = listView.Items[index].Tag;
            // Picks a panel by the item's runtime type; an item of any other type gets no
            // parameter panel.
            if (tag is MediaInfo.VideoItem)
            {
                ShowVideoParamPanel(tag as MediaInfo.VideoItem);
            }
            else if (tag is MediaInfo.ImageItem)
            {
                ShowImageParamPanel(tag as MediaInfo.ImageItem);
            }
            else if (tag is MediaInfo.FlashItem)
            {
                ShowFlashParamPanel(tag as MediaInfo.FlashItem);
            }
            else if (tag is MediaInfo.WordItem)
            {
                ShowWordParamPanel(tag as MediaInfo.WordItem);
            }
            else if (tag is MediaInfo.ExcelItem)
            {
                ShowExcelParamPanel(tag as MediaInfo.ExcelItem);
            }
            else if (tag is MediaInfo.TXTItem)
            {
                ShowTXTParamPanel(tag as MediaInfo.TXTItem);
            }
            else
            {
                SetParamPanel(null);
            }
        }

        /// <summary>
        /// 显示视频控制面板
        /// </summary>
        /// <param name="item">视频文件项</param>
        private void ShowVideoParamPanel(MediaInfo.VideoItem item)
        {
            // A panel of the same kind is reused and only re-initialised with the new item. Its
            // event handlers were attached once when it was created, so switching between two
            // videos does not add duplicate handlers.
            IVideoParamPanel vpp = paramPanel as IVideoParamPanel;
            if (vpp != null)
            {
                vpp.Initialize(item);
                return;
            }

            vpp = new VideoParamPanel();
            vpp.Initialize(item);

            // 通知外部接收参数变更事件
            vpp.ParamChanged += OnChangeWindowInfo;
            vpp.RendererCommand += OnRendererCommand;

            SetParamPanel(vpp as UserControl);
        }

        /// <summary>
        /// 显示图片属性面板
        /// </summary>
        /// <param name="item">图片文件项</param>
        private void ShowImageParamPanel(MediaInfo.ImageItem item)
        {
            // Same reuse rule as the video panel: a new image panel is created only when the
            // current panel is of another kind.
            IImageParamPanel ipp = paramPanel as IImageParamPanel;
            if (ipp != null)
            {
                ipp.Initialize(item);
                return;
            }

            ipp = new ImageParamPanel();
            ipp.Initialize(item);

            // 通知外部接收参数变更事件
            ipp.ParamChanged += OnChangeWindowInfo;
            ipp.RendererCommand += OnRendererCommand;

            SetParamPanel(ipp as UserControl);
        }
        /// <summary>
        /// 显示FLASH参数面板
        /// </summary>
        /// <param name="item">FLASH文件项</param>
        private void ShowFlashParamPanel(MediaInfo.FlashItem item)
        {
            // Same reuse rule as the video panel, for Flash items.
            IFlashParamPanel fpp = paramPanel as IFlashParamPanel;
            if (fpp != null)
            {
                fpp.Initialize(item);
                return;
            }

            fpp = new FlashParamPanel();
            fpp.Initialize(item);

            // 通知外部接收参数变更事件
            fpp.ParamChanged += OnChangeWindowInfo;
            fpp.RendererCommand += OnRendererCommand;

            SetParamPanel(fpp as UserControl);
        }
        /// <summary>
        /// 显示Word文档参数面板
        /// </summary>
        /// <param name="item">Word文档项</param>
        private void ShowWordParamPanel(MediaInfo.WordItem item)
        {
            // Same reuse rule as the video panel, for Word items.
            IWordParamPanel ipp = paramPanel as IWordParamPanel;
            if (ipp != null)
            {
                ipp.Initialize(item);
                return;
            }

            ipp = new WordParamPanel();
            ipp.Initialize(item);

            // 通知外部接收参数变更事件
            ipp.ParamChanged += OnChangeWindowInfo;
            ipp.RendererCommand += OnRendererCommand;

            SetParamPanel(ipp as UserControl);
        }
        /// <summary>
        /// 显示Excel参数面板
        /// </summary>
        /// <param name="item">Excel文件项</param>
        private void ShowExcelParamPanel(MediaInfo.ExcelItem item)
        {
            // Same reuse rule as the video panel, for Excel items.
            IExcelParamPanel ipp = paramPanel as IExcelParamPanel;
            if (ipp != null)
            {
                ipp.Initialize(item);
                return;
            }

            ipp = new ExcelParamPanel();
            ipp.Initialize(item);

            // 通知外部接收参数变更事件
            ipp.ParamChanged += OnChangeWindowInfo;
            ipp.RendererCommand += OnRendererCommand;

            SetParamPanel(ipp as UserControl);
        }
        /// <summary>
        /// 显示文本文档参数面板
        /// </summary>
        /// <param name="item">文本文档项</param>
        private void ShowTXTParamPanel(MediaInfo.TXTItem item)
        {
            // Same reuse rule as the video panel, for text items.
            ITXTParamPanel ipp = paramPanel as ITXTParamPanel;
            if (ipp != null)
            {
                ipp.Initialize(item);
                return;
            }

            ipp = new TXTParamPanel();
            ipp.Initialize(item);
            
			// 通知外部接收参数变更事件
            ipp.ParamChanged += OnChangeWindowInfo;
            ipp.RendererCommand += OnRendererCommand;

            SetParamPanel(ipp as UserControl);
        }
        /// <summary>
        /// 在窗口的属性面板上设置当前显示的文件项的参数控制面板
        /// </summary>
        /// <param name="panel">参数控制面板</param>
        private void SetParamPanel(UserControl panel)
        {
            // The previous panel is taken out of paramBox before the new one is stored, so at most
            // one parameter panel is hosted at a time. Passing null just empties the box.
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

        /// <summary>
        /// 返回文件列表中的索引
        /// </summary>
        /// <returns>-1表示没有选中</returns>
        private int GetSelectedIndex()
        {
            // MultiSelect is off, so the first selected index is the only one.
            if (listView.SelectedIndices.Count == 0)
            {
                return -1;
            }
            return listView.SelectedIndices[0];
        }
    }
}
