/*
 * Edits the title, entry effect, effect time and stay time of one rich-text item. Initialize binds
 * the item and loads its values into the controls while updatingControls is set, so the handlers
 * that fire then still write back to the item but raise no events. After that, title edits raise
 * TitleChanged and other edits raise ParamChanged. Effect changes and the preview button also send
 * a Preview command carrying the item through RendererCommand.
 */
using System;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    //! 富文本参数面板
    public partial class RichTextParamPanel : UserControl, IRichTextParamPanel
    {
        /// <summary>
        /// Set by Initialize and dereferenced by every handler, so Initialize must come before any
        /// edit.
        /// </summary>
        private RichTextInfo.TextItem TextItem;
        
        private bool updatingControls;

        public event Action TitleChanged;

        //! 参数改变事件
        public event Action ParamChanged;

        //! 命令事件
        public event Action<RichTextRenderer.Command> RendererCommand;

        public RichTextParamPanel()
        {
            InitializeComponent();

            // Index 0 is '无', which UpdateEnterEffect falls back to when the stored effect name is
            // not in the list.
            cboEnterEffect.Items.Add("无");
            cboEnterEffect.Items.Add("随机");
            foreach (string name in WindowEffectManager.GetEffectNames())
            {
                cboEnterEffect.Items.Add(name);
            }
        }

        public void Initialize(RichTextInfo.TextItem item)
        {
            TextItem = item;
            this.Tag = item;
            UpdateControls();
        }

        private void UpdateControls()
        {
            updatingControls = true;

            tbName.Text = TextItem.Title;

            // Both values must lie within the designer range of 0.1 to 10, or setting Value throws
            // ArgumentOutOfRangeException.
            numStayTime.Value = (decimal)TextItem.StayTime;
            numEnterTime.Value = (decimal)TextItem.EnterTime;

            UpdateEnterEffect();
            
            updatingControls = false;
        }

        private void UpdateEnterEffect()
        {
            int index = cboEnterEffect.FindStringExact(TextItem.EnterEffect);
            if (index < 0) index = 0; // fallback to '无'
            cboEnterEffect.SelectedIndex = index;
        }

        private void OnRendererCommand(RichTextRenderer.Command command)
        {
            if (RendererCommand != null)
            {
                RendererCommand(command);
            }
        }

        private void OnChangeParam()
        {
            if (updatingControls) return;

            if (ParamChanged != null)
            {
                ParamChanged();
            }
        }

        private void OnChangeTitle()
        {
            // Title changes are reported apart from ParamChanged, and are muted the same way
            // during UpdateControls.
            if (updatingControls) return;

            if (TitleChanged != null)
            {
                TitleChanged();
            }
        }

        private void Preview()
        {
            OnRendererCommand(
                new RichTextRenderer.Command { 
                    Name = "Preview",
                    Param = TextItem
                });
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            Preview();
        }

        private void cboEnterEffect_SelectedIndexChanged(object sender, EventArgs e)
        {
            TextItem.EnterEffect = cboEnterEffect.Text;
            OnChangeParam();
            // Only effect changes preview at once; time changes and title edits just update the
            // item.
            Preview();
        }

        private void numEnterTime_ValueChanged(object sender, EventArgs e)
        {
            TextItem.EnterTime = (float)numEnterTime.Value;
            OnChangeParam();
        }
        
        private void numStayTime_ValueChanged(object sender, EventArgs e)
        {
            TextItem.StayTime = (float)numStayTime.Value;
            OnChangeParam();
        }

        private void tbName_TextChanged(object sender, EventArgs e)
        {
            TextItem.Title = tbName.Text;
            OnChangeTitle();
        }
    }
}
