/*
 * Replaces the designer's fixed title, name and version text with Constants.APP_NAME and the
 * application's product version.
 */
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    /// <summary>
    /// 关于对话框
    /// </summary>
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();

            Text = "关于 " + Constants.APP_NAME;
            lblName.Text = Constants.APP_NAME;
            lblVersion.Text = "版本：" + Application.ProductVersion;
        }
    }
}
