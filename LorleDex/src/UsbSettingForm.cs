/*
 * Shows and edits a processor's USB playback settings through an IProcessorController: the play
 * type (video or image), the play-resume switch, and a file list that can be refreshed and played
 * from. The constructor copies the current values into the controls with isUpdatingControl set,
 * then fills the grid from the controller's cached list. When the file page opens on a connected
 * controller with an empty list, one query runs; if the form has not loaded yet, needRefresh
 * defers that query to the Load handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace LorleDex
{
    public partial class UsbSettingForm : DevExpress.XtraEditors.XtraForm
    {
        public UsbSettingForm(IProcessorController processorController)
        {
            InitializeComponent();
            this.controller = processorController;
            InitData();
            UpdateUsbFiles();
        }

        private IProcessorController controller;
        /// <summary>
        /// Set only while InitData copies controller values into the controls, so the Toggled and
        /// CheckedChanged handlers skip sending those values back to the controller.
        /// </summary>
        private bool isUpdatingControl = false;
        /// <summary>
        /// Set once RefreshUsbFiles finishes; after that the page-change handler no longer queries
        /// on its own, while the refresh button still does.
        /// </summary>
        private bool isRefreshed = false;
        private bool isLoaded = false;
        private bool needRefresh = false;

        // 初始化数据
        private void InitData()
        {
            isUpdatingControl = true;

            UsbConfig config = controller.UsbSetting;
            if (config.isVideo)
            {
                btnTypeVideo.Checked = true;
                btnTypeImage.Checked = false;
            }
            else
            {
                btnTypeVideo.Checked = false;
                btnTypeImage.Checked = true;
            }
            togglePlayResume.IsOn = config.isResume;
            if (togglePlayResume.IsOn)
            {
                // A light fore color marks the switch as on and a darker grey marks it as off;
                // togglePlayResume_Toggled applies the same rule when the user flips it.
                togglePlayResume.ForeColor = Color.FromArgb(240, 240, 240);
            }
            else
            {
                togglePlayResume.ForeColor = Color.FromArgb(180, 180, 180);
            }

            isUpdatingControl = false;
        }

        /// <summary>
        /// Row model for the file grid; the column FieldNames Index, Name and Status bind to these
        /// properties by name, so renaming one leaves its column empty.
        /// </summary>
        internal class Item
        {
            public int Index    // 序号
            {
                get;
                set;
            }
            public string Name  // 名称
            {
                get;
                set;
            }
            public string Status    // 状态
            {
                get;
                set;
            }
            public Item(int index, string name, string status)
            {
                this.Index = index;
                this.Name = name;
                this.Status = status;
            }
        };

        private void UsbSettingForm_Load(object sender, EventArgs e)
        {
            isLoaded = true;
            if (needRefresh)
            {
                needRefresh = false;
                RefreshUsbFiles();
            }
        }

        // 设置要显示的页面
        public void SetInitPage(string page)
        {
            // Any other name leaves the currently selected page unchanged.
            switch (page)
            {
                case "UsbType":
                    tabControl.SelectedTabPage = pageUsbType;
                    break;

                case "UsbResume":
                    tabControl.SelectedTabPage = pageUsbPos;
                    break;

                case "UsbFile":
                    tabControl.SelectedTabPage = pageUsbFile;
                    break;

                default:
                    break;
            }
        }

        // usb播放记忆
        private void togglePlayResume_Toggled(object sender, EventArgs e)
        {
            if (isUpdatingControl)
            {
                return;
            }

            if (togglePlayResume.IsOn)
            {
                togglePlayResume.ForeColor = Color.FromArgb(240, 240, 240);
            }
            else
            {
                togglePlayResume.ForeColor = Color.FromArgb(180, 180, 180);
            }

            controller.SetUsbPlayResume(togglePlayResume.IsOn);
        }

        // USB播放视频
        private void btnTypeVideo_CheckedChanged(object sender, EventArgs e)
        {
            if (isUpdatingControl)
            {
                return;
            }

            // Only this handler calls the controller: the two buttons share GroupIndex 1, so
            // checking the image button unchecks the video one and this call sends false.
            controller.SetUsbPlayType(btnTypeVideo.Checked);
        }

        // USB播放图片
        private void btnTypeImage_CheckedChanged(object sender, EventArgs e)
        {
        }

        // 刷新USB文件列表
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshUsbFiles();
        }

        // 刷新USB播放文件列表
        private void RefreshUsbFiles()
        {
            var form = new UserWaitForm();
            form.SetDescription("正在获取USB文件列表...");
            // The work item reports success once QueryUsbFiles returns; the callback closes the
            // wait dialog and rebuilds the grid through BeginInvoke, so that work runs on this
            // form's UI thread.
            List<Task> tasks = new List<Task>
            {
                new Task((cb) => {
                    controller.QueryUsbFiles();
                    cb(true, "");
                }, "")
            };
            Util.RunTasks(
                tasks,
                (ret, obj) =>
                {
                    this.BeginInvoke((Action)(() =>
                    {
                        form.Close();
                        if (!ret)
                        {
                            Util.ShowErrorMessage(obj as string, "错误", MessageBoxIcon.Hand);
                        }
                        UpdateUsbFiles();
                    }));
                }
            );
            // ShowDialog blocks here until the callback closes the wait form, so isRefreshed is
            // set only after the query has completed.
            form.ShowDialog();

            isRefreshed = true;
        }

        // 更新USB文件列表
        private void UpdateUsbFiles()
        {
            List<Item> displayList = new List<Item>();
            int index = 1;
            // Numbering starts at 1, and each name equal to CurrentUsbFile is marked as playing;
            // for files a and b with b current, the rows are (1, a, empty) and (2, b, playing).
            foreach (string file in controller.UsbFileList)
            {
                Item item = new Item(index, file, "");
                if (file == controller.CurrentUsbFile)
                {
                    item.Status = "正在播放";
                }
                displayList.Add(item);
                index++;
            }
            gridUsbFile.DataSource = displayList;
        }

        // USB播放文件
        private void btnPlay_Click(object sender, EventArgs e)
        {
            Item item = gridView1.GetFocusedRow() as Item;
            if (item == null || item.Name == "")
            {
                return;
            }

            controller.PlayUsbFile(item.Name);

            // Statuses are updated locally without re-reading the controller: the focused row
            // becomes playing and every other row is cleared.
            for (int i = 0; i < gridView1.RowCount; ++i)
            {
                if (i == gridView1.FocusedRowHandle)
                {
                    gridView1.SetRowCellValue(i, gridView1.Columns["Status"], "正在播放");
                }
                else
                {
                    gridView1.SetRowCellValue(i, gridView1.Columns["Status"], "");
                }
            }
        }

        private void tabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            /*
             * 1、显示文件页
             * 2、已经连接卡
             * 3、当前文件列表无数据 且 尚未刷新过
             * 4、窗体实例已经完成加载
             */
            if (e.Page == pageUsbFile &&
                controller.IsConnected && 
                controller.UsbFileList.Count <= 0 && 
                !isRefreshed)
            {
                // Before Load, the request is stored in needRefresh instead, because the refresh
                // opens a modal wait dialog and posts back through this form's BeginInvoke.
                if (isLoaded)
                {
                    RefreshUsbFiles();
                }
                else
                {
                    needRefresh = true;
                }
            }
        }
    }
}
