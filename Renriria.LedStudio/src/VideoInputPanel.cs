/*
 * Edits the capture devices of a video-input window and drives its live preview. The constructor
 * fills both drop-downs from Util's device lists and forwards rectangle, name and border changes
 * from the common panel. Initialize then binds the ids and a VideoInputInfo and selects its stored
 * devices. A user's pick writes the device name into the info, raises WindowInfoChanged and sends
 * a Preview command through RendererCommand. Every outgoing event carries the canvas, program and
 * window ids.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public partial class VideoInputPanel : UserControl, IWindowPropertyPanel
    {
        private VideoInputInfo videoInputInfo;
        /// <summary>
        /// True while UpdateControls sets selections in code, so the SelectedIndexChanged handlers
        /// and OnChangeWindowInfo ignore those changes.
        /// </summary>
        private bool updatingControls;

        public int CanvasId { get; private set; }
        public int ProgramId { get; private set; }
        public WindowInfo Info { get { return videoInputInfo; } }

        public event CanvasEventHandler WindowRectChanged;
        public event CanvasEventHandler WindowNameChanged;
        public event CanvasEventHandler WindowBorderChanged;
        public event CanvasEventHandler WindowInfoChanged;
        public event CanvasEventHandler RendererCommand;

        public VideoInputPanel()
        {
            this.InitializeComponent();
            // Devices are listed before any Initialize call, so UpdateControls can look up stored
            // names in already filled drop-downs.
            this.InitDevices();
            this.commonPanel.WindowRectChanged += this.OnChangeWindowRect;
            this.commonPanel.WindowNameChanged += this.OnChangeWindowName;
            this.commonPanel.WindowBorderChanged += this.OnChangeWindowBorder;
        }

        private void InitDevices()
        {
            foreach (string str in Util.GetVideoDevices())
            {
                cboVideoDevice.Items.Add(str);
            }
            foreach (string str in Util.GetAudioDevices())
            {
                cboAudioDevice.Items.Add(str);
            }
        }

        public void Initialize(int canvasId, int programId, WindowInfo windowInfo)
        {
            this.CanvasId = canvasId;
            this.ProgramId = programId;
            // windowInfo must be a VideoInputInfo; any other type leaves this field null, and
            // UpdateControls then throws when it reads the device names.
            this.videoInputInfo = windowInfo as VideoInputInfo;
            this.commonPanel.Initialize(windowInfo, this);
            this.UpdateControls();
        }

        private void UpdateControls()
        {
            this.updatingControls = true;
            // FindString picks the first item beginning with the stored name, ignoring case; when
            // none matches it returns -1, which clears the selection and leaves Text empty.
            this.cboVideoDevice.SelectedIndex = this.cboVideoDevice.FindString(this.videoInputInfo.VideoDevice);
            this.cboAudioDevice.SelectedIndex = this.cboAudioDevice.FindString(this.videoInputInfo.AudioDevice);
            // The preview is sent even while updatingControls is set, because OnRendererCommand
            // does not check the flag.
            this.Preview(this.cboVideoDevice.Text, this.cboAudioDevice.Text);
            this.updatingControls = false;
        }

        public void UpdateWindowRect()
        {
            this.commonPanel.UpdateWindowRect();
        }

        public void HandleRendererEvent(object o)
        {
        }

        // 修改窗口尺寸
        private void OnChangeWindowRect(Rectangle rect)
        {
            if (this.WindowRectChanged != null)
                this.WindowRectChanged(this.CanvasId, this.ProgramId, this.Info.Id, rect);
        }

        // 修改窗口名称
        private void OnChangeWindowName(string name)
        {
            if (this.WindowNameChanged != null)
                this.WindowNameChanged(this.CanvasId, this.ProgramId, this.Info.Id, name);
        }

        // 修改窗口属性
        private void OnChangeWindowInfo()
        {
            if (this.updatingControls)
                return;
            if (this.WindowInfoChanged != null)
                this.WindowInfoChanged(this.CanvasId, this.ProgramId, this.Info.Id, videoInputInfo);
        }

        // 驱动渲染器
        void OnRendererCommand(object o)
        {
            if (this.RendererCommand != null)
                this.RendererCommand(this.CanvasId, this.ProgramId, this.Info.Id, o);
        }

        // 修改窗口边框
        void OnChangeWindowBorder(int width, Color color)
        {
            // Receivers get the border as a two-element list, width first and colour second.
            if (this.WindowBorderChanged != null)
                this.WindowBorderChanged(this.CanvasId, this.ProgramId, this.Info.Id, new List<Object> { width, color });
        }

        private void Preview(string video, string audio)
        {
            OnRendererCommand(new VideoInputRenderer.Command
            {
                Name = "Preview",
                Param = new List<string> { video, audio },
            });
        }

        private void cboVideoDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.updatingControls)
                return;
            // The info is updated before the event so listeners see the new device; the preview
            // uses both drop-downs' current text, so an unselected audio device is sent as an
            // empty string.
            this.videoInputInfo.VideoDevice = this.cboVideoDevice.Text;
            OnChangeWindowInfo();
            this.Preview(this.cboVideoDevice.Text, this.cboAudioDevice.Text);
        }

        private void cboAudioDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.updatingControls)
                return;
            this.videoInputInfo.AudioDevice = this.cboAudioDevice.Text;
            OnChangeWindowInfo();
            this.Preview(this.cboVideoDevice.Text, this.cboAudioDevice.Text);
        }
    }
}
