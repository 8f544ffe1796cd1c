using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;

namespace TestDataGrid {
	/// <summary>
	/// The settings of a CustomToggle. Registering ties the "CustomToggle" editor name to this type and
	/// to the painter, so a new CustomToggle gets a RepositoryItemCustomToggle as its Properties.
	/// </summary>
	public class RepositoryItemCustomToggle : RepositoryItemToggleSwitch {
		public static void RegisterCustomToggle() {
			EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo("CustomToggle", typeof(CustomToggle),
				typeof(RepositoryItemCustomToggle), typeof(BaseCheckEditViewInfo), new CustomToggleSwitchPainter(), true));
		}
	}
}
