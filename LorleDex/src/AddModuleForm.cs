/*
 * Registers a module file with the module library under a vendor and module name. The caller first
 * passes a file to SetModulePath. It asks the chip library for the file's template XML, flattens
 * it into a key/text map through GetModuleInfo, shows a summary and proposes a module name. On
 * load the vendor combo is filled from the library's vendor list. The OK handler checks both names
 * and asks before replacing an existing module. It then calls AddModule with the remembered path
 * and closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

namespace LorleDex
{
    public class AddModuleForm : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl lblVendor;
        private DevExpress.XtraEditors.LabelControl lblName;
        private DevExpress.XtraEditors.ComboBoxEdit cboVendor;
        private DevExpress.XtraEditors.TextEdit tbModule;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.MemoEdit tbModuleInfo;
        private DevExpress.XtraEditors.LabelControl lblModuleInfo;

        /// <summary>
        /// Set by the OK handler on every click, even when a later check rejects the input, so it
        /// is only meaningful once DialogResult is OK.
        /// </summary>
        public string VendorName { get; private set; }
        public string ModuleName { get; private set; }
        /// <summary>
        /// Assigned only when SetModulePath succeeds. The OK handler passes it to
        /// ModuleLibrary.AddModule, so SetModulePath must have returned true before the dialog is
        /// confirmed.
        /// </summary>
        public string ModulePath { get; private set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            lblVendor = new DevExpress.XtraEditors.LabelControl();
            lblName = new DevExpress.XtraEditors.LabelControl();
            cboVendor = new DevExpress.XtraEditors.ComboBoxEdit();
            tbModule = new DevExpress.XtraEditors.TextEdit();
            btnOk = new DevExpress.XtraEditors.SimpleButton();
            tbModuleInfo = new DevExpress.XtraEditors.MemoEdit();
            lblModuleInfo = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)cboVendor.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tbModule.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)tbModuleInfo.Properties).BeginInit();
            SuspendLayout();

            lblVendor.Location = new System.Drawing.Point(40, 24);
            lblVendor.Name = "lblVendor";
            lblVendor.Size = new System.Drawing.Size(36, 14);
            lblVendor.TabIndex = 5;
            lblVendor.Text = "厂家：";

            lblName.Location = new System.Drawing.Point(40, 63);
            lblName.Name = "lblName";
            lblName.Size = new System.Drawing.Size(36, 14);
            lblName.TabIndex = 5;
            lblName.Text = "名称：";

            cboVendor.Location = new System.Drawing.Point(82, 21);
            cboVendor.Name = "cboVendor";
            cboVendor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            cboVendor.Properties.NullValuePrompt = "输入或选择厂家名称";
            cboVendor.Properties.NullValuePromptShowForEmptyValue = true;
            cboVendor.Properties.ShowNullValuePromptWhenFocused = true;
            cboVendor.Size = new System.Drawing.Size(182, 20);
            cboVendor.TabIndex = 1;

            tbModule.Location = new System.Drawing.Point(82, 60);
            tbModule.Name = "tbModule";
            tbModule.Properties.NullValuePrompt = "输入模组名称";
            tbModule.Properties.NullValuePromptShowForEmptyValue = true;
            tbModule.Properties.ShowNullValuePromptWhenFocused = true;
            tbModule.Size = new System.Drawing.Size(182, 20);
            tbModule.TabIndex = 2;

            btnOk.Location = new System.Drawing.Point(114, 359);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(77, 22);
            btnOk.TabIndex = 4;
            btnOk.Text = "确定";
            btnOk.Click += new EventHandler(btnOk_Click);

            tbModuleInfo.EditValue = "";
            tbModuleInfo.Location = new System.Drawing.Point(40, 124);
            tbModuleInfo.Name = "tbModuleInfo";
            tbModuleInfo.Properties.Appearance.Options.UseTextOptions = true;
            tbModuleInfo.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            tbModuleInfo.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            tbModuleInfo.Properties.ReadOnly = true;
            tbModuleInfo.Properties.ScrollBars = ScrollBars.None;
            tbModuleInfo.Size = new System.Drawing.Size(224, 215);
            tbModuleInfo.TabIndex = 7;

            lblModuleInfo.Location = new System.Drawing.Point(40, 101);
            lblModuleInfo.Name = "lblModuleInfo";
            lblModuleInfo.Size = new System.Drawing.Size(60, 14);
            lblModuleInfo.TabIndex = 5;
            lblModuleInfo.Text = "模组信息：";

            AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(299, 398);
            Controls.Add(tbModuleInfo);
            Controls.Add(btnOk);
            Controls.Add(tbModule);
            Controls.Add(cboVendor);
            Controls.Add(lblModuleInfo);
            Controls.Add(lblName);
            Controls.Add(lblVendor);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "AddModuleForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "添加模组";
            Load += new EventHandler(AddModuleForm_Load);
            ((System.ComponentModel.ISupportInitialize)cboVendor.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)tbModule.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)tbModuleInfo.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        public AddModuleForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns false, leaving the summary, name box and ModulePath untouched, if reading or
        /// parsing the file fails. It also returns false if any of the eight expected keys is
        /// absent, because the dictionary indexer then throws KeyNotFoundException into the catch.
        /// </summary>
        public bool SetModulePath(string path, bool keepName)
        {
            int modWidth = 0;
            int modHeight = 0;
            string driveType = "未知";
            int scanNum = 0;
            int groupNum = 0;
            int groupType = 0;
            bool stOE = false;
            bool stLED = false;

            try
            {
                Dictionary<string, string> moduleInfo = GetModuleInfo(path);
                modWidth = Util.ParseInt(moduleInfo["width"], modWidth);
                modHeight = Util.ParseInt(moduleInfo["height"], modHeight);
                driveType = moduleInfo["drive_type"];
                scanNum = Util.ParseInt(moduleInfo["scan_num"], scanNum);
                groupNum = Util.ParseInt(moduleInfo["group_num"], groupNum);
                groupType = Util.ParseInt(moduleInfo["group_type"], groupType);
                // A field text of exactly "0" sets the flag, which the summary shows as active
                // high; any other text, including "1" or an empty value, shows active low.
                stLED = moduleInfo["dat_vaildity"] == "0";
                stOE = moduleInfo["oe_vaildity"] == "0";
            }
            catch (Exception exc)
            {
                Util.ShowDebugError(exc.Message);
                return false;
            }

            string info = "";
            info += string.Format("模组大小：{0}W x {1}H\r\n", modWidth, modHeight);
            info += string.Format("驱动芯片：{0}\r\n", driveType);
            info += string.Format("扫描方式：{0}扫\r\n", scanNum);
            info += string.Format("数据组数：{0}\r\n", groupNum);

            // Only group types 1, 3 and 4 have their own label; any other value falls to the
            // unknown label.
            switch (groupType)
            {
                case 1:
                    info += "组类型：RGB串行\r\n";
                    break;
                case 3:
                    info += "组类型：1组3线\r\n";
                    break;
                case 4:
                    info += "组类型：1组4线\r\n";
                    break;
                default:
                    info += "组类型：未知\r\n";
                    break;
            }
            info += "OE极性：" + (stOE ? "高有效" : "低有效") + "\r\n";
            info += "LED极性：" + (stLED ? "高有效" : "低有效") + "\r\n";

            tbModuleInfo.Text = info;
            if (keepName)
            {
                this.tbModule.Text = Path.GetFileNameWithoutExtension(path);
            }
            else
            {
                this.tbModule.Text = string.Format("P4_{0}x{1}_{2}扫", modWidth, modHeight, scanNum);
            }

            this.ModulePath = path;
            return true;
        }

        /// <summary>
        /// Each child element of Doc/Model becomes one entry keyed by its element name, with its
        /// inner text as the value; a repeated element name keeps the last one's text. Malformed
        /// XML throws from LoadXml and reaches the caller's catch.
        /// </summary>
        private Dictionary<string, string> GetModuleInfo(string file)
        {
            LEDChipEncapsulationLib.ChipInterface chip = new LEDChipEncapsulationLib.ChipInterface();
            string xml = chip.GetModelTemplateInfo(file, 1);

            Dictionary<string, string> rst = new Dictionary<string, string>();

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            XmlNodeList nodes = doc.SelectNodes("Doc/Model/*");
            foreach (object obj in nodes)
            {
                XmlElement elem = obj as XmlElement;
                rst[elem.Name] = elem.InnerText;
            }

            return rst;
        }

        private void AddModuleForm_Load(object sender, EventArgs e)
        {
            List<string> vendorList = ModuleLibrary.GetVendorList();
            // Cleared first so a repeated Load does not duplicate the vendor entries.
            this.cboVendor.Properties.Items.Clear();
            foreach (string name in vendorList)
            {
                this.cboVendor.Properties.Items.Add(name);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            VendorName = cboVendor.Text.Trim();
            ModuleName = tbModule.Text.Trim();
            if (VendorName == "")
            {
                Util.ShowErrorMessage("厂家名不能为空", "错误", MessageBoxIcon.Error);
                return;
            }

            if (ModuleName == "")
            {
                Util.ShowErrorMessage("模组名称不能为空", "错误", MessageBoxIcon.Error);
                return;
            }

            // Both names are checked against the platform's invalid file name characters before
            // any library call, so rejected names never reach ModuleExists or AddModule.
            if (VendorName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                Util.ShowErrorMessage("厂家名不能包含\\/:*?\"<>|", "错误", MessageBoxIcon.Error);
                return;
            }

            if (ModuleName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                Util.ShowErrorMessage("模组名称不能包含\\/:*?\"<>|", "错误", MessageBoxIcon.Error);
                return;
            }

            if (ModuleLibrary.ModuleExists(VendorName, ModuleName))
            {
                if (!Util.ShowQuestionMessage("模组文件已存在，确认替换？", "提示", MessageBoxIcon.Question))
                {
                    return;
                }
            }

            // A failure here shows the error and keeps the dialog open, so the user can change the
            // names and retry.
            try
            {
                ModuleLibrary.AddModule(VendorName, ModuleName, ModulePath);
            }
            catch (Exception exc)
            {
                Util.ShowErrorMessage(exc.Message, "错误", MessageBoxIcon.Error);
                return;
            }

            DialogResult = DialogResult.OK;
        }
    }
}
