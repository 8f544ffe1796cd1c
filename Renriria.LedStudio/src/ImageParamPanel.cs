/*
 * Edits the playback parameters of one image item: layout, stay time, and enter and leave effects
 * with their durations. Initialize binds the item and loads its values into the controls while
 * updatingControls is set, so the change handlers that fire then write back to the item without
 * raising ParamChanged. After that, each user edit writes straight into the bound item and raises
 * ParamChanged. Layout and effect changes and the preview button also send a Preview command
 * carrying the item through RendererCommand.
 */
using System;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    //! 图像参数面板
    public partial class ImageParamPanel : UserControl, IImageParamPanel
    {
        /// <summary>
        /// Set by Initialize and dereferenced by every change handler, so Initialize must run
        /// before the controls are edited.
        /// </summary>
        private MediaInfo.ImageItem imageItem;

        /// <summary>
        /// True only while UpdateControls runs; OnChangeParam checks it so that loading values into
        /// the controls is not reported as a user edit.
        /// </summary>
        private bool updatingControls;

        //! 参数改变事件
        public event Action ParamChanged;

        //! 命令事件
        public event Action<MediaRenderer.Command> RendererCommand;

        public ImageParamPanel()
        {
            InitializeComponent();

            cboLayout.Items.Add("拉伸");
            cboLayout.Items.Add("缩放");
            cboLayout.Items.Add("居中");
            cboLayout.Items.Add("平铺");

            // Both effect lists start with '无' and '随机' and then list the WindowEffectManager
            // names in the order returned, so index 0 is always '无'.
            cboEnterEffect.Items.Add("无");
            cboEnterEffect.Items.Add("随机");
            cboLeaveEffect.Items.Add("无");
            cboLeaveEffect.Items.Add("随机");
            foreach (string name in WindowEffectManager.GetEffectNames())
            {
                cboEnterEffect.Items.Add(name);
                cboLeaveEffect.Items.Add(name);
            }
        }

        public void Initialize(MediaInfo.ImageItem item)
        {
            imageItem = item;
            this.Tag = item;
            UpdateControls();
        }

        private void UpdateControls()
        {
            updatingControls = true;

            // Setting NumericUpDown.Value outside its designer range throws
            // ArgumentOutOfRangeException, so stay time must lie within 0.1 to 86400 and enter and
            // leave times within 0.1 to 10.
            numStayTime.Value = (decimal)imageItem.StayTime;            
            numEnterTime.Value = (decimal)imageItem.EnterTime;
            numLeaveTime.Value = (decimal)imageItem.LeaveTime;
            UpdateLayout();
            UpdateEnterEffect();
            UpdateLeaveEffect();

            updatingControls = false;
        }

        private void UpdateLayout()
        {
            // FindStringExact returns -1 when nothing matches. For example, an unknown layout
            // selects index 0, and if that changes the selection, the handler writes '拉伸' back
            // into the item.
            int index = cboLayout.FindStringExact(imageItem.Layout);
            if (index < 0) index = 0; // fallback to '拉伸'
            cboLayout.SelectedIndex = index;
        }

        private void UpdateEnterEffect()
        {
            int index = cboEnterEffect.FindStringExact(imageItem.EnterEffect);
            if (index < 0) index = 0; // fallback to '无'
            cboEnterEffect.SelectedIndex = index;
        }

        private void UpdateLeaveEffect()
        {
            int index = cboLeaveEffect.FindStringExact(imageItem.LeaveEffect);
            if (index < 0) index = 0; // fallback to '无'
            cboLeaveEffect.SelectedIndex = index;
        }

        private void OnRendererCommand(MediaRenderer.Command command)
        {
            if (RendererCommand != null)
            {
                RendererCommand(command);
            }
        }

        private void OnChangeParam()
        {
            // Only the notification is skipped. The handlers have already written to the item, and
            // the combo handlers still call Preview during UpdateControls.
            if (updatingControls) return;

            if (ParamChanged != null)
            {
                ParamChanged();
            }
        }

        private void Preview()
        {
            OnRendererCommand(
                new MediaRenderer.Command { 
                    Name = "Preview",
                    Param = imageItem
                });
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            Preview();
        }

        /// <summary>
        /// Numeric edits update the item and notify, but unlike the combo boxes they do not trigger
        /// a preview.
        /// </summary>
        private void numStayTime_ValueChanged(object sender, EventArgs e)
        {
            imageItem.StayTime = (float)numStayTime.Value;
            OnChangeParam();
        }

        private void cboEnterEffect_SelectedIndexChanged(object sender, EventArgs e)
        {
            imageItem.EnterEffect = cboEnterEffect.Text;
            OnChangeParam();
            Preview();
        }

        private void cboLeaveEffect_SelectedIndexChanged(object sender, EventArgs e)
        {
            imageItem.LeaveEffect = cboLeaveEffect.Text;
            OnChangeParam();
            Preview();
        }

        private void numEnterTime_ValueChanged(object sender, EventArgs e)
        {
            imageItem.EnterTime = (float)numEnterTime.Value;
            OnChangeParam();
        }

        private void numLeaveTime_ValueChanged(object sender, EventArgs e)
        {
            imageItem.LeaveTime = (float)numLeaveTime.Value;
            OnChangeParam();
        }

        private void cboLayout_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns early when nothing is selected (index -1); the two effect handlers have no
            // such check.
            if (cboLayout.SelectedIndex < 0) return;
            imageItem.Layout = cboLayout.Text;
            OnChangeParam();
            Preview();
        }
    }
}
