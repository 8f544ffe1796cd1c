using System;
using System.Reflection;
using DevExpress.XtraEditors;

namespace LorleDex
{
    /// <summary>
    /// 关于: the program's name and version, both read from the assembly, so they follow the
    /// build rather than text kept here.
    /// </summary>
    public partial class AppAboutBox : XtraForm
    {
        public AppAboutBox()
        {
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            lblProduct.Text = GetProductName(assembly);
            lblVersion.Text = "版本 " + assembly.GetName().Version;
            Text = "关于 " + lblProduct.Text;
        }

        /// <summary>
        /// The Product attribute when the build sets one, otherwise the assembly name.
        /// </summary>
        static string GetProductName(Assembly assembly)
        {
            var product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute));
            if (product != null && product.Product != "")
            {
                return product.Product;
            }
            return assembly.GetName().Name;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
