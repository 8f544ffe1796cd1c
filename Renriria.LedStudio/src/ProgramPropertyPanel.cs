/*
 * Shows one program's name, play-by-length setting, total length, background and optional music
 * list in form controls, and writes each user edit straight back. The title goes into the shared
 * ProgramInfo, tracks go into the caller's list, and the other settings go through the abstract
 * Save methods. ShowProgram must run before any handler, because the handlers use the CanvasId,
 * programInfo and musicList it stores. While it fills the controls, updatingControls mutes the
 * change handlers. After each edit, one of the three events is raised with the canvas id and
 * program id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    /// <summary>
    /// 节目属性面板：名称、播放时长、背景和背景音乐，常驻节目与普通节目共用。这些字段在两种节目上
    /// 同名而不在 ProgramInfo 上，所以由子类读出交给 ShowProgram，并在 Save 方法里写回。没有音乐
    /// 列表的节目(常驻节目)不显示背景音乐部分。
    /// </summary>
    public abstract partial class ProgramPropertyPanel : UserControl
    {
        /// <summary>
        /// Object passed to ShowProgram; title edits are written into it directly, and it is the
        /// payload of the background and info events.
        /// </summary>
        private ProgramInfo programInfo;
        /// <summary>
        /// The caller's own list, edited in place; its indices stay equal to those of
        /// lbMusic.Items, and null means the music section is hidden.
        /// </summary>
        private List<string> musicList;
        /// <summary>
        /// True only while ShowProgram assigns control values, so the change events those
        /// assignments raise save nothing.
        /// </summary>
        private bool updatingControls;

        public int CanvasId { get; private set; }

        /// <summary>
        /// Program events carry no window, so the window id is always -1.
        /// </summary>
        public event CanvasEventHandler ProgramNameChanged;
        public event CanvasEventHandler ProgramBackgroundChanged;
        public event CanvasEventHandler ProgramInfoChanged;

        protected ProgramPropertyPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Implemented by the concrete panel to store the value on its own program type.
        /// </summary>
        protected abstract void SavePlayByLength(bool playByLength);
        protected abstract void SaveTotalLength(float totalLength);
        protected abstract void SaveBackground(bool useBackImage, Color backColor, string backImage, string backImageLayout);

        protected void ShowProgram(int canvasId, ProgramInfo programInfo, bool playByLength, float totalLength,
            bool useBackImage, Color backColor, string backImage, string backImageLayout, List<string> musicList)
        {
            CanvasId = canvasId;
            this.programInfo = programInfo;
            this.musicList = musicList;
            // Set before any control is touched, since each assignment below can raise a handler
            // that would save and raise events.
            updatingControls = true;

            tbName.Text = programInfo.Title;
            cbPlayByLength.Checked = playByLength;
            // NumericUpDown throws when Value is outside Minimum..Maximum, so the stored length is
            // clamped first; with a Maximum of 3600 and a length of 5000, 3600 is shown, while the
            // stored 5000 is unchanged until the user edits it.
            numTotalLength.Value = (decimal)Math.Max((float)numTotalLength.Minimum, Math.Min((float)numTotalLength.Maximum, totalLength));
            numTotalLength.Enabled = playByLength;

            rbBackImage.Checked = useBackImage;
            rbBackColor.Checked = !useBackImage;
            btnBackColor.BackColor = backColor;
            tbBackImage.Text = backImage;
            // A layout not in the list shows the first one, 拉伸.
            int index = cboImageType.FindStringExact(backImageLayout);
            cboImageType.SelectedIndex = index < 0 ? 0 : index;

            // Only null hides the section; an empty list still shows it so tracks can be added.
            bool hasMusic = musicList != null;
            divider2.Visible = labelMusic.Visible = lbMusic.Visible = hasMusic;
            btnAddMusic.Visible = btnDeleteMusic.Visible = btnMusicUp.Visible = btnMusicDown.Visible = hasMusic;
            // Cleared even when hidden so a previously shown program's tracks do not remain.
            lbMusic.Items.Clear();
            if (hasMusic)
            {
                foreach (string music in musicList)
                {
                    lbMusic.Items.Add(music);
                }
                // After the refill no item is selected, so delete, up and down start disabled.
                UpdateMusicButtons();
            }

            updatingControls = false;
        }

        private void OnChangeName()
        {
            if (ProgramNameChanged != null)
            {
                ProgramNameChanged(CanvasId, programInfo.Id, -1, programInfo.Title);
            }
        }

        private void OnChangeBackground()
        {
            if (ProgramBackgroundChanged != null)
            {
                ProgramBackgroundChanged(CanvasId, programInfo.Id, -1, programInfo);
            }
        }

        private void OnChangeInfo()
        {
            if (ProgramInfoChanged != null)
            {
                ProgramInfoChanged(CanvasId, programInfo.Id, -1, programInfo);
            }
        }

        private void tbName_TextChanged(object sender, EventArgs e)
        {
            if (updatingControls) return;

            // Written before the event so listeners reading programInfo see the new name.
            programInfo.Title = tbName.Text;
            OnChangeName();
        }

        private void cbPlayByLength_CheckedChanged(object sender, EventArgs e)
        {
            if (updatingControls) return;

            SavePlayByLength(cbPlayByLength.Checked);
            // The length box is editable only while play-by-length is on.
            numTotalLength.Enabled = cbPlayByLength.Checked;
            OnChangeInfo();
        }

        private void numTotalLength_ValueChanged(object sender, EventArgs e)
        {
            if (updatingControls) return;

            SaveTotalLength((float)numTotalLength.Value);
            OnChangeInfo();
        }

        /// <summary>
        /// The picture is used only in picture mode and only when the file exists; otherwise the
        /// colour is shown, as in the simple canvas settings.
        /// </summary>
        private void UpdateBackground()
        {
            if (updatingControls) return;

            // The path and layout are saved even in colour mode, so switching back to the picture
            // keeps them.
            SaveBackground(rbBackImage.Checked && File.Exists(tbBackImage.Text), btnBackColor.BackColor, tbBackImage.Text, cboImageType.Text);
            OnChangeBackground();
        }

        private void rbBackColor_CheckedChanged(object sender, EventArgs e)
        {
            UpdateBackground();
        }

        private void btnBackColor_Click(object sender, EventArgs e)
        {
            ColorDialog dlg = new ColorDialog();
            dlg.FullOpen = true;
            dlg.Color = btnBackColor.BackColor;
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            btnBackColor.BackColor = dlg.Color;
            UpdateBackground();
        }

        private void btScan_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "打开图片文件";
            dlg.Filter = "图片文件(*.bmp;*.png;*.jpg;*.jpeg)|*.bmp;*.png;*.jpg;*.jpeg";
            dlg.CheckFileExists = true;
            dlg.CheckPathExists = true;
            dlg.RestoreDirectory = true;
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            tbBackImage.Text = dlg.FileName;
            // If picture mode was already on, setting Checked raises no event, so the new path is
            // saved by the explicit call below.
            rbBackImage.Checked = true;
            UpdateBackground();
        }

        private void cboImageType_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateBackground();
        }

        private void UpdateMusicButtons()
        {
            // For three tracks: index 0 enables delete and down, index 2 enables delete and up,
            // and -1 disables all three.
            int index = lbMusic.SelectedIndex;
            btnDeleteMusic.Enabled = index >= 0;
            btnMusicUp.Enabled = index > 0;
            btnMusicDown.Enabled = index >= 0 && index < lbMusic.Items.Count - 1;
        }

        private void lbMusic_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateMusicButtons();
        }

        private void btnAddMusic_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "添加背景音乐";
            dlg.Filter = "音频文件(*.mp3;*.wav;*.wma)|*.mp3;*.wav;*.wma|所有文件(*.*)|*.*";
            dlg.Multiselect = true;
            dlg.CheckFileExists = true;
            dlg.RestoreDirectory = true;
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // Each file is appended to the list and the box at the same index; a file already
            // present is added again.
            foreach (string file in dlg.FileNames)
            {
                musicList.Add(file);
                lbMusic.Items.Add(file);
            }
            // Selecting the last new track raises lbMusic_SelectedIndexChanged, which refreshes
            // the buttons.
            lbMusic.SelectedIndex = lbMusic.Items.Count - 1;
            OnChangeInfo();
        }

        private void btnDeleteMusic_Click(object sender, EventArgs e)
        {
            int index = lbMusic.SelectedIndex;
            if (index < 0)
            {
                return;
            }
            // Removed from both at the same index to keep them aligned.
            musicList.RemoveAt(index);
            lbMusic.Items.RemoveAt(index);
            if (lbMusic.Items.Count > 0)
            {
                // The selection stays at the same position or moves to the new last item; deleting
                // index 2 of three selects index 1.
                lbMusic.SelectedIndex = Math.Min(index, lbMusic.Items.Count - 1);
            }
            // Called directly because an emptied list leaves no selection to set.
            UpdateMusicButtons();
            OnChangeInfo();
        }

        private void btnMusicUp_Click(object sender, EventArgs e)
        {
            int index = lbMusic.SelectedIndex;
            // The first track cannot move up.
            if (index < 1)
            {
                return;
            }
            SwapMusic(index, index - 1);
        }

        private void btnMusicDown_Click(object sender, EventArgs e)
        {
            int index = lbMusic.SelectedIndex;
            // The last track cannot move down.
            if (index < 0 || index >= lbMusic.Items.Count - 1)
            {
                return;
            }
            SwapMusic(index, index + 1);
        }

        /// <summary>
        /// The list plays in order, so moving a track changes when it plays.
        /// </summary>
        private void SwapMusic(int index0, int index1)
        {
            // Swap in the list first, then copy both entries into the box so the two stay
            // identical.
            string music = musicList[index0];
            musicList[index0] = musicList[index1];
            musicList[index1] = music;
            lbMusic.Items[index0] = musicList[index0];
            lbMusic.Items[index1] = musicList[index1];
            // The selection follows the moved track, so repeated clicks keep moving it, and the
            // selection change refreshes the buttons.
            lbMusic.SelectedIndex = index1;
            OnChangeInfo();
        }
    }
}
