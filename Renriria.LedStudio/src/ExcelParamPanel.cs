/*
 * Edits one ExcelItem held by reference. Initialize stores the item and copies its values into the
 * controls, and each change handler writes its control's value straight back to the item and
 * raises ParamChanged. Choosing an effect or pressing the preview button raises RendererCommand
 * with a "Preview" command carrying the item.
 */
using System;
using System.Windows.Forms;

using static Renriria.LedStudio.MediaInfo;
using static Renriria.LedStudio.MediaRenderer;
namespace Renriria.LedStudio
{
	public partial class ExcelParamPanel : UserControl, IExcelParamPanel
	{
		private ExcelItem excelItem;
		/// <summary>
		/// Set only while UpdateControls loads values so OnChangeParam stays silent; the handlers
		/// still write back, and an effect change still previews.
		/// </summary>
		private bool updatingControls;
		public event Action ParamChanged;
		public event Action<MediaRenderer.Command> RendererCommand;

		public ExcelParamPanel()
		{
			InitializeComponent();

			// These two fixed entries sit ahead of the effect names; an unknown effect name falls
			// back to index 0.
			cboEnterEffect.Items.Add("无");
			cboEnterEffect.Items.Add("随机");
			foreach (string name in WindowEffectManager.GetEffectNames()) {
				cboEnterEffect.Items.Add(name);
			}
		}

		public void Initialize(ExcelItem item)
		{
			excelItem = item;
			Tag = item;
			UpdateControls();
		}

		private void UpdateControls()
		{
			updatingControls = true;
			// NumericUpDown throws if the value falls outside the designer range of 0.1 to 10.
			numStayTime.Value = (decimal)excelItem.StayTime;
			numEnterTime.Value = (decimal)excelItem.EnterTime;
			UpdateEnterEffect();
			cboppoCol.Checked = excelItem.oppoColor;
			updatingControls = false;
		}

		private void UpdateEnterEffect()
		{
			int index = cboEnterEffect.FindStringExact(excelItem.EnterEffect);
			if (index < 0) index = 0;
			cboEnterEffect.SelectedIndex = index;
		}

		private void OnRendererCommand(Command command)
		{
			if (RendererCommand != null) {
				RendererCommand(command);
			}
		}

		private void OnChangeParam()
		{
			if (updatingControls) return;
			if (ParamChanged != null) {
				ParamChanged();
			}
		}

		private void Preview()
		{
			OnRendererCommand(new Command { Name = "Preview", Param = excelItem });
		}

		private void cboEnterEffect_SelIndexChanged(object sender, EventArgs e)
		{
			// Stores the displayed text, which UpdateEnterEffect later matches exactly.
			excelItem.EnterEffect = cboEnterEffect.Text;
			OnChangeParam();

			Preview();
		}

		private void numEnterTime_ValueChanged(object sender, EventArgs e)
		{
			excelItem.EnterTime = (float)numEnterTime.Value;
			OnChangeParam();
		}

		private void numStayTime_ValueChanged(object sender, EventArgs e)
		{
			excelItem.StayTime = (float)numStayTime.Value;
			OnChangeParam();
		}

		private void btnPreview_Click(object sender, EventArgs e)
		{
			Preview();
		}

		private void cboppoCol_CheckedChanged(object sender, EventArgs e)
		{
			excelItem.oppoColor = cboppoCol.Checked;
			OnChangeParam();
		}


	}
}
