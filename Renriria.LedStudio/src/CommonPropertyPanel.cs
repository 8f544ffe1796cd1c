using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    /// <summary>
    /// 窗口通用属性：名称、位置、大小和边框。嵌在各窗口属性面板的顶部。
    /// </summary>
    public partial class CommonPropertyPanel : UserControl
    {
        private WindowInfo windowInfo;
        private bool updatingControls;

        /// <summary>
        /// The rectangle is only proposed here; the host checks it, stores it and calls
        /// UpdateWindowRect when it refuses it.
        /// </summary>
        public event Action<Rectangle> WindowRectChanged;
        /// <summary>
        /// Raised after the panel has written the new title into the window info.
        /// </summary>
        public event Action<string> WindowNameChanged;
        public event Action<int, Color> WindowBorderChanged;

        public CommonPropertyPanel()
        {
            InitializeComponent();

            // Ranges are set before any value is loaded, because a value outside them throws.
            numX.Minimum = Constants.WINDOW_MIN_X;
            numX.Maximum = Constants.WINDOW_MAX_X;
            numY.Minimum = Constants.WINDOW_MIN_Y;
            numY.Maximum = Constants.WINDOW_MAX_Y;
            numWidth.Minimum = Constants.WINDOW_MIN_WIDTH;
            numWidth.Maximum = Constants.WINDOW_MAX_WIDTH;
            numHeight.Minimum = Constants.WINDOW_MIN_HEIGHT;
            numHeight.Maximum = Constants.WINDOW_MAX_HEIGHT;
        }

        /// <summary>
        /// owner is the property panel this one sits in; it does not need to be kept.
        /// </summary>
        public void Initialize(WindowInfo info, IWindowPropertyPanel owner)
        {
            windowInfo = info;

            updatingControls = true;
            tbName.Text = windowInfo.Title;
            numBorderWidth.Value = Math.Max(numBorderWidth.Minimum, Math.Min(numBorderWidth.Maximum, windowInfo.BorderWidth));
            btnBorderColor.BackColor = windowInfo.BorderColor;
            updatingControls = false;

            UpdateWindowRect();
        }

        /// <summary>
        /// Reloads X, Y, width and height from the window info without reporting a change.
        /// </summary>
        public void UpdateWindowRect()
        {
            if (windowInfo == null)
            {
                return;
            }
            updatingControls = true;
            numX.Value = Clamp(numX, windowInfo.X);
            numY.Value = Clamp(numY, windowInfo.Y);
            numWidth.Value = Clamp(numWidth, windowInfo.Width);
            numHeight.Value = Clamp(numHeight, windowInfo.Height);
            updatingControls = false;
        }

        private static decimal Clamp(NumericUpDown num, int value)
        {
            return Math.Max(num.Minimum, Math.Min(num.Maximum, value));
        }

        private void rect_ValueChanged(object sender, EventArgs e)
        {
            if (updatingControls) return;

            Rectangle rect = new Rectangle((int)numX.Value, (int)numY.Value, (int)numWidth.Value, (int)numHeight.Value);
            if (WindowRectChanged != null)
            {
                WindowRectChanged(rect);
            }
        }

        private void tbName_TextChanged(object sender, EventArgs e)
        {
            if (updatingControls) return;

            windowInfo.Title = tbName.Text;
            if (WindowNameChanged != null)
            {
                WindowNameChanged(windowInfo.Title);
            }
        }

        private void numBorderWidth_ValueChanged(object sender, EventArgs e)
        {
            if (updatingControls) return;
            OnChangeBorder();
        }

        private void btnBorderColor_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.FullOpen = true;
            dlg.Color = btnBorderColor.BackColor;
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            btnBorderColor.BackColor = dlg.Color;
            OnChangeBorder();
        }

        private void OnChangeBorder()
        {
            if (WindowBorderChanged != null)
            {
                WindowBorderChanged((int)numBorderWidth.Value, btnBorderColor.BackColor);
            }
        }
    }
}
