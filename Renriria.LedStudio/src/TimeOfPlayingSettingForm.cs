/*
 * Shows and edits the play-time schedule held in a ProjectSettingInfo's PlayTimeList, one list row
 * per entry. Initialize must run before any button is used, because every handler reads
 * projectInfo. Add, edit and double-click open a PlayTimeEditFrom on the same ProjectSettingInfo,
 * and EventFun rebuilds the rows whenever that dialog raises AddPlayTime. Delete and clear change
 * the list and the rows directly. Each of these actions then raises ChangeParam, while the check
 * box writes Playing and raises ExecutiveOrder with its state.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public partial class TimeOfPlayingSettingForm : Form
    {
        private ProjectSettingInfo projectInfo;

        public TimeOfPlayingSettingForm()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Raised after each add, edit, delete or clear; add and edit raise it once their dialog
        /// closes, whether or not anything was changed.
        /// </summary>
        public event Action ChangeParam;
        public event Action<bool> ExecutiveOrder;

        public void Initialize(ProjectSettingInfo info)
        {
            this.projectInfo = info;
            this.UpdateControls();
        }

        /// <summary>
        /// Appends rows without clearing the list view first; EventFun is the variant that clears
        /// before rebuilding.
        /// </summary>
        private void UpdateControls()
        {
            int i = this.projectInfo.PlayTimeList.Count;
            if (i != 0)
            {
                for (int j = 0; j < i; j++)
                {
                    ProgramPlayInfo pi = this.projectInfo.PlayTimeList[j];
                    ListViewItem item = new ListViewItem();
                    // Columns in order: 1-based position, Order, FilePath, start time, then stop
                    // time, date range and weekdays, each replaced by the same placeholder text
                    // when its flag leaves it unrestricted.
                    item.Text = (j + 1).ToString();
                    item.SubItems.Add(pi.Order);
                    item.SubItems.Add(pi.FilePath);
                    item.SubItems.Add(pi.PlayTime.ToShortTimeString());

                    if (pi.bTime)
                    {
                        item.SubItems.Add(pi.StopTime.ToShortTimeString());
                    }
                    else
                    {
                        item.SubItems.Add("无限制");
                    }

                    if (pi.bDateLim)
                        item.SubItems.Add(pi.PlayDate.ToLongDateString() + "-" + pi.StopDate.ToLongDateString());
                    else
                        item.SubItems.Add("无限制");

                    // bAllWeek works the opposite way to the other two flags: true means no
                    // weekday restriction, so PlayWeek is shown only when it is false.
                    if (!pi.bAllWeek)
                        item.SubItems.Add(pi.PlayWeek);
                    else
                        item.SubItems.Add("无限制");

                    this.listView.Items.Add(item);
                }
                // Setting Checked raises CheckedChanged when the value differs, which writes
                // Playing back and fires ExecutiveOrder; with an empty list the box keeps its
                // unchecked designer default.
                cbPalying.Checked = this.projectInfo.Playing;
            }
        }

        private void OnChangedParam()
        {
            if (this.ChangeParam != null)
                this.ChangeParam();
        }

        private void OnExecutiveOrder()
        {
            if (this.ExecutiveOrder != null)
                this.ExecutiveOrder(this.cbPalying.Checked);
        }

        private void EventFun()
        {
            int i = this.projectInfo.PlayTimeList.Count;
            // Clearing first makes repeated calls from the edit dialog safe to repeat: rows always
            // mirror PlayTimeList exactly.
            this.listView.Items.Clear();
            if (i != 0)
            {
                for (int j = 0; j < i; j++)
                {
                    ProgramPlayInfo pi = this.projectInfo.PlayTimeList[j];
                    ListViewItem item = new ListViewItem();
                    item.Text = (j + 1).ToString();
                    item.SubItems.Add(pi.Order);
                    item.SubItems.Add(pi.FilePath);
                    item.SubItems.Add(pi.PlayTime.ToShortTimeString());

                    if (pi.bTime)
                    {
                        item.SubItems.Add(pi.StopTime.ToShortTimeString());
                    }
                    else
                    {
                        item.SubItems.Add("无限制");
                    }

                    if (pi.bDateLim)
                        item.SubItems.Add(pi.PlayDate.ToLongDateString() + "-" + pi.StopDate.ToLongDateString());
                    else
                        item.SubItems.Add("无限制");

                    if (!pi.bAllWeek)
                        item.SubItems.Add(pi.PlayWeek);
                    else
                        item.SubItems.Add("无限制");

                    this.listView.Items.Add(item);
                }
            }
        }
        private void btnAdd_Click(object sender, EventArgs e)
        {
            PlayTimeEditFrom playTimeEditForm = new PlayTimeEditFrom();
            playTimeEditForm.Initialize(this.projectInfo);
            // EventFun refreshes the rows each time the dialog raises AddPlayTime, while the
            // dialog is still open.
            playTimeEditForm.AddPlayTime += this.EventFun;
            playTimeEditForm.ShowDialog();

            this.OnChangedParam();
        }

        private void btnQuite_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            this.projectInfo.PlayTimeList.Clear();
            this.listView.Items.Clear();
            this.OnChangedParam();
        }

        private void UpdateListViewIndexes()
        {
            foreach (ListViewItem item in listView.Items)
            {
                item.Text = (item.Index + 1).ToString();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (this.listView.SelectedIndices.Count == 0)
                return;

            // Only the first selected row is used; its index equals the entry's position in
            // PlayTimeList because rows are built in list order.
            int index = this.listView.SelectedIndices[0];
            this.projectInfo.PlayTimeList.RemoveAt(index);

            // The neighbour is selected before removal so a selection remains: with three rows,
            // deleting index 1 selects index 2, which becomes index 1; deleting the last selects
            // the previous one; deleting the only row leaves nothing selected.
            if (index < this.listView.Items.Count - 1)
            {
                this.listView.Items[index + 1].Selected = true;
            }
            else if (index > 0)
            {
                this.listView.Items[index - 1].Selected = true;
            }

            this.listView.Items.RemoveAt(index);
            this.UpdateListViewIndexes();
            this.OnChangedParam();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (this.listView.SelectedIndices.Count == 0)
                return;
            int index = this.listView.SelectedIndices[0];
            PlayTimeEditFrom playTimeEditForm = new PlayTimeEditFrom();
            playTimeEditForm.Initialize(this.projectInfo, index);
            playTimeEditForm.AddPlayTime += this.EventFun;
            playTimeEditForm.ShowDialog();
            this.OnChangedParam();
        }

        private void cbPlaying_CheckedChanged(object sender, EventArgs e)
        {
            this.projectInfo.Playing = this.cbPalying.Checked;
            this.OnExecutiveOrder();
        }

        private void listView_MouseDoubleCliceed(object sender, MouseEventArgs e)
        {
            if (this.listView.SelectedIndices.Count == 0)
                return;
            int index = this.listView.SelectedIndices[0];
            PlayTimeEditFrom playTimeEditForm = new PlayTimeEditFrom();
            playTimeEditForm.Initialize(this.projectInfo, index);
            playTimeEditForm.AddPlayTime += this.EventFun;
            playTimeEditForm.ShowDialog();
            this.OnChangedParam();
        }
    }
}
