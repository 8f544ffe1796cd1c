/*
 * A dialog for browsing and editing a module library, first by vendor and then by module, with the
 * chosen module's info text shown beside them. The fields moduleVendor and moduleName hold the
 * current selection. UpdateVendorList and UpdateModuleList rebuild the two list boxes from
 * ModuleLibrary and fit that selection to what still exists. Every action that changes the library
 * calls them in that order, because the module list is looked up by the vendor just settled. While
 * a list is rebuilt, two flags make its SelectedIndexChanged handler return early, so the fields
 * are set only by the rebuilding code.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LorleDex
{
    public class ModuleManageForm : DevExpress.XtraEditors.XtraForm
    {
        public ModuleManageForm()
        {
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            InitializeComponent();

            // The library is loaded before either list is filled, since both update methods read
            // from it.
            ModuleLibrary.Load();

            UpdateVendorList();
            UpdateModuleList();
        }

        private void lstModuleVendor_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting SelectedIndex inside UpdateVendorList raises this event. Returning here
            // keeps the handler from overwriting moduleVendor or rebuilding the module list
            // partway through.
            if (isUpdatingVendorList)
                return;

            if (lstModuleVendor.SelectedIndex < 0)
                moduleVendor = "";
            else
                moduleVendor = lstModuleVendor.Text;
            UpdateModuleList();
        }

        private void lstModuleName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same guard as for vendors. UpdateModuleList calls ShowModuleInfo itself once the
            // selection is settled.
            if (isUpdatingModuleList)
                return;

            if (lstModuleName.SelectedIndex < 0)
                moduleName = "";
            else
                moduleName = lstModuleName.Text;
            ShowModuleInfo();
        }

        private void UpdateVendorList()
        {
            isUpdatingVendorList = true;

            List<string> vendorList = ModuleLibrary.GetVendorList();
            this.lstModuleVendor.Items.Clear();
            foreach (string vendor in vendorList)
                this.lstModuleVendor.Items.Add(vendor);          
            // The previous vendor is kept if it still exists. Otherwise the first vendor is
            // chosen, or "" when the list is empty. With vendors [A, B] and moduleVendor "C",
            // index 0 is selected and moduleVendor becomes "A".
            if (vendorList.Contains(moduleVendor))
                this.lstModuleVendor.SelectedIndex = vendorList.IndexOf(moduleVendor);
            else if (vendorList.Count > 0)
            {
                this.lstModuleVendor.SelectedIndex = 0;
                // Read after index 0 is set, so this is vendorList[0].
                moduleVendor = this.lstModuleVendor.Text;
            }
            else
            {
                this.lstModuleVendor.SelectedIndex = -1;
                moduleVendor = "";
            }

            isUpdatingVendorList = false;
        }

        /// <summary>
        /// Only reads moduleVendor, so callers must run UpdateVendorList first whenever the vendor
        /// may have changed.
        /// </summary>
        private void UpdateModuleList()
        {
            isUpdatingModuleList = true;

            this.lstModuleName.Items.Clear();           
            // moduleVendor may be "" here when there are no vendors.
            List<string> moduleList = ModuleLibrary.GetModuleList(moduleVendor);
            foreach (string module in moduleList)
                this.lstModuleName.Items.Add(module);
            if (moduleList.Contains(moduleName))
                this.lstModuleName.SelectedIndex = moduleList.IndexOf(moduleName);
            else if (moduleList.Count > 0)
            {
                this.lstModuleName.SelectedIndex = 0;
                moduleName = moduleList[0];
            }
            else
            {
                this.lstModuleName.SelectedIndex = -1;
                moduleName = "";
            }
            // Called directly because the flag stops lstModuleName_SelectedIndexChanged from doing
            // it.
            ShowModuleInfo();

            isUpdatingModuleList = false;
        }

        private void ShowModuleInfo()
        {
            // Both names may be "" when nothing is selected, and the result goes straight to
            // Util.GetModuleInfoText.
            string filePath = ModuleLibrary.GetModuleFile(moduleVendor, moduleName);
            this.tbModuleInfo.Text = Util.GetModuleInfoText(filePath);
        }

        private void btnDeleteVendor_Click(object sender, EventArgs e)
        {
            if (moduleVendor == "")
            {
                Util.ShowErrorMessage("请选择要删除的厂家", "错误", MessageBoxIcon.Hand);
                return;
            }
            string message = string.Format("确定删除厂家“{0}”？", moduleVendor);
            if (Util.ShowQuestionMessage(message, "提示", MessageBoxIcon.Question))
            {
                // The removed vendor is no longer found by UpdateVendorList, so the selection
                // falls to the first remaining vendor and that vendor's modules.
                ModuleLibrary.RemoveVendor(moduleVendor);

                UpdateVendorList();
                UpdateModuleList();
            }
        }

        private void btnAddModule_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "模组文件(*.mdr)|*.mdr";
            ofd.FilterIndex = 0;
            ofd.RestoreDirectory = true;
            if (ofd.ShowDialog() != DialogResult.OK)
                return;

            AddModuleFile(ofd.FileName, true);
        }

        /// <summary>
        /// Returns true only if the file loads and the user confirms the dialog. The selection is
        /// then moved to the vendor and module names entered in AddModuleForm, so the rebuilt lists
        /// highlight them when the library holds them.
        /// </summary>
        private bool AddModuleFile(string file, bool keepName)
        {
            AddModuleForm form = new AddModuleForm();
            if (!form.SetModulePath(file, keepName))
            {
                Util.ShowErrorMessage("加载模组文件失败", "错误", MessageBoxIcon.Hand);
                return false;
            }
            if (form.ShowDialog() != DialogResult.OK)
                return false;

            moduleVendor = form.VendorName;
            moduleName = form.ModuleName;
            UpdateVendorList();
            UpdateModuleList();
            return true;
        }

        private void btnDeleteModule_Click(object sender, EventArgs e)
        {
            if (moduleVendor == "" || moduleName == "")
            {
                Util.ShowErrorMessage("请选择要删除的模组", "错误", MessageBoxIcon.Hand);
                return;
            }
            string message = string.Format("确定删除模组“{0} - {1}”？", moduleVendor, moduleName);
            if (Util.ShowQuestionMessage(message, "提示", MessageBoxIcon.Question))
            {
                // The vendor stays selected if it still exists, and the module selection falls
                // back to that vendor's first module.
                ModuleLibrary.RemoveModule(moduleVendor, moduleName);

                UpdateVendorList();
                UpdateModuleList();
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Title = "导出模组库";
            sfd.Filter = "模组库文件(*.mlst)|*.mlst";
            sfd.FilterIndex = 0;
            sfd.RestoreDirectory = true;
            if (sfd.ShowDialog() != DialogResult.OK)
                return;

            ModuleLibrary.Export(sfd.FileName);
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "导入模组库";
            ofd.Filter = "模组库文件(*.mlst)|*.mlst";
            ofd.FilterIndex = 0;
            ofd.RestoreDirectory = true;
            if (ofd.ShowDialog() != DialogResult.OK)
                return;

            // Any vendor or module that was selected stays selected if it is still present after
            // the import.
            ModuleLibrary.Import(ofd.FileName);

            UpdateVendorList();
            UpdateModuleList();
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // The list box index is applied to a freshly fetched vendor list, so the two are
            // assumed to be in the same order.
            int selectedIndex = this.lstModuleVendor.SelectedIndex;
            List<string> vendorList = ModuleLibrary.GetVendorList();
            // Index 0 cannot move up, and -1 means no selection. With [A, B, C] and index 2, C
            // swaps with B to give [A, C, B], which is passed to SortByVendor. UpdateVendorList
            // then finds moduleVendor "C" again, so the highlight follows it to index 1.
            if (selectedIndex < 1 || selectedIndex > vendorList.Count - 1)
                return;

            string temp = vendorList[selectedIndex];
            vendorList[selectedIndex] = vendorList[selectedIndex - 1];
            vendorList[selectedIndex - 1] = temp;
            ModuleLibrary.SortByVendor(vendorList);

            // The module list is not rebuilt because the selected vendor does not change.
            UpdateVendorList();
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            int selectedIndex = this.lstModuleVendor.SelectedIndex;
            List<string> vendorList = ModuleLibrary.GetVendorList();
            // The last index cannot move down. With three vendors only indexes 0 and 1 pass.
            if (selectedIndex < 0 || selectedIndex > vendorList.Count - 2)
                return;

            string temp = vendorList[selectedIndex];
            vendorList[selectedIndex] = vendorList[selectedIndex + 1];
            vendorList[selectedIndex + 1] = temp;
            ModuleLibrary.SortByVendor(vendorList);

            UpdateVendorList();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// An empty string means nothing is selected, and the delete handlers test for exactly that
        /// value.
        /// </summary>
        private string moduleVendor = "";
        private string moduleName = "";

        private DevExpress.XtraEditors.ListBoxControl lstModuleName;
        private DevExpress.XtraEditors.LabelControl lblModuleType;
        private DevExpress.XtraEditors.LabelControl lblModuleVendor;
        private DevExpress.XtraEditors.ListBoxControl lstModuleVendor;
        private DevExpress.XtraEditors.LabelControl lblModuleInfo;
        private DevExpress.XtraEditors.MemoEdit tbModuleInfo;
        private DevExpress.XtraEditors.SimpleButton btnDeleteVendor;
        private DevExpress.XtraEditors.SimpleButton btnAddModule;
        private DevExpress.XtraEditors.SimpleButton btnDeleteModule;
        private DevExpress.XtraEditors.SimpleButton btnExport;
        private DevExpress.XtraEditors.SimpleButton btnImport;
        private DevExpress.XtraEditors.SimpleButton btnUp;
        private DevExpress.XtraEditors.SimpleButton btnDown;
        /// <summary>
        /// True only while the matching update method is filling its list.
        /// </summary>
        private bool isUpdatingVendorList;
        private bool isUpdatingModuleList;
        
        #region Windows Form Designer generated code

        private IContainer components;

        private void InitializeComponent()
        {
            this.lstModuleName = new DevExpress.XtraEditors.ListBoxControl();
            this.lblModuleType = new DevExpress.XtraEditors.LabelControl();
            this.lblModuleVendor = new DevExpress.XtraEditors.LabelControl();
            this.lstModuleVendor = new DevExpress.XtraEditors.ListBoxControl();
            this.lblModuleInfo = new DevExpress.XtraEditors.LabelControl();
            this.tbModuleInfo = new DevExpress.XtraEditors.MemoEdit();
            this.btnDeleteVendor = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddModule = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteModule = new DevExpress.XtraEditors.SimpleButton();
            this.btnExport = new DevExpress.XtraEditors.SimpleButton();
            this.btnImport = new DevExpress.XtraEditors.SimpleButton();
            this.btnUp = new DevExpress.XtraEditors.SimpleButton();
            this.btnDown = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.lstModuleName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstModuleVendor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbModuleInfo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lstModuleName
            // 
            this.lstModuleName.Location = new System.Drawing.Point(234, 45);
            this.lstModuleName.Name = "lstModuleName";
            this.lstModuleName.Size = new System.Drawing.Size(190, 216);
            this.lstModuleName.TabIndex = 2;
            this.lstModuleName.SelectedIndexChanged += new System.EventHandler(this.lstModuleName_SelectedIndexChanged);
            // 
            // lblModuleType
            // 
            this.lblModuleType.Location = new System.Drawing.Point(237, 16);
            this.lblModuleType.Name = "lblModuleType";
            this.lblModuleType.Size = new System.Drawing.Size(60, 14);
            this.lblModuleType.TabIndex = 3;
            this.lblModuleType.Text = "模组名称：";
            // 
            // lblModuleVendor
            // 
            this.lblModuleVendor.Location = new System.Drawing.Point(23, 17);
            this.lblModuleVendor.Name = "lblModuleVendor";
            this.lblModuleVendor.Size = new System.Drawing.Size(60, 14);
            this.lblModuleVendor.TabIndex = 3;
            this.lblModuleVendor.Text = "模组厂家：";
            // 
            // lstModuleVendor
            // 
            this.lstModuleVendor.Location = new System.Drawing.Point(20, 46);
            this.lstModuleVendor.Name = "lstModuleVendor";
            this.lstModuleVendor.Size = new System.Drawing.Size(190, 216);
            this.lstModuleVendor.TabIndex = 1;
            this.lstModuleVendor.SelectedIndexChanged += new System.EventHandler(this.lstModuleVendor_SelectedIndexChanged);
            // 
            // lblModuleInfo
            // 
            this.lblModuleInfo.Location = new System.Drawing.Point(451, 15);
            this.lblModuleInfo.Name = "lblModuleInfo";
            this.lblModuleInfo.Size = new System.Drawing.Size(60, 14);
            this.lblModuleInfo.TabIndex = 7;
            this.lblModuleInfo.Text = "模组信息：";
            // 
            // tbModuleInfo
            // 
            this.tbModuleInfo.EditValue = "";
            this.tbModuleInfo.Location = new System.Drawing.Point(448, 44);
            this.tbModuleInfo.Name = "tbModuleInfo";
            this.tbModuleInfo.Properties.Appearance.Options.UseTextOptions = true;
            this.tbModuleInfo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.tbModuleInfo.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.tbModuleInfo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.tbModuleInfo.Size = new System.Drawing.Size(190, 216);
            this.tbModuleInfo.TabIndex = 8;
            // 
            // btnDeleteVendor
            // 
            this.btnDeleteVendor.AllowFocus = false;
            this.btnDeleteVendor.Location = new System.Drawing.Point(135, 279);
            this.btnDeleteVendor.Name = "btnDeleteVendor";
            this.btnDeleteVendor.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnDeleteVendor.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteVendor.TabIndex = 5;
            this.btnDeleteVendor.Text = "删除厂家";
            this.btnDeleteVendor.Click += new System.EventHandler(this.btnDeleteVendor_Click);
            // 
            // btnAddModule
            // 
            this.btnAddModule.AllowFocus = false;
            this.btnAddModule.Location = new System.Drawing.Point(234, 279);
            this.btnAddModule.Name = "btnAddModule";
            this.btnAddModule.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnAddModule.Size = new System.Drawing.Size(75, 23);
            this.btnAddModule.TabIndex = 6;
            this.btnAddModule.Text = "添加模组";
            this.btnAddModule.Click += new System.EventHandler(this.btnAddModule_Click);
            // 
            // btnDeleteModule
            // 
            this.btnDeleteModule.AllowFocus = false;
            this.btnDeleteModule.Location = new System.Drawing.Point(324, 279);
            this.btnDeleteModule.Name = "btnDeleteModule";
            this.btnDeleteModule.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnDeleteModule.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteModule.TabIndex = 7;
            this.btnDeleteModule.Text = "删除模组";
            this.btnDeleteModule.Click += new System.EventHandler(this.btnDeleteModule_Click);
            // 
            // btnExport
            // 
            this.btnExport.AllowFocus = false;
            this.btnExport.Location = new System.Drawing.Point(448, 279);
            this.btnExport.Name = "btnExport";
            this.btnExport.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnExport.Size = new System.Drawing.Size(75, 23);
            this.btnExport.TabIndex = 8;
            this.btnExport.Text = "导出模组库";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnImport
            // 
            this.btnImport.AllowFocus = false;
            this.btnImport.Location = new System.Drawing.Point(539, 279);
            this.btnImport.Name = "btnImport";
            this.btnImport.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnImport.Size = new System.Drawing.Size(75, 23);
            this.btnImport.TabIndex = 9;
            this.btnImport.Text = "导入模组库";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnUp
            // 
            this.btnUp.AllowFocus = false;
            this.btnUp.Location = new System.Drawing.Point(20, 279);
            this.btnUp.Name = "btnUp";
            this.btnUp.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnUp.Size = new System.Drawing.Size(45, 23);
            this.btnUp.TabIndex = 3;
            this.btnUp.Text = "上移";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.AllowFocus = false;
            this.btnDown.Location = new System.Drawing.Point(77, 279);
            this.btnDown.Name = "btnDown";
            this.btnDown.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnDown.Size = new System.Drawing.Size(45, 23);
            this.btnDown.TabIndex = 4;
            this.btnDown.Text = "下移";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // ModuleManageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(658, 323);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.btnDeleteModule);
            this.Controls.Add(this.btnAddModule);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnDeleteVendor);
            this.Controls.Add(this.lblModuleInfo);
            this.Controls.Add(this.tbModuleInfo);
            this.Controls.Add(this.lstModuleVendor);
            this.Controls.Add(this.lblModuleVendor);
            this.Controls.Add(this.lstModuleName);
            this.Controls.Add(this.lblModuleType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModuleManageForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "模组管理";
            ((System.ComponentModel.ISupportInitialize)(this.lstModuleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lstModuleVendor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbModuleInfo.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
