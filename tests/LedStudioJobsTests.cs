/*
 * Exercises LedStudio end to end in one process. Helpers reach private fields and handlers through
 * reflection, click menu items and buttons, and pump the Windows Forms message queue so handlers,
 * timers and modal dialogs run on the test thread. Each modal dialog is answered by a WinForms
 * timer armed before the click that opens it, because that click blocks in the dialog until it
 * closes. Most facts start from a deleted Setting.ini and delete the project, mode and setting
 * files they create. Several facts call the model classes directly to pin down id, layer, layout
 * and schedule rules.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Renriria.LedStudio;
using Xunit;

namespace Tests
{
    /// <summary>
    /// LedStudio's jobs as a user runs them: the forms are created as the program creates them and
    /// driven through their own menu, button and dialog handlers; then the rules those jobs rest on.
    /// </summary>
    public class LedStudioJobsTests
    {
        /// <summary>
        /// Eleven tree toolbar buttons, each adding one window kind to the selected program. The
        /// save and open test clicks them in this order and expects the windows to take ids 1 to 11
        /// in the same order.
        /// </summary>
        static readonly string[] WindowButtons = { "btnMedia", "btnSimpleText", "btnRichText", "btnStaticText", "btnTable",
            "btnTiming", "btnVCDDVD", "btnVideo", "btnDayTime", "btnWeatherForecast", "btnMediaStream" };

        /// <summary>
        /// Setting.ini under the per-user application data path. Tests delete it to start from
        /// defaults and parse it back to check what the dialogs stored.
        /// </summary>
        static string SettingIni { get { return Path.Combine(Application.UserAppDataPath, "Setting.ini"); } }

        /// <summary>
        /// Reads a private instance field by name. A misspelled or renamed field makes GetField
        /// return null, so the failure shows up as a NullReferenceException here rather than as an
        /// assertion. Private fields declared only in a base class are not found.
        /// </summary>
        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        /// <summary>
        /// Invokes a private instance method synchronously on the test thread. An exception thrown
        /// inside it arrives wrapped in a TargetInvocationException.
        /// </summary>
        static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        static ToolStripItem Item(object o, string name)
        {
            return (ToolStripItem)Field(o, name);
        }

        /// <summary>
        /// Anything that is not a ToolStripItem is cast to Button. PerformClick runs the Click
        /// handler before returning, so any dialog the handler opens must already have its
        /// answering timer running.
        /// </summary>
        static void Click(object o, string name)
        {
            var item = Field(o, name);
            if (item is ToolStripItem)
                ((ToolStripItem)item).PerformClick();
            else
                ((Button)item).PerformClick();
            // The condition never holds, so this always waits the full 0.2 s. That lets messages
            // posted by the handler, such as redraws and timer ticks, run before the test checks
            // state.
            Pump(() => false, 0.2);
        }

        /// <summary>
        /// Searches every nested child control by name and takes the first match. No match throws
        /// IndexOutOfRangeException.
        /// </summary>
        static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Polls the condition, handling pending messages every 10 ms so timers, paints and dialogs
        /// keep running. The condition is checked once more after the loop, so a condition that
        /// becomes true on the last pass is still reported. Pump(() =&gt; false, t) is a plain
        /// message-pumping wait of t seconds.
        /// </summary>
        static bool Pump(Func<bool> until, double seconds)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return until();
        }

        /// <summary>
        /// Runs act on the next modal form of type T that opens (message boxes are plain Forms).
        /// </summary>
        static System.Windows.Forms.Timer OnModal<T>(Action<T> act) where T : Form
        {
            // A WinForms timer ticks only while messages are pumped. A modal dialog runs its own
            // message loop, which is how this tick fires while the click that opened the dialog is
            // still blocked.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // LastOrDefault takes the most recently opened visible modal form of the type, so
                // when one dialog opens another, the inner one is handled. Until such a form
                // exists, the tick returns and tries again 50 ms later.
                var form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Modal && f.Visible);
                if (form == null) return;
                // The timer stops before act runs, so each timer answers one dialog only. Without
                // this, act pumping messages could re-enter the tick.
                timer.Stop();
                act(form);
            };
            timer.Start();
            // Returned so a caller can stop it when no dialog appeared, as CloseWithoutSaving
            // does.
            return timer;
        }

        static System.Windows.Forms.Timer Answer(DialogResult result)
        {
            // Matches any modal Form, message boxes included. Setting DialogResult on a modal form
            // closes it, and its ShowDialog returns that result.
            return OnModal<Form>(f => f.DialogResult = result);
        }

        /// <summary>
        /// Answers the next file dialog with the path, as typed into its name box.
        /// </summary>
        static void ChooseFile(string path)
        {
            // The first combo box in DropDown style receives the path, then the AcceptButton is
            // clicked. This only arms a timer and does not return it, so the caller must next
            // click the item that opens the file dialog. Otherwise the timer would answer a later
            // modal form.
            OnModal<Form>(f =>
            {
                f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                ((Button)f.AcceptButton).PerformClick();
            });
        }

        static MainForm NewMainForm()
        {
            // Deleting Setting.ini first makes the MainForm constructor start from default
            // settings. The 0.3 s of pumping after Show lets load handlers and first paints
            // finish.
            File.Delete(SettingIni);
            var main = new MainForm();
            main.Show();
            Pump(() => false, 0.3);
            return main;
        }

        /// <summary>
        /// Closes the form, discarding changes if it asks (No to saving, OK to discarding).
        /// </summary>
        static void CloseWithoutSaving(Form form)
        {
            // The answer timer is armed before Close because a prompt raised while closing blocks
            // Close until answered. MainForm gets No and other forms get OK. The timer is stopped
            // after Close so that, if no prompt came, it cannot answer a dialog in a later step.
            var answer = Answer(form is MainForm ? DialogResult.No : DialogResult.OK);
            form.Close();
            answer.Stop();
            Pump(() => false, 0.3);
        }

        static ProgramTree Tree(MainForm main)
        {
            // The ProgramTree of the selected canvas is kept in the tab page's Tag, so changing
            // canvasTab.SelectedIndex changes which tree this returns.
            return (ProgramTree)((TabControl)Field(main, "canvasTab")).SelectedTab.Tag;
        }

        static List<LedCanvas> Canvases(MainForm main)
        {
            // This is MainForm's own list object, not a copy, so a reference taken early also sees
            // canvases that the software setting dialog adds or removes later.
            return (List<LedCanvas>)Field(main, "canvasList");
        }

        static List<ProgramInfo> Programs(ProgramTree tree)
        {
            // Top-level tree nodes hold the programs in display order, so moving a program up or
            // down changes this list's order.
            return ((TreeView)Field(tree, "treeView")).Nodes.Cast<TreeNode>().Select(n => (ProgramInfo)n.Tag).ToList();
        }

        static DisplayWindow Window(MainForm main, ProgramInfo program, int index)
        {
            // Always looks on the first canvas. The index is turned into the window's id at call
            // time, and the canvas finds windows by window id plus program id.
            return Canvases(main)[0].GetWindow(program.GetWindowByIndex(index).Id, program.Id);
        }

        static int[] Pixels(DisplayWindow window)
        {
            // Renders the window panel to a bitmap and flattens it row by row into ARGB values.
            // For example, in a 4-pixel-wide image, index 5 maps to x 1, y 1. Callers compare
            // whole arrays or count distinct colours.
            using (var bmp = window.Panel.GetImage())
                return Enumerable.Range(0, bmp.Width * bmp.Height).Select(i => bmp.GetPixel(i % bmp.Width, i / bmp.Width).ToArgb()).ToArray();
        }

        [Fact]
        public void StartFormOpensSimpleModeAndTheExpertEditor()
        {
            File.Delete(SettingIni);
            var start = new StartForm();
            start.Show();
            // Simple mode opens a SimpleToolBox and hides the start form. Closing the tool box
            // shows the start form again.
            Click(start, "btnSimple");
            var toolBox = Application.OpenForms.OfType<SimpleToolBox>().Last();
            Assert.False(start.Visible);
            Pump(() => false, 0.3);
            CloseWithoutSaving(toolBox);
            Assert.True(start.Visible);

            // The expert editor also hides the start form, but closing it disposes the start form
            // instead of showing it.
            Click(start, "btnExpert");
            var main = Application.OpenForms.OfType<MainForm>().Last();
            Assert.False(start.Visible);
            CloseWithoutSaving(main);
            Assert.True(start.IsDisposed);
        }

        [Fact]
        public void ProgramsAndWindowsOfEveryKindAreEditedSavedAndOpened()
        {
            var main = NewMainForm();
            var tree = Tree(main);
            // The normal program receives all eleven kinds, then the global program one simple
            // text. Each new window goes to the program just added.
            Click(tree, "btnNormalProgram");
            foreach (var button in WindowButtons)
            {
                Click(tree, button);
            }
            Click(tree, "btnGlobalProgram");
            Click(tree, "btnSimpleText");
            var normal = Programs(tree)[0];
            var global = Programs(tree)[1];
            var canvas = Canvases(main)[0];
            // The canvas keeps its own per-program window lists keyed by program id, apart from
            // the model's WindowInfos. The asserts below check that both orders agree.
            var layers = (Dictionary<int, List<DisplayWindow>>)Field(canvas, "windows");
            Func<int[]> order = () => normal.WindowInfos.Select(w => w.Id).ToArray();

            // Moved down in the tree, then to the top from the canvas menu: model, tree and canvas agree.
            tree.SelecteWindow(normal.Id, 1);
            Click(tree, "btnMoveDown");
            canvas.OnSelectWindow(11, normal.Id);
            canvas.OnMenuLayerTop(canvas.GetWindow(11, normal.Id));
            // Trace: ids start 1..11. Moving window 1 down gives 2,1,3..11, and putting 11 on top
            // gives 11,2,1,3..10. The first list entry is therefore the top layer.
            Assert.Equal(new[] { 11, 2, 1, 3, 4, 5, 6, 7, 8, 9, 10 }, order());
            Assert.Equal(order(), layers[normal.Id].Select(w => w.Id));
            // The global program moves above the normal one; its window is deleted.
            tree.SelectProgram(global.Id);
            Click(tree, "btnMoveUp");
            Assert.Equal(new[] { global, normal }, Programs(tree));
            tree.SelecteWindow(global.Id, 1);
            // The delete confirmation blocks the click, so its Yes answer is armed first.
            Answer(DialogResult.Yes);
            Click(tree, "btnDelete");
            Assert.Equal(0, global.GetWindowCount());
            // Deleting removes the canvas's DisplayWindow too, so the lookup by the old id returns
            // null.
            Assert.Null(canvas.GetWindow(1, global.Id));

            // Save As goes through the file dialog answered by ChooseFile. Afterwards the title
            // carries the file name with no trailing asterisk, and the serialised text is kept to
            // compare with the reopened project.
            string file = Path.Combine(Path.GetTempPath(), "jobs-every-kind.lsp");
            File.Delete(file);
            ChooseFile(file);
            Click(main, "menuSaveAs");
            string saved = ((ProjectInfo)Field(main, "project")).SaveToString();
            Assert.Equal("LedStudio - jobs-every-kind.lsp", main.Text);
            Click(main, "menuNew");
            // New leaves the selected canvas's tree with no programs.
            Assert.Empty(Programs(Tree(main)));
            ChooseFile(file);
            Click(main, "menuOpen");
            // Reopening must give back exactly the same serialised text.
            Assert.Equal(saved, ((ProjectInfo)Field(main, "project")).SaveToString());
            var opened = Programs(Tree(main));
            Assert.IsType<GlobalProgram>(opened[0]);
            // The global program is first after reopening, and the normal program keeps the moved
            // layers. Ids 11,2,1,3..10 map to the stream window, simple text, media, then the rest
            // in button order.
            Assert.Equal(new[] { "StreamMediaInfo", "SimpleTextInfo", "MediaInfo", "RichTextInfo", "StaticTextInfo", "TableInfo",
                "TimingInfo", "VcdDvdInfo", "VideoInputInfo", "DateTimeInfo", "WeatherForecastInfo" },
                opened[1].WindowInfos.Select(w => w.GetType().Name));
            // Index 10 is the last window, the weather forecast. It has a renderer right after
            // opening.
            Assert.NotNull(Window(main, opened[1], 10).Renderer);
            // With its program shown, the static text's preview shows its text, not only its background.
            Tree(main).SelectProgram(opened[1].Id);
            // Index 4 holds id 4, the static text. More than one distinct colour means something
            // beyond a flat fill was drawn.
            Assert.True(Pixels(Window(main, opened[1], 4)).Distinct().Count() > 1);
            CloseWithoutSaving(main);
            File.Delete(file);
        }

        [Fact]
        public void PropertyPanelEditsReachTheTreeTheWindowAndItsPreview()
        {
            var main = NewMainForm();
            var tree = Tree(main);
            Click(tree, "btnNormalProgram");
            // Right after btnNormalProgram, the panel shows the new program's properties, so this
            // name goes to the program. Once the static text is added, the panel shows that
            // window's properties.
            Find<TextBox>((Control)Field(main, "propertyPanel"), "tbName").Text = "早间节目";
            Click(tree, "btnStaticText");
            var program = Programs(tree)[0];
            var info = program.GetWindowByIndex(0);
            var window = Window(main, program, 0);
            // Read again after the window is added, because this field is replaced as the
            // selection changes; a later test sees it become a LogoPanel.
            var panel = (Control)Field(main, "propertyPanel");

            Find<TextBox>(panel, "tbName").Text = "标语";
            Find<NumericUpDown>(panel, "numX").Value = 50;
            Find<NumericUpDown>(panel, "numBorderWidth").Value = 3;
            var nodes = ((TreeView)Field(tree, "treeView")).Nodes;
            // No apply step is needed: each control edit reaches the tree node, the model info and
            // the canvas window as the value changes.
            Assert.Equal(new[] { "早间节目", "标语" }, new[] { nodes[0].Text, nodes[0].Nodes[0].Text });
            Assert.Equal("标语", info.Title);
            Assert.Equal(50, info.X);
            Assert.Equal(50, window.GetDisplayRect().X);
            Assert.Equal(new[] { 3, 3 }, new[] { info.BorderWidth, window.BorderWidth });

            var before = Pixels(window);
            Find<TextBox>(panel, "tbText").Text = "欢迎光临 欢迎光临";
            // The preview redraws after the edit rather than inside it, so the test polls up to 2
            // s for any changed pixel instead of comparing once.
            Assert.True(Pump(() => !Pixels(window).SequenceEqual(before), 2));
            // A trailing asterisk in the title marks unsaved changes.
            Assert.EndsWith("*", main.Text);
            CloseWithoutSaving(main);
        }

        [Fact]
        public void CanvasPlaysItsProgramsInTurnPausesAndStops()
        {
            var main = NewMainForm();
            var tree = Tree(main);
            Click(tree, "btnNormalProgram");
            Click(tree, "btnRichText");
            var first = Programs(tree)[0];
            // The rich text gets one page whose enter and stay times add up to 0.6 s, keeping each
            // pass of the first program short.
            var page = ((RichTextInfo)first.GetWindowByIndex(0)).AddTextItem("文本1", @"{\rtf1 hello\par}");
            page.EnterEffect = "无";
            page.EnterTime = page.StayTime = 0.3f;
            // The second program plays by length, one second, with a still text.
            Click(tree, "btnNormalProgram");
            var panel = (Control)Field(main, "propertyPanel");
            Find<CheckBox>(panel, "cbPlayByLength").Checked = true;
            Find<NumericUpDown>(panel, "numTotalLength").Value = 1;
            Click(tree, "btnStaticText");
            var second = Programs(tree)[1];
            var text = Window(main, first, 0);
            var still = Window(main, second, 0);

            Click(main, "btnPlay");
            // While the canvases play, MainForm shrinks to a height of 80; after Stop it is 507
            // again.
            Assert.Equal(80, main.Height);
            Assert.True(Pump(() => text.Visible && text.Renderer.IsPlaying, 2));
            // The page ends, then the program; the second plays for its length, then the first again.
            Assert.True(Pump(() => still.Visible && !text.Visible, 3));
            Assert.True(Pump(() => text.Visible && !still.Visible, 3));
            Click(main, "btnPause");
            // Paused leaves Play and Stop enabled. Playing enables Pause and Stop. Stopped enables
            // only Play.
            Assert.Equal(new[] { true, false, true }, new[] { "btnPlay", "btnPause", "btnStop" }.Select(b => Item(main, b).Enabled));
            Click(main, "btnPlay");
            Assert.Equal(new[] { false, true, true }, new[] { "btnPlay", "btnPause", "btnStop" }.Select(b => Item(main, b).Enabled));
            Click(main, "btnStop");
            Assert.Equal(new[] { true, false, false }, new[] { "btnPlay", "btnPause", "btnStop" }.Select(b => Item(main, b).Enabled));
            Assert.Equal(507, main.Height);
            Assert.False(text.Renderer.IsPlaying);
            CloseWithoutSaving(main);
        }

        [Fact]
        public void ScreenSettingBackstageAndNotice()
        {
            var main = NewMainForm();
            var canvases = Canvases(main);
            // The dialog's values take effect when it closes: three canvases, with the second
            // moved to x 500.
            OnModal<SoftwareSettingForm>(f =>
            {
                Find<NumericUpDown>(f, "numCount").Value = 3;
                Find<ListBox>(f, "lbCanvas").SelectedIndex = 1;
                Find<NumericUpDown>(f, "numX").Value = 500;
                f.Close();
            });
            Click(main, "menuSoftwareSetting");
            Assert.Equal(3, canvases.Count);
            Assert.Equal(3, ((TabControl)Field(main, "canvasTab")).TabCount);
            // The second canvas keeps its 400 by 300 size at the new x, while the third stays at
            // 0, 310, in the second row.
            Assert.Equal(new Rectangle(500, 0, 400, 300), canvases[1].Rect);
            // The stored canvas list in Setting.ini matches the live canvases, including the moved
            // x.
            var stored = ProjectSettingInfo.LoadFromString(File.ReadAllText(SettingIni)).CanvasList;
            Assert.Equal(new[] { 0, 500, 0 }, stored.Select(c => c.x));
            Assert.Equal(new[] { 0, 0, 310 }, stored.Select(c => c.y));

            int screen = Screen.PrimaryScreen.Bounds.Width;
            Click(main, "menuBackstage");
            // Backstage shifts every canvas right by the primary screen's width and keeps its
            // offset, so the canvas at 500 goes to width plus 500. A second click puts them back
            // and switches the menu text again.
            Assert.Equal(new[] { screen, screen + 500, screen }, canvases.Select(c => c.Left));
            Assert.Equal("前台播放(&B)", Item(main, "menuBackstage").Text);
            Click(main, "menuBackstage");
            Assert.Equal(new[] { 0, 500, 0 }, canvases.Select(c => c.Left));

            // Visibility is captured inside the dialog callback, while the notice plays. By the
            // time the click returns, Stop has hidden the notice windows again.
            var shown = new List<bool>();
            OnModal<NoticePropertyForm>(f =>
            {
                Find<TextBox>(f, "tbText").Text = "紧急通知";
                Find<Button>(f, "btnPlay").PerformClick();
                Pump(() => false, 0.3);
                shown.AddRange(canvases.Select(c => ((Form)Field(c, "noticeWin")).Visible));
                Find<Button>(f, "btnStop").PerformClick();
                f.Close();
            });
            Click(main, "MenuNotice");
            Assert.Equal(new[] { true, true, true }, shown);
            Assert.False(((Form)Field(canvases[0], "noticeWin")).Visible);
            // The notice text typed in the dialog stays on the project after the dialog closes.
            Assert.Equal("紧急通知", ((ProjectInfo)Field(main, "project")).Noticeinfo.Text);

            // Removed while the dialog is open, the canvases close with their notice windows; the
            // property panel no longer shows a window of LED屏2.
            ((TabControl)Field(main, "canvasTab")).SelectedIndex = 1;
            Click(Tree(main), "btnNormalProgram");
            Click(Tree(main), "btnStaticText");
            // Taken before the dialog, since the canvas list shrinks in place.
            var removed = canvases.Skip(1).ToList();
            OnModal<SoftwareSettingForm>(f => { Find<NumericUpDown>(f, "numCount").Value = 1; f.Close(); });
            Click(main, "menuSoftwareSetting");
            Assert.Single(canvases);
            Assert.IsType<LogoPanel>(Field(main, "propertyPanel"));
            Assert.True(removed.All(c => c.IsDisposed && ((Form)Field(c, "noticeWin")).IsDisposed));

            // A canvas moved in the dialog takes its windows along.
            Click(Tree(main), "btnNormalProgram");
            Click(Tree(main), "btnStaticText");
            var window = Window(main, Programs(Tree(main))[0], 0);
            int left = window.Left;
            OnModal<SoftwareSettingForm>(f => { Find<NumericUpDown>(f, "numX").Value = 200; f.Close(); });
            Click(main, "menuSoftwareSetting");
            Assert.Equal(left + 200, window.Left);
            CloseWithoutSaving(main);
        }

        [Fact]
        public void StartSettingsLoadAndPlayTheLastProjectAtTheNextStart()
        {
            var main = NewMainForm();
            Click(Tree(main), "btnNormalProgram");
            Click(Tree(main), "btnStaticText");
            string file = Path.Combine(Path.GetTempPath(), "jobs-start.lsp");
            File.Delete(file);
            ChooseFile(file);
            Click(main, "menuSaveAs");
            // The three boxes turn on auto start, auto load and auto play. The file saved just
            // before is stored as the one to load.
            OnModal<SoftwareStartSettingForm>(f =>
            {
                Find<CheckBox>(f, "cbAutomaticStart").Checked = true;
                Find<CheckBox>(f, "cbAutoLoadFile").Checked = true;
                Find<CheckBox>(f, "cbAutoPlayerFile").Checked = true;
                f.Close();
            });
            Click(main, "MenuStartSetting");
            var setting = ProjectSettingInfo.LoadFromString(File.ReadAllText(SettingIni));
            Assert.True(setting.AutoLoad && setting.AutoPlayer);
            Assert.Equal(file, setting.NewFilePath);
            // Auto start writes a value under the machine-wide Run key, named by the executable
            // path and holding the quoted path plus -expert. The test removes it afterwards.
            using (var run = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true))
            {
                string exe = Application.ExecutablePath;
                Assert.Equal("\"" + exe + "\" -expert", run.GetValue(exe));
                run.DeleteValue(exe);
            }
            CloseWithoutSaving(main);

            // The next start (as "-expert" does) opens the project and plays it.
            var next = new MainForm();
            next.Show();
            Assert.True(Pump(() => Item(next, "btnStop").Enabled, 3));
            Assert.Equal("LedStudio - jobs-start.lsp", next.Text);
            Click(next, "btnStop");
            CloseWithoutSaving(next);
            File.Delete(SettingIni);
            File.Delete(file);
        }

        [Fact]
        public void PlayTimeTableEntryPlaysItsFileAtItsSecond()
        {
            var main = NewMainForm();
            Click(Tree(main), "btnNormalProgram");
            Click(Tree(main), "btnStaticText");
            string file = Path.Combine(Path.GetTempPath(), "jobs-timetable.lsp");
            File.Delete(file);
            ChooseFile(file);
            Click(main, "menuSaveAs");
            // New clears the project, so the title naming the file can only come from the
            // timetable loading it.
            Click(main, "menuNew");
            // Set inside the callback, because the list is read while the timetable dialog is
            // still open.
            int rows = 0;
            OnModal<TimeOfPlayingSettingForm>(f =>
            {
                // The edit dialog opens from btnAdd and blocks it, so its timer is armed inside
                // this callback first. LastOrDefault then picks that inner dialog.
                OnModal<PlayTimeEditFrom>(g =>
                {
                    Find<TextBox>(g, "tbFilePath").Text = file;
                    // Three seconds ahead, so the entry fires within the 5 s wait below.
                    Find<DateTimePicker>(g, "dtStartPicker").Value = DateTime.Now.AddSeconds(3);
                    Find<Button>(g, "btnOK").PerformClick();
                });
                Find<Button>(f, "btnAdd").PerformClick();
                rows = Find<ListView>(f, "listView").Items.Count;
                Find<CheckBox>(f, "cbPalying").Checked = true;
                f.Close();
            });
            Click(main, "MenuPlayTimeList");
            Assert.Equal(1, rows);
            // The stored entry carries the play-file command as its Order.
            Assert.Equal("播放节目文件", ProjectSettingInfo.LoadFromString(File.ReadAllText(SettingIni)).PlayTimeList[0].Order);
            Assert.True(Pump(() => Item(main, "btnStop").Enabled, 5));
            Assert.Equal("LedStudio - jobs-timetable.lsp", main.Text);
            Click(main, "btnStop");
            CloseWithoutSaving(main);
            File.Delete(SettingIni);
            File.Delete(file);
        }

        [Fact]
        public void SimpleModeDropsWindowsPlaysAndStartsWithItsFirstSavedMode()
        {
            // Mode files live in the application base as mode1 to mode6. All six are removed so
            // mode 3, saved below, is the only saved mode at the next start.
            string modeFile = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "mode";
            for (int i = 1; i <= 6; i++) File.Delete(modeFile + i);
            string image = Path.Combine(Path.GetTempPath(), "jobs-red.png");
            // An 8 by 8 red PNG for the Image drop's file dialog.
            using (var bmp = new Bitmap(8, 8))
            {
                using (var g = Graphics.FromImage(bmp)) g.Clear(Color.Red);
                bmp.Save(image, System.Drawing.Imaging.ImageFormat.Png);
            }
            var toolBox = new SimpleToolBox();
            toolBox.SetScreenSize(640, 360);
            toolBox.Show();
            Pump(() => false, 0.3);
            var canvas = (SimpleLedCanvas)Field(toolBox, "canvas");
            Assert.Equal(new Size(640, 360), canvas.Rect.Size);

            // Each icon dropped on the canvas goes through the handler a drop calls.
            var kinds = new[] { "Image", "SimpleText", "RichText", "Table", "Timing", "DateTime", "Weather", "Stream" };
            foreach (var kind in kinds)
            {
                // Image asks for a file and Table opens a size dialog, so their answers are armed
                // before the drop.
                if (kind == "Image") ChooseFile(image);
                if (kind == "Table") OnModal<CreateTableDialog>(f => Find<Button>(f, "okButton").PerformClick());
                var data = new DataObject(new DropHelper.DropItem { Type = kind });
                // The drop point is the canvas origin plus 320, 180, the middle of the 640 by 360
                // canvas.
                canvas.HandleDragDrop(new DragEventArgs(data, 0, canvas.Left + 320, canvas.Top + 180, DragDropEffects.All, DragDropEffects.Copy));
                Pump(() => false, 0.3);
            }
            // Windows take ids 1 to 8 in drop order, so each renderer is matched against the kind
            // dropped in that position.
            Assert.Equal(new[] { "MediaRenderer", "SimpleTextRenderer", "RichTextRenderer", "TableRenderer", "TimingRenderer",
                "DateTimeRenderer", "WeatherRenderer", "StreamMediaRenderer" },
                Enumerable.Range(0, canvas.GetWindowCount()).Select(i => canvas.GetWindowById(i + 1).Renderer.GetType().Name));

            var window = canvas.GetWindowById(1);
            OnModal<SimpleWindowSettingForm>(f => { Find<NumericUpDown>(f, "numWidth").Value = 100; f.Close(); });
            // The window setting dialog sets width 100. Both the displayed rect and the renderer's
            // info take it.
            canvas.OnMenuWindowSetting(window);
            Pump(() => false, 0.3);
            Assert.Equal(100, window.GetDisplayRect().Width);
            Assert.Equal(100, window.Renderer.CurrentInfo.Width);
            OnModal<SimpleCanvasSettingForm>(f => { Find<NumericUpDown>(f, "numWidth").Value = 320; f.Close(); });
            // Narrowing the canvas from 640 to 320 halves its width, and window 1 scales with it,
            // from 100 to 50.
            canvas.OnMenuCanvasSetting(null);
            Pump(() => false, 0.3);
            Assert.Equal(320, canvas.Rect.Width);
            Assert.Equal(50, window.GetDisplayRect().Width);

            Click(toolBox, "btnPlay");
            Assert.True(canvas.IsPlaying);
            // The title shows the unsaved mode and the playing state; after saving and restarting,
            // it names mode 3.
            Assert.Equal("工具箱 - 未保存的模式（播放中）", toolBox.Text);
            Click(toolBox, "btnPause");
            Assert.True(canvas.IsPaused);
            Click(toolBox, "btnStop");
            Assert.False(canvas.IsPlaying);
            // Saving the mode shows a message box, answered OK before the click.
            Answer(DialogResult.OK);
            Click(toolBox, "btnSaveMode3");
            Assert.True(File.Exists(modeFile + 3));
            CloseWithoutSaving(toolBox);

            // A new tool box with no SetScreenSize call loads mode 3 with all eight windows and
            // the 320 by 360 canvas, and starts playing.
            var next = new SimpleToolBox();
            next.Show();
            var nextCanvas = (SimpleLedCanvas)Field(next, "canvas");
            Assert.True(Pump(() => nextCanvas.IsPlaying, 3));
            Assert.Equal("工具箱 - 模式3（播放中）", next.Text);
            Assert.Equal(kinds.Length, nextCanvas.GetWindowCount());
            Assert.Equal(new Rectangle(0, 0, 320, 360), nextCanvas.Rect);
            Click(next, "btnStop");
            CloseWithoutSaving(next);
            File.Delete(modeFile + 3);
            File.Delete(image);
        }

        [Fact]
        public void ProgramPlayedByLengthAloneStartsOverAtItsEnd()
        {
            var main = NewMainForm();
            var tree = Tree(main);
            Click(tree, "btnNormalProgram");
            var panel = (Control)Field(main, "propertyPanel");
            Find<CheckBox>(panel, "cbPlayByLength").Checked = true;
            Find<NumericUpDown>(panel, "numTotalLength").Value = 1;
            Click(tree, "btnStaticText");
            var window = Window(main, Programs(tree)[0], 0);
            Click(main, "btnPlay");
            // 2.5 s covers the 1 s length twice. The window still plays, so the program started
            // over rather than stopping.
            Pump(() => false, 2.5);
            Assert.True(window.Renderer.IsPlaying);
            Click(main, "btnStop");
            CloseWithoutSaving(main);
        }

        [Fact]
        public void ProjectTypeBinderRefusesForeignTypes()
        {
            var project = ProjectInfo.Create();
            project.GetCanvasByIndex(0).AddNormalProgram("节目").AddWindow(SimpleTextInfo.Create());
            // Saving writes assembly-qualified type names into the JSON.
            string json = project.SaveToString();
            string own = "Renriria.LedStudio.SimpleTextInfo, LedStudio";
            Assert.Contains(own, json);
            foreach (var foreign in new[] { "System.Windows.Forms.Form, System.Windows.Forms",
                "System.Collections.Generic.List`1[[System.IO.FileInfo, mscorlib]], mscorlib" })
            {
                // Swapping the window's type name for a type from outside LedStudio must make
                // loading throw, both for a plain type and for a generic list naming another type.
                // The message is searched in e.ToString(), which includes inner exceptions.
                var e = Assert.ThrowsAny<Exception>(() => ProjectInfo.LoadFromString(json.Replace(own, foreign)));
                Assert.Contains("Type is not allowed", e.ToString());
            }
        }

        [Fact]
        public void WindowIdsGrowPastTheLargestAndLayersMoveInTheList()
        {
            var program = NormalProgram.Create();
            for (int i = 0; i < 3; i++) program.AddWindow(SimpleTextInfo.Create());
            // Ids 1, 2 and 3 exist; removing 2 leaves 1 and 3. The next id is 4, one past the
            // largest, not the freed 2.
            program.RemoveWindow(2);
            Assert.Equal(4, program.AddWindow(SimpleTextInfo.Create()).Id);
            var taken = SimpleTextInfo.Create();
            taken.Id = 3;
            // A window whose id is already in use is rejected.
            Assert.ThrowsAny<Exception>(() => program.AddWindow(taken));
            Func<int[]> order = () => program.WindowInfos.Select(w => w.Id).ToArray();
            // Order 1,3,4. Top gives 4,1,3. Up and then Bottom leave 4 last. Down on 1 swaps it
            // with 3.
            program.MoveWindowTop(4);
            Assert.Equal(new[] { 4, 1, 3 }, order());
            program.MoveWindowUp(4);
            program.MoveWindowBottom(4);
            Assert.Equal(new[] { 1, 3, 4 }, order());
            program.MoveWindowDown(1);
            Assert.Equal(new[] { 3, 1, 4 }, order());
        }

        [Fact]
        public void CanvasesFillTwoColumnsAndWindowsStepAcrossTheCanvas()
        {
            var project = ProjectInfo.Create(3);
            // Three 400 by 300 canvases fill two columns with a 10 gap: x 0 and 410, then a second
            // row at y 310.
            Assert.Equal(new[] { new Rectangle(0, 0, 400, 300), new Rectangle(410, 0, 400, 300), new Rectangle(0, 310, 400, 300) },
                project.CanvasInfos.Select(c => new Rectangle(c.X, c.Y, c.Width, c.Height)));
            // The free rect is the next cell, the second column of the second row.
            Assert.Equal(new Rectangle(410, 310, 400, 300), project.GetFreeRect());
            // Counts of 0 and 11 are refused.
            Assert.ThrowsAny<Exception>(() => ProjectInfo.Create(0));
            Assert.ThrowsAny<Exception>(() => ProjectInfo.Create(11));
            // Canvases built from stored settings keep their stored position and size.
            var stored = ProjectInfo.Create(new List<GlobalCanvasInfos> { new GlobalCanvasInfos { x = 1920, y = 0, Width = 256, Height = 128 } })
                .CanvasInfos[0];
            Assert.Equal(new Rectangle(1920, 0, 256, 128), new Rectangle(stored.X, stored.Y, stored.Width, stored.Height));

            var canvas = project.GetCanvasByIndex(0);
            canvas.SetRect(0, 0, 800, 600);
            var program = canvas.AddNormalProgram("节目");
            for (int i = 0; i < 7; i++) program.AddWindow(SimpleTextInfo.Create());
            Assert.Equal(new Rectangle(160, 120, 400, 300), canvas.GetSafeRectForWindow(program.Id));
            // A negative width fails the check, while a zero size far outside the 800 by 600
            // canvas passes.
            Assert.False(canvas.CheckWindowRect(0, 0, -1, 10));
            Assert.True(canvas.CheckWindowRect(-50, 900, 0, 0));
        }

        [Fact]
        public void PlayTimeTableActsOnlyAtItsSecondsDaysAndDates()
        {
            var main = NewMainForm();
            Click(Tree(main), "btnNormalProgram");
            Click(Tree(main), "btnStaticText");
            string file = Path.Combine(Path.GetTempPath(), "jobs-decisions.lsp");
            File.Delete(file);
            ChooseFile(file);
            Click(main, "menuSaveAs");
            Func<bool> playing = () => Item(main, "btnStop").Enabled;
            DateTime today = DateTime.Today;
            var entry = new ProgramPlayInfo { Order = "播放节目文件", FilePath = file, PlayTime = today.AddHours(8), bAllWeek = true,
                bTime = false, StopTime = DateTime.MinValue };
            // Calls the private playProgram handler with a chosen time instead of waiting for the
            // clock, then pumps so the result shows in the toolbar.
            Action<DateTime> tick = at => { Call(main, "playProgram", entry, at); Pump(() => false, 0.3); };

            // Entries act only at their exact start second, so one second after 8:00 nothing
            // starts.
            tick(today.AddHours(8).AddSeconds(1));
            Assert.False(playing());
            tick(today.AddHours(8));
            Assert.True(playing());
            // No stop time: midnight (the MinValue's time of day) stops nothing.
            tick(today);
            Assert.True(playing());
            entry.bTime = true;
            entry.StopTime = today.AddHours(9);
            // With bTime on and a stop at 9:00, the 9:00 tick stops playback.
            tick(today.AddHours(9));
            Assert.False(playing());

            // Another weekday or a date outside the range: the start second does nothing.
            entry.bAllWeek = false;
            // The weekday string is indexed by DayOfWeek, with Sunday as 0. Removing today's
            // character leaves every other day, so today is excluded.
            entry.PlayWeek = "日一二三四五六".Replace("日一二三四五六"[(int)today.DayOfWeek].ToString(), "");
            tick(today.AddHours(8));
            Assert.False(playing());
            entry.bAllWeek = true;
            // The date range starts tomorrow, so today's 8:00 lies outside it.
            entry.bDateLim = true;
            entry.PlayDate = today.AddDays(1);
            entry.StopDate = today.AddDays(3);
            tick(today.AddHours(8));
            Assert.False(playing());
            CloseWithoutSaving(main);
            File.Delete(file);
        }
    }
}
