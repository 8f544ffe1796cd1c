/*
 * Shows a canvas's programs as root nodes of a tree, with each program's windows as child nodes,
 * and keeps the tree in step with the CanvasInfo model. Each node built here stores its
 * ProgramInfo or WindowInfo in Tag. Toolbar actions follow the same sequence: change the model,
 * mirror the change in the tree, raise a CanvasEventHandler event with the canvas Id, program id,
 * window id and an extra argument, then adjust selection. The movingNode flag stops selection
 * notifications while a node is removed and reinserted during reordering. UpdateButtons recomputes
 * which toolbar buttons are enabled after selection or structure changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public class ProgramTree : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Model given to the constructor. Every add, remove and move goes through it, and Id and
        /// UpdateButtons read it, so it must be set before either is used.
        /// </summary>
        private Renriria.LedStudio.CanvasInfo canvasInfo;
        /// <summary>
        /// True only while a reorder removes and reinserts a node. treeView_AfterSelect returns
        /// early while it is set, so the temporary loss of selection raises no SelectionChanged.
        /// </summary>
        private bool movingNode;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Canvas id sent as the first argument of every event this control raises.
        /// </summary>
        public int Id
        {
            get 
            {
                return canvasInfo.Id;
            }
        }
    
        #region Event

        /// <summary>
        /// Every event passes (canvas id, program id, window id, extra). Program add and delete
        /// pass 0 as the window id.
        /// </summary>
        public event CanvasEventHandler ProgramAdded;
        public event CanvasEventHandler ProgramDeleted;
        public event CanvasEventHandler WindowAdded;
        public event CanvasEventHandler WindowDeleted;

        //current tree selection changed
        public event CanvasEventHandler SelectionChanged;

        //program node move up/down
        public event CanvasEventHandler ProgramOrderChanged;

        //window node move up/down/top/bottom
        public event CanvasEventHandler WindowOrderChanged;

        #endregion

        /// <summary>
        /// InitializeComponent has to run first, because LoadCanvasInfo adds nodes to treeView and
        /// UpdateButtons reads the toolbar buttons.
        /// </summary>
        public ProgramTree(Renriria.LedStudio.CanvasInfo info)
        {
            InitializeComponent();
            LoadCanvasInfo(info);
        }

        #region Action

        /// <summary>
        /// canvasInfo is assigned before the loop because UpdateButtons needs it. Programs are
        /// added in index order, and loading raises no events and selects nothing.
        /// </summary>
        private void LoadCanvasInfo(CanvasInfo info)
        {
            canvasInfo = info;

            //load
            for (int i = 0; i < info.GetProgramCount(); i++)
            {
                AddProgram(info.GetProgramByIndex(i));
            }

            UpdateButtons();
        }

        /// <summary>
        /// Example with the designer size of 183x281 and a 25-pixel toolStrip: treeLeft 2, treeTop
        /// 27, clientWidth 179, clientHeight 277, which gives a tree 177 wide and 250 high.
        /// </summary>
        private void ProgramTree_Resize(object sender, EventArgs e)
        {
            int spacing = 2;

            int treeLeft = spacing;
            int treeTop = toolStrip.Height + spacing;

            int clientWidth = this.ClientSize.Width - spacing * 2;                
            int clientHeight = this.ClientSize.Height - spacing * 2;

            treeView.Left = treeLeft;
            treeView.Top = treeTop;
            treeView.Width = clientWidth - treeLeft;
            treeView.Height = clientHeight - treeTop;
        }

        /// <summary>
        /// Appends a root node and then one child per window, in the program's index order. It
        /// raises no event and does not change the selection.
        /// </summary>
        private void AddProgram(ProgramInfo program)
        {
            TreeNode node = new TreeNode(program.Title);
            node.Tag = program;
            treeView.Nodes.Add(node);

            //windows
            for (int i = 0; i < program.GetWindowCount(); i++)
            {
                AddWindow(node, program.GetWindowByIndex(i));
            }
        }

        /// <summary>
        /// Appends a child node only. The Func overload below is the one that also creates the
        /// window in the model.
        /// </summary>
        private void AddWindow(TreeNode parentNode, WindowInfo info)
        {
            TreeNode node = new TreeNode(info.Title);
            node.Tag = info;
            parentNode.Nodes.Add(node);
        }

        /// <summary>
        /// The global-program item stays disabled while the canvas reports having one. PrevNode and
        /// NextNode only look within the same parent, so the move buttons work the same for
        /// programs and for windows.
        /// </summary>
        private void UpdateButtons()
        {
            //global program
            btnGlobalProgram.Enabled = !canvasInfo.HasGlobalProgram();

            TreeNode node = treeView.SelectedNode;

            {
                btnNewWindow.Enabled = (node != null);
                btnDelete.Enabled = (node != null);
                btnMoveUp.Enabled = (node != null && node.PrevNode != null);
                btnMoveDown.Enabled = (node != null && node.NextNode != null);
            }
        }

        #endregion

        #region Event

        /// <summary>
        /// Each raiser checks for subscribers first, so raising an event with no handlers attached
        /// does nothing.
        /// </summary>
        private void OnAddProgram(int programId) {
            if (this.ProgramAdded != null) {
                this.ProgramAdded(this.Id, programId, 0, null);
            }
        }

        private void OnDeleteProgram(int programId) {
            if (this.ProgramDeleted != null) {
                this.ProgramDeleted(this.Id, programId, 0, null);
            }
        }

        private void OnAddWindow(int programId, int windowId) {
            if (this.WindowAdded != null) {
                this.WindowAdded(this.Id, programId, windowId, null);
            }
        }

        private void OnDeleteWindow(int programId, int windowId) {
            if (this.WindowDeleted != null) {
                this.WindowDeleted(this.Id, programId, windowId, null);
            }
        }

        private void OnChangeSelection(int programId, int windowId) {
            if (this.SelectionChanged != null) {
                this.SelectionChanged(this.Id, programId, windowId, null);
            }
        }

        /// <summary>
        /// Window id is -1 here, and the direction is passed boxed as the extra argument: true for
        /// up, false for down.
        /// </summary>
        private void OnChangeProgramOrder(int programId, bool up) {
            if (this.ProgramOrderChanged != null) {
                this.ProgramOrderChanged(this.Id, programId, -1, up);
            }
        }

        /// <summary>
        /// mode is one of "up", "down", "top" or "bottom", passed as the extra argument.
        /// </summary>
        private void OnChangeWindowOrder(int programId, int windowId, string mode) {
            if (this.WindowOrderChanged != null) {
                this.WindowOrderChanged(this.Id, programId, windowId, mode);
            }
        }

        #endregion

        #region Controls

        /// <summary>
        /// The model creates the program first so that program.Id exists. Selecting it last means
        /// listeners receive ProgramAdded before the SelectionChanged that names it.
        /// </summary>
        private void btnNormalProgram_Click(object sender, EventArgs e)
        {
            string programTitle = "正常节目页";

            //create in model
            NormalProgram program = canvasInfo.AddNormalProgram(programTitle);       

            //update ui
            AddProgram(program);

            //notify
            OnAddProgram(program.Id);

            //select new node
            SelectProgram(program.Id);
        }

        /// <summary>
        /// Same order as a normal program. SelectProgram then calls UpdateButtons, which reads
        /// HasGlobalProgram again.
        /// </summary>
        private void btnGlobalProgram_Click(object sender, EventArgs e)
        {
            string programTitle = "全局节目页";

            //model
            GlobalProgram program = canvasInfo.AddGlobalProgram(programTitle);

            //ui
            AddProgram(program);

            //notify
            OnAddProgram(program.Id);

            //select
            SelectProgram(program.Id);
        }

        /// <summary>
        /// Acts only on the selected node and asks for confirmation. Removing a program node also
        /// removes all of its window child nodes from the tree.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            TreeNode treeNode = treeView.SelectedNode;
            if (treeNode == null)
            {
                return;
            }

            DialogResult dr = Util.ShowMessageBox("确认删除吗?", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.Cancel) {
                return;
            }

            // Only a Yes answer deletes. For a window, the program id comes from the parent node's
            // Tag.
            if (dr == DialogResult.Yes) {
                if (treeNode.Tag is ProgramInfo) {
                    //model
                    ProgramInfo program = treeNode.Tag as ProgramInfo;
                    canvasInfo.RemoveProgram(program.Id);

                    //ui
                    treeView.Nodes.Remove(treeNode);

                    //notify
                    OnDeleteProgram(program.Id);
                }
                else if (treeNode.Tag is WindowInfo) {
                    //model
                    ProgramInfo program = treeNode.Parent.Tag as ProgramInfo;
                    WindowInfo window = treeNode.Tag as WindowInfo;
                    program.RemoveWindow(window.Id);

                    //ui
                    treeNode.Parent.Nodes.Remove(treeNode);

                    //notify
                    OnDeleteWindow(program.Id, window.Id);
                }
                else {
                    // Reached only if a node was tagged with something other than ProgramInfo or
                    // WindowInfo.
                    throw new Exception("Unknown tag");
                }

                //delete notification canot select any node (has no selection)
                if (treeView.SelectedNode == null) {
                    //delete current node, then no selected node, notification treeview_selected
                    treeView_AfterSelect(null, null);
                }
            }
        }

        /// <summary>
        /// Moves the selected program or window one place up, first in the model and then in the
        /// tree. The guards make it a no-op when nothing is selected or the node is already first.
        /// </summary>
        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            TreeNode node = treeView.SelectedNode;
            if (node == null)
            {
                return;
            }

            //no prev node
            if (node.PrevNode == null)
            {
                return;
            }

            // Set before Remove, because removing the selected node changes the selection and
            // would otherwise fire SelectionChanged.
            movingNode = true;

            if (node.Tag is ProgramInfo)
            {
                //model
                ProgramInfo program = node.Tag as ProgramInfo;
                // The model is updated before the tree, so that OnChangeProgramOrder reports the
                // order the model already holds.
                canvasInfo.MoveUpProgram(program.Id);

                //ui
                int index = node.Index - 1;

                // index was read before removal. For example, a node at 2 targets 1 and lands just
                // before its former previous sibling.
                treeView.Nodes.Remove(node);

                treeView.Nodes.Insert(index, node);

                // Selection is restored while movingNode is still true, so listeners receive only
                // the order event.
                treeView.SelectedNode = node;

                //notify
                OnChangeProgramOrder(program.Id, true);
            }
            else if (node.Tag is WindowInfo) {
                //model
                ProgramInfo program = node.Parent.Tag as ProgramInfo;
                WindowInfo window = node.Tag as WindowInfo;
                // Window order is kept inside its own program, and the node moves only within
                // parentNode.Nodes.
                program.MoveWindowUp(window.Id);

                //ui
                int index = node.Index - 1;

                TreeNode parentNode = node.Parent;
                parentNode.Nodes.Remove(node);
                parentNode.Nodes.Insert(index, node);

                treeView.SelectedNode = node;

                //notify
                OnChangeWindowOrder(program.Id, window.Id, "up");
            }
            else {
                throw new Exception("Unknown tag");
            }

            // Cleared again so normal selection notifications resume. UpdateButtons runs next
            // because the node's neighbours have changed.
            movingNode = false;
            UpdateButtons();
        }

        /// <summary>
        /// Mirror of btnMoveUp_Click. For example, with four siblings and the node at index 1,
        /// index becomes 2. After removal the former next sibling shifts to 1, so inserting at 2
        /// places the node after it.
        /// </summary>
        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            TreeNode node = treeView.SelectedNode;
            if (node == null)
            {
                return;
            }

            //no next node
            if (node.NextNode == null)
            {
                return;
            }

            // Suppresses AfterSelect for the removal and reselection below.
            movingNode = true;

            if (node.Tag is ProgramInfo)
            {
                //model
                ProgramInfo program = node.Tag as ProgramInfo;
                canvasInfo.MoveDownProgram(program.Id);

                //ui
                int index = node.Index + 1;

                treeView.Nodes.Remove(node);
                // Removal is done before Insert because a node cannot belong to two collections at
                // once.
                treeView.Nodes.Insert(index, node);

                treeView.SelectedNode = node;

                //notify
                OnChangeProgramOrder(program.Id, false);
            }
            else if (node.Tag is WindowInfo)
            {
                //model
                ProgramInfo program = node.Parent.Tag as ProgramInfo;
                WindowInfo window = node.Tag as WindowInfo;
                program.MoveWindowDown(window.Id);

                //ui
                int index = node.Index + 1;

                TreeNode parentNode = node.Parent;
                parentNode.Nodes.Remove(node);
                parentNode.Nodes.Insert(index, node);

                treeView.SelectedNode = node;

                //notify
                OnChangeWindowOrder(program.Id, window.Id, "down");
            }
            else
            {
                throw new Exception("Unknown tag");
            }

            movingNode = false;
            UpdateButtons();
        }

        /// <summary>
        /// Works when either a program or one of its windows is selected. In both cases the new
        /// window is appended as the last child of that program.
        /// </summary>
        private void AddWindow(Func<WindowInfo> createFunc) {
            TreeNode node = treeView.SelectedNode;
            if (node == null) {
                return;
            }

            TreeNode parentNode;
            if (node.Tag is ProgramInfo) {
                // Program node
                parentNode = node;
            } else if (node.Tag is WindowInfo) {
                // Window node
                parentNode = node.Parent;
            } else {
                throw new Exception("Unknown tag");
            }

            // Model
            ProgramInfo program = parentNode.Tag as ProgramInfo;
            // createFunc supplies a new window of the requested type. It is then positioned, given
            // a border and added to the program before the tree node is created.
            WindowInfo window = createFunc();
            Rectangle rect = canvasInfo.GetSafeRectForWindow(program.Id);
            // A date/time window keeps the safe rectangle's position but is resized to 200 by 200.
            if (window is DateTimeInfo) {
                rect.Width = 200;
                rect.Height = 200;
            }
            window.SetRect(rect);
            // Every window created here starts with the border call using width argument 1 and
            // blue.
            window.SetBorder(1, System.Drawing.Color.Blue);
            // Notification and selection happen after this call, so listeners get WindowAdded
            // before the SelectionChanged for the new node.
            program.AddWindow(window);

            // UI basic
            TreeNode windowTreeNode = new TreeNode(window.Title);
            windowTreeNode.Tag = window;
            parentNode.Nodes.Add(windowTreeNode);

            // Notify
            OnAddWindow(program.Id, window.Id);

            // Select new tree node
            treeView.SelectedNode = windowTreeNode;

            // Buttons
            UpdateButtons();
        }

        /// <summary>
        /// Each menu handler passes one factory method group and maps one menu item to one window
        /// type.
        /// </summary>
        private void btnSimpleText_Click(object sender, EventArgs e)
        {
            AddWindow(SimpleTextInfo.Create);
        }

        private void btnMedia_Click(object sender, EventArgs e)
        {
            AddWindow(MediaInfo.Create);
        }

        private void btnTable_Click(object sender, EventArgs e)
        {
            AddWindow(TableInfo.Create);
        }

        private void btnRichText_Click(object sender, EventArgs e)
        {
            AddWindow(RichTextInfo.Create);
        }

        /// <summary>
        /// Turns the selection into ids, using -1 for a missing level. btnDelete_Click also calls
        /// it with nulls, which is why it reads treeView.SelectedNode instead of e.
        /// </summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (movingNode)
            {
                return;
            }

            TreeNode node = treeView.SelectedNode;
            if (node == null)
            {
                //programId == -1 means no selection
                OnChangeSelection(-1, -1);
            }
            else if (node.Tag is ProgramInfo)
            {
                ProgramInfo program = node.Tag as ProgramInfo;
                OnChangeSelection(program.Id, -1);
            }
            else if (node.Tag is WindowInfo)
            {
                ProgramInfo program = node.Parent.Tag as ProgramInfo;
                WindowInfo window = node.Tag as WindowInfo;
                OnChangeSelection(program.Id, window.Id);
            }
            // Runs after every notification, so the buttons reflect the new selection.
            UpdateButtons();
        }

        #endregion

        #region Public

        /// <summary>
        /// If no program has this id, GetProgramNode returns null and the selection is cleared.
        /// Focus makes the selected node show as active.
        /// </summary>
        public void SelectProgram(int id)
        {
            treeView.SelectedNode = GetProgramNode(id);
            treeView.Focus();

            UpdateButtons();
        }

        /// <summary>
        /// Clears the selection when either the program or the window is not found.
        /// </summary>
        public void SelecteWindow(int programId, int windowId)
        {
            treeView.SelectedNode = GetWindowNode(programId, windowId);
            treeView.Focus();

            UpdateButtons();
        }

        /// <summary>
        /// Linear search of the root nodes only. Returns null when no program matches.
        /// </summary>
        private TreeNode GetProgramNode(int id) {
            foreach (TreeNode node in treeView.Nodes) {
                if (node.Tag is ProgramInfo && (node.Tag as ProgramInfo).Id == id) {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the program first, then searches only its direct children. Returns null if either
        /// level is missing.
        /// </summary>
        private TreeNode GetWindowNode(int programId, int windowId) {
            // find program
            TreeNode programNode = this.GetProgramNode(programId);
            if (programNode == null) {
                return null;
            }

            foreach(TreeNode node in programNode.Nodes){
                if (node.Tag is WindowInfo && (node.Tag as WindowInfo).Id == windowId){
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// A selected window resolves to its parent program. Returns -1 with no selection or an
        /// unknown tag.
        /// </summary>
        public int GetCurrentProgramId()
        {
            TreeNode node = treeView.SelectedNode;
            if (node == null)
            {
                return -1;
            }

            if (node.Tag is ProgramInfo)
            {
                ProgramInfo program = node.Tag as ProgramInfo;
                return program.Id;
            }
            else if (node.Tag is WindowInfo)
            {
                ProgramInfo program = node.Parent.Tag as ProgramInfo;
                return program.Id;
            }

            return -1;
        }

        /// <summary>
        /// Returns -1 unless a window node is selected. Selecting a program gives -1 here.
        /// </summary>
        public int GetCurrentWindowId()
        {
            TreeNode node = treeView.SelectedNode;
            if (node != null && node.Tag is WindowInfo)
            {
                WindowInfo window = node.Tag as WindowInfo;
                return window.Id;
            }
            return -1;
        }

        /// <summary>
        /// programId must match an existing program node, because GetProgramNode returns null
        /// otherwise.
        /// </summary>
        public void SetProgramNodeText(int programId, string text)
        {
            TreeNode node = GetProgramNode(programId);
            node.Text = text;
        }

        /// <summary>
        /// Both ids must match an existing node, because GetWindowNode returns null otherwise.
        /// </summary>
        public void SetWindowNodeText(int programId, int windowId, string text)
        {
            TreeNode node = GetWindowNode(programId, windowId);
            node.Text = text;
        }

        /// <summary>
        /// Disables the whole toolbar and the tree, so neither edits nor selection changes can
        /// happen until Unlock.
        /// </summary>
        public void Lock()
        {
            toolStrip.Enabled = false;
            treeView.Enabled = false;
        }

        public void Unlock()
        {
            toolStrip.Enabled = true;
            treeView.Enabled = true;
        }

        /// <summary>
        /// Only clears the selection. It does not call UpdateButtons itself.
        /// </summary>
        public void SelectEmptyNode() {
            treeView.SelectedNode = null;
        }

        //canvas tab change or select first program
        public void SelectFirstProgram()
        {
            // Does nothing on an empty tree. Otherwise the first root node, which is the first
            // program, becomes selected.
            if (treeView.Nodes.Count > 0)
            {
                treeView.SelectedNode = treeView.Nodes[0];
            }
        }

        public void ExpandAllNodes()
        {
            treeView.ExpandAll();
        }

        private void btnTiming_Clicked(object sender, EventArgs e)
        {
            AddWindow(TimingInfo.Create);
        }

        private void btnWeatherForecast_Clicked(object sender, EventArgs e)
        {
            AddWindow(WeatherForecastInfo.Create);
        }

        private void btnVCDDVD_Click(object sender, EventArgs e)
        {
            AddWindow(VcdDvdInfo.Create);
        }

        private void btnStaticText_Click(object sender, EventArgs e)
        {
            AddWindow(StaticTextInfo.Create);
        }

        private void btnVideo_Click(object sender, EventArgs e)
        {
            AddWindow(VideoInputInfo.Create);
        }

        private void btnMediaStream_Click(object sender, EventArgs e)
        {
            AddWindow(StreamMediaInfo.Create);
        }

        private void btnDayTime_Clicked(object sender, EventArgs e)
        {
            AddWindow(DateTimeInfo.Create);
        }

        //canvasTab: send menu
        public void ChangeWindowLayer(string mode)
        {
            // "up" and "down" reuse the button handlers, so they also move a selected program
            // node. "top" and "bottom" affect only windows, and any other mode is ignored.
            if (mode == "up")
            {
                btnMoveUp_Click(null, null);
            }
            else if (mode == "down")
            {
                btnMoveDown_Click(null, null);
            }
            else if (mode == "top")
            {
                this.MoveWindowTop();
            }
            else if (mode == "bottom")
            {
                this.MoveWindowBottom();
            }
        }

        /// <summary>
        /// Moves the selected window to index 0 of its program. A selected program node passes the
        /// guards but changes nothing.
        /// </summary>
        private void MoveWindowTop()
        {
            TreeNode node = treeView.SelectedNode;
            if (node == null)
            {
                return;
            }

            //no prev node
            if (node.PrevNode == null)
            {
                return;
            }

            this.movingNode = true;

            if (node.Tag is WindowInfo)
            {
                //model
                ProgramInfo program = node.Parent.Tag as ProgramInfo;
                WindowInfo window = node.Tag as WindowInfo;
                // The model is moved first, and the node is then reinserted at 0 under the same
                // parent.
                program.MoveWindowTop(window.Id);

                //ui
                TreeNode parentNode = node.Parent;
                parentNode.Nodes.Remove(node);
                parentNode.Nodes.Insert(0, node);

                treeView.SelectedNode = node;

                //notify
                OnChangeWindowOrder(program.Id, window.Id, "top");
            }

            movingNode = false;
            UpdateButtons();
        }

        /// <summary>
        /// Moves the selected window to the end of its program. Nodes.Add appends after the
        /// removal, so it lands last.
        /// </summary>
        private void MoveWindowBottom()
        {
            TreeNode node = treeView.SelectedNode;
            if (node == null)
            {
                return;
            }

            //no next node
            if (node.NextNode == null)
            {
                return;
            }

            movingNode = true;

            if (node.Tag is WindowInfo)
            {
                //model
                ProgramInfo program = node.Parent.Tag as ProgramInfo;
                WindowInfo window = node.Tag as WindowInfo;
                // The model is moved first, and movingNode suppresses selection events during the
                // remove and add.
                program.MoveWindowBottom(window.Id);

                //ui
                TreeNode parentNode = node.Parent;
                parentNode.Nodes.Remove(node);
                parentNode.Nodes.Add(node);

                treeView.SelectedNode = node;

                //notify
                OnChangeWindowOrder(program.Id, window.Id, "bottom");
            }

            movingNode = false;
            UpdateButtons();
        }

        #endregion

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only on explicit disposal is the designer's component container disposed, before the
            // base control cleans up.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region InitializeComponent
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProgramTree));
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.programTitle = new System.Windows.Forms.ToolStripLabel();
            this.btnNewProgram = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnNormalProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.btnGlobalProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.btnNewWindow = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnMedia = new System.Windows.Forms.ToolStripMenuItem();
            this.btnSimpleText = new System.Windows.Forms.ToolStripMenuItem();
            this.btnRichText = new System.Windows.Forms.ToolStripMenuItem();
            this.btnStaticText = new System.Windows.Forms.ToolStripMenuItem();
            this.btnTable = new System.Windows.Forms.ToolStripMenuItem();
            this.btnTiming = new System.Windows.Forms.ToolStripMenuItem();
            this.btnVCDDVD = new System.Windows.Forms.ToolStripMenuItem();
            this.btnVideo = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDayTime = new System.Windows.Forms.ToolStripMenuItem();
            this.btnWeatherForecast = new System.Windows.Forms.ToolStripMenuItem();
            this.btnMediaStream = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.btnMoveDown = new System.Windows.Forms.ToolStripButton();
            this.btnMoveUp = new System.Windows.Forms.ToolStripButton();
            this.treeView = new System.Windows.Forms.TreeView();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.programTitle,
            this.btnNewProgram,
            this.btnNewWindow,
            this.btnDelete,
            this.btnMoveDown,
            this.btnMoveUp});
            this.toolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(183, 25);
            this.toolStrip.TabIndex = 0;
            this.toolStrip.Text = "toolStrip";
            // 
            // programTitle
            // 
            this.programTitle.Name = "programTitle";
            this.programTitle.Size = new System.Drawing.Size(39, 22);
            this.programTitle.Text = "节目: ";
            // 
            // btnNewProgram
            // 
            this.btnNewProgram.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNewProgram.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNormalProgram,
            this.btnGlobalProgram});
            this.btnNewProgram.Image = ((System.Drawing.Image)(resources.GetObject("btnNewProgram.Image")));
            this.btnNewProgram.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNewProgram.Name = "btnNewProgram";
            this.btnNewProgram.Size = new System.Drawing.Size(29, 22);
            this.btnNewProgram.Text = "toolStripDropDownButton1";
            this.btnNewProgram.ToolTipText = "新建节目页";
            // 
            // btnNormalProgram
            // 
            this.btnNormalProgram.Name = "btnNormalProgram";
            this.btnNormalProgram.Size = new System.Drawing.Size(136, 22);
            this.btnNormalProgram.Text = "正常节目页";
            this.btnNormalProgram.Click += new System.EventHandler(this.btnNormalProgram_Click);
            // 
            // btnGlobalProgram
            // 
            this.btnGlobalProgram.Name = "btnGlobalProgram";
            this.btnGlobalProgram.Size = new System.Drawing.Size(136, 22);
            this.btnGlobalProgram.Text = "全局节目页";
            this.btnGlobalProgram.Click += new System.EventHandler(this.btnGlobalProgram_Click);
            // 
            // btnNewWindow
            // 
            this.btnNewWindow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnNewWindow.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnMedia,
            this.btnSimpleText,
            this.btnRichText,
            this.btnStaticText,
            this.btnTable,
            this.btnTiming,
            this.btnVCDDVD,
            this.btnVideo,
            this.btnDayTime,
            this.btnWeatherForecast,
            this.btnMediaStream});
            this.btnNewWindow.Image = ((System.Drawing.Image)(resources.GetObject("btnNewWindow.Image")));
            this.btnNewWindow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNewWindow.Name = "btnNewWindow";
            this.btnNewWindow.Size = new System.Drawing.Size(29, 22);
            this.btnNewWindow.Text = "toolStripDropDownButton2";
            this.btnNewWindow.ToolTipText = "新建节目窗";
            // 
            // btnMedia
            // 
            this.btnMedia.Name = "btnMedia";
            this.btnMedia.Size = new System.Drawing.Size(152, 22);
            this.btnMedia.Text = "文件窗";
            this.btnMedia.Click += new System.EventHandler(this.btnMedia_Click);
            // 
            // btnSimpleText
            // 
            this.btnSimpleText.Name = "btnSimpleText";
            this.btnSimpleText.Size = new System.Drawing.Size(152, 22);
            this.btnSimpleText.Text = "单行文本窗";
            this.btnSimpleText.Click += new System.EventHandler(this.btnSimpleText_Click);
            // 
            // btnRichText
            // 
            this.btnRichText.Name = "btnRichText";
            this.btnRichText.Size = new System.Drawing.Size(152, 22);
            this.btnRichText.Text = "多行文本窗";
            this.btnRichText.Click += new System.EventHandler(this.btnRichText_Click);
            // 
            // btnStaticText
            // 
            this.btnStaticText.Name = "btnStaticText";
            this.btnStaticText.Size = new System.Drawing.Size(152, 22);
            this.btnStaticText.Text = "静止文本窗";
            this.btnStaticText.Click += new System.EventHandler(this.btnStaticText_Click);
            // 
            // btnTable
            // 
            this.btnTable.Name = "btnTable";
            this.btnTable.Size = new System.Drawing.Size(152, 22);
            this.btnTable.Text = "表格窗";
            this.btnTable.Click += new System.EventHandler(this.btnTable_Click);
            // 
            // btnTiming
            // 
            this.btnTiming.Name = "btnTiming";
            this.btnTiming.Size = new System.Drawing.Size(152, 22);
            this.btnTiming.Text = "计时窗";
            this.btnTiming.Click += new System.EventHandler(this.btnTiming_Clicked);
            // 
            // btnVCDDVD
            // 
            this.btnVCDDVD.Name = "btnVCDDVD";
            this.btnVCDDVD.Size = new System.Drawing.Size(152, 22);
            this.btnVCDDVD.Text = "VCD/DVD窗";
            this.btnVCDDVD.Click += new System.EventHandler(this.btnVCDDVD_Click);
            // 
            // btnVideo
            // 
            this.btnVideo.Name = "btnVideo";
            this.btnVideo.Size = new System.Drawing.Size(152, 22);
            this.btnVideo.Text = "视频输入窗";
            this.btnVideo.Click += new System.EventHandler(this.btnVideo_Click);
            // 
            // btnDayTime
            // 
            this.btnDayTime.Name = "btnDayTime";
            this.btnDayTime.Size = new System.Drawing.Size(152, 22);
            this.btnDayTime.Text = "日期/时间窗";
            this.btnDayTime.Click += new System.EventHandler(this.btnDayTime_Clicked);
            // 
            // btnWeatherForecast
            // 
            this.btnWeatherForecast.Name = "btnWeatherForecast";
            this.btnWeatherForecast.Size = new System.Drawing.Size(152, 22);
            this.btnWeatherForecast.Text = "天气预报窗";
            this.btnWeatherForecast.Click += new System.EventHandler(this.btnWeatherForecast_Clicked);
            // 
            // btnMediaStream
            // 
            this.btnMediaStream.Name = "btnMediaStream";
            this.btnMediaStream.Size = new System.Drawing.Size(152, 22);
            this.btnMediaStream.Text = "流媒体窗";
            this.btnMediaStream.Click += new System.EventHandler(this.btnMediaStream_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(23, 22);
            this.btnDelete.Text = "toolStripButton3";
            this.btnDelete.ToolTipText = "删除节目页";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMoveDown.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveDown.Image")));
            this.btnMoveDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new System.Drawing.Size(23, 22);
            this.btnMoveDown.Text = "toolStripButton5";
            this.btnMoveDown.ToolTipText = "下移节目页";
            this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnMoveUp.Image = ((System.Drawing.Image)(resources.GetObject("btnMoveUp.Image")));
            this.btnMoveUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new System.Drawing.Size(23, 20);
            this.btnMoveUp.Text = "toolStripButton4";
            this.btnMoveUp.ToolTipText = "上移节目页";
            this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
            // 
            // treeView
            // 
            this.treeView.HideSelection = false;
            this.treeView.Location = new System.Drawing.Point(3, 28);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(177, 250);
            this.treeView.TabIndex = 1;
            this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView_AfterSelect);
            // 
            // ProgramTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView);
            this.Controls.Add(this.toolStrip);
            this.Name = "ProgramTree";
            this.Size = new System.Drawing.Size(183, 281);
            this.Resize += new System.EventHandler(this.ProgramTree_Resize);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Designer-created controls. InitializeComponent must run before any method above that
        /// uses them.
        /// </summary>
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripLabel programTitle;
        private System.Windows.Forms.ToolStripDropDownButton btnNewProgram;
        private System.Windows.Forms.ToolStripDropDownButton btnNewWindow;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.ToolStripButton btnMoveUp;
        private System.Windows.Forms.ToolStripButton btnMoveDown;
        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.ToolStripMenuItem btnNormalProgram;
        private System.Windows.Forms.ToolStripMenuItem btnGlobalProgram;
        private System.Windows.Forms.ToolStripMenuItem btnSimpleText;
        private System.Windows.Forms.ToolStripMenuItem btnMedia;
        private System.Windows.Forms.ToolStripMenuItem btnRichText;
        private System.Windows.Forms.ToolStripMenuItem btnStaticText;
        private System.Windows.Forms.ToolStripMenuItem btnTable;
        private System.Windows.Forms.ToolStripMenuItem btnTiming;
        private System.Windows.Forms.ToolStripMenuItem btnVCDDVD;
        private System.Windows.Forms.ToolStripMenuItem btnVideo;
        private System.Windows.Forms.ToolStripMenuItem btnDayTime;
        private System.Windows.Forms.ToolStripMenuItem btnWeatherForecast;
        private System.Windows.Forms.ToolStripMenuItem btnMediaStream;
        #endregion
    }
}
