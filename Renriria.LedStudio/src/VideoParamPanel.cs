/*
 * Lets the user edit a MediaInfo.VideoItem's layout, play mode, play count or time, and volume,
 * writing each change straight into the item and raising ParamChanged. Volume, seek and preview
 * actions go out through RendererCommand. Initialize must run before any control event, because
 * every handler reads videoItem. The updatingControls flag stops both events while the controls
 * are being loaded from the item. The SetVideo* methods post their updates through BeginInvoke, so
 * they can be called from another thread once the control's handle exists.
 */
using System;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public partial class VideoParamPanel : UserControl, IVideoParamPanel
    {
        public event Action ParamChanged;

        public event Action<MediaRenderer.Command> RendererCommand;

        private MediaInfo.VideoItem videoItem;
        /// <summary>
        /// True while the controls are being set from videoItem; the handlers still run then but
        /// raise no events.
        /// </summary>
        private bool updatingControls;

        public VideoParamPanel()
        {
            InitializeComponent();

            // Only the text of the chosen entry is stored in videoItem.Layout, so these strings
            // must match the stored values.
            cboLayout.Items.Add("拉伸");
            cboLayout.Items.Add("缩放");

            // Index 0 means play count and index 1 means play time; UpdateMode, UpdatePlayTime and
            // cboMode_SelectedIndexChanged all rely on this order.
            cboMode.Items.Add("播放次数");
            cboMode.Items.Add("播放时间");
        }

        public void Initialize(MediaInfo.VideoItem item)
        {
            videoItem = item;
            this.Tag = item;

            UpdateControls();
        }

        private void UpdateControls()
        {
            updatingControls = true;

            UpdateLayout();
            UpdateMode();
            // Must follow UpdateMode because it reads cboMode.SelectedIndex rather than the item.
            UpdatePlayTime();
            UpdateVolume();
            ResetProgress();

            updatingControls = false;
        }

        private void UpdateLayout()
        {
            var index = cboLayout.FindStringExact(videoItem.Layout);
            // A Layout string not in the list selects the first entry, and the handler then writes
            // that entry back into videoItem.
            if (index < 0) { index = 0; }
            cboLayout.SelectedIndex = index;
        }

        private void UpdateMode()
        {
            if (videoItem.PlayByTime)
            {
                cboMode.SelectedIndex = 1;
            }
            else
            {
                cboMode.SelectedIndex = 0;
            }
        }

        private void UpdatePlayTime()
        {
            if (cboMode.SelectedIndex == 0)
            {
                // NumericUpDown throws if the value is outside its 1–86400 range, so the stored
                // count or time must lie within it.
                numTime.Value = videoItem.PlayCount;
                lblTimeUnit.Text = "次";
            }
            else
            {
                numTime.Value = videoItem.PlayTime;
                lblTimeUnit.Text = "秒";
            }
        }

        private void UpdateVolume()
        {
            var volume = videoItem.Volume;
            // Clamped to the track bar's 0–100 range; for example, 130 shows as 100%.
            if (volume < 0) { volume = 0; }
            if (volume > 100) { volume = 100; }
            trackVolume.Value = volume;
            lblVolume.Text = volume + "%";
        }

        private void ResetProgress()
        {
            trackProgress.Value = 0;
            lblProgress.Text = "00:00:00";
            lblDuration.Text = "00:00:00";
        }

        public void SetVideoTime(long time)
        {
            BeginInvoke(new Action(() =>
            {
                // TimeSpan text can carry fractions, so only "hh:mm:ss" is kept: 83500 ms gives
                // "00:01:23.5000000", shown as "00:01:23".
                lblProgress.Text = TimeSpan.FromMilliseconds(time).ToString().Substring(0, 8);
            }));
        }

        public void SetVideoDuration(long duration)
        {
            BeginInvoke(new Action(() =>
            {
                lblDuration.Text = TimeSpan.FromMilliseconds(duration).ToString().Substring(0, 8);
            }));
        }

        public void SetVideoPosition(float pos)
        {
            BeginInvoke(new Action(() =>
            {
                var min = trackProgress.Minimum;
                var max = trackProgress.Maximum;
                // Maps a 0–1 fraction onto the bar; pos 0.25 with range 0–10000 gives 2500, and
                // values outside the range are clamped.
                var value = (int)(pos * (max - min) + min);
                if (value < min) value = min;
                if (value > max) value = max;
                trackProgress.Value = value;
            }));
        }

        private void OnRendererCommand(MediaRenderer.Command command)
        {
            if (updatingControls) { return; }
            if (RendererCommand != null)
            {
                RendererCommand(command);
            }
        }

        private void OnChangeParam()
        {
            if (updatingControls) { return; }
            if (ParamChanged != null)
            {
                ParamChanged();
            }
        }

        private void cboLayout_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboLayout.SelectedIndex < 0) { return; }

            videoItem.Layout = cboLayout.Text;

            OnChangeParam();

            Preview();
        }

        private void cboMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            videoItem.PlayByTime = (cboMode.SelectedIndex == 1);

            // The previous value is restored rather than cleared, so a call made during
            // UpdateControls stays suppressed. Setting numTime here would otherwise raise a second
            // ParamChanged.
            var wasUpdating = updatingControls;
            updatingControls = true;
            UpdatePlayTime();
            updatingControls = wasUpdating;

            OnChangeParam();
        }

        private void numTime_ValueChanged(object sender, EventArgs e)
        {
            // PlayByTime has already been updated by the mode handler, so the value lands in the
            // field for the current mode.
            if (videoItem.PlayByTime)
            {
                videoItem.PlayTime = (int)numTime.Value;
            }
            else
            {
                videoItem.PlayCount = (int)numTime.Value;
            }

            OnChangeParam();
        }

        private void trackVolume_Scroll(object sender, EventArgs e)
        {
            var volume = trackVolume.Value;
            lblVolume.Text = volume + "%";
            videoItem.Volume = volume;

            OnRendererCommand(new MediaRenderer.Command
            {
                Name = "SetPlayerVolume",
                Param = trackVolume.Value
            });

            OnChangeParam();
        }

        private void trackProgress_Scroll(object sender, EventArgs e)
        {
            // Sends the position as a fraction of the bar: 5000 of 10000 becomes 0.5.
            OnRendererCommand(new MediaRenderer.Command
            {
                Name = "SetPlayerPosition",
                Param = (float)trackProgress.Value / trackProgress.Maximum
            });
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            Preview();
        }

        private void Preview()
        {
            // The whole item is sent, so a layout change previews with its new Layout value.
            OnRendererCommand(new MediaRenderer.Command
            {
                Name = "Preview",
                Param = videoItem
            });
        }
    }
}
