using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    /// <summary>
    /// 普通节目属性面板：名称、播放时长、背景和背景音乐。
    /// </summary>
    public partial class NormalPropertyPanel : UserControl, INormalProgramPropertyPanel
    {
        private NormalProgram programInfo;
        private bool updatingControls;

        public int CanvasId { get; private set; }
        public NormalProgram Info { get { return programInfo; } }

        /// <summary>
        /// Program events carry no window, so the window id is always -1.
        /// </summary>
        public event CanvasEventHandler ProgramNameChanged;
        public event CanvasEventHandler ProgramBackgroundChanged;
        public event CanvasEventHandler ProgramInfoChanged;

        public NormalPropertyPanel()
        {
            InitializeComponent();
        }

        public void Initialize(int canvasId, NormalProgram programInfo)
        {
            CanvasId = canvasId;
            this.programInfo = programInfo;
            UpdateControls();
        }

        private void UpdateControls()
        {
            updatingControls = true;

            tbName.Text = programInfo.Title;
            cbPlayByLength.Checked = programInfo.PlayByLength;
            numTotalLength.Value = (decimal)Math.Max((float)numTotalLength.Minimum, Math.Min((float)numTotalLength.Maximum, programInfo.TotalLength));
            numTotalLength.Enabled = programInfo.PlayByLength;

            rbBackImage.Checked = programInfo.UseBackImage;
            rbBackColor.Checked = !programInfo.UseBackImage;
            btnBackColor.BackColor = programInfo.BackColor;
            tbBackImage.Text = programInfo.BackImage;
            // A layout not in the list shows the first one, 拉伸.
            int index = cboImageType.FindStringExact(programInfo.BackImageLayout);
            cboImageType.SelectedIndex = index < 0 ? 0 : index;

            lbMusic.Items.Clear();
            foreach (string music in programInfo.MusicList)
            {
                lbMusic.Items.Add(music);
            }
            UpdateMusicButtons();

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

            programInfo.Title = tbName.Text;
            OnChangeName();
        }

        private void cbPlayByLength_CheckedChanged(object sender, EventArgs e)
        {
            if (updatingControls) return;

            programInfo.PlayByLength = cbPlayByLength.Checked;
            numTotalLength.Enabled = cbPlayByLength.Checked;
            OnChangeInfo();
        }

        private void numTotalLength_ValueChanged(object sender, EventArgs e)
        {
            if (updatingControls) return;

            programInfo.TotalLength = (float)numTotalLength.Value;
            OnChangeInfo();
        }

        /// <summary>
        /// The picture is used only in picture mode and only when the file exists; otherwise the
        /// colour is shown, as in the simple canvas settings.
        /// </summary>
        private void UpdateBackground()
        {
            if (updatingControls) return;

            programInfo.BackColor = btnBackColor.BackColor;
            programInfo.BackImage = tbBackImage.Text;
            programInfo.BackImageLayout = cboImageType.Text;
            programInfo.UseBackImage = rbBackImage.Checked && File.Exists(tbBackImage.Text);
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
            rbBackImage.Checked = true;
            UpdateBackground();
        }

        private void cboImageType_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateBackground();
        }

        private void UpdateMusicButtons()
        {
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
            foreach (string file in dlg.FileNames)
            {
                programInfo.MusicList.Add(file);
                lbMusic.Items.Add(file);
            }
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
            programInfo.MusicList.RemoveAt(index);
            lbMusic.Items.RemoveAt(index);
            if (lbMusic.Items.Count > 0)
            {
                lbMusic.SelectedIndex = Math.Min(index, lbMusic.Items.Count - 1);
            }
            UpdateMusicButtons();
            OnChangeInfo();
        }

        private void btnMusicUp_Click(object sender, EventArgs e)
        {
            int index = lbMusic.SelectedIndex;
            if (index < 1)
            {
                return;
            }
            SwapMusic(index, index - 1);
        }

        private void btnMusicDown_Click(object sender, EventArgs e)
        {
            int index = lbMusic.SelectedIndex;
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
            string music = programInfo.MusicList[index0];
            programInfo.MusicList[index0] = programInfo.MusicList[index1];
            programInfo.MusicList[index1] = music;
            lbMusic.Items[index0] = programInfo.MusicList[index0];
            lbMusic.Items[index1] = programInfo.MusicList[index1];
            lbMusic.SelectedIndex = index1;
            OnChangeInfo();
        }
    }
}
