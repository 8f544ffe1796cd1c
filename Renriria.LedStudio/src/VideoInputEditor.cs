/*
 * Provides a small tool-window form for choosing the video input device of a display window whose
 * renderer is a VideoInputRenderer. The constructor fills the drop-down with names from
 * Util.GetVideoDevices. AttachToWindow binds the window, its renderer and the renderer's current
 * VideoInputInfo, then selects the stored device. A user's choice writes the device name into that
 * info object and asks the renderer for a SimplePreview. AttachToWindow is expected to run before
 * the user picks a device, since the change handler writes to videoInputInfo.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public class VideoInputEditor : System.Windows.Forms.Form, ISimplePropertyEditor
    {
        private System.ComponentModel.IContainer components;

        private ComboBox cboInput;
        private Label lblInput;

        private SimpleDisplayWindow displayWindow;
        private VideoInputRenderer renderer;
        private VideoInputInfo videoInputInfo;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cboInput = new System.Windows.Forms.ComboBox();
            this.lblInput = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cboInput
            // 
            this.cboInput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInput.FormattingEnabled = true;
            this.cboInput.Location = new System.Drawing.Point(77, 12);
            this.cboInput.Name = "cboInput";
            this.cboInput.Size = new System.Drawing.Size(106, 20);
            this.cboInput.TabIndex = 22;
            this.cboInput.SelectedIndexChanged += new System.EventHandler(this.cboInput_SelectedIndexChanged);
            // 
            // lblInput
            // 
            this.lblInput.AutoSize = true;
            this.lblInput.Location = new System.Drawing.Point(14, 15);
            this.lblInput.Name = "lblInput";
            this.lblInput.Size = new System.Drawing.Size(65, 12);
            this.lblInput.TabIndex = 21;
            this.lblInput.Text = "视频输入：";
            // 
            // VideoInputEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(200, 46);
            this.Controls.Add(this.cboInput);
            this.Controls.Add(this.lblInput);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "VideoInputEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "属性";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public VideoInputEditor()
        {
            InitializeComponent();

            // The list is filled once, at construction, so devices that appear later are not
            // offered until a new editor is made.
            foreach (string name in Util.GetVideoDevices())
            {
                cboInput.Items.Add(name);
            }
        }

        public void AttachToWindow(SimpleDisplayWindow window)
        {
            if (window == null)
            {
                return;
            }

            // Only windows with a video-input renderer are attached. For any other window the
            // editor keeps its earlier state.
            if (!(window.Renderer is VideoInputRenderer))
            {
                return;
            }

            displayWindow = window;
            renderer = window.Renderer as VideoInputRenderer;
            videoInputInfo = renderer.CurrentInfo as VideoInputInfo;
            UpdateControls();
        }

        private void UpdateControls()
        {
            // Setting SelectedIndex from code raises SelectedIndexChanged. The flag keeps that
            // echo from starting a preview.
            updatingControls = true;
            // FindString matches a case-insensitive prefix and returns -1 when nothing matches,
            // which leaves no item selected.
            cboInput.SelectedIndex = cboInput.FindString(videoInputInfo.VideoDevice);
            updatingControls = false;
        }


        /// <summary>
        /// True only while UpdateControls sets the selection; both the change handler and
        /// OnChangeWindowInfo check it.
        /// </summary>
        private bool updatingControls = false;

        private void OnChangeWindowInfo()
        {
            // No preview runs until AttachToWindow has bound a renderer.
            if (renderer == null)
            {
                return;
            }

            if (updatingControls)
            {
                return;
            }

            renderer.SimplePreview();
        }

        private void cboInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (updatingControls)
            {
                return;
            }

            // The device name is stored first, so the preview started below uses the new choice.
            videoInputInfo.VideoDevice = cboInput.Text;
            OnChangeWindowInfo();
        }

        /// <summary>
        /// These explicit interface members forward to the form's own TopMost and modal ShowDialog,
        /// so code holding only the interface can drive the form.
        /// </summary>
        bool ISimplePropertyEditor.TopMost
        {
            get { return TopMost; }
            set { TopMost = value; }
        }
        DialogResult ISimplePropertyEditor.ShowDialog()
        {
            return this.ShowDialog();
        }
    }
}
