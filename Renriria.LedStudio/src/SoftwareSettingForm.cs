/*
 * Lets the user set how many canvases the project has and edit the position and size of the canvas
 * selected in the list. Initialize must run first, because every handler reads the stored project.
 * Whenever code writes to a control, updatingControls is set so the handlers ignore that write. A
 * count edit raises CanvasCountChanged and then rebuilds the list from the project. A rectangle
 * edit raises CanvasRectChanged with the canvas Id and all four spinner values.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    /// <summary>
    /// 屏幕设置：LED屏（画布）的数量和每个画布的位置、大小。
    /// The dialog only proposes changes through its events; the host adds, removes and moves the
    /// canvases in the project, and the dialog then reads the project again.
    /// </summary>
    public partial class SoftwareSettingForm : Form, ISoftwareSetting
    {
        private ProjectInfo project;
        /// <summary>
        /// While true, the ValueChanged and SelectedIndexChanged handlers return at once, so values
        /// filled in by code are not reported as edits.
        /// </summary>
        private bool updatingControls;

        public event Action<int> CanvasCountChanged;
        public event Action<int, Rectangle> CanvasRectChanged;

        public SoftwareSettingForm()
        {
            InitializeComponent();

            // Raising the count's minimum moves its value to 1, which must not count as an edit.
            updatingControls = true;
            numCount.Minimum = Constants.CANVAS_MIN_COUNT;
            numCount.Maximum = Constants.CANVAS_MAX_COUNT;
            numX.Minimum = Constants.CANVAS_MIN_X;
            numX.Maximum = Constants.CANVAS_MAX_X;
            numY.Minimum = Constants.CANVAS_MIN_Y;
            numY.Maximum = Constants.CANVAS_MAX_Y;
            numWidth.Minimum = Constants.CANVAS_MIN_WIDTH;
            numWidth.Maximum = Constants.CANVAS_MAX_WIDTH;
            numHeight.Minimum = Constants.CANVAS_MIN_HEIGHT;
            numHeight.Maximum = Constants.CANVAS_MAX_HEIGHT;
            updatingControls = false;
        }

        public void Initialize(ProjectInfo info)
        {
            project = info;
            UpdateControls(0);
        }

        /// <summary>
        /// Reloads the count and the canvas list from the project and selects the canvas at
        /// index, or the last one when there are fewer.
        /// </summary>
        private void UpdateControls(int index)
        {
            updatingControls = true;
            int count = project.GetCanvasCount();
            // The project's count is clamped into the spinner's range, because NumericUpDown
            // rejects values outside Minimum and Maximum; the list below still gets one title for
            // each real canvas.
            numCount.Value = Math.Max(numCount.Minimum, Math.Min(numCount.Maximum, count));
            lbCanvas.Items.Clear();
            for (int i = 0; i < count; i++)
            {
                lbCanvas.Items.Add(project.GetCanvasByIndex(i).Title);
            }
            updatingControls = false;

            // The selection is set after the flag is cleared, so the list's handler also refreshes
            // the rectangle. For example, index 3 with 2 canvases selects index 1.
            if (count > 0)
            {
                lbCanvas.SelectedIndex = Math.Min(index, count - 1);
            }
            // This also covers an empty list and a selection that did not change, where the list
            // raises no event.
            UpdateRect();
        }

        private void UpdateRect()
        {
            int index = lbCanvas.SelectedIndex;
            bool selected = index >= 0;
            // With no canvas selected, the rectangle spinners are disabled and keep their old
            // values.
            numX.Enabled = numY.Enabled = numWidth.Enabled = numHeight.Enabled = selected;
            if (!selected)
            {
                return;
            }

            CanvasInfo canvas = project.GetCanvasByIndex(index);
            updatingControls = true;
            numX.Value = Clamp(numX, canvas.X);
            numY.Value = Clamp(numY, canvas.Y);
            numWidth.Value = Clamp(numWidth, canvas.Width);
            numHeight.Value = Clamp(numHeight, canvas.Height);
            updatingControls = false;
        }

        private static decimal Clamp(NumericUpDown num, int value)
        {
            return Math.Max(num.Minimum, Math.Min(num.Maximum, value));
        }

        private void numCount_ValueChanged(object sender, EventArgs e)
        {
            if (updatingControls) return;

            if (CanvasCountChanged != null)
            {
                CanvasCountChanged((int)numCount.Value);
            }
            // The list is rebuilt from the project after the host has handled the event. For
            // example, if index 4 was selected and only 3 canvases remain, index 2 ends up
            // selected.
            UpdateControls(lbCanvas.SelectedIndex < 0 ? 0 : lbCanvas.SelectedIndex);
        }

        private void lbCanvas_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (updatingControls) return;
            UpdateRect();
        }

        private void rect_ValueChanged(object sender, EventArgs e)
        {
            if (updatingControls) return;

            int index = lbCanvas.SelectedIndex;
            if (index < 0)
            {
                return;
            }
            CanvasInfo canvas = project.GetCanvasByIndex(index);
            // The rectangle is built from all four spinners, so a change to any one of them
            // reports the whole rectangle.
            Rectangle rect = new Rectangle((int)numX.Value, (int)numY.Value, (int)numWidth.Value, (int)numHeight.Value);
            if (CanvasRectChanged != null)
            {
                CanvasRectChanged(canvas.Id, rect);
            }
        }
    }
}
