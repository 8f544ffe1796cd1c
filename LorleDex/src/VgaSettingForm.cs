/*
 * Shows a fixed dialog for editing a VGA rectangle (x, y, cx, cy) held by an IProcessorController
 * and forwards each button to a controller command. The constructor fills the four spin editors
 * from the controller's cached VgaParam. On Load and on the Get button, the form asks the
 * controller for fresh values, waits 300 ms, then copies VgaParam into the editors again. The Set
 * button packs the editor values into a Rect and sends it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
namespace LorleDex
{
    public class VgaSettingForm : XtraForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblX = new DevExpress.XtraEditors.LabelControl();
            this.spinX = new DevExpress.XtraEditors.SpinEdit();
            this.lblY = new DevExpress.XtraEditors.LabelControl();
            this.spinY = new DevExpress.XtraEditors.SpinEdit();
            this.lblW = new DevExpress.XtraEditors.LabelControl();
            this.spinW = new DevExpress.XtraEditors.SpinEdit();
            this.lblH = new DevExpress.XtraEditors.LabelControl();
            this.spinH = new DevExpress.XtraEditors.SpinEdit();
            this.btnAuto = new DevExpress.XtraEditors.SimpleButton();
            this.btnGet = new DevExpress.XtraEditors.SimpleButton();
            this.btnSet = new DevExpress.XtraEditors.SimpleButton();
            this.btnLock = new DevExpress.XtraEditors.SimpleButton();
            this.btnUnlock = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.spinX.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinH.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblX
            // 
            this.lblX.Location = new System.Drawing.Point(23, 24);
            this.lblX.Name = "lblX";
            this.lblX.Size = new System.Drawing.Size(60, 14);
            this.lblX.TabIndex = 0;
            this.lblX.Text = "水平位置：";
            // 
            // spinX
            // 
            this.spinX.EditValue = new decimal(new int[] {
                        0,
                        0,
                        0,
                        0});
            this.spinX.Location = new System.Drawing.Point(89, 21);
            this.spinX.Name = "spinX";
            this.spinX.Properties.AllowFocused = false;
            this.spinX.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                        new EditorButton(ButtonPredefines.Down)});
            this.spinX.Properties.Mask.EditMask = "d";
            this.spinX.Properties.MaxValue = new decimal(new int[] {
                        4096,
                        0,
                        0,
                        0});
            this.spinX.Size = new System.Drawing.Size(84, 20);
            this.spinX.TabIndex = 1;
            // 
            // lblY
            // 
            this.lblY.Location = new System.Drawing.Point(195, 24);
            this.lblY.Name = "lblY";
            this.lblY.Size = new System.Drawing.Size(60, 14);
            this.lblY.TabIndex = 0;
            this.lblY.Text = "垂直位置：";
            // 
            // spinY
            // 
            this.spinY.EditValue = new decimal(new int[] {
                        0,
                        0,
                        0,
                        0});
            this.spinY.Location = new System.Drawing.Point(261, 21);
            this.spinY.Name = "spinY";
            this.spinY.Properties.AllowFocused = false;
            this.spinY.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new EditorButton(ButtonPredefines.Down)});
            this.spinY.Properties.Mask.EditMask = "d";
            this.spinY.Properties.MaxValue = new decimal(new int[] {
                        4096,
                        0,
                        0,
                        0});
            this.spinY.Size = new System.Drawing.Size(84, 20);
            this.spinY.TabIndex = 2;
            // 
            // lblW
            // 
            this.lblW.Location = new System.Drawing.Point(23, 59);
            this.lblW.Name = "lblW";
            this.lblW.Size = new System.Drawing.Size(60, 14);
            this.lblW.TabIndex = 0;
            this.lblW.Text = "水平大小：";
            // 
            // spinW
            // 
            this.spinW.EditValue = new decimal(new int[] {
                        0,
                        0,
                        0,
                        0});
            this.spinW.Location = new System.Drawing.Point(89, 56);
            this.spinW.Name = "spinW";
            this.spinW.Properties.AllowFocused = false;
            this.spinW.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new EditorButton(ButtonPredefines.Down)});
            this.spinW.Properties.Mask.EditMask = "d";
            this.spinW.Properties.MaxValue = new decimal(new int[] {
                        4096,
                        0,
                        0,
                        0});
            this.spinW.Size = new System.Drawing.Size(84, 20);
            this.spinW.TabIndex = 3;
            // 
            // lblH
            // 
            this.lblH.Location = new System.Drawing.Point(195, 59);
            this.lblH.Name = "lblH";
            this.lblH.Size = new System.Drawing.Size(60, 14);
            this.lblH.TabIndex = 0;
            this.lblH.Text = "垂直大小：";
            // 
            // spinH
            // 
            this.spinH.EditValue = new decimal(new int[] {
                        0,
                        0,
                        0,
                        0});
            this.spinH.Location = new System.Drawing.Point(261, 56);
            this.spinH.Name = "spinH";
            this.spinH.Properties.AllowFocused = false;
            this.spinH.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new EditorButton(ButtonPredefines.Down)});
            this.spinH.Properties.Mask.EditMask = "d";
            this.spinH.Properties.MaxValue = new decimal(new int[] {
                        4096,
                        0,
                        0,
                        0});
            this.spinH.Properties.ReadOnly = true;
            this.spinH.Size = new System.Drawing.Size(84, 20);
            this.spinH.TabIndex = 4;
            // 
            // btnAuto
            // 
            this.btnAuto.AllowFocus = false;
            this.btnAuto.Location = new System.Drawing.Point(23, 98);
            this.btnAuto.Name = "btnAuto";
            this.btnAuto.Size = new System.Drawing.Size(50, 23);
            this.btnAuto.TabIndex = 5;
            this.btnAuto.Text = "自动";
            this.btnAuto.Click += new System.EventHandler(this.btnAuto_Click);
            // 
            // btnGet
            // 
            this.btnGet.AllowFocus = false;
            this.btnGet.Location = new System.Drawing.Point(91, 98);
            this.btnGet.Name = "btnGet";
            this.btnGet.Size = new System.Drawing.Size(50, 23);
            this.btnGet.TabIndex = 6;
            this.btnGet.Text = "获取";
            this.btnGet.Click += new System.EventHandler(this.btnGet_Click);
            // 
            // btnSet
            // 
            this.btnSet.AllowFocus = false;
            this.btnSet.Location = new System.Drawing.Point(159, 98);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(50, 23);
            this.btnSet.TabIndex = 7;
            this.btnSet.Text = "更改";
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // btnLock
            // 
            this.btnLock.AllowFocus = false;
            this.btnLock.Location = new System.Drawing.Point(227, 98);
            this.btnLock.Name = "btnLock";
            this.btnLock.Size = new System.Drawing.Size(50, 23);
            this.btnLock.TabIndex = 8;
            this.btnLock.Text = "锁定";
            this.btnLock.Click += new System.EventHandler(this.btnLock_Click);
            // 
            // btnUnlock
            // 
            this.btnUnlock.AllowFocus = false;
            this.btnUnlock.Location = new System.Drawing.Point(295, 98);
            this.btnUnlock.Name = "btnUnlock";
            this.btnUnlock.Size = new System.Drawing.Size(50, 23);
            this.btnUnlock.TabIndex = 9;
            this.btnUnlock.Text = "解锁";
            this.btnUnlock.Click += new System.EventHandler(this.btnUnlock_Click);
            // 
            // VgaSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 148);
            this.Controls.Add(this.btnUnlock);
            this.Controls.Add(this.btnLock);
            this.Controls.Add(this.btnGet);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.btnAuto);
            this.Controls.Add(this.spinH);
            this.Controls.Add(this.spinY);
            this.Controls.Add(this.lblH);
            this.Controls.Add(this.lblY);
            this.Controls.Add(this.spinW);
            this.Controls.Add(this.spinX);
            this.Controls.Add(this.lblW);
            this.Controls.Add(this.lblX);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VgaSettingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "VGA设置";
            this.Load += new System.EventHandler(this.VgaSettingForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.spinX.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinH.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        IProcessorController controller;

        private LabelControl lblX;
        private SpinEdit spinX;
        private LabelControl lblY;
        private SpinEdit spinY;
        private LabelControl lblW;
        private SpinEdit spinW;
        private LabelControl lblH;
        private SpinEdit spinH;
        private SimpleButton btnAuto;
        private SimpleButton btnGet;
        private SimpleButton btnSet;
        private SimpleButton btnLock;
        private SimpleButton btnUnlock;

        /// <summary>
        /// The editors show the cached VgaParam at once, before Load asks the controller for fresh
        /// values.
        /// </summary>
        public VgaSettingForm(IProcessorController processorController)
        {
            InitializeComponent();
            this.controller = processorController;
            UpdateData();
        }

        private void UpdateData()
        {
            this.spinX.Value = this.controller.VgaParam.x;
            this.spinY.Value = this.controller.VgaParam.y;
            this.spinW.Value = this.controller.VgaParam.cx;
            this.spinH.Value = this.controller.VgaParam.cy;
        }

        private void VgaSettingForm_Load(object sender, EventArgs e)
        {
            controller.GetVgaParam();
            // BeginInvoke runs UpdateData on the thread that owns the form's controls, whatever
            // thread the callback fires on.
            Util.ScheduleCallback(300, () =>
            {
                this.BeginInvoke(new Action(() =>
                {
                    UpdateData();
                }));
            });
        }

        private void btnAuto_Click(object sender, EventArgs e)
        {
            controller.SetVgaAuto();
        }

        private void btnGet_Click(object sender, EventArgs e)
        {
            this.controller.GetVgaParam();
            Util.ScheduleCallback(300, () =>
            {
                this.BeginInvoke(new Action(() =>
                {
                    UpdateData();
                }));
            });
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            // The editors use the integer mask "d" with a maximum of 4096, so each decimal casts
            // to int without overflow. spinH is read-only, so cy sends back the last value that
            // was loaded.
            Rect param = new Rect();
            param.x = (int)spinX.Value;
            param.y = (int)spinY.Value;
            param.cx = (int)spinW.Value;
            param.cy = (int)spinH.Value;
            controller.SetVgaParam(param);
        }

        private void btnLock_Click(object sender, EventArgs e)
        {
            controller.LockVgaParam();
        }

        private void btnUnlock_Click(object sender, EventArgs e)
        {
            controller.UnlockVgaParam();
        }
    }
}
