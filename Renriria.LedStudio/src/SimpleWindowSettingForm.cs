/*
 * Hosts a window property panel in a fixed dialog and passes changes both ways between the panel
 * and a display window's renderer. AttachToWindow must run before the dialog is shown. It builds
 * the panel from the renderer's current info, wires the panel's events to handlers that move,
 * update or command the renderer, and routes renderer events back to the panel. Closing the form
 * removes that renderer subscription, and Escape with no modifiers closes the form.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public partial class SimpleWindowSettingForm : Form, ISimplePropertyEditor
    {
        /// <summary>
        /// Both fields stay null until AttachToWindow succeeds. The handlers below use them without
        /// null checks, which holds because those handlers are only wired after attachment.
        /// </summary>
        private SimpleDisplayWindow displayWindow;
        private IWindowPropertyPanel propertyPanel;

        public SimpleWindowSettingForm()
        {
            InitializeComponent();
        }

        #region ISimplePropertyEditor 成员
        bool ISimplePropertyEditor.TopMost
        {
            get
            {
                return this.TopMost;
            }

            set
            {
                this.TopMost = value;
            }
        }

        DialogResult ISimplePropertyEditor.ShowDialog()
        {
            return this.ShowDialog();
        }
        #endregion

        /// <summary>
        /// Returns without changing anything if the window, its renderer, its current info or the
        /// created panel is null, which leaves the dialog empty.
        /// </summary>
        public void AttachToWindow(SimpleDisplayWindow window)
        {
            if (window == null)
            {
                return;
            }

            if (window.Renderer == null)
            {
                return;
            }

            if (window.Renderer.CurrentInfo == null)
            {
                return;
            }

            IWindowPropertyPanel panel = Util.CreateWindowPropertyPanel(window.Renderer.CurrentInfo);
            if (panel == null)
            {
                return;
            }

            this.displayWindow = window;
            this.propertyPanel = panel;
            this.Controls.Add(panel as UserControl);

            panel.WindowRectChanged += new CanvasEventHandler(this.OnChangeWindowRect);
            panel.WindowNameChanged += new CanvasEventHandler(this.OnChangeWindowName);
            panel.WindowInfoChanged += new CanvasEventHandler(this.OnChangeWindowInfo);
            panel.RendererCommand += new CanvasEventHandler(this.OnRendererCommand);
            panel.WindowBorderChanged += new CanvasEventHandler(this.OnChangeWindowBorder);

            // The panel's events are wired before Initialize, so any change the panel raises while
            // initializing already reaches the renderer.
            panel.Initialize(1, 1, window.Renderer.CurrentInfo);
            window.Renderer.RendererEvent += new CanvasEventHandler(this.OnRendererEvent);
        }

        private void SimpleWindowSettingForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.displayWindow == null)
            {
                return;
            }

            if (this.displayWindow.Renderer == null)
            {
                return;
            }

            // Removing through a new delegate works because delegates compare equal by target and
            // method. Without this step the renderer would keep calling into the closed form's
            // panel.
            this.displayWindow.Renderer.RendererEvent -= new CanvasEventHandler(this.OnRendererEvent);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Only a bare Escape closes the form, and returning true marks the key as handled.
            // Every other key, including Escape with a modifier, goes to the default dialog
            // handling.
            if (Control.ModifierKeys == Keys.None)
            {
                if (keyData == Keys.Escape)
                { // Escape key pressed
                    this.Close();
                    return true;
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        #region OnWindow
        private void OnChangeWindowRect(int canvasId, int programId, int windowId, object args)
        {
            // The panel must pass a boxed Rectangle here, or the unboxing cast throws.
            Rectangle rect = (Rectangle)args;
            this.displayWindow.SetDisplayRect(rect);
        }

        private void OnChangeWindowName(int canvasId, int programId, int windowId, object args)
        {

        }

        private void OnChangeWindowInfo(int canvasId, int programId, int windowId, object args)
        {
            this.displayWindow.Renderer.UpdateInfo();
        }

        private void OnRendererCommand(int canvasId, int programId, int windowId, object args)
        {
            this.displayWindow.Renderer.OnCommand(args);
        }

        private void OnChangeWindowBorder(int canvasId, int programId, int windowId, object args)
        {

        }

        private void OnRendererEvent(int canvasId, int programId, int windowId, object args)
        {
            this.propertyPanel.HandleRendererEvent(args);
        }
        #endregion
    }
}
