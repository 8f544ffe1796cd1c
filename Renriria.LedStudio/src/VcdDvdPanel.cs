/*
 * Property page for a VCD/DVD window that lets the user pick an optical drive and passes each
 * change on as events. The constructor fills the list with CD-ROM drive roots and forwards the
 * common panel's rectangle, name and border events. Initialize must run before any selection
 * change, because UpdateControls and the selection handler both read vcdDvdInfo. Each outgoing
 * event carries CanvasId, ProgramId and the window Id, and a user's disk choice both updates the
 * window info and sends a Preview command to the renderer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace Renriria.LedStudio
{
    /// <summary>
    /// VCD/DVD/CD 窗口属性页面
    /// </summary>
    public partial class VcdDvdPanel : UserControl, IWindowPropertyPanel
    {
        /// <summary>
        /// Set by Initialize through an as cast, so it is null when the passed info is not a
        /// VcdDvdInfo.
        /// </summary>
        private VcdDvdInfo vcdDvdInfo;
        /// <summary>
        /// True while UpdateControls sets the selection, so that the resulting SelectedIndexChanged
        /// is not treated as a user edit.
        /// </summary>
        private bool updatingControls;

        #region IWindowPropertyPanel 成员

        public int CanvasId { get; private set; }

        public int ProgramId { get; private set; }

        public WindowInfo Info { get { return vcdDvdInfo; } }

        /// <summary>
        /// 窗口区域发生变化
        /// </summary>
        public event CanvasEventHandler WindowRectChanged;
        /// <summary>
        /// 窗口名字发生变化
        /// </summary>
        public event CanvasEventHandler WindowNameChanged;
        /// <summary>
        /// 窗口边框发生变化
        /// </summary>
        public event CanvasEventHandler WindowBorderChanged;
        /// <summary>
        /// 窗口属性发生变化
        /// </summary>
        public event CanvasEventHandler WindowInfoChanged;
        /// <summary>
        /// 渲染器命令
        /// </summary>
        public event CanvasEventHandler RendererCommand;

        public VcdDvdPanel()
        {
            InitializeComponent();
            InitDisks();

            commonPanel.WindowRectChanged += OnChangeWindowRect;
            commonPanel.WindowNameChanged += OnChangeWindowName;
            commonPanel.WindowBorderChanged += OnChangeWindowBorder;
        }

        private void InitDisks()
        {
            DriveInfo[] drives = DriveInfo.GetDrives();
            foreach (DriveInfo drive in drives)
            {
                // Only CD-ROM drives are listed, and DriveInfo.Name is the drive root (for example
                // "D:\"), which is the text later stored in Disk.
                if (drive.DriveType == DriveType.CDRom)
                {
                    lbDisks.Items.Add(drive.Name);
                }
            }
        }

        public void Initialize(int canvasId, int programId, WindowInfo windowInfo)
        {
            Debug.Assert(canvasId > 0);
            Debug.Assert(programId > 0);
            Debug.Assert(windowInfo != null);

            CanvasId = canvasId;
            ProgramId = programId;
            vcdDvdInfo = windowInfo as VcdDvdInfo;

            commonPanel.Initialize(windowInfo, this);

            UpdateControls();
        }

        private void UpdateControls()
        {
            updatingControls = true;

            // Setting SelectedIndex raises SelectedIndexChanged, which the flag suppresses;
            // FindString returns -1 when no item starts with the stored disk, which clears the
            // selection.
            lbDisks.SelectedIndex = lbDisks.FindString(vcdDvdInfo.Disk);
            // Preview is sent even during this guarded update, because OnRendererCommand does not
            // check updatingControls.
            Preview(lbDisks.Text);

            updatingControls = false;
        }

        public void UpdateWindowRect()
        {
            commonPanel.UpdateWindowRect();
        }

        public void HandleRendererEvent(object o)
        {

        }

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

        private void OnChangeWindowInfo()
        {
            if (updatingControls) return;

            if (WindowInfoChanged != null)
            {
                WindowInfoChanged(CanvasId, ProgramId, Info.Id, vcdDvdInfo);
            }
        }

        private void OnRendererCommand(object o)
        {
            if (RendererCommand != null)
            {
                RendererCommand(CanvasId, ProgramId, Info.Id, o);
            }
        }

        private void OnChangeWindowBorder(int width, Color color)
        {
            if (WindowBorderChanged != null)
            {
                // Width and color are packed into a two-element list, width first.
                WindowBorderChanged(CanvasId, ProgramId, Info.Id, new List<object>() { width, color });
            }
        }

        #endregion// IWindowPropertyPanel

        private void lbDisks_SelectedIndexChanged(object sender, EventArgs e)
        {
            string disk = lbDisks.Text;
            // Comparing against the stored disk skips the update when the selection text has not
            // actually changed.
            if (!updatingControls && vcdDvdInfo.Disk != disk)
            {
                vcdDvdInfo.Disk = disk;
                OnChangeWindowInfo();
                Preview(disk);
            }
        }

        private void Preview(string disk)
        {
            OnRendererCommand(new VcdDvdRenderer.Command()
            {
                Name = "Preview",
                Param = disk
            });
        }
    }
}
