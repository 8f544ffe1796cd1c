using System.Windows.Forms;

namespace Renriria.LedStudio
{
    /// <summary>
    /// 未选中节目时显示的面板。
    /// Shown in the property box while no program is selected, for example while a canvas plays.
    /// </summary>
    public partial class LogoPanel : UserControl
    {
        public LogoPanel()
        {
            InitializeComponent();
            lblName.Text = Constants.APP_NAME;
        }
    }
}
