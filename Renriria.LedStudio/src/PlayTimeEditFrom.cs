/*
 * Creates or edits one scheduled command entry in a project's PlayTimeList. An entry holds a
 * command chosen from a fixed list, an optional program file, a start time with an optional stop
 * time, an optional date range and a set of weekdays. The caller first calls one of the Initialize
 * overloads: the one without an index fills in defaults for a new entry, and the one with an index
 * loads that list entry into the controls. Checkbox handlers keep each picker's enabled state
 * matched to its box, and keep the all-week box and the seven day boxes in step. On OK the
 * controls are written back into the entry, a new entry is appended, AddPlayTime is raised and the
 * form closes.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public partial class PlayTimeEditFrom : Form
    {
        ProjectSettingInfo projectInfo;
        /// <summary>
        /// -1 marks a new entry; any other value is the position in projectInfo.PlayTimeList being
        /// edited, which UpdateEdit, UpdateWeek and btnOK_Click all read.
        /// </summary>
        int index = -1;
        public PlayTimeEditFrom()
        {
            InitializeComponent();
        }
        /// <summary>
        /// New-entry mode: index stays -1, so OK appends a fresh entry instead of overwriting one.
        /// </summary>
        public void Initialize(ProjectSettingInfo info)
        {
            projectInfo = info;
            UpdateControls();
        }
        /// <summary>
        /// num must be a valid position in PlayTimeList, and it is stored before UpdateEdit because
        /// UpdateEdit and UpdateWeek read the entry at index.
        /// </summary>
        public void Initialize(ProjectSettingInfo info, int num)
        {
            projectInfo = info;
            index = num;
            UpdateEdit();
        }
        void UpdateEdit()
        {
            // FindString matches the stored Order text against the item texts. Any resulting index
            // other than 0, including -1 when nothing matches, leaves the file button disabled by
            // the next line.
            cmbOrder.SelectedIndex = cmbOrder.FindString(projectInfo.PlayTimeList[index].Order);
            if (cmbOrder.SelectedIndex != 0) btnSel.Enabled = false;
            tbFilePath.Text = projectInfo.PlayTimeList[index].FilePath;
            dtStartPicker.Value = projectInfo.PlayTimeList[index].PlayTime;
            cbStopTime.Checked = projectInfo.PlayTimeList[index].bTime;
            if (cbStopTime.Checked)
            {
                dtStopPicker.Enabled = true;
                dtStopPicker.Value = projectInfo.PlayTimeList[index].StopTime;
            }
            else
            {
                dtStopPicker.Enabled = false;
                // With no stored stop time the picker is disabled but shows the start plus 30
                // minutes, e.g. a start of 08:00:00 shows 08:30:00.
                dtStopPicker.Value = projectInfo.PlayTimeList[index].PlayTime.AddMinutes(30);
            }
            cbTimeLim.Checked = projectInfo.PlayTimeList[index].bDateLim;
            if (cbTimeLim.Checked)
            {
                dtpStart.Value = projectInfo.PlayTimeList[index].PlayDate;
                dtpStop.Value = projectInfo.PlayTimeList[index].StopDate;
            }
            else
            {
                // When the date limit is off, the stored dates are not loaded and both pickers are
                // disabled.
                dtpStart.Enabled = cbTimeLim.Checked;
                dtpStop.Enabled = cbTimeLim.Checked;
            }
            // Setting this box fires cbWeek_CheckedChanged; UpdateWeek then sets the day boxes
            // either all on or from the stored PlayWeek.
            cbWeek.Checked = projectInfo.PlayTimeList[index].bAllWeek;
            UpdateWeek();
        }
        void UpdateControls()
        {
            // Defaults for a new entry: first command, start now, stop 30 minutes later but
            // disabled, no date limit, every day.
            cmbOrder.SelectedIndex = 0;
            dtStartPicker.Value = DateTime.Now;
            dtStopPicker.Value = DateTime.Now.AddMinutes(30);
            cbStopTime.Checked = false;
            dtStopPicker.Enabled = false;
            cbTimeLim.Checked = false;
            dtpStart.Enabled = false;
            dtpStop.Enabled = false;
            cbWeek.Checked = true;
            cbWeek1.Checked = true;
            cbWeek2.Checked = true;
            cbWeek3.Checked = true;
            cbWeek4.Checked = true;
            cbWeek5.Checked = true;
            cbWeek6.Checked = true;
            cbWeek7.Checked = true;
        }
        public event Action AddPlayTime;
        void OnAddPalyTime()
        {
            // The null check lets the dialog close normally when nobody has subscribed.
            if (null != AddPlayTime)
            {
                AddPlayTime();
            }
        }
        void UpdateWeek()
        {
            // When all-week is off, each day box is checked exactly when the stored PlayWeek
            // contains that day's character anywhere, so character order does not matter. This
            // branch reads the entry at index, so it needs edit mode.
            if (cbWeek.Checked==true)
            {
                cbWeek1.Checked = true;
                cbWeek2.Checked = true;
                cbWeek3.Checked = true;
                cbWeek4.Checked = true;
                cbWeek5.Checked = true;
                cbWeek6.Checked = true;
                cbWeek7.Checked = true;
            }
            else
            {
                if (projectInfo.PlayTimeList[index].PlayWeek.IndexOf("一") != -1)
                {
                    cbWeek1.Checked = true;
                }
                else
                {
                    cbWeek1.Checked = false;
                }
                if (projectInfo.PlayTimeList[index].PlayWeek.IndexOf("二") != -1)
                {
                    cbWeek2.Checked = true;
                }
                else
                {
                    cbWeek2.Checked = false;
                }
                if (projectInfo.PlayTimeList[index].PlayWeek.IndexOf("三") != -1)
                {
                    cbWeek3.Checked = true;
                }
                else
                {
                    cbWeek3.Checked = false;
                }
                if (projectInfo.PlayTimeList[index].PlayWeek.IndexOf("四") != -1)
                {
                    cbWeek4.Checked = true;
                }
                else
                {
                    cbWeek4.Checked = false;
                }
                if (projectInfo.PlayTimeList[index].PlayWeek.IndexOf("五") != -1)
                {
                    cbWeek5.Checked = true;
                }
                else
                {
                    cbWeek5.Checked = false;
                }
                if (projectInfo.PlayTimeList[index].PlayWeek.IndexOf("六") != -1)
                {
                    cbWeek6.Checked = true;
                }
                else
                {
                    cbWeek6.Checked = false;
                }
                if (projectInfo.PlayTimeList[index].PlayWeek.IndexOf("日") != -1)
                {
                    cbWeek7.Checked = true;
                }
                else
                {
                    cbWeek7.Checked = false;
                }
            }
        }
        private void cbStopTime_CheckedChanged(object sender, EventArgs e)
        {
            dtStopPicker.Enabled = cbStopTime.Checked;
        }

        private void cbTimeLim_CheckedChanged(object sender, EventArgs e)
        {
            dtpStart.Enabled = cbTimeLim.Checked;
            dtpStop.Enabled = cbTimeLim.Checked;
        }

        private void cbWeek_CheckedChanged(object sender, EventArgs e)
        {
            // If all seven days are checked, all-week is forced on. So unchecking all-week while
            // every day is checked re-checks it at once; the user turns it off by unchecking a
            // single day.
            if (cbWeek1.Checked && cbWeek2.Checked && cbWeek3.Checked && cbWeek4.Checked && cbWeek5.Checked && cbWeek6.Checked && cbWeek7.Checked)
            {
                cbWeek.Checked = true;
            }
            if (cbWeek.Checked)
            {
                cbWeek1.Checked = true;
                cbWeek2.Checked = true;
                cbWeek3.Checked = true;
                cbWeek4.Checked = true;
                cbWeek5.Checked = true;
                cbWeek6.Checked = true;
                cbWeek7.Checked = true;
            }
        }

        private void cbWeek1_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking any day clears all-week. The re-entered cbWeek handler then finds a day
            // unchecked and changes nothing. Checking a day never sets all-week from here.
            if (cbWeek1.Checked == false)
            {
                cbWeek.Checked = false;
            }
        }

        private void cbWeek2_CheckedChanged(object sender, EventArgs e)
        {
            if (cbWeek2.Checked == false)
            {
                cbWeek.Checked = false;
            }
        }

        private void cbWeek3_CheckedChanged(object sender, EventArgs e)
        {
            if (cbWeek3.Checked == false)
            {
                cbWeek.Checked = false;
            }
        }

        private void cbWeek4_CheckedChanged(object sender, EventArgs e)
        {
            if (cbWeek4.Checked == false)
            {
                cbWeek.Checked = false;
            }
        }

        private void cbWeek5_CheckedChanged(object sender, EventArgs e)
        {
            if (cbWeek5.Checked == false)
            {
                cbWeek.Checked = false;
            }
        }

        private void cbWeek6_CheckedChanged(object sender, EventArgs e)
        {
            if (cbWeek6.Checked == false)
            {
                cbWeek.Checked = false;
            }
        }

        private void cbWeek7_CheckedChanged(object sender, EventArgs e)
        {
            if (cbWeek7.Checked == false)
            {
                cbWeek.Checked = false;
            }
        }

        private void btnCancle_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ProgramPlayInfo programInfo;
            if (index == -1)
            {
                programInfo = new ProgramPlayInfo();
            }
            else
            {
                programInfo = projectInfo.PlayTimeList[index];
            }
            // The command is stored as its display text, which UpdateEdit looks up again with
            // FindString, so item texts and stored strings must match.
            programInfo.Order = cmbOrder.SelectedItem.ToString();
            programInfo.FilePath = tbFilePath.Text;
            programInfo.PlayTime = dtStartPicker.Value;
            programInfo.bTime = cbStopTime.Checked;
            if (cbStopTime.Checked)
            {
                programInfo.StopTime = dtStopPicker.Value;
            }
            else
            {
                // bTime tells readers whether StopTime means anything; MinValue is written when it
                // does not.
                programInfo.StopTime = DateTime.MinValue;
            }
            programInfo.bDateLim = cbTimeLim.Checked;
            // With the date limit off, PlayDate and StopDate are not written, so an edited entry
            // keeps its old dates. .Date drops the time of day.
            if (cbTimeLim.Checked)
            {
                programInfo.PlayDate = dtpStart.Value.Date;
                programInfo.StopDate = dtpStop.Value.Date;
            }
            programInfo.bAllWeek = cbWeek.Checked;
            // PlayWeek is only written when not all-week, so an edited entry keeps its previous
            // day string in that case.
            if (!cbWeek.Checked)
            {
                programInfo.PlayWeek = GetWeek();
            }
            if (index == -1)
            {
                projectInfo.PlayTimeList.Add(programInfo);
            }
            // Raised only after the list holds the entry, then the form closes.
            OnAddPalyTime();
            Close();
        }
        /// <summary>
        /// Builds one character per checked day box, starting with cbWeek7 and then cbWeek1 through
        /// cbWeek6. For example, cbWeek7 and cbWeek3 checked give "日三"; no box checked gives an
        /// empty string.
        /// </summary>
        string GetWeek()
        {
            string strWeek = "";
            if (cbWeek7.Checked)
            {
                strWeek += "日";
            }
            if (cbWeek1.Checked)
            {
                strWeek += "一";
            }
            if (cbWeek2.Checked)
            {
                strWeek += "二";
            }
            if (cbWeek3.Checked)
            {
                strWeek += "三";
            }
            if (cbWeek4.Checked)
            {
                strWeek += "四";
            }
            if (cbWeek5.Checked)
            {
                strWeek += "五";
            }
            if (cbWeek6.Checked)
            {
                strWeek += "六";
            }
            return strWeek;
        }

        private void btnSel_Click(object sender, EventArgs e)
        {
            // The chosen .lsp path goes into the read-only text box, which is the only way the UI
            // sets FilePath. Cancelling leaves the current text unchanged.
            OpenFileDialog oDialog = new OpenFileDialog();
            oDialog.Filter = "LedStudio工程文件(*.lsp)|*.lsp";
            oDialog.FilterIndex = 0;
            oDialog.RestoreDirectory = true;
            if (oDialog.ShowDialog() == DialogResult.OK)
            {
                string strName = oDialog.FileName;
                tbFilePath.Text = strName;
            }
        }

        private void cmbOrder_SelIndexChanged(object sender, EventArgs e)
        {
            // Only the first command (index 0) enables the stop-time box and the file button.
            // Other commands disable them but do not clear cbStopTime.Checked or the path, which
            // btnOK_Click still saves.
            if(cmbOrder.SelectedIndex!=0) 
            {
                cbStopTime.Enabled = false;
                btnSel.Enabled = false;
            }
            else
            {
                cbStopTime.Enabled = true;
                btnSel.Enabled = true;
            }
                
        }



    }
}
