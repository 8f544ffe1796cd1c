/*
 * A DevExpress dialog that switches eight relays on a device. On construction it mirrors the relay
 * byte held in the controller's MvcInfo onto eight toggle switches and then attaches their
 * handlers. Each toggle change rebuilds the full byte from all eight switches and sends it,
 * together with a one-bit mask naming the switch that changed. While the send is pending, a modal
 * wait form blocks the UI, and the completion callback returns to the UI thread to close it and
 * report any error.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using Renriria.UsbUtil;

namespace LorleDex
{
    /// <summary>
    /// MVC 界面（继电器管理）
    /// </summary>
    public class MVCForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Checked before every send; while it reports no connection, toggles move on screen but
        /// nothing is sent.
        /// </summary>
        private ConnectHelper conn;
        private SendCardController sendcard;

        // 新增一个列表，方便初始化和事件处理时只写一个循环
        private List<DevExpress.XtraEditors.ToggleSwitch> toggleList;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage pageScreen;
        private TestDataGrid.CustomToggle relayToggle0;
        private DevExpress.XtraEditors.LabelControl lblRelay7;
        private DevExpress.XtraEditors.LabelControl lblRelay3;
        private DevExpress.XtraEditors.LabelControl lblRelay5;
        private DevExpress.XtraEditors.LabelControl lblRelay1;
        private TestDataGrid.CustomToggle relayToggle7;
        private TestDataGrid.CustomToggle relayToggle3;
        private TestDataGrid.CustomToggle relayToggle5;
        private TestDataGrid.CustomToggle relayToggle1;
        private DevExpress.XtraEditors.LabelControl lblRelay6;
        private DevExpress.XtraEditors.LabelControl lblRelay2;
        private TestDataGrid.CustomToggle relayToggle6;
        private TestDataGrid.CustomToggle relayToggle2;
        private DevExpress.XtraEditors.LabelControl lblRelay4;
        private TestDataGrid.CustomToggle relayToggle4;
        private DevExpress.XtraEditors.LabelControl lblRelay0;

        /// <summary>
        /// InitializeComponent must run before InitRelayPage, because the list captures the
        /// designer fields. sendcard must be assigned first, because InitRelayPage reads its
        /// MvcInfo.
        /// </summary>
        public MVCForm(ConnectHelper connectHelper, SendCardController sendcardController)
        {
            this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
            InitializeComponent();
            this.conn = connectHelper;
            this.sendcard = sendcardController;

            InitRelayPage();
        }

        private void InitRelayPage()
        {
            // 1. 把设计器里那 8 个控件放进 List，方便下标访问
            toggleList = new List<DevExpress.XtraEditors.ToggleSwitch>
    {
        this.relayToggle0, this.relayToggle1, this.relayToggle2, this.relayToggle3,
        this.relayToggle4, this.relayToggle5, this.relayToggle6, this.relayToggle7
    };

            // 2. 给每一个开关绑定 Tag 和事件
            // Lambda 表达式里，用 (DevExpress.XtraEditors.ToggleSwitch) 强转发送者，
            // 然后读取它的 Tag 拿到正确的索引，最后传给 SendRelay(index)
            byte status = sendcard.MvcInfo.RelayStatus;
            // Loop index i is bit i of the byte: a status of 0x05 turns on relayToggle0 and
            // relayToggle2, which are labelled 继电器1 and 继电器3.
            for (int i = 0; i < 8; i++)
            {
                // Each switch shows its bit of the status SyncMvc read. It is set before any Toggled
                // handler is attached, so opening the form sends nothing to the device.
                toggleList[i].IsOn = (status & (1 << i)) != 0;

                // The index stored in Tag lets one shared handler body find its bit without
                // relying on the loop variable.
                toggleList[i].Tag = i;
                toggleList[i].Toggled += (o, e) =>
                {
                    var toggle = o as DevExpress.XtraEditors.ToggleSwitch;
                    if (toggle != null)
                    {
                        // Unboxing requires Tag to hold an int, which only the loop above sets.
                        int id = (int)toggle.Tag;
                        SendRelay(id);
                    }
                };
            }
        }

        /// <summary>
        /// 读取8个开关的状态，组合成字节，下发给设备
        /// </summary>
        private void SendRelay(int index)
        {
            // On this early return the switch keeps its new position even though the device was
            // not updated.
            if (!conn.IsProcessorConnected)
    {
        return; // 没有连接设备，直接退出，不执行任何操作
    }

            // 1. 开关打开的位置 1，关闭的位置 0
            byte b = 0x00;
            // Example: with switches 0 and 3 on, b becomes 0x09.
            for (int i = 0; i < 8; i++)
            {
                if (toggleList[i].IsOn)
                {
                    b |= (byte)(1 << i);
                }
            }

            // 2. 生成操作掩码：哪一位改变了，掩码该位就是1
            byte mask = (byte)(1 << index);

            // 3. 弹出等待框并发送
            UserWaitForm form = new UserWaitForm();
            // Toggling switch 3 gives mask 0x08, so only that bit is marked as changed, while b
            // carries all eight states.
            sendcard.SendMvcRelay(b, mask, (ret, obj) =>
            {
                // The result callback may run off the UI thread, so closing the form and showing
                // errors are posted back through BeginInvoke.
                this.BeginInvoke(new Action(() =>
                {
                    form.Close();

                    Util.ScheduleCallbackEx(this, 0, () =>
                    {
                        if (!ret)
                        {
                            // On failure, obj carries the message text shown to the user.
                            Util.ShowErrorMessage(obj as string, "错误", MessageBoxIcon.Error);
                        }
                    });
                }));
            }, 1000);
            // ShowDialog blocks here until the callback closes the wait form.
            form.ShowDialog();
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
        /// Designer layout: two columns of four switches, with relays 1–4 on the left and 5–8 on
        /// the right. Label text counts from 1, while field names count from 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.pageScreen = new DevExpress.XtraTab.XtraTabPage();
            this.lblRelay7 = new DevExpress.XtraEditors.LabelControl();
            this.lblRelay3 = new DevExpress.XtraEditors.LabelControl();
            this.lblRelay5 = new DevExpress.XtraEditors.LabelControl();
            this.lblRelay1 = new DevExpress.XtraEditors.LabelControl();
            this.relayToggle7 = new TestDataGrid.CustomToggle();
            this.relayToggle3 = new TestDataGrid.CustomToggle();
            this.relayToggle5 = new TestDataGrid.CustomToggle();
            this.relayToggle1 = new TestDataGrid.CustomToggle();
            this.lblRelay6 = new DevExpress.XtraEditors.LabelControl();
            this.lblRelay2 = new DevExpress.XtraEditors.LabelControl();
            this.relayToggle6 = new TestDataGrid.CustomToggle();
            this.relayToggle2 = new TestDataGrid.CustomToggle();
            this.lblRelay4 = new DevExpress.XtraEditors.LabelControl();
            this.relayToggle4 = new TestDataGrid.CustomToggle();
            this.lblRelay0 = new DevExpress.XtraEditors.LabelControl();
            this.relayToggle0 = new TestDataGrid.CustomToggle();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.pageScreen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.relayToggle7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.relayToggle3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.relayToggle5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.relayToggle1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.relayToggle6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.relayToggle2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.relayToggle4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.relayToggle0.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.pageScreen;
            this.tabControl.Size = new System.Drawing.Size(376, 224);
            this.tabControl.TabIndex = 0;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageScreen});
            // 
            // pageScreen
            // 
            this.pageScreen.Controls.Add(this.lblRelay7);
            this.pageScreen.Controls.Add(this.lblRelay3);
            this.pageScreen.Controls.Add(this.lblRelay5);
            this.pageScreen.Controls.Add(this.lblRelay1);
            this.pageScreen.Controls.Add(this.relayToggle7);
            this.pageScreen.Controls.Add(this.relayToggle3);
            this.pageScreen.Controls.Add(this.relayToggle5);
            this.pageScreen.Controls.Add(this.relayToggle1);
            this.pageScreen.Controls.Add(this.lblRelay6);
            this.pageScreen.Controls.Add(this.lblRelay2);
            this.pageScreen.Controls.Add(this.relayToggle6);
            this.pageScreen.Controls.Add(this.relayToggle2);
            this.pageScreen.Controls.Add(this.lblRelay4);
            this.pageScreen.Controls.Add(this.relayToggle4);
            this.pageScreen.Controls.Add(this.lblRelay0);
            this.pageScreen.Controls.Add(this.relayToggle0);
            this.pageScreen.Name = "pageScreen";
            this.pageScreen.Size = new System.Drawing.Size(374, 196);
            this.pageScreen.Text = "继电器";
            // 
            // lblRelay7
            // 
            this.lblRelay7.Location = new System.Drawing.Point(203, 151);
            this.lblRelay7.Name = "lblRelay7";
            this.lblRelay7.Size = new System.Drawing.Size(43, 14);
            this.lblRelay7.TabIndex = 1;
            this.lblRelay7.Text = "继电器8";
            // 
            // lblRelay3
            // 
            this.lblRelay3.Location = new System.Drawing.Point(32, 151);
            this.lblRelay3.Name = "lblRelay3";
            this.lblRelay3.Size = new System.Drawing.Size(43, 14);
            this.lblRelay3.TabIndex = 1;
            this.lblRelay3.Text = "继电器4";
            // 
            // lblRelay5
            // 
            this.lblRelay5.Location = new System.Drawing.Point(203, 69);
            this.lblRelay5.Name = "lblRelay5";
            this.lblRelay5.Size = new System.Drawing.Size(43, 14);
            this.lblRelay5.TabIndex = 1;
            this.lblRelay5.Text = "继电器6";
            // 
            // lblRelay1
            // 
            this.lblRelay1.Location = new System.Drawing.Point(32, 69);
            this.lblRelay1.Name = "lblRelay1";
            this.lblRelay1.Size = new System.Drawing.Size(43, 14);
            this.lblRelay1.TabIndex = 1;
            this.lblRelay1.Text = "继电器2";
            // 
            // relayToggle7
            // 
            this.relayToggle7.Location = new System.Drawing.Point(256, 146);
            this.relayToggle7.Name = "relayToggle7";
            this.relayToggle7.Properties.AllowFocused = false;
            this.relayToggle7.Properties.AllowThumbAnimation = false;
            this.relayToggle7.Properties.AutoWidth = true;
            this.relayToggle7.Properties.OffText = "关";
            this.relayToggle7.Properties.OnText = "开";
            this.relayToggle7.Size = new System.Drawing.Size(74, 25);
            this.relayToggle7.TabIndex = 0;
            // 
            // relayToggle3
            // 
            this.relayToggle3.Location = new System.Drawing.Point(85, 146);
            this.relayToggle3.Name = "relayToggle3";
            this.relayToggle3.Properties.AllowFocused = false;
            this.relayToggle3.Properties.AllowThumbAnimation = false;
            this.relayToggle3.Properties.AutoWidth = true;
            this.relayToggle3.Properties.OffText = "关";
            this.relayToggle3.Properties.OnText = "开";
            this.relayToggle3.Size = new System.Drawing.Size(74, 25);
            this.relayToggle3.TabIndex = 0;
            // 
            // relayToggle5
            // 
            this.relayToggle5.Location = new System.Drawing.Point(256, 64);
            this.relayToggle5.Name = "relayToggle5";
            this.relayToggle5.Properties.AllowFocused = false;
            this.relayToggle5.Properties.AllowThumbAnimation = false;
            this.relayToggle5.Properties.AutoWidth = true;
            this.relayToggle5.Properties.OffText = "关";
            this.relayToggle5.Properties.OnText = "开";
            this.relayToggle5.Size = new System.Drawing.Size(74, 25);
            this.relayToggle5.TabIndex = 0;
            // 
            // relayToggle1
            // 
            this.relayToggle1.Location = new System.Drawing.Point(85, 64);
            this.relayToggle1.Name = "relayToggle1";
            this.relayToggle1.Properties.AllowFocused = false;
            this.relayToggle1.Properties.AllowThumbAnimation = false;
            this.relayToggle1.Properties.AutoWidth = true;
            this.relayToggle1.Properties.OffText = "关";
            this.relayToggle1.Properties.OnText = "开";
            this.relayToggle1.Size = new System.Drawing.Size(74, 25);
            this.relayToggle1.TabIndex = 0;
            // 
            // lblRelay6
            // 
            this.lblRelay6.Location = new System.Drawing.Point(203, 110);
            this.lblRelay6.Name = "lblRelay6";
            this.lblRelay6.Size = new System.Drawing.Size(43, 14);
            this.lblRelay6.TabIndex = 1;
            this.lblRelay6.Text = "继电器7";
            // 
            // lblRelay2
            // 
            this.lblRelay2.Location = new System.Drawing.Point(32, 110);
            this.lblRelay2.Name = "lblRelay2";
            this.lblRelay2.Size = new System.Drawing.Size(43, 14);
            this.lblRelay2.TabIndex = 1;
            this.lblRelay2.Text = "继电器3";
            // 
            // relayToggle6
            // 
            this.relayToggle6.Location = new System.Drawing.Point(256, 105);
            this.relayToggle6.Name = "relayToggle6";
            this.relayToggle6.Properties.AllowFocused = false;
            this.relayToggle6.Properties.AllowThumbAnimation = false;
            this.relayToggle6.Properties.AutoWidth = true;
            this.relayToggle6.Properties.OffText = "关";
            this.relayToggle6.Properties.OnText = "开";
            this.relayToggle6.Size = new System.Drawing.Size(74, 25);
            this.relayToggle6.TabIndex = 0;
            // 
            // relayToggle2
            // 
            this.relayToggle2.Location = new System.Drawing.Point(85, 105);
            this.relayToggle2.Name = "relayToggle2";
            this.relayToggle2.Properties.AllowFocused = false;
            this.relayToggle2.Properties.AllowThumbAnimation = false;
            this.relayToggle2.Properties.AutoWidth = true;
            this.relayToggle2.Properties.OffText = "关";
            this.relayToggle2.Properties.OnText = "开";
            this.relayToggle2.Size = new System.Drawing.Size(74, 25);
            this.relayToggle2.TabIndex = 0;
            // 
            // lblRelay4
            // 
            this.lblRelay4.Location = new System.Drawing.Point(203, 28);
            this.lblRelay4.Name = "lblRelay4";
            this.lblRelay4.Size = new System.Drawing.Size(43, 14);
            this.lblRelay4.TabIndex = 1;
            this.lblRelay4.Text = "继电器5";
            // 
            // relayToggle4
            // 
            this.relayToggle4.Location = new System.Drawing.Point(256, 23);
            this.relayToggle4.Name = "relayToggle4";
            this.relayToggle4.Properties.AllowFocused = false;
            this.relayToggle4.Properties.AllowThumbAnimation = false;
            this.relayToggle4.Properties.AutoWidth = true;
            this.relayToggle4.Properties.OffText = "关";
            this.relayToggle4.Properties.OnText = "开";
            this.relayToggle4.Size = new System.Drawing.Size(74, 25);
            this.relayToggle4.TabIndex = 0;
            // 
            // lblRelay0
            // 
            this.lblRelay0.Location = new System.Drawing.Point(32, 28);
            this.lblRelay0.Name = "lblRelay0";
            this.lblRelay0.Size = new System.Drawing.Size(43, 14);
            this.lblRelay0.TabIndex = 1;
            this.lblRelay0.Text = "继电器1";
            // 
            // relayToggle0
            // 
            this.relayToggle0.Location = new System.Drawing.Point(85, 23);
            this.relayToggle0.Name = "relayToggle0";
            this.relayToggle0.Properties.AllowFocused = false;
            this.relayToggle0.Properties.AllowThumbAnimation = false;
            this.relayToggle0.Properties.AutoWidth = true;
            this.relayToggle0.Properties.OffText = "关";
            this.relayToggle0.Properties.OnText = "开";
            this.relayToggle0.Size = new System.Drawing.Size(74, 25);
            this.relayToggle0.TabIndex = 0;
            // 
            // MVCForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 224);
            this.Controls.Add(this.tabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MVCForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "多功能卡";
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.pageScreen.ResumeLayout(false);
            this.pageScreen.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.relayToggle7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.relayToggle3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.relayToggle5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.relayToggle1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.relayToggle6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.relayToggle2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.relayToggle4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.relayToggle0.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
