/*
 * Lets the user edit startup settings and applies each change at once. The autostart checkbox adds
 * or removes a value under the machine-wide Run registry key. The load, play and timed-restart
 * controls write into the shared ProjectSettingInfo and rewrite Setting.ini, and restart changes
 * also raise UpdateSoftWear. Initialize must run first, because every handler writes to project.
 * While controls are being filled, the updatingControls flag makes each handler return early, so
 * loading the settings never writes anything back.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Renriria.LedStudio
{
    /// <summary>
    /// 程序启动设置窗体
    /// </summary>
    public class SoftwareStartSettingForm : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox cbAutomaticStart;
        private System.Windows.Forms.CheckBox cbAutoLoadFile;
        private System.Windows.Forms.CheckBox cbAutoPlayerFile;
        private System.Windows.Forms.CheckBox cbReboot;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudDay;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dtPicker;

        /// <summary>
        /// 相关工程文件
        /// </summary>
        private ProjectSettingInfo project;

        /// <summary>
        /// 更新控件ing
        /// </summary>
        private bool updatingControls;

        /// <summary>
        /// 实时更新软件设置事件(开机自启动,定时重启)
        /// </summary>
        public event Action UpdateSoftWear;

        /// <summary>
        /// 创建一个程序启动设置窗体实例
        /// </summary>
        public SoftwareStartSettingForm() 
        {
            InitializeComponent();     
        }

        /// <summary>
        /// Releases the designer component container when disposing, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the dialog and wires each editable control to its change handler; nudDay starts
        /// at 1 with a minimum of 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbAutomaticStart = new System.Windows.Forms.CheckBox();
            this.cbAutoLoadFile = new System.Windows.Forms.CheckBox();
            this.cbAutoPlayerFile = new System.Windows.Forms.CheckBox();
            this.cbReboot = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.nudDay = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dtPicker = new System.Windows.Forms.DateTimePicker();
            ((System.ComponentModel.ISupportInitialize)(this.nudDay)).BeginInit();
            this.SuspendLayout();
            // 
            // cbAutomaticStart
            // 
            this.cbAutomaticStart.AutoSize = true;
            this.cbAutomaticStart.Location = new System.Drawing.Point(12, 12);
            this.cbAutomaticStart.Name = "cbAutomaticStart";
            this.cbAutomaticStart.Size = new System.Drawing.Size(84, 16);
            this.cbAutomaticStart.TabIndex = 0;
            this.cbAutomaticStart.Text = "开机自启动";
            this.cbAutomaticStart.UseVisualStyleBackColor = true;
            this.cbAutomaticStart.CheckedChanged += new System.EventHandler(this.cbAutomaticStart_CheckedChanged);
            // 
            // cbAutoLoadFile
            // 
            this.cbAutoLoadFile.AutoSize = true;
            this.cbAutoLoadFile.Location = new System.Drawing.Point(12, 35);
            this.cbAutoLoadFile.Name = "cbAutoLoadFile";
            this.cbAutoLoadFile.Size = new System.Drawing.Size(132, 16);
            this.cbAutoLoadFile.TabIndex = 1;
            this.cbAutoLoadFile.Text = "启动时自动加载文件";
            this.cbAutoLoadFile.UseVisualStyleBackColor = true;
            this.cbAutoLoadFile.CheckedChanged += new System.EventHandler(this.cbAutoLoadFile_CheckedChanged);
            // 
            // cbAutoPlayerFile
            // 
            this.cbAutoPlayerFile.AutoSize = true;
            this.cbAutoPlayerFile.Location = new System.Drawing.Point(12, 57);
            this.cbAutoPlayerFile.Name = "cbAutoPlayerFile";
            this.cbAutoPlayerFile.Size = new System.Drawing.Size(132, 16);
            this.cbAutoPlayerFile.TabIndex = 1;
            this.cbAutoPlayerFile.Text = "启动时自动播放文件";
            this.cbAutoPlayerFile.UseVisualStyleBackColor = true;
            this.cbAutoPlayerFile.CheckedChanged += new System.EventHandler(this.cbAutoPlayerFile_CheckedChanged);
            // 
            // cbReboot
            // 
            this.cbReboot.AutoSize = true;
            this.cbReboot.Location = new System.Drawing.Point(12, 79);
            this.cbReboot.Name = "cbReboot";
            this.cbReboot.Size = new System.Drawing.Size(96, 16);
            this.cbReboot.TabIndex = 1;
            this.cbReboot.Text = "定时重启软件";
            this.cbReboot.UseVisualStyleBackColor = true;
            this.cbReboot.CheckedChanged += new System.EventHandler(this.cbReboot_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(38, 103);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "每";
            // 
            // nudDay
            // 
            this.nudDay.Location = new System.Drawing.Point(59, 99);
            this.nudDay.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudDay.Name = "nudDay";
            this.nudDay.Size = new System.Drawing.Size(63, 21);
            this.nudDay.TabIndex = 4;
            this.nudDay.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudDay.ValueChanged += new System.EventHandler(this.nudDay_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(129, 103);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "天,重启一次软件";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(38, 138);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "重启时间:";
            // 
            // dtPicker
            // 
            this.dtPicker.CustomFormat = "HH:mm:ss";
            this.dtPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtPicker.Location = new System.Drawing.Point(94, 134);
            this.dtPicker.Name = "dtPicker";
            this.dtPicker.ShowUpDown = true;
            this.dtPicker.Size = new System.Drawing.Size(92, 21);
            this.dtPicker.TabIndex = 49;
            this.dtPicker.Value = new System.DateTime(2015, 5, 8, 0, 0, 0, 0);
            this.dtPicker.ValueChanged += new System.EventHandler(this.dtPicker_ValueChanged);
            // 
            // SoftwareStartSettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(233, 179);
            this.Controls.Add(this.dtPicker);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nudDay);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbReboot);
            this.Controls.Add(this.cbAutoPlayerFile);
            this.Controls.Add(this.cbAutoLoadFile);
            this.Controls.Add(this.cbAutomaticStart);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SoftwareStartSettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "启动设置";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.nudDay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// 根据工程文件
        /// </summary>
        /// <param name="info"></param>
        public void Initialize(ProjectSettingInfo info)
        {
            // Keeps a reference to the caller's settings object, so later edits change that same
            // object rather than a copy made here.
            project = info;
            UpdateControls();
        }

        /// <summary>
        /// 更新该窗体相关控件
        /// </summary>
        private void UpdateControls()
        {
            // Setting Checked or Value below raises the change handlers; this flag makes them
            // return early, so filling the form does not touch the registry or Setting.ini.
            updatingControls = true;

            // The autostart box is read from the registry, not from project, so it reflects this
            // machine's actual Run entry.
            UpdatecbAutomaticStart();
            cbAutoLoadFile.Checked = project.AutoLoad;

            // Auto-play is only offered when auto-load is on; otherwise it is shown unchecked and
            // disabled, whatever project.AutoPlayer holds.
            if (cbAutoLoadFile.Checked)
            {
                cbAutoPlayerFile.Enabled = true;
                cbAutoPlayerFile.Checked = project.AutoPlayer;
            }

            else
            {
                cbAutoPlayerFile.Enabled = false;
                cbAutoPlayerFile.Checked = false;
            }

            cbReboot.Checked = project.AutoReboot;

            if (project.AutoReboot == true)
            {
                nudDay.Enabled = true;
                dtPicker.Enabled = true;
            }

            else
            {
                nudDay.Enabled = false;
                dtPicker.Enabled = false;
            }

            // NumericUpDown throws when the value falls outside Minimum 1 and the default Maximum
            // of 100, so project.day must lie in that range.
            nudDay.Value = project.day;
            dtPicker.Value = project.time;

            updatingControls = false;
        }

        /// <summary>
        /// 设置软件开机自启动
        /// </summary>
        /// <param name="fileName">软件路径</param>
        /// <param name="isAutoRun">是否设置实时</param>
        private void SetAutoRun(string fileName, bool isAutoRun)
        {
            Microsoft.Win32.RegistryKey reg = null;

            try
            {

                if (!System.IO.File.Exists(fileName))
                {
                    Util.ShowMessageBox("程序设置失败!");
                }

                // The Run value is named after the executable file. For example, C:\App\Player.exe
                // gives the name Player.exe and the data "C:\App\Player.exe" -expert, with the
                // path in quotes.
                string name = fileName.Substring(fileName.LastIndexOf(@"\") + 1);
                string fullVal = @"""" + fileName + @""" -expert";

                // The Run key is under LocalMachine, so writing it needs administrator rights. Any
                // exception is written to the console and reported, and the checkbox is set back
                // to its earlier state.
                reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);

                // When enabling, the key is created if it could not be opened, and any existing
                // value with the same name is overwritten.
                if (isAutoRun)
                {
                    if (reg == null)
                    {
                        reg = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run");
                    }
                    reg.SetValue(name, fullVal);
                }

                else
                {
                    if (reg != null)
                    {
                        // Removes only this executable's entry; other programs' Run values are
                        // left alone.
                        reg.DeleteValue(name);
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                Util.ShowMessageBox("程序设置失败!");
                // The flag is raised around the revert so that setting Checked does not call
                // SetAutoRun again for the opposite state.
                updatingControls = true;
                cbAutomaticStart.Checked = !isAutoRun;
                updatingControls = false;
            }
            finally
            {
                if (reg != null)
                {
                    reg.Close();
                }
            }
        }

        /// <summary>
        /// 程序启动复选框改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbAutomaticStart_CheckedChanged(object sender, EventArgs e)
        {
            if (updatingControls)
                return;
            // The registry is written the moment the box is toggled; nothing here saves it to
            // Setting.ini.
            SetAutoRun(Application.ExecutablePath, cbAutomaticStart.Checked);
        }

        /// <summary>
        /// 自动加载文件复选框改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbAutoLoadFile_CheckedChanged(object sender, EventArgs e)
        {
            if (updatingControls)
                return;

            // AutoLoad is stored before the play box is cleared, because unchecking it below fires
            // cbAutoPlayerFile_CheckedChanged, which saves the file with the new AutoLoad already
            // in place.
            project.AutoLoad = cbAutoLoadFile.Checked;

            if (cbAutoLoadFile.Checked)
            {
                cbAutoPlayerFile.Enabled = true;
            }

            else
            {
                cbAutoPlayerFile.Enabled = false;
                // If the box was checked, this fires its handler, which sets project.AutoPlayer to
                // false and saves; the file is then written a second time just below.
                cbAutoPlayerFile.Checked = false;
            }

            SaveSetting();
        }

        /// <summary>
        /// 自动播放文件复选框改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbAutoPlayerFile_CheckedChanged(object sender, EventArgs e)
        {
            if (updatingControls)
                return;

            project.AutoPlayer = cbAutoPlayerFile.Checked;
            SaveSetting();          
        }

        /// <summary>
        /// 定时重启复选框改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbReboot_CheckedChanged(object sender, EventArgs e)
        {
            if (updatingControls)
                return;

            project.AutoReboot = cbReboot.Checked;

            if (project.AutoReboot == true)
            {
                nudDay.Enabled = true;
                dtPicker.Enabled = true;
            }

            else
            {
                nudDay.Enabled = false;
                dtPicker.Enabled = false;
            }

            // Keeps only the picker's time of day and puts it on today's date. For example, a
            // picker showing 03:30:00 gives today at 03:30:00.
            project.time = new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day,dtPicker.Value.Hour,dtPicker.Value.Minute,dtPicker.Value.Second);

            SaveSetting();

            // Lets subscribers re-read the restart settings at once, without waiting for the
            // dialog to close.
            OnUpdateSoftWear();

        }

        /// <summary>
        /// 定时重启时间设置值改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nudDay_ValueChanged(object sender, EventArgs e)
        {
            if (updatingControls)
                return;

            project.day = (int)nudDay.Value;
            // The time is rebuilt here as well, so a change to the day count also moves
            // project.time onto today's date.
            project.time = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, dtPicker.Value.Hour, dtPicker.Value.Minute, dtPicker.Value.Second);
            SaveSetting();
            OnUpdateSoftWear();
        }

        /// <summary>
        /// 时间节点改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtPicker_ValueChanged(object sender, EventArgs e)
        {
            if (updatingControls)
                return;

            project.time = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, dtPicker.Value.Hour, dtPicker.Value.Minute, dtPicker.Value.Second);
            SaveSetting();
            OnUpdateSoftWear();
        }

        /// <summary>
        /// 窗体更新了控件
        /// </summary>
        private void UpdatecbAutomaticStart()
        {
            Microsoft.Win32.RegistryKey reg = null;

            string keyValue = "";

            // The value name and data are derived exactly as SetAutoRun derives them, so the box
            // is checked only when the stored string matches character for character.
            string fileName = Application.ExecutablePath;

            try
            {
                if (!System.IO.File.Exists(fileName))
                    return;

                string name = fileName.Substring(fileName.LastIndexOf(@"\") + 1);
                string fullVal = @"""" + fileName + @""" -expert";

                reg = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", false);

                if (reg == null) 
                {
                    cbAutomaticStart.Checked = false;
                }
                else
                {
                    // Opened read-only, so this check needs no administrator rights, unlike
                    // SetAutoRun.
                    keyValue = (string)reg.GetValue(name, true);
                }

                if (keyValue == fullVal)
                {
                    cbAutomaticStart.Checked = true;
                }

                else
                {
                    cbAutomaticStart.Checked = false;
                }
            }

            catch
            {

            }

            finally
            {
                if (reg != null)
                {
                    reg.Close();
                }
            }     
        }

        /// <summary>
        /// 保存配置信息
        /// </summary>
        private void SaveSetting()
        {
            // Each call overwrites Setting.ini with the whole serialized project; CreateText
            // truncates any existing file.
            string filename = Application.UserAppDataPath;
            filename += "\\Setting.ini";
            using (StreamWriter xSwWriter = System.IO.File.CreateText(filename))
            {
                xSwWriter.WriteLine(project.SaveToString());
                xSwWriter.Close();
            }
        }

        /// <summary>
        /// 主动调用实时更新软件设置
        /// </summary>
        public void OnUpdateSoftWear()
        {
            // Public so other code can trigger a refresh; this form itself calls it only from the
            // three timed-restart handlers.
            if (UpdateSoftWear != null)
                UpdateSoftWear();
        }
    }
}
