/*
 * Keeps a ProjectInfo model, the LedCanvas display forms and the ProgramTree tabs in step, and
 * turns their events into model updates that mark the project unsaved. Each time the model is
 * replaced, the old players are stopped, the canvases and tabs are torn down, and everything is
 * rebuilt from the new model. A dictionary keyed by canvas id holds one player per canvas, and the
 * menus and tool strip are enabled according to the player of the selected tab. Canvas layout, the
 * last file path and the schedule are saved to a Setting.ini file in the per-user data folder. A
 * 500 ms UI timer runs the scheduled play, pause, stop, show and backstage entries, and a
 * background thread can restart the program at a set time. The constructor calls NewProject, then
 * NewProSetting, then AutoLoadFile, in that order.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using AxShockwaveFlashObjects;

namespace Renriria.LedStudio
{
    public partial class MainForm : Form
    {
        #region Properties of Project

        /// <summary>
        /// The model being edited. NewProject, OpenProject, AutoLoadFile, NewProSetting and
        /// TimeListPlay each replace it as a whole and then rebuild canvasList, treeList and the
        /// tabs from it. Most lookups by canvas, program or window id go through it.
        /// </summary>
        private ProjectInfo project;

        /// <summary>
        /// Backing field for isSaved. It starts true, so a fresh form has no unsaved-change prompt.
        /// </summary>
        private bool _isSaved = true;
        /// <summary>
        /// Every handler that changes the model sets this to false. Saving, opening and
        /// auto-loading set it back to true. The title is refreshed only when the value actually
        /// changes.
        /// </summary>
        private bool isSaved
        {
            get { return _isSaved; }
            set
            {
                if (_isSaved != value)
                {
                    _isSaved = value;
                    this.UpdateFormTilte();
                }
            }
        }

        /// <summary>
        /// Backing field for projectName, the plain file name shown in the title bar.
        /// </summary>
        private String _projectName;
        /// <summary>
        /// Like isSaved, assigning a different value rewrites the title right away. Assigning the
        /// same value does nothing.
        /// </summary>
        private String projectName
        {
            get { return _projectName; }
            set
            {
                if (_projectName != value)
                {
                    _projectName = value;
                    this.UpdateFormTilte();
                }
            }
        }

        /// <summary>
        /// Full path of the project file on disk. Null means the project has never been saved, so
        /// SaveProject will ask for a path.
        /// </summary>
        private String projectFile = null;

        /// <summary>
        /// The one UserControl currently shown inside propertyBox. SetPropertyPanel removes and
        /// disposes the old one before installing a new one. Handlers cast this field to
        /// IWindowPropertyPanel to find out whether a window is being edited.
        /// </summary>
        private UserControl propertyPanel;

        /// <summary>
        /// Settings loaded from and written back to Setting.ini. They hold the canvas layout list,
        /// the last opened file path, the auto-load, auto-play and auto-reboot flags, the reboot
        /// time, and the play schedule list.
        /// </summary>
        private ProjectSettingInfo ProSettingInfo;

        /// <summary>
        /// Divisor applied to the canvas form's pixel position and size before they are set on the
        /// PowerPoint slide show window. For example, a canvas Left of 133 becomes 100.
        /// </summary>
        private const double anInch = 1.33;

        /// <summary>
        /// Backing field for isBackstage. ClearControls resets it to false whenever controls are
        /// rebuilt.
        /// </summary>
        private bool _isBackstage;
        /// <summary>
        /// The setter only swaps the menu caption between the backstage and foreground wording.
        /// Callers such as menuBackstage_Click and backPlay apply the mode to each canvas
        /// themselves, and AddLedCanvas applies it to canvases created later.
        /// </summary>
        private bool isBackstage
        {
            get { return _isBackstage; }
            set
            {
                if (_isBackstage != value)
                {
                    _isBackstage = value;
                    if (_isBackstage)
                    {
                        menuBackstage.Text = "前台播放(&B)";
                    }
                    else
                    {
                        menuBackstage.Text = "后台播放(&B)";
                    }
                }
            }
        }

        #endregion

        #region Objects for Canvas

        /// <summary>
        /// One LedCanvas form per canvas in the project, kept in the same order
        /// SyncControlsWithProject added them. GetLedCanvas searches it by canvas id.
        /// </summary>
        private List<LedCanvas> canvasList = new List<LedCanvas>();

        /// <summary>
        /// One ProgramTree per canvas tab. GetProgramTree and several handlers match entries by the
        /// tree's Id, which equals the canvas id.
        /// </summary>
        private List<ProgramTree> treeList = new List<ProgramTree>();

        /// <summary>
        /// Players keyed by canvas id. An entry exists from the moment StartPlayer's deferred
        /// action runs until StopPlayer, RemoveLedCanvas or ResetPlayers removes it. GetPlayer
        /// returns null for a missing key.
        /// </summary>
        private Dictionary<int, ICanvasPlayer> players = new Dictionary<int, ICanvasPlayer>();

        #endregion

        #region Constructor

        public MainForm()
        {
            // The Debug menu is built by the designer but hidden here, so its two handlers cannot
            // be reached from the menu bar.
            InitializeComponent();
            this.menuDebug.Visible = false;

           
            // NewProject needs ProSettingInfo, which it fills itself. It must run before
            // NewProSetting, because NewProSetting reads project when it creates a missing
            // settings file.
            this.NewProject();
            this.ShowLogoPanel();

            this.NewProSetting(); //载入项目设置参数

            // May replace the project just built with the last opened file, and may start playing
            // it, depending on the loaded settings.
            this.AutoLoadFile();//自动加载工程文件

            
            // Only the canvases that exist at this point are set TopMost. Canvases added later
            // through the settings dialog are not touched here.
            foreach(LedCanvas i in canvasList)
            {
                i.TopMost = true;
            }

        }

        #endregion

        #region Project Control

        /// <summary>
        /// The unsaved-changes prompt runs first, and choosing Cancel leaves the current project
        /// untouched. The model is then built either from the canvas layout saved in Setting.ini,
        /// or from a default one-canvas project when that layout is empty. A missing or empty
        /// settings file is created fresh.
        /// </summary>
        private void NewProject()
        {
            if (!this.isSaved)
            {
                if (!this.PromptSaveProject())
                {
                    return;
                }
            }

            // UserAppDataPath is the per-user data folder that WinForms derives for this
            // application. All settings methods in this form use the same Setting.ini path inside
            // it.
            string filepath = System.Windows.Forms.Application.UserAppDataPath;
            filepath = filepath + "\\Setting.ini";

            FileInfo fi = new FileInfo(filepath);

            // File.Exists is checked first, so FileInfo.Length is read only for an existing file,
            // since reading Length throws for a missing one. An empty file is treated as if it did
            // not exist and is overwritten below.
            if (File.Exists(filepath) && fi.Length != 0)
            {
                using (StreamReader sr = File.OpenText(filepath))
                {
                    String data = sr.ReadToEnd();
                    ProSettingInfo = ProjectSettingInfo.LoadFromString(data);
                    int flag_c = ProSettingInfo.CanvasList.Count;
                    // A settings file with no saved canvases gets a default project, and that
                    // project's canvas layout is copied into the settings so the next save records
                    // it.
                    if (flag_c == 0) //不存在任何配置时创建默认的一块屏
                    {
                        project = ProjectInfo.Create(1);
                        GlobalCanvasInfos info = new GlobalCanvasInfos();

                        int count = project.GetCanvasCount();
                        for (int i = 0; i < count; ++i)
                        {
                            CanvasInfo canvas = project.GetCanvasByIndex(i);

                            info.Id = canvas.Id;
                            info.Title = canvas.Title;
                            info.x = canvas.X;
                            info.y = canvas.Y;
                            info.Width = canvas.Width;
                            info.Height = canvas.Height;

                            ProSettingInfo.CanvasList.Add(info);
                        }

                        // Players are stopped before ClearControls closes the canvas forms they
                        // draw on. SyncControlsWithProject then creates new forms and tabs for the
                        // new model. The same three calls appear wherever the project is replaced.
                        this.ResetPlayers();
                        this.ClearControls();
                        this.SyncControlsWithProject();
                    }
                    else//存在配置代码时就设置为新的配置
                    {
                        // The saved layout list defines the canvases: their ids, titles and
                        // rectangles come from the previous session.
                        project = ProjectInfo.Create(this.ProSettingInfo.CanvasList);
                        this.ResetPlayers();
                        this.ClearControls();
                        this.SyncControlsWithProject();
                    }
                    /////////////////////////
                    //设置文件中的定时操作执行
                    executiveCommand(ProSettingInfo.Playing);
                    /////////////////////////

                    sr.Close();
                }
            }
            else
            {
                // File.CreateText creates Setting.ini, or truncates it, before the default project
                // is built, so the defaults written here become the stored layout.
                using (StreamWriter file = File.CreateText(filepath))
                {
                    project = ProjectInfo.Create(1);
                    ProSettingInfo = new ProjectSettingInfo();
                    GlobalCanvasInfos info = new GlobalCanvasInfos();

                    int count = project.GetCanvasCount();
                    for (int i = 0; i < count; ++i)
                    {
                        CanvasInfo canvas = project.GetCanvasByIndex(i);

                        info.Id = canvas.Id;
                        info.Title = canvas.Title;
                        info.x = canvas.X;
                        info.y = canvas.Y;
                        info.Width = canvas.Width;
                        info.Height = canvas.Height;

                        ProSettingInfo.CanvasList.Add(info);
                    }

                    this.ResetPlayers();
                    this.ClearControls();
                    this.SyncControlsWithProject();

                    // The freshly built defaults are serialised and written, so later runs take
                    // the branch that reads the file.
                    String data = ProSettingInfo.SaveToString();
                    
                    file.WriteLine(data);
                    file.Close();
                }
            }

            // The new project is treated as never saved: the title shows the default name and
            // projectFile is null, so the first save opens a dialog.
            projectName = "未命名.lsp";
            projectFile = null;

            // Rewrites Setting.ini from the current project's canvases. The saved layout therefore
            // always matches what is on screen after a new project.
            saveProSetting();

            this.ShowLogoPanel();

            this.Focus();
        }

        /// <summary>
        /// Asks to save pending changes, then lets the user pick a .lsp file. It reads the whole
        /// file, deserialises it into a new model and rebuilds all controls. Cancelling either the
        /// prompt or the file dialog leaves the current project unchanged.
        /// </summary>
        private void OpenProject()
        {
            if (!this.isSaved)
            {
                if (!this.PromptSaveProject())
                {
                    return;
                }
            }

            OpenFileDialog dialog = new OpenFileDialog();

            dialog.Filter = "LedStudio工程文件(*.lsp)|*.lsp";
            dialog.FilterIndex = 0;
            dialog.RestoreDirectory = true;
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            String filename = dialog.FileName;

            // The project file is read as a single string. A read or parse failure throws out of
            // this method before any player or control has been reset.
            using (StreamReader sr = File.OpenText(filename))
            {
                String data = sr.ReadToEnd();
                project = ProjectInfo.LoadFromString(data);

                sr.Close();
            }
            this.ResetPlayers();
            this.ClearControls();
            this.SyncControlsWithProject();

            // The loaded project counts as saved, and its path becomes the target for plain Save.
            this.isSaved = true;
            this.projectName = Path.GetFileName(filename);
            this.projectFile = filename;

            //添加打开文件的记录
            SavePeoSetting(filename);

            this.Focus();
        }

        /// <summary>
        /// Returns true when the caller may discard the current project. Cancel returns false. No
        /// returns true without saving. Yes returns whatever SaveProject returns, so cancelling its
        /// file dialog also stops the caller.
        /// </summary>
        private bool PromptSaveProject()
        {
            DialogResult result = Util.ShowMessageBox("工程已修改，是否保存?", "提示", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (result == DialogResult.Cancel)
            {
                return false;
            }
            if (result == DialogResult.No)
            {
                return true;
            }

            return this.SaveProject(this.projectFile);
        }

        /// <summary>
        /// A null or empty path opens a Save dialog that is pre-filled with the current project
        /// name. Cancelling that dialog returns false. On success the serialised project is
        /// written, the saved state and title are updated, and the path is recorded in Setting.ini.
        /// </summary>
        private bool SaveProject(String filename)
        {
            if (String.IsNullOrEmpty(filename))
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Filter = "LedStudio工程文件(*.lsp)|*.lsp";
                dialog.FilterIndex = 0;
                dialog.RestoreDirectory = true;
                dialog.FileName = this.projectName;
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                filename = dialog.FileName;
            }

            // File.CreateText truncates an existing file, so the project file is fully replaced by
            // the new serialisation.
            using (StreamWriter sw = File.CreateText(filename))
            {
                sw.WriteLine(project.SaveToString());

                sw.Close();
            }

            this.isSaved = true;
            this.projectFile = filename;
            this.projectName = Path.GetFileName(filename);

            // Saving also rewrites Setting.ini with this path, which is the file AutoLoadFile
            // reopens on the next start.
            SavePeoSetting(filename);

            return true;
        }


        #endregion

        #region Synchronization between project and controls

        /// <summary>
        /// Creates one canvas form and one tab for each canvas, in the model's index order. It
        /// expects the lists to be empty already, since ClearControls is always called first, and
        /// it finishes by refreshing the play buttons for the selected tab.
        /// </summary>
        private void SyncControlsWithProject()
        {
            int count = project.GetCanvasCount();
            for (int i = 0; i < count; ++i)
            {
                CanvasInfo canvas = project.GetCanvasByIndex(i);
                this.AddLedCanvas(canvas);
                this.AddCanvasTab(canvas);
            }
            this.UpdateMenuAndToolStrip();
        }

        /// <summary>
        /// Removes every control that was built from the previous model. It resets backstage mode,
        /// clears tabs and trees, closes each canvas form, expands the edit area and marks canvases
        /// as visible. The players dictionary is not touched here, which is why callers run
        /// ResetPlayers first.
        /// </summary>
        private void ClearControls()
        {

            isBackstage = false;
            this.canvasTab.TabPages.Clear();
            this.treeList.Clear();
            foreach (LedCanvas i in canvasList)
                i.Close();
            this.canvasList.Clear();
            this.ShowEdit();
            this.ShowAllCanvases();

            // Forces a collection after closing the old canvas forms.
            System.GC.Collect();
        }

        /// <summary>
        /// Builds the canvas form for one CanvasInfo and subscribes the main form to its events. It
        /// then recreates every program and window in the model on that canvas.
        /// </summary>
        private void AddLedCanvas(CanvasInfo info)
        {
            LedCanvas canvas = new LedCanvas(info.Id, info.Title);
            // The canvas is added to canvasList before its programs are created, because
            // AddProgram and AddWindow find it again by id through this list.
            canvasList.Add(canvas);
            canvas.Show();
            // The form is shown first and then positioned and sized to the canvas rectangle stored
            // in the model.
            canvas.SetCanvasRect(new Rectangle(info.X, info.Y, info.Width, info.Height));


            //增量代码：增加后台播放功能////////////////////////////////////
            if (isBackstage) canvas.EnableBackstage();
            //根据当前播放窗口按纽的状态确定是否隐藏播放窗口
            if (!this.btnCanvas.Checked)
                canvas.HideCanvas();

            // Window edits on the canvas (move, resize, select, layer change) call back into the
            // handlers below, which copy the changes into the model.
            canvas.WindowResized += new CanvasEventHandler(OnResizeWindow);
            canvas.WindowMoved += new CanvasEventHandler(OnMoveWindow);
            canvas.WindowSelected += new CanvasEventHandler(OnSelectWindow);
            canvas.WindowLayerChanged += new CanvasEventHandler(OnChangeWindowLayer);

            canvas.CanvasMoved += new CanvasEventHandler(OnMoveCanvas);
            canvas.CanvasResized += new CanvasEventHandler(OnResizeCanvas);
            canvas.CanvasSelected += new CanvasEventHandler(OnSelectCanvas);
            // Whenever a canvas gains focus, focus is handed back to the main form, so its key
            // handling (such as Ctrl+J) keeps working.
            canvas.FocusGot += delegate
            {
                this.Focus();
            };

            int count = info.GetProgramCount();
            for (int i = 0; i < count; ++i)
            {
                ProgramInfo program = info.GetProgramByIndex(i);
                this.AddProgram(info.Id, program);
            }
        }

        /// <summary>
        /// Creates a group on the canvas named by the program id, then adds each of the program's
        /// windows to that group in index order.
        /// </summary>
        private void AddProgram(int canvasId, ProgramInfo programInfo)
        {
            LedCanvas canvas = GetLedCanvas(canvasId);

            canvas.AddGroup(programInfo.Id);

            int count = programInfo.GetWindowCount();
            for (int i = 0; i < count; ++i)
            {
                WindowInfo windowInfo = programInfo.GetWindowByIndex(i);
                this.AddWindow(canvasId, programInfo.Id, windowInfo);
            }
        }

        /// <summary>
        /// Creates the display window inside its program's group using the rectangle and border
        /// from the model, and attaches a renderer chosen by Util for this kind of window. The
        /// renderer's events go to OnRendererEvent.
        /// </summary>
        private void AddWindow(int canvasId, int programId, WindowInfo windowInfo)
        {
            LedCanvas canvas = GetLedCanvas(canvasId);
            DisplayWindow window = canvas.AddWindow(windowInfo.Id, programId, windowInfo.GetRect());

            window.SetBorder(windowInfo.BorderWidth, windowInfo.BorderColor);

            WindowRenderer renderer = Util.CreateRendererForWindow(window, windowInfo);
            renderer.RendererEvent += new CanvasEventHandler(OnRendererEvent);
        }

        /// <summary>
        /// Adds a tab holding a ProgramTree for the canvas and wires the tree's edit events to this
        /// form.
        /// </summary>
        private void AddCanvasTab(CanvasInfo info)
        {
            TabPage page = new TabPage(info.Title);
            this.canvasTab.TabPages.Add(page);

            ProgramTree tree = new ProgramTree(info);
            tree.Dock = DockStyle.Fill;
            page.Controls.Add(tree);
            treeList.Add(tree);

            // The tree is stored in the page's Tag so that GetCurrentProgramTree can recover it
            // from the selected tab.
            page.Tag = tree;

            tree.ProgramAdded += new CanvasEventHandler(OnAddProgram);
            tree.ProgramDeleted += new CanvasEventHandler(OnDeleteProgram);
            tree.WindowAdded += new CanvasEventHandler(OnAddWindow);
            tree.WindowDeleted += new CanvasEventHandler(OnDeleteWindow);
            tree.SelectionChanged += new CanvasEventHandler(OnChangeSelection);
            tree.ProgramOrderChanged += new CanvasEventHandler(OnChangeProgramOrder);
            tree.WindowOrderChanged += new CanvasEventHandler(OnChangeWindowOrder);

            //Note: Show tree node after tab has been add to tab control.
            tree.ExpandAllNodes();
            tree.SelectFirstProgram();
        }

        /// <summary>
        /// Stops and destroys the canvas's player, if there is one, and drops its dictionary entry.
        /// It then closes the canvas form and removes it from canvasList. List.Remove simply
        /// returns false when the canvas was not found.
        /// </summary>
        private void RemoveLedCanvas(CanvasInfo info)
        {
            int canvasId = info.Id;

            if (players.ContainsKey(canvasId))
            {
                ICanvasPlayer player = players[canvasId];
                if (player != null)
                {
                    player.Stop();
                    player.Destroy();
                }
                players.Remove(canvasId);
            }

            LedCanvas canvas = GetLedCanvas(canvasId);
            if (canvas != null)
            {
                // The notice is stopped while its window is still open. Mono disables the other
                // forms while the setting dialog is open and ignores Close on a disabled form.
                canvas.HideNoticeWindow();
                canvas.Enabled = true;
                canvas.Close();
            }
            canvasList.Remove(canvas);
        }

        /// <summary>
        /// Removes the canvas's tree from treeList, then removes its tab. The tab is found as the
        /// tree's parent control.
        /// </summary>
        private void RemoveCanvasTab(CanvasInfo info)
        {
            int canvasId = info.Id;
            ProgramTree tree = GetProgramTree(canvasId);

            treeList.Remove(tree);

            TabPage page = tree.Parent as TabPage;
            if (page != null)
            {
                canvasTab.TabPages.Remove(page);
            }
        }

        #endregion

        /// <summary>
        /// A WM_SHOWME message, sent by a second copy of the program to this one, brings this
        /// window forward. Every message, including that one, still goes on to base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            //如果是自定义消息，则显示本软件
            
            if (m.Msg == NativeMethods.WM_SHOWME)
            {
                ShowMe();
            }
            base.WndProc(ref m);
        }

        //这一部分是让只运行一次实例程序
        private void ShowMe()
        {
            // A minimised window is restored first, because raising a minimised form would not
            // make it visible.
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            // 获取该窗口之前是否已被设置为最前端显示窗口
            bool top = TopMost;
            // 激活窗口并将其显示在前台。
            TopMost = true;
            
            // Putting back the earlier TopMost value makes the jump to the front a one-time effect
            // instead of a lasting always-on-top state.
            TopMost = top;
        }

        #region Just For Debugging

        private void PrintProject()
        {
            // TypeNameHandling.Auto makes Json.NET write a $type field for values whose runtime
            // type differs from the declared type, such as derived program and window info
            // classes.
            String data = JsonConvert.SerializeObject(project, new JsonSerializerSettings
                {
                    TypeNameHandling = TypeNameHandling.Auto
                });


        }

        /// <summary>
        /// Opens the tool box as a modeless window next to the main form.
        /// </summary>
        private void menuDebugEditor_Click(object sender, EventArgs e)
        {
            SimpleToolBox dialog = new SimpleToolBox();
            dialog.Show();
        }

        private void menuDebugTable_Click(object sender, EventArgs e)
        {
            // Canvases are hidden before the modal table editor opens, and they stay hidden after
            // it closes until the user shows them again.
            this.HideAllCanvases();

            TableEditor dialog = new TableEditor();
            // A sample table is built from the arguments 8 and 6 and loaded into the editor.
            TableInfo.TableItem table = TableInfo.TableItem.Create("测试",8,6);
            dialog.TableContent = table;
            dialog.ShowDialog();
            
        }

        #endregion

        #region Util Functions

        /// <summary>
        /// Linear search by id. It returns null when no canvas has that id, and most callers use
        /// the result without checking.
        /// </summary>
        private LedCanvas GetLedCanvas(int id)
        {
            LedCanvas canvas = canvasList.Find(delegate(LedCanvas x)
            {
                return x.Id == id;
            });

            return canvas;
        }

        /// <summary>
        /// Linear search of treeList by canvas id. It returns null when no tree matches.
        /// </summary>
        private ProgramTree GetProgramTree(int id)
        {
            ProgramTree  tree = treeList.Find(delegate(ProgramTree x)
            {
                return x.Id == id;
            });

            return tree;
        }

        /// <summary>
        /// Copies the rectangle the canvas currently displays for a window back into the model
        /// after a drag or resize. It then tells an open window property panel to re-read it,
        /// whichever window that panel shows.
        /// </summary>
        private void UpdateWindowRect(int canvasId, int programId, int windowId)
        {
            WindowInfo windowInfo = this.GetWindowInfo(canvasId, programId, windowId);

            LedCanvas canvas = this.GetLedCanvas(canvasId);
            DisplayWindow window = canvas.GetWindow(windowId, programId);

            windowInfo.SetRect(window.GetDisplayRect());

            IWindowPropertyPanel panel = this.propertyPanel as IWindowPropertyPanel;
            if (panel != null)
            {
                panel.UpdateWindowRect();
            }
        }

        /// <summary>
        /// Copies the canvas form's current rectangle into the model after the user moves or
        /// resizes the canvas.
        /// </summary>
        private void UpdateCanvasRect(int canvasId)
        {
            CanvasInfo canvasInfo = this.GetCanvasInfo(canvasId);

            LedCanvas canvas = this.GetLedCanvas(canvasId);

            canvasInfo.SetRect( canvas.Rect);
            this.isSaved = false;
        }

        /// <summary>
        /// The lookup chain (canvas, then program, then window) assumes each id exists. A missing
        /// id shows up as a null reference one level further down.
        /// </summary>
        private CanvasInfo GetCanvasInfo(int canvasId)
        {
            CanvasInfo canvasInfo = project.GetCanvasById(canvasId);

            return canvasInfo;
        }

        private ProgramInfo GetProgramInfo(int canvasId, int programId)
        {
            CanvasInfo canvasInfo = this.GetCanvasInfo(canvasId);
            ProgramInfo programInfo = canvasInfo.GetProgramById(programId);

            return programInfo;
        }
        
        private WindowInfo GetWindowInfo(int canvasId, int programId, int windowId)
        {
            ProgramInfo programInfo = this.GetProgramInfo(canvasId, programId);
            WindowInfo windowInfo = programInfo.GetWindowById(windowId);

            return windowInfo;
        }

        /// <summary>
        /// Returns null when no tab is selected, for example when the project has no canvases.
        /// </summary>
        private ProgramTree GetCurrentProgramTree()
        {
            TabPage page = canvasTab.SelectedTab;

            if (page == null)
                return null;

            return page.Tag as ProgramTree;
        }

        /// <summary>
        /// Needs a selected tab; with none, the tree is null and reading its Id throws.
        /// </summary>
        private int GetCurrentCanvasId()
        {
            ProgramTree tree = this.GetCurrentProgramTree();
            return tree.Id;
        }

        /// <summary>
        /// The tree reports -1 style negative ids for levels with no selection. No program means
        /// the logo panel is shown. A program without a window means its program panel is shown.
        /// Otherwise the window panel is shown.
        /// </summary>
        private void UpdatePropertyPanel()
        {
            ProgramTree tree = this.GetCurrentProgramTree();
            int canvasId = tree.Id;
            int programId = tree.GetCurrentProgramId();
            int windowId = tree.GetCurrentWindowId();

            if (programId < 0)
            {
                this.ShowLogoPanel();
            }
            else if (windowId < 0)
            {
                ProgramInfo programInfo = this.GetProgramInfo(canvasId, programId);
                this.ShowProgramPanel(canvasId, programInfo);
            }
            else
            {
                WindowInfo windowInfo = this.GetWindowInfo(canvasId, programId, windowId);
                this.ShowWindowPanel(canvasId, programId, windowInfo);
            }
        }

        /// <summary>
        /// A new logo panel is created on every call, and SetPropertyPanel disposes the panel it
        /// replaces.
        /// </summary>
        private void ShowLogoPanel()
        {
            LogoPanel panel = new LogoPanel();
            this.SetPropertyPanel(panel);
        }

        /// <summary>
        /// Chooses the panel by the program's runtime type. A program that is neither NormalProgram
        /// nor GlobalProgram leaves the current panel in place.
        /// </summary>
        private void ShowProgramPanel(int canvasId, ProgramInfo programInfo)
        {
            if (programInfo is NormalProgram)
            {
                this.ShowNormalProgramPanel(canvasId, programInfo as NormalProgram);
            }
            else if (programInfo is GlobalProgram)
            {
                this.ShowGlobalProgramPanel(canvasId, programInfo as GlobalProgram);
            }
        }

        /// <summary>
        /// The program object itself is tried as the panel interface first. When that cast yields
        /// null, a new NormalPropertyPanel is built and its name, background and info events are
        /// wired to this form before it is initialised and shown.
        /// </summary>
        private void ShowNormalProgramPanel(int canvasId, NormalProgram programInfo)
        {
            INormalProgramPropertyPanel panel = programInfo as INormalProgramPropertyPanel;
            if (panel == null)
            {
                panel = new NormalPropertyPanel();
                panel.ProgramNameChanged += new CanvasEventHandler(OnChangeProgramName);
                panel.ProgramBackgroundChanged += new CanvasEventHandler(OnChangeProgramBackground);
                panel.ProgramInfoChanged += new CanvasEventHandler(OnChangeProgramInfo);
            }

            panel.Initialize(canvasId, programInfo);
            this.SetPropertyPanel(panel as UserControl);
        }

        /// <summary>
        /// Same pattern as ShowNormalProgramPanel, using GlobalPropertyPanel for global programs.
        /// </summary>
        private void ShowGlobalProgramPanel(int canvasId, GlobalProgram programInfo)
        {
            IGlobalProgramPropertyPanel panel = programInfo as IGlobalProgramPropertyPanel;
            if (panel == null)
            {
                panel = new GlobalPropertyPanel();
                panel.ProgramNameChanged += new CanvasEventHandler(this.OnChangeProgramName);
                panel.ProgramBackgroundChanged += new CanvasEventHandler(OnChangeProgramBackground);
                panel.ProgramInfoChanged += new CanvasEventHandler(OnChangeProgramInfo);
            }
            panel.Initialize(canvasId, programInfo);
            this.SetPropertyPanel(panel as UserControl);
        }

        /// <summary>
        /// Reuses the current panel when Util judges it to be the right kind for this window. A new
        /// panel is installed first and only then wired and initialised, so its events always reach
        /// this form.
        /// </summary>
        private void ShowWindowPanel(int canvasId, int programId, WindowInfo windowInfo)
        {
            IWindowPropertyPanel panel = this.propertyPanel as IWindowPropertyPanel;
            if (!Util.IsCorrectWindowPropertyPanel(panel, windowInfo))
            {
                panel = Util.CreateWindowPropertyPanel(windowInfo);
                this.SetPropertyPanel(panel as UserControl);

                panel.WindowRectChanged += new CanvasEventHandler(OnChangeWindowRect);
                panel.WindowNameChanged += new CanvasEventHandler(OnChangeWindowName);
                panel.WindowInfoChanged += new CanvasEventHandler(OnChangeWindowInfo);
                panel.RendererCommand += new CanvasEventHandler(OnRendererCommand);
                panel.WindowBorderChanged += new CanvasEventHandler(OnChangeWindowBorder);

                panel.Initialize(canvasId, programId, windowInfo);
            }
            else
            {
                // Re-initialising only when the panel holds a different window object avoids
                // reloading the panel when the same window is selected again, for example after a
                // drag on the canvas.
                if (panel.Info != windowInfo)
                {
                    panel.Initialize(canvasId, programId, windowInfo);
                }
            }
        }
        
        /// <summary>
        /// The panel held in propertyPanel is owned by this form: the previous one is taken out of
        /// propertyBox and disposed before the new one is added.
        /// </summary>
        private void SetPropertyPanel(UserControl panel)
        {
            if (this.propertyPanel != null)
            {
                this.propertyBox.Controls.Remove(this.propertyPanel);
                this.propertyPanel.Dispose();
            }

            this.propertyBox.Controls.Add(panel);
            this.propertyPanel = panel;
        }

        /// <summary>
        /// The title is the application name, a dash and the project name, with "*" appended while
        /// changes are unsaved. For example, a new project with edits shows "… - 未命名.lsp*".
        /// </summary>
        private void UpdateFormTilte()
        {
            Text = Constants.APP_NAME + " - " + this.projectName;
            if (!this.isSaved)
            {
                this.Text += "*";
            }
        }

        /// <summary>
        /// All three actions start disabled and stay disabled when no tab is selected. Otherwise
        /// they follow the selected canvas and its player, and none is enabled for an empty canvas.
        /// </summary>
        private void UpdateMenuAndToolStrip()
        {
            Boolean menuPlay_Enabled = false;
            Boolean menuStop_Enabled = false;
            Boolean menuPause_Enabled = false;

            ProgramTree tree = this.GetCurrentProgramTree();
            if (tree != null)
            {
                int canvasId = tree.Id;
                CanvasInfo canvasInfo = this.GetCanvasInfo(canvasId);
                ICanvasPlayer player = this.GetPlayer(canvasId);
                // Play is enabled when there is no player, when it is stopped, or when it is
                // paused (play then resumes). Example: playing and paused gives Play on, Stop on,
                // Pause off.
                menuPlay_Enabled = !canvasInfo.IsEmpty() && (player == null || !player.IsPlaying || player.IsPaused);
                menuStop_Enabled = !canvasInfo.IsEmpty() && player != null && player.IsPlaying;
                menuPause_Enabled = !canvasInfo.IsEmpty() && player != null && player.IsPlaying && !player.IsPaused;
        }
            // The menu items and tool strip buttons always receive the same three values, so they
            // cannot disagree.
            menuPlay.Enabled = menuPlay_Enabled;
            menuStop.Enabled = menuStop_Enabled;
            menuPause.Enabled = menuPause_Enabled;

            btnPlay.Enabled = menuPlay_Enabled;
            btnStop.Enabled = menuStop_Enabled;
            btnPause.Enabled = menuPause_Enabled;
        }

        /// <summary>
        /// Prepares a canvas for playback. Window borders are hidden, the canvas and its tree are
        /// locked against edits, the tree selection is cleared and the logo panel is shown.
        /// </summary>
        private void LockCanvas(int canvasId)
        {
            LedCanvas canvas = GetLedCanvas(canvasId);
            ProgramTree tree = GetProgramTree(canvasId);
            canvas.HideWindowBorder();
            canvas.Lock();
            tree.Lock();
            tree.SelectEmptyNode();
            this.ShowLogoPanel();
        }

        /// <summary>
        /// Reverses LockCanvas after playback stops. Borders come back, editing is allowed again,
        /// and the tree is expanded with its first program selected.
        /// </summary>
        private void UnlockCanvas(int canvasId)
        {
            LedCanvas canvas = GetLedCanvas(canvasId);
            ProgramTree tree = GetProgramTree(canvasId);
            canvas.ShowWindowBorder();
            canvas.Unlock();
            tree.Unlock();
            tree.ExpandAllNodes();
            tree.SelectFirstProgram();
        }

        /// <summary>
        /// The checked state of btnEdit records whether the edit area is shown. 507 is the form
        /// height used when the tree and property panel are visible.
        /// </summary>
        private void ShowEdit()
        {
            this.btnEdit.Checked = true;

            this.Height = 507;
        }

        /// <summary>
        /// With a height of 80 the split container, which starts 50 pixels below the top of the
        /// client area under the menu and tool strip, is cut off, leaving only those two bars
        /// visible.
        /// </summary>
        private void HideEdit()
        {
            this.btnEdit.Checked = false;

            this.Height = 80;
        }

        /// <summary>
        /// btnCanvas.Checked mirrors canvas visibility. btnCanvas_Click and Ctrl+J choose between
        /// show and hide by reading it.
        /// </summary>
        private void ShowAllCanvases()
        {
            this.btnCanvas.Checked = true;

            foreach (LedCanvas canvas in this.canvasList)
            {
                canvas.ShowCanvas();
            }
        }

        /// <summary>
        /// Hides every canvas form and unchecks the button, so the next toggle shows them again.
        /// </summary>
        private void HideAllCanvases()
        {
            this.btnCanvas.Checked = false;

            foreach (LedCanvas canvas in this.canvasList)
            {
                canvas.HideCanvas();
            }
        }

        /// <summary>
        /// Walks every image item of every media window in every program of the canvas and asks the
        /// window panel to render a preview of it. Non-media windows and non-image items are
        /// skipped.
        /// </summary>
        private void PreloadImages(int canvasId)
        {
            LedCanvas canvas = this.GetLedCanvas(canvasId);
            CanvasInfo canvasInfo = this.GetCanvasInfo(canvasId);

            int groupCount = canvasInfo.GetProgramCount();
            for (int i = 0; i < groupCount; ++i)
            {
                ProgramInfo programInfo = canvasInfo.GetProgramByIndex(i);
                int windowCount = programInfo.GetWindowCount();
                for (int j = 0; j < windowCount; ++j)
                {
                    WindowInfo windowInfo = programInfo.GetWindowByIndex(j);
                    MediaInfo mediaInfo = windowInfo as MediaInfo;
                    if (mediaInfo != null)
                    {
                        DisplayWindow window = canvas.GetWindow(windowInfo.Id, programInfo.Id);
                        int itemCount = mediaInfo.GetItemCount();
                        for (int k = 0; k < itemCount; ++k)
                        {
                            MediaInfo.FileItem fileItem = mediaInfo.GetItemByIndex(k);
                            MediaInfo.ImageItem imageItem = fileItem as MediaInfo.ImageItem;
                            if (imageItem != null)
                            {
                                // The returned bitmap is not kept. It is disposed right after the
                                // call.
                                Bitmap bitmap = window.Panel.PreviewImage(imageItem.FileName, imageItem.Layout);
                                bitmap.Dispose();
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Events handler for child controls

        #region ProgramTree events

        /// <summary>
        /// Only the canvas is updated here; the tree raising the event has already changed the
        /// model. The play buttons are refreshed because the canvas may have stopped being empty.
        /// </summary>
        private void OnAddProgram(int canvasId, int programId, int windowId, Object args)
        {
            LedCanvas canvas = GetLedCanvas(canvasId);
            canvas.AddGroup(programId);
            this.isSaved = false;
            this.UpdateMenuAndToolStrip();
        }

        /// <summary>
        /// Removes the program's group from the canvas and refreshes the buttons, since deleting
        /// the last program makes the canvas empty again.
        /// </summary>
        private void OnDeleteProgram(int canvasId, int programId, int windowId, Object args)
        {
            LedCanvas canvas = GetLedCanvas(canvasId);
            canvas.RemoveGroup(programId);
            this.isSaved = false;
            this.UpdateMenuAndToolStrip();
        }

        /// <summary>
        /// Reads the new window from the model, so the tree must have added it to the project
        /// before raising this event. The window then gets a display window and a renderer, as in
        /// AddWindow.
        /// </summary>
        private void OnAddWindow(int canvasId, int programId, int windowId, Object args)
        {
            LedCanvas canvas = GetLedCanvas(canvasId);
            WindowInfo windowInfo = GetWindowInfo(canvasId, programId, windowId);
            DisplayWindow window = canvas.AddWindow(windowId, programId, windowInfo.GetRect());

            WindowRenderer renderer = Util.CreateRendererForWindow(window, windowInfo);
            renderer.RendererEvent += new CanvasEventHandler(OnRendererEvent);
            this.isSaved = false;
        }

        /// <summary>
        /// Removes only the display window. The model entry has already been deleted by the tree.
        /// </summary>
        private void OnDeleteWindow(int canvasId, int programId, int windowId, Object args)
        {
            LedCanvas canvas = GetLedCanvas(canvasId);
            canvas.RemoveWindow(windowId, programId);
            this.isSaved = false;
        }

        /// <summary>
        /// Brings the selected program or window to the front on the canvas, paints the matching
        /// background and updates the property panel. A normal program uses its back image or back
        /// colour, a global program always gets black, and no selection gives a blank canvas.
        /// </summary>
        private void OnChangeSelection(int canvasId, int programId, int windowId, Object args)
        {
            LedCanvas canvas = GetLedCanvas(canvasId);
            if (windowId < 0)
            {
                canvas.ShowGroup(programId);
            }
            else
            {
                canvas.ShowWindow(windowId, programId);
            }

            if (programId >= 0)
            {
                ProgramInfo programInfo = GetProgramInfo(canvasId, programId);
                if (programInfo is NormalProgram)
                {
                    NormalProgram normalProgramInfo = programInfo as NormalProgram;
                    if (normalProgramInfo.UseBackImage)
                    {
                        canvas.SetBackImage(normalProgramInfo.BackImage, normalProgramInfo.BackImageLayout);
                    }
                    else
                    {
                        canvas.SetBackColor(normalProgramInfo.BackColor);
                    }
                }
                else if (programInfo is GlobalProgram)
                {
                    canvas.SetBackColor(Color.Black);
                }
            }
            else
            {
                canvas.ShowCleanCanvas();
            }

            this.UpdatePropertyPanel();
        }

        /// <summary>
        /// Program order lives only in the model and tree, so the canvas is not changed. The change
        /// is only flagged as unsaved.
        /// </summary>
        private void OnChangeProgramOrder(int canvasId, int programId, int windowId, Object args)
        {
            this.isSaved = false;
        }

        /// <summary>
        /// The tree passes "up", "down", "top" or "bottom" as args. Any other value leaves the
        /// stacking order unchanged but still marks the project unsaved.
        /// </summary>
        private void OnChangeWindowOrder(int canvasId, int programId, int windowId, Object args)
        {
            LedCanvas canvas = this.GetLedCanvas(canvasId);

            String order = args as String;
            if (order == "up")
            {
                canvas.MoveWindowUp(windowId, programId);
            }
            else if (order == "down")
            {
                canvas.MoveWindowDown(windowId, programId);
            }
            else if (order == "top")
            {
                canvas.MoveWindowTop(windowId, programId);
            }
            else if (order == "bottom")
            {
                canvas.MoveWindowBottom(windowId, programId);
            }
            this.isSaved = false;
        }
        #endregion

        #region LedCanvas events

        /// <summary>
        /// The canvas has already resized the window. Its new rectangle is copied into the model.
        /// </summary>
        private void OnResizeWindow(int canvasId, int programId, int windowId, Object args)
        {
            this.UpdateWindowRect(canvasId, programId, windowId);
            this.isSaved = false;
        }

        /// <summary>
        /// Same as a resize: the moved rectangle is read back from the canvas into the model.
        /// </summary>
        private void OnMoveWindow(int canvasId, int programId, int windowId, Object args)
        {
            this.UpdateWindowRect(canvasId, programId, windowId);
            this.isSaved = false;
        }

        /// <summary>
        /// A click on a window in a canvas switches to that canvas's tab, selects the matching tree
        /// node and shows that window's properties.
        /// </summary>
        private void OnSelectWindow(int canvasId, int programId, int windowId, Object args)
        {

            ProgramTree tree = treeList.Find(delegate (ProgramTree x)
            {
                return x.Id == canvasId;
            });
            TabPage page = tree.Parent as TabPage;
            this.canvasTab.SelectedTab = page;
            tree.SelecteWindow(programId, windowId);

            this.UpdatePropertyPanel();
        }

        /// <summary>
        /// Switches to the canvas's tab and hands the layer order string to the tree. The canvas
        /// itself is not reordered here.
        /// </summary>
        private void OnChangeWindowLayer(int canvasId, int programId, int windowId, Object args)
        {
            ProgramTree tree = treeList.Find(delegate(ProgramTree x)
            {
                return x.Id == canvasId;
            });
            TabPage page = tree.Parent as TabPage;
            this.canvasTab.SelectedTab = page;

            String order = args as String;
            tree.ChangeWindowLayer(order);
        }

        /// <summary>
        /// The canvas form's new size becomes the canvas rectangle in the model.
        /// </summary>
        private void OnResizeCanvas(int canvasId, int programId, int windowId, Object args)
        {
            this.UpdateCanvasRect(canvasId);
            this.isSaved = false;
        }

        /// <summary>
        /// The canvas form's new position becomes the canvas rectangle in the model.
        /// </summary>
        private void OnMoveCanvas(int canvasId, int programId, int windowId, Object args)
        {
            this.UpdateCanvasRect(canvasId);
            this.isSaved = false;
        }

        /// <summary>
        /// Selecting a canvas switches to its tab and refreshes the property panel for whatever
        /// that tree has selected.
        /// </summary>
        private void OnSelectCanvas(int canvasId, int programId, int windowId, Object args)
        {
            ProgramTree tree = treeList.Find(delegate (ProgramTree x)
            {
                return x.Id == canvasId;
            });
            TabPage page = tree.Parent as TabPage;
            this.canvasTab.SelectedTab = page;

            this.UpdatePropertyPanel();
        }

        /// <summary>
        /// A renderer event is passed on only when the open panel is a window panel for the same
        /// canvas, program and window id. Events from any other window are dropped.
        /// </summary>
        private void OnRendererEvent(int canvasId, int programId, int windowId, Object args)
        {
            IWindowPropertyPanel panel = this.propertyPanel as IWindowPropertyPanel;
            if (panel == null)
            {
                return;
            }
            if (panel.CanvasId != canvasId)
            {
                return;
            }
            if (panel.ProgramId != programId)
            {
                return;
            }
            if (panel.Info.Id != windowId)
            {
                return;
            }
            panel.HandleRendererEvent(args);
        }

        #endregion

        #region NormalPropertyPanel events

        /// <summary>
        /// args carries the new program name as a string, and it becomes the tree node text.
        /// </summary>
        private void OnChangeProgramName(int canvasId, int programId, int windowId, Object args)
        {
            ProgramTree tree = treeList.Find(delegate (ProgramTree x)
            {
                return x.Id == canvasId;
            });

            String programName = args as String;
            tree.SetProgramNodeText(programId, programName);
            this.isSaved = false;
        }

        /// <summary>
        /// Repaints the canvas background from the updated program info. Global programs get no
        /// repaint here, but the change is still marked unsaved.
        /// </summary>
        private void OnChangeProgramBackground(int canvasId, int programId, int windowId, Object args)
        {
            LedCanvas canvas = this.GetLedCanvas(canvasId);

            ProgramInfo programInfo = this.GetProgramInfo(canvasId, programId);
            if (programInfo is NormalProgram)
            {
                NormalProgram normalProgramInfo = programInfo as NormalProgram;
                if (normalProgramInfo.UseBackImage)
                {
                    canvas.SetBackImage(normalProgramInfo.BackImage, normalProgramInfo.BackImageLayout);
                }
                else
                {
                    canvas.SetBackColor(normalProgramInfo.BackColor);
                }
            }

            this.isSaved = false;
        }
        
        /// <summary>
        /// The panel has already written the change into the program info, so only the saved flag
        /// changes.
        /// </summary>
        private void OnChangeProgramInfo(int canvasId, int programId, int windowId, Object args)
        {
            this.isSaved = false;
        }
        #endregion

        #region WindowPropertyPanel events

        /// <summary>
        /// args must be a boxed Rectangle. When the canvas rejects the rectangle, the panel is told
        /// to re-read the window's stored rectangle, which undoes the edit on screen, and neither
        /// the model nor the canvas changes. Otherwise the model is updated first and then the
        /// display.
        /// </summary>
        private void OnChangeWindowRect(int canvasId, int programId, int windowId, Object args)
        {
            Rectangle rect = (Rectangle)args;
            CanvasInfo canvasInfo = this.GetCanvasInfo(canvasId);
            if (!canvasInfo.CheckWindowRect(rect))
            {
                IWindowPropertyPanel panel = this.propertyPanel as IWindowPropertyPanel;
                if (panel != null)
                {
                    panel.UpdateWindowRect();
                }
                return;
            }

            WindowInfo windowInfo = this.GetWindowInfo(canvasId, programId, windowId);
            windowInfo.SetRect(rect);

            LedCanvas canvas = this.GetLedCanvas(canvasId);
            canvas.UpdateWindowRect(windowId, programId, rect);

            this.isSaved = false;
        }

        /// <summary>
        /// args carries the new window name, which is shown in the window's tree node.
        /// </summary>
        private void OnChangeWindowName(int canvasId, int programId, int windowId, Object args)
        {
            ProgramTree tree = treeList.Find(delegate (ProgramTree x)
            {
                return x.Id == canvasId;
            });

            String windowName = args as String;
            tree.SetWindowNodeText(programId, windowId, windowName);
            this.isSaved = false;
        }

        /// <summary>
        /// The panel has already changed the window info. The renderer is asked to pick up the new
        /// values.
        /// </summary>
        private void OnChangeWindowInfo(int canvasId, int programId, int windowId, Object args)
        {
            LedCanvas canvas = GetLedCanvas(canvasId);
            DisplayWindow window = canvas.GetWindow(windowId, programId);
            window.Renderer.UpdateInfo();
            this.isSaved = false;
        }

        /// <summary>
        /// Commands are passed straight to the window's renderer. They do not mark the project
        /// unsaved.
        /// </summary>
        private void OnRendererCommand(int canvasId, int programId, int windowId, Object args)
        {
            LedCanvas canvas = GetLedCanvas(canvasId);
            DisplayWindow window = canvas.GetWindow(windowId, programId);
            window.Renderer.OnCommand(args);
        }
        
        /// <summary>
        /// args is a list whose first item is the border width as an int and whose second is a
        /// Color. Any other shape makes the casts throw. The border is stored in the model, then
        /// applied to the display window.
        /// </summary>
        private void OnChangeWindowBorder(int canvasId, int programId, int windowId, Object args)
        {
            List<Object> info = (List<Object>)args;
            int boderWidth = (int)info[0];
            Color boderColor = (Color)info[1];
            WindowInfo windowInfo = this.GetWindowInfo( canvasId,  programId, windowId);
            windowInfo.SetBorder(boderWidth, boderColor);
            LedCanvas canvas = this.GetLedCanvas(canvasId);
            DisplayWindow window = canvas.GetWindow(windowId, programId);
            window.SetBorder(boderWidth, boderColor);
            this.isSaved = false;
        }

        #endregion

        #region CanvasSettingPanel events

        /// <summary>
        /// Called while the canvas settings dialog is open. Growing appends canvases; for example,
        /// going from 2 to 3 adds one canvas titled "LED屏3" at a free rectangle. Shrinking removes
        /// canvases from the end. An unchanged count does nothing.
        /// </summary>
        private void OnChangeCanvasCount(int count)
        {
            int originCount = project.GetCanvasCount();
            if (count > originCount)
            {
                this.isSaved = false;
                for (int i = originCount; i < count; ++i)
                {
                    Rectangle rect = project.GetFreeRect();
                    CanvasInfo canvas = project.AddCanvas("LED屏" + (i + 1));
                    canvas.SetRect(rect);

                    this.AddLedCanvas(canvas);
                    this.AddCanvasTab(canvas);
                    // New canvases start locked. After the dialog closes,
                    // menuSoftwareSetting_Click unlocks every canvas that is not playing.
                    this.GetLedCanvas(canvas.Id).Lock();
                }
            }
            else if (count < originCount)
            {
                this.isSaved = false;
                // Removing from the last index down keeps the indexes of the canvases still to be
                // removed valid.
                for (int i = originCount - 1; i >= count; --i)
                {
                    CanvasInfo canvas = project.GetCanvasByIndex(i);
                    project.RemoveCanvas(canvas.Id);

                    this.RemoveLedCanvas(canvas);
                    this.RemoveCanvasTab(canvas);
                    System.GC.Collect();
                }
                // The property panel shows the remaining tab's selection, no window of a removed canvas.
                this.UpdatePropertyPanel();
            }
        }

        /// <summary>
        /// Applies a rectangle typed into the settings dialog to both the model and the canvas
        /// form.
        /// </summary>
        private void OnChangeCanvasRect(int canvasId, Rectangle rect)
        {
            CanvasInfo canvasInfo = this.GetCanvasInfo(canvasId);
            canvasInfo.SetRect(rect);
            LedCanvas canvas = this.GetLedCanvas(canvasId);
            canvas.SetCanvasRect(rect);
            this.isSaved = false;
        }
        #endregion
        #endregion

        #region Implement play & stop

        /// <summary>
        /// With no player, or a stopped one, a new player is started. A paused player is resumed. A
        /// player that is already running is left alone. Afterwards the buttons are refreshed and
        /// the edit area is collapsed.
        /// </summary>
        private void PlayCurrentCanvas()
        {
            int canvasId = this.GetCurrentCanvasId();
            ICanvasPlayer player = this.GetPlayer(canvasId);
            if (player == null)
            {
                this.StartPlayer(canvasId);
            }
            else
            {
                if (!player.IsPlaying)
                {
                    this.StartPlayer(canvasId);
                }
                else if (player.IsPaused)
                {
                    this.ResumePlayer(canvasId);
                }
            }

            this.UpdateMenuAndToolStrip();
            this.HideEdit();
        }

        /// <summary>
        /// Stops the selected canvas's player if there is one, then expands the edit area even when
        /// nothing was playing.
        /// </summary>
        private void StopCurrentCanvas()
        {
            int canvasId = this.GetCurrentCanvasId();
            ICanvasPlayer player = this.GetPlayer(canvasId);
            if (player != null)
            {
                this.StopPlayer(canvasId);
            }
            this.UpdateMenuAndToolStrip();
            this.ShowEdit();
        }

        /// <summary>
        /// Pauses only a player that is running and not already paused.
        /// </summary>
        private void PauseCurrentCanvas()
        {
            int canvasId = this.GetCurrentCanvasId();
            ICanvasPlayer player = this.GetPlayer(canvasId);
            if (player != null && player.IsPlaying && !player.IsPaused)
            {
                this.PausePlayer(canvasId);
            }
            this.UpdateMenuAndToolStrip();
        }

        /// <summary>
        /// The dictionary is cleared only after the loop finishes, because removing entries while
        /// enumerating Keys would throw.
        /// </summary>
        private void ResetPlayers()
        {
            foreach (int canvasId in players.Keys)
            {
                ICanvasPlayer player = players[canvasId];
                if (player != null)
                {
                    player.Stop();
                    player.Destroy();
                }
            }
            this.players.Clear();
        }

        /// <summary>
        /// Locks the canvas and disables Play straight away. The player is then created in an
        /// action scheduled by Util, so GetPlayer keeps returning null until that action has run.
        /// </summary>
        private void StartPlayer(int canvasId)
        {
            LedCanvas canvas = this.GetLedCanvas(canvasId);
            CanvasInfo canvasInfo = this.GetCanvasInfo(canvasId);

            this.LockCanvas(canvasId);

            menuPlay.Enabled = false;
            btnPlay.Enabled = false;
            // Inside the scheduled action, images are preloaded first, then the player is stored,
            // initialised on the canvas and started, and finally the buttons are refreshed for the
            // new state.
            Util.ScheduleAction(1, delegate()
            {
                //Load images for preview.
                this.PreloadImages(canvasId);

                ICanvasPlayer player = new ControlCanvasPlayer();
                this.players[canvasId] = player; //Save player

                player.Init(canvas, canvasInfo);
                player.Play();

                this.UpdateMenuAndToolStrip();
            });
        }

        /// <summary>
        /// The dictionary indexer throws for a missing id, so callers check GetPlayer first. After
        /// the player is destroyed and removed, the canvas is unlocked for editing.
        /// </summary>
        private void StopPlayer(int canvasId)
        {
            ICanvasPlayer player = this.players[canvasId];
            player.Stop();
            player.Destroy();
            this.players.Remove(canvasId);

            this.UnlockCanvas(canvasId);
        }

        /// <summary>
        /// Requires an existing entry for the id. PauseCurrentCanvas and pauseCanvases check the
        /// player's state before calling.
        /// </summary>
        private void PausePlayer(int canvasId)
        {
            ICanvasPlayer player = this.players[canvasId];
            player.Pause();
        }

        /// <summary>
        /// Requires an existing entry for the id. The play paths call this only for a player that
        /// is playing and paused.
        /// </summary>
        private void ResumePlayer(int canvasId)
        {
            ICanvasPlayer player = this.players[canvasId];
            player.Resume();
        }

        /// <summary>
        /// Returns null both for a canvas that never started playing and for one whose player has
        /// been removed.
        /// </summary>
        private ICanvasPlayer GetPlayer(int canvasId)
        {
            if (players.ContainsKey(canvasId))
            {
                return players[canvasId];
            }
            else
            {
                return null;
            }
        }

        #endregion

        #region Menus and ToolStrip's handler

        /// <summary>
        /// Each tab belongs to a different canvas and player, so the play buttons are recomputed
        /// when the tab changes.
        /// </summary>
        private void canvasTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.UpdateMenuAndToolStrip();
        }

        #region File Operation

        private void menuNew_Click(object sender, EventArgs e)
        {
            this.NewProject();
        }

        private void menuOpen_Click(object sender, EventArgs e)
        {
            this.OpenProject();
        }

        /// <summary>
        /// Saves to the current file. While projectFile is null, SaveProject asks for a path first.
        /// </summary>
        private void menuSave_Click(object sender, EventArgs e)
        {
            this.SaveProject(this.projectFile);
        }

        /// <summary>
        /// Passing null always opens the Save dialog, even when the project already has a file.
        /// </summary>
        private void menuSaveAs_Click(object sender, EventArgs e)
        {
            this.SaveProject(null);
        }

        private void menuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Choosing Cancel in the save prompt keeps the form open. Setting.ini is rewritten in
        /// every case, including when the close is cancelled.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!this.isSaved)
            {
                if (!this.PromptSaveProject())
                {
                    e.Cancel = true;
                }
            }
            saveProSetting();
        }
        #endregion

        #region Play/Stop Operation

        private void menuPlay_Click(object sender, EventArgs e)
        {
            this.PlayCurrentCanvas();
        }

        private void menuPause_Click(object sender, EventArgs e)
        {
            this.PauseCurrentCanvas();
        }

        private void menuStop_Click(object sender, EventArgs e)
        {
            this.StopCurrentCanvas();
        }

        #endregion

        #region ToolStrip button clicked

        private void btnNew_Click(object sender, EventArgs e)
        {
            this.NewProject();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            this.OpenProject();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.SaveProject(this.projectFile);
        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            this.PlayCurrentCanvas();
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            this.PauseCurrentCanvas();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            this.StopCurrentCanvas();
        }

        /// <summary>
        /// The button's current check state decides the direction: checked means the canvases are
        /// showing and will be hidden.
        /// </summary>
        private void btnCanvas_Click(object sender, EventArgs e)
        {
            if (this.btnCanvas.Checked)
            {
                this.HideAllCanvases();
            }
            else
            {
                this.ShowAllCanvases();
            }
        }

        /// <summary>
        /// A checked button means the edit area is showing, and it is collapsed.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (this.btnEdit.Checked)
            {
                this.HideEdit();
            }
            else
            {
                this.ShowEdit();
            }
        }

        #endregion

        #region Menu clicked

        #region Canvas setting menu clicked

        /// <summary>
        /// The dialog works on the live project, so count and rectangle changes are applied
        /// immediately through the two callbacks.
        /// </summary>
        private void menuSoftwareSetting_Click(object sender, EventArgs e)
        {
            SoftwareSettingForm dialog = new SoftwareSettingForm();
            dialog.Initialize(project);
            dialog.CanvasCountChanged += new Action<int>(OnChangeCanvasCount);
            dialog.CanvasRectChanged += new Action<int, Rectangle>(OnChangeCanvasRect);
            dialog.ShowDialog();

            // After the dialog closes, any canvas without a running player is unlocked. That
            // covers a missing entry, a null entry and a stopped player. Canvases that are playing
            // stay locked.
            foreach (LedCanvas canvas in this.canvasList)
            {
                if (!players.ContainsKey(canvas.Id))
                    canvas.Unlock();
                else if (players[canvas.Id] == null)
                    canvas.Unlock();
                else if (!(players[canvas.Id].IsPlaying))
                    canvas.Unlock();
            }
            // The canvas count or layout may have changed, so it is written back to Setting.ini.
            saveProSetting();
        }

        /// <summary>
        /// Runs LedStudioConfig.exe from the application folder with "-" in front of the argument;
        /// for example, "screen" becomes "-screen". Playback is stopped and the canvases are hidden
        /// first, and they are shown again once the tool exits.
        /// </summary>
        private void runEXE(String param)
        {
            // ApplicationBase normally ends with a directory separator, so the executable name is
            // appended to it directly.
            string rootPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;

            string sPath = rootPath + "LedStudioConfig.exe";
            Process app = new Process();

            ProcessStartInfo info = new ProcessStartInfo(sPath, "-"+param);
            

            // btnStop.Enabled reflects only the selected tab's player, but when it is on,
            // stopCanvases stops the players of all canvases.
            if (btnStop.Enabled == true)
                this.stopCanvases();

            if(btnCanvas.Checked)
                this.HideAllCanvases();
            app.StartInfo = info;
            app.Start();

            // WaitForExit blocks the UI thread until the tool ends, so this form handles no
            // messages during that time.
            while (!app.HasExited)
                app.WaitForExit();

            // All canvases are shown afterwards, even ones that were hidden before the tool
            // started.
            ShowAllCanvases();
        }

        private void menuScreenSetting_Click(object sender, EventArgs e)
        {
            runEXE("screen");
        }

        private void menuLuminance_Click(object sender, EventArgs e)
        {
            runEXE("light");
        }

        private void menuEDID_Click(object sender, EventArgs e)
        {
            runEXE("edid");
        }

        private void menuCalibration_Click(object sender, EventArgs e)
        {
            runEXE("correct");
        }

        private void menuMonitor_Click(object sender, EventArgs e)
        {
            runEXE("monitor");
        }

        private void MenuFunCard_Click(object sender, EventArgs e)
        {
            runEXE("function");
        }

        /// <summary>
        /// A modal notice dialog. Its play command callback goes to NoticePlayer, and its info
        /// change callback goes to NoticeInfoChanged.
        /// </summary>
        private void MenuNotice_Clicked(object sender, EventArgs e)
        {
            NoticePropertyForm dialog = new NoticePropertyForm();
            dialog.Initialize(project);
            dialog.RendererCommand += new Action<int, NoticeInfo, bool>(NoticePlayer);
            dialog.WindowInfoChanged += new Action<int>(NoticeInfoChanged);

            dialog.ShowDialog();
            
        }

        private void menuAdvancedSetting_Click(object sender, EventArgs e)
        {
            runEXE("advance");
        }
        #endregion


        //增量代码：后台播放//////////////////////////////////////////
        private void menuBackstage_Click(object sender, EventArgs e)
        {
            // Flips the mode, which also updates the menu caption, then applies it to every
            // existing canvas.
            isBackstage = !isBackstage;
            foreach(LedCanvas i in canvasList)
            {
                if(isBackstage)
                    i.EnableBackstage();
                else
                    i.DisableBackstage();
            }
        }

        /// <summary>
        /// A canvasId of 0 applies to all canvases. Otherwise only the canvas with that id stops
        /// its notice window.
        /// </summary>
        private void NoticeInfoChanged(int canvasId)
        {
            foreach (LedCanvas canvas in canvasList)
            {
                if ( canvasId == 0 || canvas.Id == canvasId)
                {
                    canvas.NoticeWindowStop();
                }
            }
        }
        /// <summary>
        /// A canvasId of 0 targets every canvas. When off is true, each target builds a notice
        /// window from info, starts it and shows it. When off is false, each target stops its
        /// notice and hides it.
        /// </summary>
        private void NoticePlayer(int canvasId, NoticeInfo info, bool off)
        {
            if (off)
            {
                foreach (LedCanvas canvas in canvasList)
                {
                    if (canvasId == 0 || canvas.Id == canvasId)
                    {
                        canvas.NewNoticeWindow(info);
                        canvas.NoticeWindowPalyer();
                        canvas.ShowNoticeWindow();
                    }
                }
            }
            else
            {
                foreach (LedCanvas canvas in canvasList)
                {
                    if (canvasId == 0 || canvas.Id == canvasId)
                    {
                        canvas.NoticeWindowStop();
                        canvas.HideNoticeWindow();
                    }
                }
            }
        }

        #region tools file open
        private void MenuCalculator_Clicked(object sender, EventArgs e)
        {
            // The executable is found by name through the system's normal lookup for
            // Process.Start.
            Process.Start("calc.exe");
        }

        private void MenuNotePad_Clicked(object sender, EventArgs e)
        {
            Process.Start("notepad.exe");
        }

        private void MenuBrush_Clicked(object sender, EventArgs e)
        {
            Process.Start("mspaint.exe");
        }

        private void MenuWord_Clicked(object sender, EventArgs e)
        {
            this.OpenWord();
        }

        private void MenuExcel_Clicked(object sender, EventArgs e)
        {
            this.OpenExcel();
        }

        /// <summary>
        /// Lets the user pick a presentation and hands its path to OpenPowerPoint. Cancelling the
        /// dialog does nothing.
        /// </summary>
        private void MenuPPT_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "PowerPoint文件(*.ppt;*.pptx;*.pps;*.pot;*.pre)|*.ppt;*.pptx;*.pps;*.pot;*.pre";
            // FileDialog.FilterIndex is 1-based, so 1 selects the single PowerPoint filter.
            dialog.FilterIndex = 1;
            dialog.RestoreDirectory = true;

            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            this.OpenPowerPoint(dialog.FileName);
        }

        /// <summary>
        /// Starts Word through late-bound COM by ProgID, makes it visible and adds a new document.
        /// Any failure, including Word not being registered, is caught and reported in a message
        /// box.
        /// </summary>
        private void OpenWord()
        {
            try
            {
                Type t;
                Object oWord;
                // With throwOnError set to false, GetTypeFromProgID returns null for an
                // unregistered ProgID. Activator.CreateInstance then throws, and the catch below
                // handles it.
                t = Type.GetTypeFromProgID("Word.Application", false);
                oWord = Activator.CreateInstance(t);
                t.InvokeMember("Visible",            // 属性名称为 Visible
                                BindingFlags.SetProperty, // 绑定到设置属性
                                null,                     // 绑定器
                                oWord,                    // Word 对象
                                new object[] { true });   // 设置为真

                Object oDocuments;
                oDocuments = t.InvokeMember("Documents", BindingFlags.GetProperty, null, oWord, null);       //　调用Documents属性的get属性器，获得一个Documents集合
                Object paraMissing = Missing.Value;
                // Missing.Value for all four arguments lets Word use its defaults for each
                // optional parameter of Documents.Add.
                oDocuments.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, oDocuments, new Object[] { paraMissing, paraMissing, paraMissing, paraMissing });
                
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception: {0}", ex.Message);
                Util.ShowMessageBox("打开Word失败!");
            }
        }

        /// <summary>
        /// Same approach for Excel: create the application by ProgID, make it visible and add a
        /// workbook, with any failure reported in a message box.
        /// </summary>
        private void OpenExcel()
        {
            try
            {
                Type t;
                t = Type.GetTypeFromProgID("Excel.Application");
                Object oApp = Activator.CreateInstance(t);
                t.InvokeMember("Visible",            // 属性名称为 Visible
                                BindingFlags.SetProperty, // 绑定到设置属性
                                null,                     // 绑定器
                                oApp,                    // Excel 对象
                                new object[] { true });   // 设置为真
                Object oBook;
                oBook = oApp.GetType().InvokeMember("Workbooks", BindingFlags.GetProperty, null, oApp, null);
                oBook.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, oBook, null);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception: {0}", ex.Message);
                Util.ShowMessageBox("打开Excel失败!");
            }
        }

        /// <summary>
        /// The SlideShowWindows collection of the most recently started PowerPoint instance.
        /// pptThread polls its Count, and each OpenPowerPoint call replaces it.
        /// </summary>
        private object objSSWs;
        /// <summary>
        /// Opens the file in a new PowerPoint instance and starts its slide show. The show window
        /// is fitted over the selected canvas, and that canvas is hidden until a worker thread sees
        /// the show end.
        /// </summary>
        private void OpenPowerPoint(String filename)
        {
            try
            {
                Type t;
                Object obPre;
                Object objPowerPoint;

                t = Type.GetTypeFromProgID("PowerPoint.Application");
                objPowerPoint = Activator.CreateInstance(t);

                obPre = objPowerPoint.GetType().InvokeMember("Presentations", BindingFlags.GetProperty,null, objPowerPoint, null);
                Object objOpening;
                objOpening = obPre.GetType().InvokeMember("Open",  BindingFlags.InvokeMethod, null, obPre, new object[] { filename, 0, 0, 0 });
                Object objSSS;
                objSSS = objOpening.GetType().InvokeMember("SlideShowSettings",            
                                BindingFlags.GetProperty, 
                                null,                     
                                objOpening,                    
                                null);
                objSSWs = objPowerPoint.GetType().InvokeMember("SlideShowWindows", BindingFlags.GetProperty, null, objPowerPoint, null);
                objSSS.GetType().InvokeMember("Run", BindingFlags.InvokeMethod, null, objSSS, null);

                // The selected tab decides which canvas the show covers, so a tab must be
                // selected. Otherwise the failure lands in the catch.
                LedCanvas cav = GetLedCanvas(GetCurrentCanvasId());
                Object object2;
                object2 = objOpening.GetType().InvokeMember("SlideShowWindow", BindingFlags.GetProperty, null, objOpening, null);
                object[] ss;
                ss = new object[1];
                // Each canvas coordinate is divided by anInch; for example, a canvas Top of 266
                // gives a slide show Top of 200.
                ss[0] = cav.Top / anInch;
                object2.GetType().InvokeMember("Top", BindingFlags.SetProperty, null, object2, ss);
                ss[0] = cav.Left / anInch;
                object2.GetType().InvokeMember("Left", BindingFlags.SetProperty, null, object2, ss);
                ss[0] = cav.Width / anInch;
                object2.GetType().InvokeMember("Width", BindingFlags.SetProperty, null, object2, ss);
                ss[0] = cav.Height / anInch;
                object2.GetType().InvokeMember("Height", BindingFlags.SetProperty, null, object2, ss);
                object2.GetType().InvokeMember("Activate", BindingFlags.InvokeMethod, null, object2, null);

                // Only this one canvas is hidden. pptThread shows it again later.
                cav.HideCanvas();

                // The thread receives the canvas as its parameter, because it must re-show that
                // canvas and not whichever tab is selected when the show ends.
                Thread t1 = new Thread(new ParameterizedThreadStart(pptThread));
                t1.Start(cav);

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception: {0}", ex.Message);
                Util.ShowMessageBox("打开PowerPoint失败!");
            }
        }

        /// <summary>
        /// Checks the number of open slide show windows every 100 ms, from the worker thread, and
        /// leaves the loop once it falls below 1. For example, Count is 1 while the show runs and 0
        /// after it is closed.
        /// </summary>
        private void pptThread(object obj)
        {
            Object obj1;
            obj1 = objSSWs.GetType().InvokeMember("Count", BindingFlags.GetProperty, null, objSSWs, null);
            int size = (int)obj1;
            LedCanvas canvas = (LedCanvas)obj;
            while (size >= 1)
            {
                Thread.Sleep(100);

                obj1 = objSSWs.GetType().InvokeMember("Count", BindingFlags.GetProperty, null, objSSWs, null);
                size = (int)obj1;
            }
            // BeginInvoke runs ShowCanvas on the UI thread, because the canvas form must not be
            // touched from this worker thread.
            this.BeginInvoke(new Action(() =>
            {
                canvas.ShowCanvas();
            }));

        }


#endregion

        #endregion

        #endregion

        #region StartSetting
        /// <summary>
        /// The dialog edits ProSettingInfo. Its UpdateSoftWear callback triggers UpdateReboot,
        /// which re-reads the settings file and restarts the reboot thread.
        /// </summary>
        private void MenuStartSetting_Clicked(object sender, EventArgs e)
        {
            SoftwareStartSettingForm dialog = new SoftwareStartSettingForm();
            dialog.Initialize(this.ProSettingInfo);
            dialog.UpdateSoftWear += new Action(UpdateReboot);
            dialog.ShowDialog();
        }


        /// <summary>
        /// Reads Setting.ini again. If it lists canvases, the project is rebuilt from that layout.
        /// If the file is missing, it is created from the current project, so project must already
        /// be set. It always ends by starting or stopping the reboot thread.
        /// </summary>
        private void NewProSetting()
        {
            string filepath = System.Windows.Forms.Application.UserAppDataPath;
            filepath = filepath + "\\Setting.ini";

            if (File.Exists(filepath))
            {
                using (StreamReader sr = File.OpenText(filepath))
                {
                    String data = sr.ReadToEnd();
                    ProSettingInfo = ProjectSettingInfo.LoadFromString(data);

                    int flag_c = ProSettingInfo.CanvasList.Count;
                    if (flag_c != 0)
                    {
                        // Same rebuild sequence as in NewProject: stop players, clear controls,
                        // then build from the saved canvas list.
                        project = ProjectInfo.Create(this.ProSettingInfo.CanvasList);
                        this.ResetPlayers();
                        this.ClearControls();
                        this.SyncControlsWithProject();
                    }
                    sr.Close();
                }
            }
            else
            {
                using (StreamWriter file = File.CreateText(filepath))
                {
                    ProSettingInfo = new ProjectSettingInfo();
                    GlobalCanvasInfos info = new GlobalCanvasInfos();

                    int count = project.GetCanvasCount();
                    for (int i = 0; i < count; ++i)
                    {
                        CanvasInfo canvas = project.GetCanvasByIndex(i);

                        info.Id = canvas.Id;
                        info.Title = canvas.Title;
                        info.x = canvas.X;
                        info.y = canvas.Y;
                        info.Width = canvas.Width;
                        info.Height = canvas.Height;

                        ProSettingInfo.CanvasList.Add(info);
                    }
                    String data = ProSettingInfo.SaveToString();
                    file.WriteLine(data);
                    file.Close();
                }
            }
            RebootThread();
        }

        /// <summary>
        /// Records filepath as the file to reopen on the next start, rebuilds the canvas list from
        /// the current project and rewrites Setting.ini. Apart from setting the path, it matches
        /// saveProSetting.
        /// </summary>
        private void SavePeoSetting(String filepath)
        {
            string pepath = System.Windows.Forms.Application.UserAppDataPath;
            pepath = pepath + "\\Setting.ini";
            // The canvas list is cleared before being refilled, so removed canvases do not stay in
            // the saved layout.
            ProSettingInfo.NewFilePath = filepath;
            ProSettingInfo.CanvasList.Clear();
            using (StreamWriter file = File.CreateText(pepath))
            {
                int count = project.GetCanvasCount();
                for (int i = 0; i < count; ++i)
                {
                    GlobalCanvasInfos info = new GlobalCanvasInfos();
                    CanvasInfo canvas = project.GetCanvasByIndex(i);

                    info.Id = canvas.Id;
                    info.Title = canvas.Title;
                    info.x = canvas.X;
                    info.y = canvas.Y;
                    info.Width = canvas.Width;
                    info.Height = canvas.Height;

                    ProSettingInfo.CanvasList.Add(info);
                }

                String data = ProSettingInfo.SaveToString();
                file.WriteLine(data);
                file.Close();
            }
        }

        /// <summary>
        /// Rewrites Setting.ini with the current project's canvas layout. Every other setting,
        /// including NewFilePath, keeps its value in memory.
        /// </summary>
        private void saveProSetting()
        {
            string pepath = System.Windows.Forms.Application.UserAppDataPath;
            pepath = pepath + "\\Setting.ini";

            // The file is truncated before the project is read. An exception while building the
            // data would leave Setting.ini empty, and NewProject treats an empty file as missing.
            using (StreamWriter file = File.CreateText(pepath))
            {
                int count = project.GetCanvasCount();

                ProSettingInfo.CanvasList.Clear();

                for (int i = 0; i < count; ++i)
                {
                    GlobalCanvasInfos info = new GlobalCanvasInfos();
                    CanvasInfo canvas = project.GetCanvasByIndex(i);

                    info.Id = canvas.Id;
                    info.Title = canvas.Title;
                    info.x = canvas.X;
                    info.y = canvas.Y;
                    info.Width = canvas.Width;
                    info.Height = canvas.Height;

                    ProSettingInfo.CanvasList.Add(info);
                }
                String data = ProSettingInfo.SaveToString();
                
                file.WriteLine(data);
                file.Close();
            }
        }

        /// <summary>
        /// Reopens the last saved or opened project when AutoLoad is set, and starts playing the
        /// selected canvas when AutoPlayer is also set. File.Exists returns false for a null path,
        /// so a settings object without a recorded file returns here.
        /// </summary>
        private void AutoLoadFile()
        {
            if (!File.Exists(ProSettingInfo.NewFilePath))
                return;

            if (ProSettingInfo.AutoLoad)
            {
                using (StreamReader sr = File.OpenText(ProSettingInfo.NewFilePath))
                {
                    String data = sr.ReadToEnd();
                    project = ProjectInfo.LoadFromString(data);

                    sr.Close();
                }
                this.ResetPlayers();
                this.ClearControls();
                this.SyncControlsWithProject();
                // The reopened project counts as saved and takes over the file name and path, just
                // as in OpenProject.
                this.isSaved = true;
                projectName = Path.GetFileName(ProSettingInfo.NewFilePath);
                projectFile = ProSettingInfo.NewFilePath;
                if (ProSettingInfo.AutoPlayer)
                {
                    this.PlayCurrentCanvas();
                }
            }

            this.Focus();
        }
        
        /// <summary>
        /// Replaces ProSettingInfo with what is currently in Setting.ini, if the file is non-empty,
        /// and then restarts the reboot thread so it uses the reloaded time and flag.
        /// </summary>
        public void UpdateReboot()
        {
            string filepath = System.Windows.Forms.Application.UserAppDataPath;
            filepath = filepath + "\\Setting.ini";

            FileInfo fi = new FileInfo(filepath);

            if (File.Exists(filepath) && fi.Length != 0)
            {
                using (StreamReader sr = File.OpenText(filepath))
                {
                    String data = sr.ReadToEnd();
                    ProSettingInfo = ProjectSettingInfo.LoadFromString(data);
                }
            }
            
            RebootThread();
        }

        //自动重启的单线程操作
        Thread thread;
        /// <summary>
        /// Ends any running reboot thread before deciding whether to start a new one, so at most
        /// one runs at a time. The new thread is a background thread and does not keep the process
        /// alive after the form closes.
        /// </summary>
        private void RebootThread()
        {
            if (thread != null)
            {
                thread.Abort();
                thread = null;
            }

            if (ProSettingInfo.AutoReboot)
            {
                thread = new Thread(RebootFun);
                thread.IsBackground = true;
                thread.Start();
            }
        }

        /// <summary>
        /// Runs on the worker thread and checks once per second whether the reboot moment has come.
        /// </summary>
        public void RebootFun()
        {
            bool Flag = ProSettingInfo.AutoReboot;
            // A day interval of 0 is stored back as 1, which avoids a modulo by zero below and
            // means the reboot happens every day.
            if (ProSettingInfo.day == 0)
                ProSettingInfo.day = 1;
            while (Flag)
            {
                Thread.Sleep(1000);
                // The flag is read again on each pass, so turning AutoReboot off ends the loop
                // within about a second.
                Flag = ProSettingInfo.AutoReboot;
                // Day counts the reference day as 1. With an interval of 2, the day after the
                // reference date gives Day = 2 and matches, and the reference day itself does not.
                int Day = (DateTime.Now.Date - ProSettingInfo.time.Date).Days + 1;
                if (Day % ProSettingInfo.day == 0)
                {
                    // The reboot fires only when the current hour, minute and second all equal the
                    // stored time.
                    if (DateTime.Now.Hour == ProSettingInfo.time.Hour)
                    {
                        if (DateTime.Now.Minute == ProSettingInfo.time.Minute)
                        {
                            if (DateTime.Now.Second == ProSettingInfo.time.Second)
                            {
                                //重启应用程序
                                Process pc = new Process();
                                pc.StartInfo.FileName = "cmd.exe";
                                pc.StartInfo.Arguments = String.Format("/c ping 127.0.0.1 -n 2 && \"{0}\" -expert", Application.ExecutablePath);
                                pc.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                                pc.Start();
                                Flag = false;
                                //退出应用程序
                                Environment.Exit(0);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region About
        /// <summary>
        /// Shows the About dialog modally. Nothing in this form depends on its result.
        /// </summary>
        private void MenuAbout_Clicked(object sender, EventArgs e)
        {
            AboutForm dialog = new AboutForm();
            dialog.ShowDialog();
        }
        #endregion

        #region PlayTime
        /// <summary>
        /// Created the first time executiveCommand runs and reused after that. A WinForms timer
        /// ticks on the UI thread, so the schedule handlers can work on forms directly.
        /// </summary>
        private System.Windows.Forms.Timer timer;
        /// <summary>
        /// Starts at MinValue so the first tick is always handled.
        /// </summary>
        private DateTime lastTickSecond = DateTime.MinValue;

        /// <summary>
        /// The dialog edits ProSettingInfo directly. ChangeParam persists it through
        /// saveProSetting, and ExecutiveOrder starts or stops the schedule timer.
        /// </summary>
        private void MenuPlayTimeList_Click(object sender, EventArgs e)
        {
            TimeOfPlayingSettingForm dialog = new TimeOfPlayingSettingForm();
            dialog.Initialize(ProSettingInfo);
            dialog.ChangeParam += new Action(saveProSetting);
            dialog.ExecutiveOrder += new Action<Boolean>(executiveCommand);
            dialog.ShowDialog();
        }

        /// <summary>
        /// Creates the timer once with a 500 ms interval. After that, true starts it and false
        /// stops it; starting a running timer or stopping a stopped one has no effect.
        /// </summary>
        private void executiveCommand(Boolean playing)
        {
            if (timer == null)
            {
                timer = new System.Windows.Forms.Timer();
                timer.Interval = 500;
                timer.Tick += new EventHandler(OnTimerTick);
            }
            if (playing)
                timer.Start();
            else
                timer.Stop();
        }

        private void OnTimerTick(Object o, EventArgs e)
        {
            DateTime dt = System.DateTime.Now;
            // Each clock second is handled once, even though the timer ticks about twice in it.
            DateTime tickSecond = new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second);
            // Ticks at 10:00:00.2 and 10:00:00.7 both truncate to 10:00:00, so the second tick
            // returns here.
            if (tickSecond == lastTickSecond)
                return;
            lastTickSecond = tickSecond;
            int count = ProSettingInfo.PlayTimeList.Count;

            // Every schedule entry is checked on every handled second, so two entries for the same
            // second both run, in list order.
            for (int i = 0; i < count; ++i)
            {
                String Order = ProSettingInfo.PlayTimeList[i].Order;
                // The order text picks the handler. Show and hide share HideOrShowCanvas, and
                // entering and leaving backstage share backPlay, each told apart by a flag.
                // Unknown text is ignored.
                switch (Order)
                {
                    case "播放节目文件":
                        playProgram(ProSettingInfo.PlayTimeList[i], dt);
                        break;
                    case "暂停节目播放":
                        pauseProgram(ProSettingInfo.PlayTimeList[i], dt);
                        break;
                    case "停止节目播放":
                        stopProgram(ProSettingInfo.PlayTimeList[i], dt);
                        break;
                    case "显示播放窗":
                        HideOrShowCanvas(ProSettingInfo.PlayTimeList[i], dt, true);
                        break;
                    case "隐藏播放窗":
                        HideOrShowCanvas(ProSettingInfo.PlayTimeList[i], dt, false);
                        break;
                    case "执行后台播放":
                        backPlay(ProSettingInfo.PlayTimeList[i], dt, true);
                        break;
                    case "退出后台播放":
                        backPlay(ProSettingInfo.PlayTimeList[i], dt, false);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// With bDateLim set, a day counts only if its midnight is not before PlayDate and not
        /// after StopDate, with both dates compared as stored. The weekday filter then applies, and
        /// the entry acts only on its exact start or stop second.
        /// </summary>
        private void playProgram(ProgramPlayInfo info, DateTime dt)
        {
            DateTime Playdate = info.PlayDate;
            DateTime Stopdate = info.StopDate;

            if (info.bDateLim)
            {
                DateTime c=dt.Date;
                if (c.CompareTo(Playdate) < 0 || dt.Date.CompareTo(Stopdate) > 0)
                {
                    return;
                }
            }

            String Weekday;
            Weekday = GetChineseWeek(dt.DayOfWeek.ToString());
            // PlayWeek is searched for the one-character day name. For example, on a Wednesday it
            // matches when it contains "三". bAllWeek skips the check entirely.
            if (info.bAllWeek || info.PlayWeek.IndexOf(Weekday) != -1)
            {
                // An entry of this kind carries a start and, when bTime is set, a stop second.
                // Start reloads the file and plays all canvases; stop halts all of them.
                if (dt.Hour == info.PlayTime.Hour && dt.Minute == info.PlayTime.Minute && dt.Second == info.PlayTime.Second)
                {
                    TimeListPlay(info);
                }
                else if (info.bTime && dt.Hour == info.StopTime.Hour && dt.Minute == info.StopTime.Minute && dt.Second == info.StopTime.Second)
                {
                    this.stopCanvases();
                }
            }
        }

        /// <summary>
        /// Uses the same date and weekday gate as playProgram. At PlayTime, every running, unpaused
        /// player is paused.
        /// </summary>
        private void pauseProgram(ProgramPlayInfo info, DateTime dt)
        {
            DateTime Playdate = info.PlayDate;
            DateTime Stopdate = info.StopDate;

            if (info.bDateLim)
            {
                DateTime c = dt.Date;
                if (c.CompareTo(Playdate) < 0 || dt.Date.CompareTo(Stopdate) > 0)
                {
                    return;
                }
            }

            String Weekday;
            Weekday = GetChineseWeek(dt.DayOfWeek.ToString());
            if (info.bAllWeek || info.PlayWeek.IndexOf(Weekday) != -1)
            {
                if (dt.Hour == info.PlayTime.Hour && dt.Minute == info.PlayTime.Minute && dt.Second == info.PlayTime.Second)
                {
                    this.pauseCanvases();
                }
            }
        }

        /// <summary>
        /// Uses the same gate. At PlayTime, every canvas's player is stopped and the edit area is
        /// expanded.
        /// </summary>
        private void stopProgram(ProgramPlayInfo info, DateTime dt)
        {
            DateTime Playdate = info.PlayDate;
            DateTime Stopdate = info.StopDate;

            if (info.bDateLim)
            {
                DateTime c = dt.Date;
                if (c.CompareTo(Playdate) < 0 || dt.Date.CompareTo(Stopdate) > 0)
                {
                    return;
                }
            }

            String Weekday;
            Weekday = GetChineseWeek(dt.DayOfWeek.ToString());
            if (info.bAllWeek || info.PlayWeek.IndexOf(Weekday) != -1)
            {
                if (dt.Hour == info.PlayTime.Hour && dt.Minute == info.PlayTime.Minute && dt.Second == info.PlayTime.Second)
                {
                    this.stopCanvases();
                }
            }
        }

        /// <summary>
        /// Uses the same gate. At PlayTime, all canvases are shown or hidden according to show, and
        /// the button check state follows.
        /// </summary>
        private void HideOrShowCanvas(ProgramPlayInfo info, DateTime dt, Boolean show)
        {
            DateTime Playdate = info.PlayDate;
            DateTime Stopdate = info.StopDate;

            if (info.bDateLim)
            {
                DateTime c = dt.Date;
                if (c.CompareTo(Playdate) < 0 || dt.Date.CompareTo(Stopdate) > 0)
                {
                    return;
                }
            }

            String Weekday;
            Weekday = GetChineseWeek(dt.DayOfWeek.ToString());
            if (info.bAllWeek || info.PlayWeek.IndexOf(Weekday) != -1)
            {
                if (dt.Hour == info.PlayTime.Hour && dt.Minute == info.PlayTime.Minute && dt.Second == info.PlayTime.Second)
                {
                    if (show)
                    {
                        this.ShowAllCanvases();
                        this.btnCanvas.Checked = true;
                    }
                    else
                    {
                        this.HideAllCanvases();
                        this.btnCanvas.Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same gate. At PlayTime, the backstage flag is set to show and applied to each
        /// canvas, as menuBackstage_Click does.
        /// </summary>
        private void backPlay(ProgramPlayInfo info, DateTime dt, Boolean show)
        {
            DateTime Playdate = info.PlayDate;
            DateTime Stopdate = info.StopDate;

            if (info.bDateLim)
            {
                DateTime c = dt.Date;
                if (c.CompareTo(Playdate) < 0 || dt.Date.CompareTo(Stopdate) > 0)
                {
                    return;
                }
            }

            String Weekday;
            Weekday = GetChineseWeek(dt.DayOfWeek.ToString());
            if (info.bAllWeek || info.PlayWeek.IndexOf(Weekday) != -1)
            {
                if (dt.Hour == info.PlayTime.Hour && dt.Minute == info.PlayTime.Minute && dt.Second == info.PlayTime.Second)
                {
                    isBackstage = show;
                    foreach (LedCanvas i in canvasList)
                    {
                        if (show)
                            i.EnableBackstage();
                        else
                            i.DisableBackstage();
                    }
                }
            }
        }

        //定时播放文件
        private void TimeListPlay(ProgramPlayInfo info)
        {
            // A missing file makes the entry do nothing, and no message is shown.
            if (!File.Exists(info.FilePath))
                return;

            
                using (StreamReader sr = File.OpenText(info.FilePath))
                {
                    String data = sr.ReadToEnd();
                    // The current project is replaced without the unsaved-changes prompt that
                    // NewProject and OpenProject use.
                    project = ProjectInfo.LoadFromString(data);

                    sr.Close();
                }
                this.ResetPlayers();
                this.ClearControls();
                this.SyncControlsWithProject();

                this.isSaved = true;
                this.projectName = Path.GetFileName(info.FilePath);
                this.projectFile = info.FilePath;

                playCanvases();

                this.Focus();
            
        }

        /// <summary>
        /// Treats canvas ids as running from 1 to the number of canvases; for example, with three
        /// canvases it starts or resumes the players for ids 1, 2 and 3. Each started canvas is
        /// locked and the edit area is collapsed.
        /// </summary>
        private void playCanvases()
        {
            int canvasId = canvasList.Count;
            for (int i = 1; i <= canvasId; i++)
            {
                ICanvasPlayer player = this.GetPlayer(i);
                if (player == null)
                {
                    this.StartPlayer(i);
                }
                else
                {
                    if (!player.IsPlaying)
                    {
                        this.StartPlayer(i);
                    }
                    else if (player.IsPaused)
                    {
                        this.ResumePlayer(i);
                    }
                }

                this.UpdateMenuAndToolStrip();
                this.HideEdit();
            }
        }

        /// <summary>
        /// Uses the same 1-to-count id range as playCanvases and pauses only players that are
        /// running and not paused.
        /// </summary>
        private void pauseCanvases()
        {
            int flag = canvasList.Count;
            for (int i = 1; i <= flag; i++)
            {
                ICanvasPlayer player = this.GetPlayer(i);
                if (player != null && player.IsPlaying && !player.IsPaused)
                {
                    this.PausePlayer(i);
                }
            }
            this.UpdateMenuAndToolStrip();
        }

        /// <summary>
        /// Stops every player in the 1-to-count id range, which unlocks those canvases, and then
        /// expands the edit area.
        /// </summary>
        private void stopCanvases()
        {
            int flag = canvasList.Count;
            for (int i = 1; i <= flag; i++)
            {
                ICanvasPlayer player = this.GetPlayer(i);
                if (player != null)
                {
                    this.StopPlayer(i);
                }
            }
            this.UpdateMenuAndToolStrip();
            this.ShowEdit();
        }

        /// <summary>
        /// DayOfWeek.ToString gives the English enum name whatever the culture, and it is mapped
        /// here to the single character used in PlayWeek. A name outside the seven cases returns an
        /// empty string.
        /// </summary>
        private String GetChineseWeek(String EngWeek)
        {
            String ChineseWeek = "";
            switch (EngWeek)
            {
                case "Monday":
                    ChineseWeek = "一";
                    break;
                case "Tuesday":
                    ChineseWeek = "二";
                    break;
                case "Wednesday":
                    ChineseWeek = "三";
                    break;
                case "Thursday":
                    ChineseWeek = "四";
                    break;
                case "Friday":
                    ChineseWeek = "五";
                    break;
                case "Saturday":
                    ChineseWeek = "六";
                    break;
                case "Sunday":
                    ChineseWeek = "日";
                    break;
            }
            return ChineseWeek;
        }
        #endregion

        /// <summary>
        /// KeyPreview is on, so Ctrl+J reaches this handler even when a child control has focus,
        /// and it toggles the canvases the same way as btnCanvas.
        /// </summary>
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.J)
            {
                if (this.btnCanvas.Checked)
                {
                    this.HideAllCanvases();
                }
                else
                {
                    this.ShowAllCanvases();
                }
            }
        }
    }
}
