/*
 * Property panel for a stream media window, hosting a common property panel for position, name and
 * border plus a URL box. Each edit is relayed as an event tagged with the canvas id, program id
 * and window id. Initialize must run before any edit, since the handlers read streamMediaInfo and
 * Info. Typing a URL writes it into the shared StreamMediaInfo and raises WindowInfoChanged, while
 * the preview button sends a renderer command that carries the URL.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public partial class StreamMediaPanel : UserControl,IWindowPropertyPanel
    {
        public int CanvasId { get; private set; }
        public int ProgramId { get; private set; }

        private StreamMediaInfo streamMediaInfo;
        public WindowInfo Info
        {
            get { return streamMediaInfo; }
        }

        public event CanvasEventHandler WindowRectChanged;
        public event CanvasEventHandler WindowNameChanged;
        public event CanvasEventHandler WindowBorderChanged;
        public event CanvasEventHandler WindowInfoChanged;
        public event CanvasEventHandler RendererCommand;//直接操作Renderer，比如定位，暂停，进度调节等

        /// <summary>
        /// Suppresses WindowInfoChanged while UpdateControls fills the text box, because assigning
        /// tbUrl.Text fires TextChanged.
        /// </summary>
        private bool updatingControls = false;

        public StreamMediaPanel()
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
            // If windowInfo is not a StreamMediaInfo, the cast yields null, and the later URL
            // reads and writes would then dereference null.
            streamMediaInfo = windowInfo as StreamMediaInfo;

            commonPanel.Initialize(windowInfo, this);
            UpdateControls();
        }
        private void UpdateControls()
        {
            updatingControls = true;
            tbUrl.Text = streamMediaInfo.Url;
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
            if (updatingControls)
            {
                return;
            }

            if (WindowInfoChanged != null)
            {
                // The same StreamMediaInfo instance is passed, so listeners see the URL that
                // tbUrl_TextChanged has just written into it.
                WindowInfoChanged(CanvasId, ProgramId, Info.Id, streamMediaInfo);
            }
        }

        private void OnRendererCommand(object o)
        {
            if (RendererCommand != null)
            {
                RendererCommand(CanvasId, ProgramId, Info.Id, o);
            }
        }

        private void OnChangeWindowBorder(int width, System.Drawing.Color color)
        {
            if (this.WindowBorderChanged != null)
            {
                // Width and color are packed into a List<object> in that order, with width at
                // index 0 and color at index 1.
                this.WindowBorderChanged(
                    this.CanvasId,
                    this.ProgramId,
                    this.Info.Id,
                    new List<object> { width, color});
            }
        }

        private void Preview(string url)
        {
            // Param holds the raw URL string from the text box.
            OnRendererCommand(new StreamMediaRenderer.Command { Name = "Preview", Param = url });
        }
        /// <summary>
        /// Stores the URL before previewing, but raises no WindowInfoChanged here, only the Preview
        /// renderer command.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e)
        {
            streamMediaInfo.Url = tbUrl.Text;
            Preview(tbUrl.Text);
        }

        private void tbUrl_TextChanged(object sender, EventArgs e)
        {
            streamMediaInfo.Url = tbUrl.Text;
            OnChangeWindowInfo();
        }
    }
}
