/*
 * Edits one word item's entry effect, timing and display flags, and reports edits outward through
 * two events. Initialize stores the item and loads its values into the controls under a flag.
 * While that flag is set, the value-change handlers still write back to the item but do not raise
 * ParamChanged, so the event fires only for user edits. Choosing an effect or pressing the preview
 * button sends a Preview command that carries the item.
 */
using System;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public partial class WordParamPanel : UserControl, IWordParamPanel
    {
        private MediaInfo.WordItem wordItem;

        /// <summary>
        /// True only while UpdateControls pushes the item's values into the controls. OnChangeParam
        /// checks this flag, but Preview does not.
        /// </summary>
        private bool updatingControls = false;

        public event Action ParamChanged;
        public event Action<MediaRenderer.Command> RendererCommand;

        public WordParamPanel()
        {
            InitializeComponent();

            // The two fixed entries take indexes 0 and 1, ahead of the effect names, so the
            // fallback index 0 in UpdateEnterEffect selects the first fixed entry.
            this.cboEnterEffect.Items.Add("无");
            this.cboEnterEffect.Items.Add("随机");

            string[] effectNames = WindowEffectManager.GetEffectNames();
            foreach (string item in effectNames)
            {
                this.cboEnterEffect.Items.Add(item);
            }
        }

        public void Initialize(MediaInfo.WordItem item)
        {
            this.wordItem = item;
            this.Tag = item;
            UpdateControls();
        }

        private void UpdateControls()
        {
            this.updatingControls = true;

            // Each value must lie within the designer-set Minimum and Maximum, or NumericUpDown
            // throws when it is assigned.
            this.numStayTime.Value = (decimal)this.wordItem.StayTime;
            this.numEnterTime.Value = (decimal)this.wordItem.EnterTime;
            this.cbWordOnly.Checked = this.wordItem.WordOnly;
            UpdateEnterEffect();
            this.cboppoCol.Checked = wordItem.oppoColor;
            this.updatingControls = false;
        }

        private void UpdateEnterEffect()
        {
            // An effect name that is not in the list falls back to index 0. If this changes the
            // selection, the index handler writes that entry's text back into the item and sends a
            // Preview. For example, on first load the selection starts at -1, so an unknown name
            // is replaced by the first fixed entry.
            int index = cboEnterEffect.FindStringExact(this.wordItem.EnterEffect);
            if (index < 0)
            {
                index = 0;
            }
            cboEnterEffect.SelectedIndex = index;
        }

        #region OnUserSetting
        private void OnRendererCommand(MediaRenderer.Command command)
        {
            if (this.RendererCommand != null)
            {
                this.RendererCommand(command);
            }
        }

        private void OnChangeParam()
        {
            if (this.updatingControls)
            {
                return;
            }

            if (this.ParamChanged != null)
            {
                this.ParamChanged();
            }
        }

        private void Preview()
        {
            // The command carries the stored item as Param, so the renderer previews the values
            // currently set in the controls.
            MediaRenderer.Command command = new MediaRenderer.Command();
            command.Name = "Preview";
            command.Param = this.wordItem;

            OnRendererCommand(command);
        }

        private void cboEnterEffect_SelIndexChanged(object sender, EventArgs e)
        {
            this.wordItem.EnterEffect = this.cboEnterEffect.Text;
            OnChangeParam();
            Preview();
        }

        private void numEnterTime_ValueChanged(object sender, EventArgs e)
        {
            this.wordItem.EnterTime = (float)this.numEnterTime.Value;
            OnChangeParam();
        }

        private void numStayTime_ValueChanged(object sender, EventArgs e)
        {
            this.wordItem.StayTime = (float)this.numStayTime.Value;
            OnChangeParam();
        }

        private void cbWordOnly_CheckedChanged(object sender, EventArgs e)
        {
            this.wordItem.WordOnly = this.cbWordOnly.Checked;
            OnChangeParam();
        }
        #endregion


        private void btnPreview_Click(object sender, EventArgs e)
        {
            Preview();
        }

        private void cboppoCol_CheckedChanged(object sender, EventArgs e)
        {
            this.wordItem.oppoColor = this.cboppoCol.Checked;
            OnChangeParam();
        }
    }
}
