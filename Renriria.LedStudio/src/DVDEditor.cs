/*
 * A small tool window for picking which optical drive a VCD/DVD renderer reads from. The drive
 * list is filled once at construction. AttachToWindow binds to a display window only when that
 * window's renderer is a VcdDvdRenderer, then syncs the combo box to the renderer's current info.
 * A user selection writes the drive into that shared info object and asks the renderer for a
 * preview.
 */
namespace Renriria.LedStudio
{
    using DirectShowLib;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public class DVDEditor : Form, ISimplePropertyEditor
    {
        private IContainer components;
        private ComboBox cboDisk;
        private Label lblDisk;
        private SimpleDisplayWindow displayWindow;
        private VcdDvdInfo dvdInfo;
        private VcdDvdRenderer renderer;
        private bool updatingControls;

        public DVDEditor()
        {
            this.InitializeComponent();
            // Only drives that report the CDRom type are listed, by root name such as D:\, and the
            // list is not refreshed later.
            System.IO.DriveInfo[] drives = System.IO.DriveInfo.GetDrives();
            foreach (DriveInfo info in drives)
            {
                if (info.DriveType == DriveType.CDRom) {
                    this.cboDisk.Items.Add(info.Name);
                }
            }
        }

        public void AttachToWindow(SimpleDisplayWindow window)
        {
            // Windows without a VcdDvdRenderer are ignored, which leaves any earlier binding in
            // place.
            if ((window != null) && (window.Renderer is VcdDvdRenderer))
            {
                this.displayWindow = window;
                this.renderer = window.Renderer as VcdDvdRenderer;
                this.dvdInfo = this.renderer.CurrentInfo as VcdDvdInfo;
                this.UpdateControls();
            }
        }

        private void cboDisk_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.dvdInfo.Disk = this.cboDisk.Text;
            this.OnChangeWindowInfo();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.cboDisk = new ComboBox();
            this.lblDisk = new Label();
            base.SuspendLayout();
            this.cboDisk.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboDisk.FormattingEnabled = true;
            this.cboDisk.Location = new Point(0x3f, 12);
            this.cboDisk.Name = "cboDisk";
            this.cboDisk.Size = new Size(120, 20);
            this.cboDisk.TabIndex = 0x16;
            this.cboDisk.SelectedIndexChanged += new EventHandler(this.cboDisk_SelectedIndexChanged);
            this.lblDisk.AutoSize = true;
            this.lblDisk.Location = new Point(15, 15);
            this.lblDisk.Name = "lblDisk";
            this.lblDisk.Size = new Size(0x29, 12);
            this.lblDisk.TabIndex = 0x15;
            this.lblDisk.Text = "光驱：";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(200, 0x2e);
            base.Controls.Add(this.cboDisk);
            base.Controls.Add(this.lblDisk);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.Name = "DVDEditor";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "属性";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void OnChangeWindowInfo()
        {
            // The preview is skipped before a window is attached and while UpdateControls is
            // syncing the combo box.
            if ((this.renderer != null) && !this.updatingControls)
            {
                this.renderer.SimplePreview();
            }
        }

        private void UpdateControls()
        {
            this.updatingControls = true;
            // FindString matches by prefix. Setting SelectedIndex raises the change handler, and
            // the flag keeps that handler from starting a preview.
            this.cboDisk.SelectedIndex = this.cboDisk.FindString(this.dvdInfo.Disk);
            this.updatingControls = false;
        }

        /// <summary>
        /// These explicit interface members forward to the form's own TopMost and modal ShowDialog.
        /// </summary>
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
    }
}
