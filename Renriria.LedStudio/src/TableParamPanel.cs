/*
 * Edits one TableItem through a name box, an effect list and two time spinners. Initialize stores
 * the item and copies it into the controls. While that copy runs, updatingControls is set, so the
 * handlers still write values back into the item but raise no NameChanged or ParamChanged. Each
 * handler writes its control's value straight into the item. A new effect selection or the preview
 * button also sends a "Preview" command carrying the item through RendererCommand.
 */
using System;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    /// <summary>
    /// 列表参数面板
    /// </summary>
    public partial class TableParamPanel : UserControl, ITableParamPanel
    {
        /// <summary>
        /// This is null until Initialize runs, and every change handler dereferences it.
        /// </summary>
        private TableInfo.TableItem TableItem;
        /// <summary>
        /// This is true only while UpdateControls is copying the item into the controls.
        /// </summary>
        private bool updatingControls;

        /// <summary>
        /// 名称改变消息
        /// </summary>
        public event Action NameChanged;

        /// <summary>
        /// 参数改变消息
        /// </summary>
        public event Action ParamChanged;

        /// <summary>
        /// 特技运行时渲染
        /// </summary>
        public event Action<TableRenderer.Command> RendererCommand;

        /// <summary>
        /// 构造函数
        /// </summary>
        public TableParamPanel()
        {
            InitializeComponent();

            //添加特技按显示顺序排序
            cboEnterEffect.Items.Add("无");
            // The fixed entries occupy indexes 0 and 1, and the effect names follow from index 2
            // in the order the manager returns them.
            cboEnterEffect.Items.Add("随机");            
            var effectNames = Renriria.LedStudio.WindowEffectManager.GetEffectNames();
            foreach (var effect in effectNames)
            {
                cboEnterEffect.Items.Add(effect);
            }
        }

        /// <summary>
        /// 初始化参数面板
        /// </summary>
        public void Initialize(TableInfo.TableItem item)
        {
            TableItem = item;
            Tag = item; //窗口项绑定到面板控件            

            UpdateControls();
        }

        /// <summary>
        /// 更新各控件
        /// </summary>
        private void UpdateControls()
        {
            updatingControls = true;

            tbName.Text = TableItem.Name; ;
            // NumericUpDown throws if the value is outside the spinners' 0.1–10 range, so the
            // stored times must already fall in that range.
            numStayTime.Value = (decimal)TableItem.StayTime;
            numEnterTime.Value = (decimal)TableItem.EnterTime;

            UpdateEnterEffect();

            updatingControls = false;
        }

        /// <summary>
        /// 更新进入特技下拉列表
        /// </summary>
        private void UpdateEnterEffect()
        {            
            // A name that is not in the list gives -1, so index 0 is selected. If that changes the
            // selection, the handler writes the first entry's text back into EnterEffect,
            // replacing the unknown name.
            int selIndex = cboEnterEffect.FindStringExact(TableItem.EnterEffect);
            if (selIndex < 0)
                selIndex = 0;
            cboEnterEffect.SelectedIndex = selIndex;            
        }

        /// <summary>
        /// 系统设置的参数变化
        /// </summary>
        /// <param name="command"></param>
        private void OnRendererCommand(TableRenderer.Command command)
        {
            if (RendererCommand != null)
                RendererCommand(command);
        }

        /// <summary>
        /// 参数改变
        /// </summary>
        private void OnChangeParam()
        {
            if (updatingControls)
                return;

            if (ParamChanged != null)
                ParamChanged();
        }

        /// <summary>
        /// 名称改变
        /// </summary>
        private void OnChangeName()
        {
            if (updatingControls)
                return;

            if (NameChanged != null)
                NameChanged();
        }

        /// <summary>
        /// 预览
        /// </summary>
        private void Preview()
        {
            OnRendererCommand(new TableRenderer.Command
            {
                Name = "Preview",
                Param = TableItem
            });
        }

        private void btnPreview_Click(object sender, EventArgs e)
        {
            Preview();
        }

        /// <summary>
        /// 切换列表特技
        /// </summary>
        private void cboEnterEffect_SelectedIndexChanged(object sender, EventArgs e)
        {
            TableItem.EnterEffect = cboEnterEffect.Text;
            OnChangeParam();
            // Preview is not gated by updatingControls, so Initialize can also send a preview
            // command when it changes the selected index.
            Preview();
        }

        private void numEnterTime_ValueChanged(object sender, EventArgs e)
        {
            // The decimal is narrowed to float. A step of 0.1, for example, may not be stored
            // exactly.
            TableItem.EnterTime = (float)numEnterTime.Value;
            OnChangeParam();
        }

        private void numStayTime_ValueChanged(object sender, EventArgs e)
        {
            TableItem.StayTime = (float)numStayTime.Value;
            OnChangeParam();
        }

        private void tbName_TextChanged(object sender, EventArgs e)
        {
            // A name edit raises only NameChanged, not ParamChanged.
            TableItem.Name = tbName.Text;
            OnChangeName();
        }
    }
}
