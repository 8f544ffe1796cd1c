/*
 * Edits the Flash playback settings of one MediaInfo.FlashItem. Initialize binds the item and
 * copies its fields into the controls, and each control handler writes its value straight back
 * into that same item. Every edit except looping sends a "Preview" command through
 * RendererCommand. Every edit raises ParamChanged unless it came from UpdateControls loading the
 * item.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public partial class FlashParamPanel : UserControl, IFlashParamPanel
    {
        private MediaInfo.FlashItem flashItem;
        private bool updatingControls;
        
        public FlashParamPanel()
        {
            InitializeComponent();
        }

        public void Initialize(MediaInfo.FlashItem item)
        {
            flashItem = item;
            this.Tag = item;
            UpdateControls();
        }
        
        private void UpdateControls()
        {
            // While this is set, OnChangeParam returns early. Setting the controls below still
            // fires their handlers, which write the same values back and send Preview, but no
            // ParamChanged goes out.
            updatingControls = true;

            // The stored int has a zero alpha byte, so alpha is forced to 255; for example,
            // 0x00123456 shows as R=0x12, G=0x34, B=0x56.
            btnFlashBackCol.BackColor = System.Drawing.Color.FromArgb(255, System.Drawing.Color.FromArgb(
				flashItem.FlashBackCol));
            cbTransparent.Checked = flashItem.FlashTransparent;
            // ZoomMode must be 0 to 2 to match the three combo items; any other value makes the
            // SelectedIndex setter throw.
            cmbZoom.SelectedIndex = flashItem.ZoomMode;
            cbLoop.Checked = flashItem.loop;

            updatingControls = false;
        }

        public event Action ParamChanged;
        public event Action<MediaRenderer.Command> RendererCommand;
        
        private void OnRendererCommand(MediaRenderer.Command command)
        {
            if (RendererCommand != null)
            {
				RendererCommand(command);
            }
        }
        private void OnChangeParam()
        {
            if (updatingControls)
            {
                return;
            }
            if (ParamChanged != null)
            {
				ParamChanged();
            }
        }
        private void Preview()
        {
            OnRendererCommand(new MediaRenderer.Command() { Name = "Preview",Param=flashItem });
        }

        #region Event Handlers
        private void btnFlashBackCol_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.FullOpen = true;
            dlg.Color = System.Drawing.Color.FromArgb(flashItem.FlashBackCol);

            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Swapping R and B before ToWin32 stores the color as 0x00RRGGBB, the layout
            // UpdateControls reads back with FromArgb(int); for example, R=0x12, G=0x34, B=0x56 is
            // stored as 0x00123456.
            flashItem.FlashBackCol =
                System.Drawing.ColorTranslator.ToWin32(
                    System.Drawing.Color.FromArgb(255, dlg.Color.B, dlg.Color.G, dlg.Color.R));
            btnFlashBackCol.BackColor = dlg.Color;
			Preview();
			OnChangeParam();
		}

		private void cbTransparent_CheckedChanged(object sender, EventArgs e)
		{
			flashItem.FlashTransparent = cbTransparent.Checked;
			Preview();
			OnChangeParam();
		}


		private void cmbZoom_SelIndexChanged(object sender, EventArgs e)
		{
			flashItem.ZoomMode = cmbZoom.SelectedIndex;
			Preview();
			OnChangeParam();
		}
		
		private void cbLoop_CheckedChanged(object sender, EventArgs e)
		{
			flashItem.loop = cbLoop.Checked;
			OnChangeParam();
		}
		

		#endregion
	}
}
