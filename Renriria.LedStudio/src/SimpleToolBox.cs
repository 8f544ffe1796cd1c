/*
 * Runs a small always-on-top toolbox form that edits a single SimpleLedCanvas. Its twelve content
 * buttons are dragged onto the canvas, its tool strip plays, pauses and stops the canvas, and up
 * to six mode slots are saved to or loaded from files beside the executable. Current state is
 * always rebuilt from the live canvas by GetCurrentProject and serialized. projectContent holds
 * the serialized baseline from the last save, load or new project, and IsProjectChanged compares
 * against it to decide when to ask before discarding. Loading or creating a project rebuilds the
 * canvas through SyncCanvasWithProject, then refreshes the buttons and the window title.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public partial class SimpleToolBox : Form
    {
        /// <summary>
        /// Upper bound for mode slot numbers, which run 1 to ModeMax; matches the six load buttons
        /// and six save menu items.
        /// </summary>
        private const int ModeMax = 6;

        /// <summary>
        /// The only canvas this toolbox drives, created in the constructor with index 0.
        /// </summary>
        private SimpleLedCanvas canvas;
        /// <summary>
        /// Slot of the last successful save or load; 0 (the default) or any value outside
        /// 1..ModeMax makes ModeName report an unsaved mode.
        /// </summary>
        private int mode;
        /// <summary>
        /// Serialized baseline for change detection; while it is null, IsProjectChanged returns
        /// false, so no discard prompt appears.
        /// </summary>
        private string projectContent;
        /// <summary>
        /// Shared by the mouse handlers of all twelve content buttons: set on press, cleared on
        /// release or once a drag begins.
        /// </summary>
        private bool dragStart;
        private Point lastHitPosition;
        /// <summary>
        /// Set only by SetScreenSize; makes the deferred startup action create a blank project
        /// instead of loading a saved mode.
        /// </summary>
        private bool isNewProject;

        public SimpleToolBox()
        {
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);

            // InitializeComponent must run before InitButtons, because the buttons it wires up are
            // created there.
            InitializeComponent();
            InitButtons();
            canvas = new SimpleLedCanvas(this, 0, "LED屏0");

            // Whenever the canvas reports focus, the title is refreshed and the toolbox is brought
            // back in front of it.
            canvas.FocusGot += () =>
            {
                UpdateWindowTitle();
                Focus();
                TopMost = true;
            };

            // With no baseline yet, the NewProject or LoadMode call in the startup action cannot
            // trigger a discard prompt.
            projectContent = null;
            // Startup project choice happens in this scheduled action rather than in the
            // constructor body, so isNewProject is read when it runs. Example: with files for
            // slots 2 and 5 and no accepted SetScreenSize, UpdateModeButtons returns 2 and slot 2
            // is loaded and played; with no files, a blank project is made.
            Util.ScheduleAction(1, () =>
            {
                // 更新按钮状态
                int defualtIndex = UpdateModeButtons();

                if (isNewProject)
                {
                    NewProject();
                }
                else
                {
                    if (defualtIndex > 0)
                    {
                        LoadMode(defualtIndex, true);
                    }
                    else
                    {
                        NewProject();
                    }
                }
            });
        }

        #region 供业务逻辑调用的接口
        /// <summary>
        /// Size given to the canvas rectangle of new blank projects only; loaded modes keep their
        /// saved size.
        /// </summary>
        private int screenWidth = 400;
        private int screenHeight = 300;
        private const int INIT_WIDTH = 400;
        private const int INIT_HEIGHT = 300;
        private const int MIN_WIDTH = 50;
        private const int MIN_HEIGHT = 50;
        private const int MAX_WIDTH = 1920;
        private const int MAX_HEIGHT = 1200;

        /// <summary>
        /// Both dimensions must lie in range or the call is ignored with nothing changed. Example:
        /// 1920x1080 is accepted; 2000x1080 leaves the old size and isNewProject untouched.
        /// </summary>
        public void SetScreenSize(int width, int height)
        {
            if (width < MIN_WIDTH || width > MAX_WIDTH) return;
            if (height < MIN_HEIGHT || height > MAX_HEIGHT) return;
            isNewProject = true;

            screenWidth = width;
            screenHeight = height;
        }
        #endregion


        private void InitButtons()
        {
            // Each Type string becomes the payload of DoDragDrop for that button; Param is null
            // for every entry.
            var dict = new Dictionary<Button, DropHelper.DropItem>
            {
                { btnVideo, new DropHelper.DropItem { Type = "Video", Param = null } },
                { btnImage, new DropHelper.DropItem { Type = "Image", Param = null } },
                { btnDoc, new DropHelper.DropItem { Type = "Doc", Param = null } },
                { btnWeather, new DropHelper.DropItem { Type = "Weather", Param = null } },
                { btnSimpleText, new DropHelper.DropItem { Type = "SimpleText", Param = null } },
                { btnRichText, new DropHelper.DropItem { Type = "RichText", Param = null} },
                { btnCamera, new DropHelper.DropItem { Type = "Camera", Param = null} },
                { btnDVD, new DropHelper.DropItem { Type = "DVD", Param = null} },
                { btnStream, new DropHelper.DropItem { Type = "Stream", Param = null} },
                { btnDateTime, new DropHelper.DropItem { Type = "DateTime", Param = null} },
                { btnTiming, new DropHelper.DropItem { Type = "Timing", Param = null} },
                { btnTable, new DropHelper.DropItem { Type = "Table", Param = null} }
            };

            foreach (var kvp in dict)
            {
                var btn = kvp.Key;
                var item = kvp.Value;

                // 取消按钮选中状态的边框
                btn.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);

                // 记录鼠标已按下
                btn.MouseDown += (object o, MouseEventArgs e) =>
                {
                    lastHitPosition = e.Location;
                    dragStart = true;
                };

                // 当鼠标已按下且移动一定距离时，执行拖拽操作
                btn.MouseMove += (object o, MouseEventArgs e) =>
                {
                    if (dragStart)
                    {
                        Point p = e.Location;

                        int dy = p.X - lastHitPosition.X;
                        int dz = e.Location.Y - lastHitPosition.Y;

                        // Squared distance above 100 means the pointer moved more than 10 pixels.
                        // Example: moving 6 right and 8 down gives 36 + 64 = 100, so no drag yet;
                        // 7 and 8 gives 113 and starts one.
                        if (dy * dy + dz * dz > 100)
                        {
                            // Cleared before DoDragDrop, so one press starts at most one drag.
                            dragStart = false;
                            DoDragDrop(item, DragDropEffects.All);
                        }
                    }
                };

                // 若鼠标未移动且已松开, 则提示移动图标
                btn.MouseUp += (object o, MouseEventArgs e) =>
                {
                    // Clearing the flag here stops a later mouse move without a new press from
                    // starting a drag.
                    dragStart = false;
                    MessageBox.Show("请将图标拖拽至画布", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                };
            }
        }


        #region 事件响应
        /// <summary>
        /// From stopped this plays, from paused it resumes; if already playing unpaused, nothing
        /// changes on the canvas but buttons and window size are still refreshed.
        /// </summary>
        private void btnPlay_Click(object sender, EventArgs e)
        {
            if (!canvas.IsPlaying)
            {
                canvas.Play();
            }
            else if (canvas.IsPaused)
            {
                canvas.Resume();
            }
            UpdatePlayButtons();
            UpdateWindowState();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            if (canvas.IsPlaying)
            {
                canvas.Stop();
            }
            UpdatePlayButtons();
            UpdateWindowState();
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            if (canvas.IsPlaying && !canvas.IsPaused)
            {
                canvas.Pause();
            }
            UpdatePlayButtons();
            UpdateWindowState();
        }

        /// <summary>
        /// Menu item Tags hold "1" to "6"; a missing or non-numeric Tag makes the click do nothing.
        /// </summary>
        private void btnSaveMode_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem btn = sender as ToolStripMenuItem;
            if (btn == null) return;
            string tag = btn.Tag as string;
            int index;
            if (!int.TryParse(tag, out index)) return;
            SaveMode(index);
        }

        private void btnLoadMode_Click(object sender, EventArgs e)
        {
            ToolStripButton btn = sender as ToolStripButton;
            if (btn == null) return;
            string tag = btn.Tag as string;
            int index;
            if (!int.TryParse(tag, out index)) return;
            // Passing the current playing state means a mode loaded during playback starts
            // playing, and one loaded while stopped stays stopped.
            LoadMode(index, canvas.IsPlaying);
        }

        /// <summary>
        /// With CheckOnClick set, the button flips Checked before Click is raised, so this handler
        /// sees the new state.
        /// </summary>
        private void btnBackStage_Click(object sender, EventArgs e)
        {
            if (btnBackStage.Checked)
            {
                canvas.EnableBackstage();
            }
            else
            {
                canvas.DisableBackstage();
            }
        }


        /// <summary>
        /// Shows "模式N" only when a slot is set and the canvas serializes exactly like the baseline;
        /// each call serializes the whole project.
        /// </summary>
        private string ModeName
        {
            get
            {
                if (mode < 1 || mode > ModeMax)
                {
                    return "未保存的模式";
                }
                else
                {
                    if (IsProjectChanged(GetCurrentProject()))
                    {
                        return "未保存的模式";
                    }
                    else
                    {
                        return "模式" + mode;
                    }
                }
            }
        }

        /// <summary>
        /// Declining the discard prompt cancels closing, and the canvas is closed only when closing
        /// proceeds.
        /// </summary>
        private void SimpleToolBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 检测是否有未保存的节目
            ProjectInfo pi = GetCurrentProject();
            if (IsProjectChanged(pi))
            {
                if (!DiscardChanges())
                {
                    e.Cancel = true;
                    return;
                }
            }

            canvas.Close();
        }

        /// <summary>
        /// Example: playing and paused gives Play enabled, Stop enabled, Pause disabled and saving
        /// disabled; the backstage button mirrors the canvas flag.
        /// </summary>
        private void UpdatePlayButtons()
        {
            btnPlay.Enabled = !canvas.IsPlaying || canvas.IsPaused;
            btnStop.Enabled = canvas.IsPlaying;
            btnPause.Enabled = canvas.IsPlaying && !canvas.IsPaused;
            btnSaveMode.Enabled = !canvas.IsPlaying;
            btnBackStage.Checked = canvas.IsBackStage;
        }

        private void UpdateWindowState()
        {
            if (canvas.IsPlaying)
            {
                Height = 58; // 缩小工具箱窗口，只显示播放控制按钮
            }
            else
            {
                Height = 58 + 341; // 恢复工具箱窗口，需要包含标题栏和边框大小
            }
            UpdateWindowTitle();
        }

        private void UpdateWindowTitle()
        {
            if (!canvas.IsPlaying)
            {
                Text = "工具箱 - " + ModeName;
            }
            else if (canvas.IsPaused)
            {
                Text = "工具箱 - " + ModeName + "（暂停）";
            }
            else
            {
                Text = "工具箱 - " + ModeName + "（播放中）";
            }
        }

        // 若有多个模式，返回第一个模式的序号，否则返回0
        private int UpdateModeButtons()
        {
            // Order matters: index i maps to slot i + 1, matching the Tags set on these buttons.
            var btns = new List<ToolStripButton> { btnLoadMode1, btnLoadMode2, btnLoadMode3, btnLoadMode4, btnLoadMode5, btnLoadMode6 };

            int firstEnabled = 0;
            for (int i = 0; i < btns.Count; i++)
            {
                int tag = i + 1;
                // Each load button is enabled exactly when its slot file exists.
                if (HasMode(tag))
                {
                    btns[i].Enabled = true;
                    if (firstEnabled == 0)
                    {
                        firstEnabled = tag;
                    }
                }
                else
                {
                    btns[i].Enabled = false;
                }
            }
            return firstEnabled;
        }

        private bool HasMode(int index)
        {
            string fileName = GetModeFileByIndex(index);
            return File.Exists(fileName);
        }

        private void SimpleToolBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                canvas.OnKeyDelete();
            }
        }
        #endregion


        private string GetModeFileByIndex(int index)
        {
            // The slot file has no extension; slot 3 resolves to the application base directory
            // string followed by "mode3".
            return System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "mode" + index;
        }

        private void SaveMode(int index)
        {
            if (index < 1 || index > ModeMax) return;

            // Overwriting an existing slot needs confirmation; cancelling leaves the file and all
            // state unchanged.
            if (HasMode(index))
            {
                string text = string.Format("模式{0}已有数据，是否覆盖?", index);
                var result = MessageBox.Show(text, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (result != DialogResult.OK)
                {
                    return;
                }
            }

            string fileName = GetModeFileByIndex(index);

            ProjectInfo pi = GetCurrentProject();

            // Once written, this also becomes the baseline for IsProjectChanged.
            string content = pi.SaveToString();
            try
            {
                using (StreamWriter sw = File.CreateText(fileName))
                {
                    // WriteLine adds a trailing newline after the serialized text.
                    sw.WriteLine(content);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("保存模式错误：" + e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // On a write error the mode number and baseline keep their previous values.
                return;
            }

            MessageBox.Show("模式" + index + "保存成功", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            // The mode number and baseline are set only after the write succeeds.
            projectContent = content;
            mode = index;
            // Refreshed so the load button for a newly written slot becomes enabled.
            UpdateModeButtons();
        }

        private void LoadMode(int index, bool play)
        {
            if (index < 1 || index > ModeMax) return;

            ProjectInfo pi = GetCurrentProject();
            // The discard prompt comes before the file check, so a missing file can return after
            // the user already agreed to discard.
            if (IsProjectChanged(pi))
            {
                if (!DiscardChanges()) return;
            }

            string fileName = GetModeFileByIndex(index);
            if (!File.Exists(fileName)) return;

            try
            {
                using (StreamReader sr = File.OpenText(fileName))
                {
                    var t = sr.ReadToEnd();
                    // Any parse error from LoadFromString lands in the catch below, leaving the
                    // canvas untouched.
                    pi = ProjectInfo.LoadFromString(t);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("载入模式错误：" + e.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            mode = index;
            // Baseline comes from re-serializing the parsed project, not the raw file text, so the
            // trailing newline written by SaveMode does not count as a change.
            projectContent = pi.SaveToString();

            // Windows stay hidden while the canvas is rebuilt; they are shown again only in the
            // second scheduled action, after play or stop and the UI refresh.
            canvas.HideWindows();

            SyncCanvasWithProject(pi);

            Util.ScheduleAction(1, () =>
            {
                if (play)
                {
                    canvas.Play();
                }
                else
                {
                    canvas.Stop();
                }

                // Update play button/state by the setting after the canvas is set up.
                UpdatePlayButtons();
                UpdateWindowState();
                Util.ScheduleAction(1, () =>
                {
                    canvas.ShowWindows();
                    this.Focus();
                });
            });
        }

        /// <summary>
        /// Replaces the canvas with a blank project sized screenWidth by screenHeight and takes it
        /// as the new baseline, so it starts out unchanged; mode is left as it was.
        /// </summary>
        private void NewProject()
        {
            ProjectInfo pi = GetCurrentProject();

            if (IsProjectChanged(pi))
            {
                if (!DiscardChanges()) return;
            }

            pi = CreateEmptyProject();
            projectContent = pi.SaveToString();

            SyncCanvasWithProject(pi);

            UpdatePlayButtons();
            UpdateWindowState();
            Focus();
        }

        // 模式未保存，是否放弃当前修改?
        // 确认则返回true，否则返回false
        private bool DiscardChanges()
        {
            string text = "模式未保存，是否放弃当前修改?";
            var result = MessageBox.Show(text, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (result == DialogResult.OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Builds one canvas titled "LED屏1" at origin 0,0 with a single normal program and no
        /// windows.
        /// </summary>
        private ProjectInfo CreateEmptyProject()
        {
            ProjectInfo pi = new ProjectInfo();
            CanvasInfo ci = pi.AddCanvas("LED屏1");
            Rectangle rect = new Rectangle(0, 0, screenWidth, screenHeight);
            ci.SetRect(rect);
            ci.AddNormalProgram("普通节目页");
            return pi;
        }

        /// <summary>
        /// Snapshot of the live canvas, used both for saving and for change detection; windows
        /// whose Renderer is null are not included.
        /// </summary>
        private ProjectInfo GetCurrentProject()
        {
            ProjectInfo pi = new ProjectInfo();
            // The canvas title is always written as "LED屏1" here, whatever title the canvas shows.
            CanvasInfo ci = pi.AddCanvas("LED屏1");

            ci.SetRect(canvas.Rect);
            NormalProgram prog = canvas.GetProgramInfo();
            ci.Programs.Add(prog);

            for (int i = 0; i < canvas.GetWindowCount(); i++)
            {
                SimpleDisplayWindow win = canvas.GetWindowByIndex(i);
                if (win.Renderer != null)
                    prog.WindowInfos.Add(win.Renderer.CurrentInfo);
            }

            return pi;
        }

        private void SyncCanvasWithProject(ProjectInfo projectInfo)
        {
            // Only the first canvas and its first program of the project are applied.
            canvas.Reset();

            CanvasInfo ci = projectInfo.GetCanvasByIndex(0);
            canvas.SetTitle(ci.Title);
            canvas.SetCanvasRect(new Rectangle(ci.X, ci.Y, ci.Width, ci.Height));

            NormalProgram prog = ci.GetProgramByIndex(0) as NormalProgram;
            if (prog != null)
            {
                // A NormalProgram sets either a background image or a color; any other program
                // type gets a black background.
                if (prog.UseBackImage)
                {
                    canvas.SetBackImage(prog.BackImage, prog.BackImageLayout);
                }
                else
                {
                    canvas.SetBackColor(prog.BackColor);
                }
            }
            else
            {
                canvas.SetBackColor(Color.Black);
            }
            canvas.Show();

            var cp = ci.GetProgramByIndex(0);
            // Windows are added from last to first; with three entries, indices 2, 1, 0 are added
            // in that order. A null entry ends the loop, so the windows before it are not added.
            for (int i = cp.GetWindowCount() - 1; i >= 0; i--)
            {
                var wi = cp.GetWindowByIndex(i);
                if (wi == null) return;
                var win = canvas.AddWindow(wi.Id, new Rectangle(wi.X, wi.Y, wi.Width, wi.Height));
                Util.CreateRendererForWindow(win, wi);
            }
        }

        /// <summary>
        /// Trims a media window to its first item by removing index 1 until one remains; an empty
        /// list returns null instead.
        /// </summary>
        private WindowInfo RegulateMediaInfo(MediaInfo info)
        {
            // 如果元素数为0，则返回空
            if (info.GetItemCount() == 0) return null;

            // 只保留第一个元素
            while (info.GetItemCount() > 1)
            {
                info.RemoveFileItem(1);
            }

            return info;
        }

        private WindowInfo RegulateTableInfo(TableInfo info)
        {
            // 如果元素数为0，则返回空
            if (info.GetItemCount() == 0) return null;

            // 只保留第一个元素
            while (info.GetItemCount() > 1)
            {
                info.RemoveTableItem(1);
            }

            return info;
        }

        private WindowInfo RegulateRichTextInfo(RichTextInfo info)
        {
            // 如果元素数为0，则返回空
            if (info.GetItemCount() == 0) return null;

            // 只保留第一个元素
            while (info.GetItemCount() > 1)
            {
                info.RemoveTextItem(1);
            }

            return info;
        }

        private WindowInfo RegulateSimpleTextInfo(SimpleTextInfo info)
        {
            return info;
        }

        private WindowInfo RegulateDateTimeInfo(DateTimeInfo info)
        {
            return info;
        }

        private WindowInfo RegulateTimingInfo(TimingInfo info)
        {
            return info;
        }

        private WindowInfo RegulateWeatherForecastInfo(WeatherForecastInfo info)
        {
            return info;
        }

        private WindowInfo RegulateVideoInputInfo(VideoInputInfo info)
        {
            return info;
        }

        /// <summary>
        /// Returns null for every input.
        /// </summary>
        private WindowInfo RegulateStaticTextInfo(StaticTextInfo info)
        {
            return null;
        }

        private WindowInfo RegulateStreamMediaInfo(StreamMediaInfo info)
        {
            return info;
        }

        private WindowInfo RegulateVcdDvdInfo(VcdDvdInfo info)
        {
            return info;
        }

        private bool IsProjectChanged(ProjectInfo info)
        {
            // Plain string comparison of the two serializations; any difference in the serialized
            // text counts as a change.
            return projectContent != null && info.SaveToString() != projectContent;
        }

    }
}
