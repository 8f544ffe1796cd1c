/*
 * Runs the configuration program's processor jobs end to end: panels, forms and
 * KS600PlusController talk over a named pipe to a UsbComm.exe helper process, and each test reads
 * the result back by a sync. ProcessorJobsTests starts a fresh helper for every test, because
 * xunit builds one instance per test. ProcessorStartTests shares one MainForm through a class
 * fixture and finds the helpers and players it started by scanning /proc. ProcessorSyncFrameTests
 * needs no process: it hands hand-built reply frames straight to the controller's private packet
 * handler. Ui supplies the polling and message pumping that all of them rely on, since every reply
 * arrives through the WinForms message loop.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using LorleDex;
using Renriria.UsbUtil;
using Xunit;

namespace Tests
{
    static class Ui
    {
        /// <summary>
        /// Polls done every 20 ms while pumping the message loop with Application.DoEvents, so
        /// replies handled on the UI thread can arrive. It returns silently when the time runs out,
        /// so callers must assert afterwards; a timeout shows up as that assert failing, not as an
        /// exception here.
        /// </summary>
        public static void Until(Func<bool> done, int seconds = 10)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Waits a fixed time while still pumping messages. It goes through Until with its default
        /// 10 s cap, so any ms above 10000 is cut to 10 seconds.
        /// </summary>
        public static void Pump(int ms)
        {
            var until = DateTime.Now.AddMilliseconds(ms);
            Until(() => DateTime.Now >= until);
        }

        /// <summary>
        /// Controls.Find with true searches every nested child. Single throws when no control or
        /// more than one control has the name, so a renamed designer field fails the test here.
        /// </summary>
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Shows a panel in a form of its own, as MainForm docks it.
        /// </summary>
        public static T Host<T>(T panel) where T : Control
        {
            var form = new Form { ClientSize = new Size(600, 420) };
            // Fill makes the panel take the form's whole client area, so panels that scale their
            // drawing to their own size work from 600×420.
            panel.Dock = DockStyle.Fill;
            form.Controls.Add(panel);
            // Showing creates the window handles and runs layout; sizes and BeginInvoke calls made
            // afterwards depend on that.
            form.Show();
            return panel;
        }
    }

    /// <summary>
    /// LedStudioConfig's processor jobs (ribbon 设置, console, layout and property panels) through
    /// KS600PlusController and the forms, against the UsbComm stand-in started as MainForm starts
    /// it. What a job wrote is read back from the stand-in by a Sync or by the form's own read.
    /// </summary>
    public class ProcessorJobsTests : IDisposable
    {
        /// <summary>
        /// Handlers the tests add to the helper process, the connection and the controller all go
        /// through this one pipe; Dispose destroys it last.
        /// </summary>
        readonly PipeServer pipe = new PipeServer();
        readonly Process helper;
        readonly ConnectHelper conn;
        readonly KS600PlusController controller = new KS600PlusController();
        /// <summary>
        /// Counts SyncOver events; Sync and the constructor wait for it to rise past a saved value,
        /// which is how a finished sync is detected.
        /// </summary>
        int syncs;

        public ProcessorJobsTests()
        {
            // UsbComm.exe is looked for one folder above the test binaries' base directory, not in
            // the current directory.
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "UsbComm.exe"));
            // UseShellExecute false starts the exe directly with the pipe path as its only
            // argument, so the returned Process can be killed in Dispose.
            helper = Process.Start(new ProcessStartInfo(exe, @"\\.\pipe\" + pipe.Name) { UseShellExecute = false });
            conn = new ConnectHelper(pipe);
            controller.Init(pipe);
            // Hooked before any status event can fire, so the first sync started by the handler
            // below is counted.
            controller.SyncOver += () => syncs++;
            // As MainForm.OnStatusChanged: a status event that finds the processor syncs.
            conn.StatusChanged += () => { if (conn.IsProcessorConnected) { controller.SetConnectionStatus(true); controller.Sync(); } };
            // Blocks the constructor until the first sync has filled the controller, up to 10 s;
            // every test starts from that synced state.
            Ui.Until(() => syncs > 0);
        }

        public void Dispose()
        {
            // Same shutdown order as App.Dispose: the helper is killed and awaited first, then
            // after a short wait the pipe is paused and destroyed.
            helper.Kill();
            helper.WaitForExit();
            Thread.Sleep(100);
            pipe.Pause();
            pipe.Destroy();
        }

        /// <summary>
        /// Reads the stand-in's state back: the stand-in answers in order, so the sync shows every
        /// earlier request.
        /// </summary>
        void Sync()
        {
            // The 100 ms pump lets requests that UI handlers have just queued go out before the
            // sync request, so the reply reflects them.
            Ui.Pump(100);
            int before = syncs;
            controller.Sync();
            // Compares against the count saved before the request, so an earlier sync that
            // finishes late cannot be mistaken for this one.
            Ui.Until(() => syncs > before);
        }

        /// <summary>
        /// Returns a console already hosted in its own form, wired to the shared controller and
        /// told that the processor is connected.
        /// </summary>
        ConsolePanel Console()
        {
            var console = Ui.Host(new ConsolePanel());
            console.SetController(controller);
            console.SetConnectionStatus(true);
            return console;
        }

        [Fact]
        public void ConnectHelperIdentifiesTheKS600PlusAndSyncGivesItsScreen()
        {
            Assert.True(conn.Connected);
            Assert.Equal(DeviceType.KS600Plus, conn.Device);
            // These sizes come from the sync the constructor waited for; no test step has run yet.
            Assert.Equal(1920, controller.GetScreen().sizes[0].width);
            Assert.Equal(1080, controller.GetScreen().sizes[0].height);
        }

        //--------------------------------------------------------------------
        // 同步, layout panel, property panel
        //--------------------------------------------------------------------
        [Fact]
        public void SyncFillsTheLayoutAndPropertyPanels()
        {
            // The window is moved before the panels exist, so whatever the panels show can only
            // have come from the sync below.
            controller.MoveWindow(1, 480, 270, 960, 540);
            var property = Ui.Host(new PropertyPanel());
            property.SetController(controller);
            var layout = Ui.Host(new LayoutPanel());
            layout.SetController(controller);
            Sync();
            // Gives the panels time to handle the sync's events and redraw before their controls
            // are read.
            Ui.Pump(200);

            Assert.Equal("480", Ui.Find<TextEdit>(property, "tbWindowLeft").Text);
            Assert.Equal("960", Ui.Find<TextEdit>(property, "tbWindowWidth").Text);
            var screen = Ui.Find<Panel>(layout, "screenPanel");
            var window = Ui.Find<Panel>(layout, "windowPanel");
            // 480 is a quarter of the 1920 screen, so the window's left offset times 4 should
            // match the screen panel's width; multiplying by 4 also multiplies a pixel of
            // rounding, hence the ±4 band.
            Assert.InRange(window.Left * 4, screen.Width - 4, screen.Width + 4);
            // 960 is half of 1920, so width times 2 matches the screen width within ±2 pixels of
            // rounding.
            Assert.InRange(window.Width * 2, screen.Width - 2, screen.Width + 2);
        }

        static void Mouse(Control c, string what, int x, int y)
        {
            // Calls the protected OnMouseMove, OnMouseDown or OnMouseUp through reflection, so the
            // control's mouse handlers run as for a real left-button event with no real input;
            // what must complete one of those names.
            typeof(Control).GetMethod("OnMouse" + what, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        static void Drag(Control box, int x, int y, int dx)
        {
            // Moving before pressing lets the handlers see the hover position first, as with a
            // real mouse.
            Mouse(box, "Move", x, y);
            Mouse(box, "Down", x, y);
            Mouse(box, "Move", x + dx, y);
            Mouse(box, "Up", x + dx, y);
        }

        [Fact]
        public void LayoutPanelDragResizesAndMovesTheWindow()
        {
            var layout = Ui.Host(new LayoutPanel());
            layout.SetController(controller);
            Sync();
            Ui.Pump(200);
            var box = Ui.Find<PictureBox>(layout, "windowBox");
            // Grabs 2 px inside the right edge at mid height and drags left by a quarter of the
            // box, narrowing the full-width window by about a quarter: 1920 to roughly 1440.
            Drag(box, box.Width - 2, box.Height / 2, -box.Width / 4);
            // Starts in the middle, away from the edges, so this drag moves instead of resizing;
            // box.Width here is read after the first drag, and the 160–320 band for left allows
            // for either box width.
            Drag(box, box.Width / 2, box.Height / 2, box.Width / 8);
            Sync();

            var w = controller.GetWindow(1);
            Assert.InRange(w.width, 1400, 1480);
            Assert.InRange(w.left, 160, 320);
            // Only horizontal drags were made, so the height must still be the full 1080.
            Assert.Equal(1080, w.height);
        }

        [Fact]
        public void PropertyPanelAppliesWindowAndCropAndResetDiscardsEdits()
        {
            var property = Ui.Host(new PropertyPanel());
            property.SetController(controller);
            Sync();
            Ui.Pump(200);
            Ui.Find<TextEdit>(property, "tbWindowLeft").Text = "200";
            Ui.Find<TextEdit>(property, "tbWindowWidth").Text = "1000";
            Ui.Find<TextEdit>(property, "tbCropWidth").Text = "640";
            // A box emptied while editing reads as 0: a height of 0 is the full screen height.
            Ui.Find<TextEdit>(property, "tbWindowHeight").Text = "";
            // Apply sends left 200, width 1000, crop width 640 and height 0 together; a crop width
            // being set turns manual cropping on.
            Ui.Find<SimpleButton>(property, "btnApply").PerformClick();
            Ui.Find<TextEdit>(property, "tbWindowTop").Text = "99";
            // Reset must drop the unapplied top of 99, so the read-back top stays 0 and the box
            // shows 0 again.
            Ui.Find<SimpleButton>(property, "btnReset").PerformClick();
            Sync();

            var w = controller.GetWindow(1);
            Assert.Equal(new[] { 200, 0, 1000, 1080 }, new int[] { w.left, w.top, w.width, w.height });
            Assert.True(w.isCropped && !w.isAutoCrop);
            Assert.Equal(640, w.cropWidth);
            Ui.Pump(200);
            Assert.Equal("0", Ui.Find<TextEdit>(property, "tbWindowTop").Text);
        }

        //--------------------------------------------------------------------
        // 出厂设置, VGA调节, USB
        //--------------------------------------------------------------------
        [Fact]
        public void FactoryResetBringsTheDefaultsBack()
        {
            controller.BlackScreen(true);
            controller.MoveWindow(1, 0, 0, 640, 480);
            Sync();
            // Checked after a sync so that the false below proves the reset cleared a black screen
            // that was really set.
            Assert.True(controller.IsBlackScreen);
            // As 出厂设置: restore, then (after the pause) sync.
            controller.RestoreFactorySetting();
            Sync();

            Assert.False(controller.IsBlackScreen);
            Assert.Equal(1920, controller.GetWindow(1).width);
        }

        [Fact]
        public void VgaFormGetShowsWhatSetStoredAndAutoOnlyWhenUnlocked()
        {
            // The form is given the controller directly and needs no host; it is closed at the end
            // of the test.
            var form = new VgaSettingForm(controller);
            form.Show();
            var x = Ui.Find<SpinEdit>(form, "spinX");
            x.Value = 100;
            Ui.Find<SimpleButton>(form, "btnSet").PerformClick();
            Ui.Find<SimpleButton>(form, "btnLock").PerformClick();
            // Auto while locked must not change the stored X, so Get below brings back the 100
            // stored by Set, overwriting the local 5.
            Ui.Find<SimpleButton>(form, "btnAuto").PerformClick();
            x.Value = 5;
            Ui.Find<SimpleButton>(form, "btnGet").PerformClick();
            // Get is answered asynchronously, so the value is polled for before the assert.
            Ui.Until(() => x.Value == 100);
            Assert.Equal(100, x.Value);

            Ui.Find<SimpleButton>(form, "btnUnlock").PerformClick();
            // Once unlocked, Auto does change the settings and Get then reads X back as 0.
            Ui.Find<SimpleButton>(form, "btnAuto").PerformClick();
            Ui.Find<SimpleButton>(form, "btnGet").PerformClick();
            Ui.Until(() => x.Value == 0);
            Assert.Equal(0, x.Value);
            // The form's delayed refreshes (300 ms) run before it closes.
            Ui.Pump(400);
            form.Close();
        }

        /// <summary>
        /// SetInitPage is called before Show so the form opens on the named page.
        /// </summary>
        UsbSettingForm UsbForm(string page)
        {
            var form = new UsbSettingForm(controller);
            form.SetInitPage(page);
            form.Show();
            return form;
        }

        [Fact]
        public void UsbFilePageListsTheStickAndPlaysTheFocusedFile()
        {
            var form = UsbForm("UsbFile");
            var grid = Ui.Find<GridControl>(form, "gridUsbFile");
            // The file list arrives from the helper after the form opens; the test waits for its
            // four rows.
            Ui.Until(() => grid.Rows.Count == 4);
            Assert.Equal("海报.jpg", grid.Rows[2].Cells["colFile"].Value);

            // Setting CurrentCell focuses row 2, and Play acts on the focused row.
            grid.CurrentCell = grid.Rows[2].Cells[0];
            Ui.Find<SimpleButton>(form, "btnPlay").PerformClick();
            // Checked at once, without polling: the status cell and CurrentUsbFile are both set
            // during the click.
            Assert.Equal("正在播放", grid.Rows[2].Cells["gridStatus"].Value);
            Assert.Equal("海报.jpg", controller.CurrentUsbFile);
            form.Close();
        }

        [Fact]
        public void UsbPlayTypeIsReadBackAndResumeShowsOnTheNextOpening()
        {
            var form = UsbForm("UsbResume");
            Ui.Find<ToggleSwitch>(form, "togglePlayResume").IsOn = true;
            // The resume switch is set and the form closed before the sync, so the sync shows what
            // the helper stored.
            form.Close();
            Sync();
            form = UsbForm("UsbType");
            // A newly opened form must show the stored resume setting, turned on above.
            Assert.True(Ui.Find<ToggleSwitch>(form, "togglePlayResume").IsOn);
            Ui.Find<CheckButton>(form, "btnTypeImage").Checked = true;
            Ui.Find<ToggleSwitch>(form, "togglePlayResume").IsOn = false;
            form.Close();
            Sync();

            Assert.False(controller.UsbSetting.isVideo);
            Assert.False(controller.UsbSetting.isResume);
        }

        //--------------------------------------------------------------------
        // 亮度/对比度/锐化, 声音设置, 分辨率选择, 切换特效
        //--------------------------------------------------------------------
        [Fact]
        public void ImageFormSetsBrightnessContrastAndSharpness()
        {
            var form = new ImageSettingForm(controller);
            form.Show();
            Ui.Find<SpinEdit>(form, "spinBrightR").Value = 60;
            // 90 typed, then left by Tab.
            var contrast = Ui.Find<SpinEdit>(form, "spinContrast");
            // Text is typed into the spin editor's inner TextBox, and OnLeave is called through
            // reflection to commit it as Tab would.
            contrast.Controls.OfType<TextBox>().Single().Text = "90";
            typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(contrast, new object[] { EventArgs.Empty });
            Ui.Find<SpinEdit>(form, "spinSharpness").Value = 7;
            // Waits until all three values have reached the controller before closing the form.
            Ui.Until(() => controller.Sharpness == 7 && controller.ScreenContrast.b == 90 && controller.ScreenBrightness.r == 60);
            form.Close();
            Sync();

            // Only red brightness was changed, so green and blue keep 128.
            Assert.Equal(new byte[] { 60, 128, 128 }, new[] { controller.ScreenBrightness.r, controller.ScreenBrightness.g, controller.ScreenBrightness.b });
            // One contrast value is applied to all three channels.
            Assert.Equal(new byte[] { 90, 90, 90 }, new[] { controller.ScreenContrast.r, controller.ScreenContrast.g, controller.ScreenContrast.b });
            Assert.Equal(7, controller.Sharpness);
        }

        [Fact]
        public void AudioFormSetsVolumeAndMute()
        {
            var form = new AudioSettingForm(controller);
            form.Show();
            Ui.Find<SpinEdit>(form, "spinVoice").Value = 30;
            Ui.Find<CheckButton>(form, "cbMute").Checked = true;
            // Waits only for the volume; mute is checked after the sync.
            Ui.Until(() => controller.Voice == 30);
            form.Close();
            Sync();

            Assert.Equal(30, controller.Voice);
            Assert.True(controller.IsMute);
        }

        [Fact]
        public void OutputResolutionFormSetsTheScreenThenMovesTheWindow()
        {
            // The preview frames go on meanwhile, as MainForm's UDP receiver hands them on.
            var layout = Ui.Host(new LayoutPanel());
            layout.SetController(controller);
            Sync();
            Exception failed = null;
            // A WinForms timer ticks on the UI thread, so frames interleave with the resolution
            // change the same way MainForm's receiver would hand them on.
            var frames = new System.Windows.Forms.Timer { Interval = 200 };
            // An exception inside a Tick handler would not reach the test, so it is kept in failed
            // and asserted after the timer stops.
            frames.Tick += (s, e) => { try { layout.SetPreviewImage(new Bitmap(480, 270)); } catch (Exception ex) { failed = ex; } };
            frames.Start();
            var form = new OutputResolutionForm(controller);
            form.Show();
            // Index 2 in the list is 1024×768, as the asserts below expect.
            Ui.Find<ComboBoxEdit>(form, "cboResolution").SelectedIndex = 2;
            Ui.Find<SimpleButton>(form, "btnApply").PerformClick();
            form.Close();
            frames.Stop();
            Sync();
            Assert.Null(failed);

            var screen = controller.GetScreen();
            Assert.Equal(new[] { 1024, 768, 1024, 768 }, new int[] { screen.resolution.width, screen.resolution.height, screen.sizes[0].width, screen.sizes[0].height });
            Assert.Equal(VideoTiming.TIMING_1024x768, controller.OutputTiming);
            // The window follows the new screen and is resized to its 1024 width.
            Assert.Equal(1024, controller.GetWindow(1).width);
        }

        [Fact]
        public void SwitchEffectFormAndConsoleSetFadeAndItsTime()
        {
            var console = Console();
            var form = new SwitchEffectForm(controller);
            form.Show();
            Ui.Find<CheckButton>(form, "btnEffect").Checked = true;
            form.Close();
            // Index 3 of the effect time list is 1.5 s; the assert below compares to two decimal
            // places.
            Ui.Find<ComboBoxEdit>(console, "cboEffectTime").SelectedIndex = 3;
            Sync();

            Assert.Equal(EffectType.FADE, controller.SwitchEffect);
            Assert.Equal(1.5f, controller.EffectTime, 2);
        }

        //--------------------------------------------------------------------
        // Console panel
        //--------------------------------------------------------------------
        [Fact]
        public void ConsoleSourceButtonSwitchesTheInputAndShowsItsResolution()
        {
            var console = Console();
            Ui.Find<CheckButton>(console, "btnSourceCV1").Checked = true;
            var label = Ui.Find<LabelControl>(console, "lblResolution");
            // The input resolution label is updated asynchronously, so the test waits for its
            // exact text before the sync.
            Ui.Until(() => label.Text == "输入分辨率：720x576");
            Sync();

            Assert.Equal("输入分辨率：720x576", label.Text);
            Assert.Equal(SourceType.CV1, controller.CurrentSource);
        }

        [Fact]
        public void ConsoleSavesAUserModeAndLoadsItBack()
        {
            var console = Console();
            Ui.Find<CheckButton>(console, "btnMode2").Checked = true;
            // Saves the current DVI source into mode 2; switching to CV1 afterwards gives loading
            // something to undo.
            Ui.Find<SimpleButton>(console, "btnSaveMode").PerformClick();
            Ui.Find<CheckButton>(console, "btnSourceCV1").Checked = true;
            // Loading mode 2 must bring DVI back, which the source assert below proves.
            Ui.Find<SimpleButton>(console, "btnLoadMode").PerformClick();
            Sync();

            Assert.True(controller.HasMode(2));
            Assert.Equal(2, controller.CurrentMode);
            Assert.Equal(SourceType.DVI, controller.CurrentSource);
        }

        [Fact]
        public void ConsoleBlackButtonBlanksTheOutput()
        {
            Ui.Find<CheckButton>(Console(), "btnBlack").Checked = true;
            Sync();
            Assert.True(controller.IsBlackScreen);
        }

        [Fact]
        public void ConsoleFreezeButtonFreezesTheWindow()
        {
            Ui.Find<CheckButton>(Console(), "btnFreeze").Checked = true;
            Sync();
            Assert.True(controller.GetWindow(1).isFreezed);
        }

        [Fact]
        public void ConsoleStopPlayButtonStopsThePicture()
        {
            Ui.Find<CheckButton>(Console(), "btnStopPlay").Checked = true;
            Sync();
            Assert.True(controller.GetWindow(1).isFreezed);
        }

        [Fact]
        public void ConsoleWindowButtonClosesAndReopensTheWindow()
        {
            var button = Ui.Find<CheckButton>(Console(), "btnWindow");
            // Unchecking closes the window, leaving no source; checking reopens it on DVI, full
            // width and unfrozen.
            button.Checked = false;
            Sync();
            Assert.Equal(SourceType.NONE, controller.CurrentSource);

            button.Checked = true;
            Sync();
            Assert.Equal(SourceType.DVI, controller.CurrentSource);
            Assert.Equal(1920, controller.GetWindow(1).width);
            Assert.False(controller.GetWindow(1).isFreezed);
        }
    }

    /// <summary>
    /// The whole program: MainForm as Program.Main opens it, starting bin/UsbComm.exe from the
    /// current directory. One MainForm serves all these tests (it binds UDP port 6868).
    /// </summary>
    public class ProcessorStartTests : IClassFixture<ProcessorStartTests.App>
    {
        /// <summary>
        /// Built once by xunit before the class's first test and disposed after its last, so all
        /// these tests share one MainForm, one pipe and one UDP receiver.
        /// </summary>
        public class App : IDisposable
        {
            public readonly MainForm Main;

            /// <summary>
            /// Started from bin/, as the README starts it (xunit's current directory is bin/tests).
            /// </summary>
            public App()
            {
                // The working directory is changed only while MainForm is constructed, which is
                // when it starts its helper from a relative path, and is restored before anything
                // else runs.
                string cwd = Environment.CurrentDirectory;
                Environment.CurrentDirectory = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
                Main = new MainForm();
                Environment.CurrentDirectory = cwd;
                Main.Show();
                // Waits for the connected status text, then pumps 500 ms more so the first sync
                // can fill the panels the tests read.
                Ui.Until(() => Ui.Find<LabelControl>(Main, "lblStatus").Text == "设备已连接");
                Ui.Pump(500);
            }

            /// <summary>
            /// The helper MainForm started goes first, so the pipe's read thread ends before the pipe
            /// is destroyed (as FormClosed would); paused, the timers no longer write to it. The form
            /// is hidden, not closed: its UDP receiver stays bound to 6868 and hands the frames of
            /// later tests' stand-ins to BeginInvoke, which throws on a closed form.
            /// </summary>
            public void Dispose()
            {
                // ToList ends the lazy /proc scan before anything is killed; each folder's name is
                // a process id.
                foreach (string dir in Children("UsbComm.exe").ToList())
                {
                    try
                    {
                        var helper = Process.GetProcessById(int.Parse(Path.GetFileName(dir)));
                        helper.Kill();
                        helper.WaitForExit();
                    }
                    catch (SystemException) { }
                }
                Thread.Sleep(100);
                // The pipe is a private MainForm field, read through reflection.
                var pipe = (PipeServer)typeof(MainForm).GetField("pipe", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Main);
                pipe.Pause();
                pipe.Destroy();
                Main.Hide();
            }
        }

        /// <summary>
        /// The /proc folders of this process's children whose command line names exe.
        /// </summary>
        static IEnumerable<string> Children(string exe)
        {
            // Matches the PPid line of /proc/<pid>/status, so only direct children of the test
            // process are found; this works only where /proc exists.
            string self = "PPid:\t" + Process.GetCurrentProcess().Id;
            return Directory.GetDirectories("/proc").Where(d =>
            {
                // A process can exit between the folder listing and the reads, and non-process
                // folders have no such files; both read failures count as no match. The result is
                // lazy, so every enumeration rescans /proc.
                try { return File.ReadAllText(d + "/cmdline").Contains(exe) && File.ReadAllLines(d + "/status").Contains(self); }
                catch (SystemException) { return false; }
            });
        }

        readonly MainForm main;

        public ProcessorStartTests(App app)
        {
            main = app.Main;
        }

        [Fact]
        public void StartsAndShowsTheConnectedProcessorInThePanels()
        {
            // These values come from the fixture's first sync with the helper's 1920×1080 screen.
            Assert.Equal("设备已连接", Ui.Find<LabelControl>(main, "lblStatus").Text);
            Assert.Equal("1920", Ui.Find<TextEdit>(main, "tbScreenWidth").Text);
            Assert.Equal("输入分辨率：1920x1080", Ui.Find<LabelControl>(main, "lblResolution").Text);
        }

        [Fact]
        public void LayoutPanelPreviewShowsTheStandInsFrames()
        {
            var box = Ui.Find<PictureBox>(main, "windowBox");
            Ui.Until(() => box.Image != null);
            var image = (Bitmap)box.Image;
            // The DVI window's colour (the stand-in draws each source in its own).
            Assert.Equal(Color.FromArgb(0x20, 0x80, 0xC0).ToArgb(), image.GetPixel(image.Width / 2, image.Height / 4).ToArgb());
            // The next frame replaces the picture and frees the one shown before.
            Ui.Until(() => box.Image != image);
            // Reading Width of a disposed Bitmap throws ArgumentException, so this proves the
            // replaced frame was disposed.
            Assert.Throws<ArgumentException>(() => image.Width);
        }

        [Fact]
        public void PreviewReceiverStoppedAndRunAgainBeforeTheNextPacketKeepsOneReceive()
        {
            // The receiver and its packet counters are private, so both are read through
            // reflection.
            var udp = (UdpReceiver)typeof(MainForm).GetField("udp", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
            var field = typeof(UdpReceiver).GetField("debugInfo", BindingFlags.NonPublic | BindingFlags.Instance);
            Func<DebugInfo> info = () => (DebugInfo)field.GetValue(udp);
            // After a frame's closing command packet the stand-in sends nothing for 500 ms.
            int frames = info().nCommandPacketNum;
            // A change in the command packet count means a frame just closed; the 100 ms sleep
            // places the Stop/Run/Stop calls inside the quiet gap that follows.
            Ui.Until(() => info().nCommandPacketNum != frames);
            Thread.Sleep(100);
            udp.Stop();
            udp.Run();
            udp.Stop();
            // Pumps long enough for the next frame's packets to be sent while the receiver is
            // stopped.
            Ui.Pump(1500);
            // Stopped, the one pending receive takes the next packet and ends.
            int packets = info().nDataPacketNum + info().nCommandPacketNum;
            // The shared receiver is restarted before the assert, so later tests still get frames
            // even if this one fails.
            udp.Run();
            Assert.Equal(1, packets);
        }

        [Fact]
        public void PlayerMenuStartsLedStudioWithTheScreenSize()
        {
            // bin/LedStudio/LedStudio.exe from bin/, as the README starts LedStudioConfig; the
            // started LedStudio must stay up (by a path that reaches its .exe.config).
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
            try
            {
                // The menu is found by its item text inside the MenuStrip named ribbonControl1;
                // PerformClick runs while the working directory is bin.
                var item = main.Controls.Find("ribbonControl1", true).OfType<MenuStrip>().Single().Items.OfType<ToolStripMenuItem>()
                    .SelectMany(m => m.DropDownItems.OfType<ToolStripItem>()).First(i => i.Text == "打开播放器");
                item.PerformClick();
            }
            finally
            {
                // Restored in finally so a lookup that throws cannot leave the directory changed
                // for later tests.
                Environment.CurrentDirectory = cwd;
            }
            string dir = null;
            // The player is found as a child of this process whose command line names its exe; dir
            // keeps the last result of the scan.
            Ui.Until(() => (dir = Children("LedStudio.exe").FirstOrDefault()) != null);
            Assert.NotNull(dir);
            var player = Process.GetProcessById(int.Parse(Path.GetFileName(dir)));
            Ui.Pump(5000);
            bool up = !player.HasExited;
            // The command line is read before the kill, because the /proc folder disappears once
            // the process has gone.
            string args = File.ReadAllText(dir + "/cmdline");
            // Killed before asserting, so a failed assert does not leave the player running.
            if (up) player.Kill();
            Assert.True(up);
            // /proc cmdline separates arguments with NUL bytes, so this checks the screen's width
            // and height were passed as two arguments after the exe path.
            Assert.EndsWith("LedStudio.exe\u00001920\u00001080\u0000", args);
        }
    }

    /// <summary>
    /// The rules the jobs rest on: how KS600PlusController reads the processor's sync frame.
    /// </summary>
    public class ProcessorSyncFrameTests
    {
        /// <summary>
        /// A sync reply (EA, windowNum, 05): 99 bytes with a window, 39 without; values by index.
        /// </summary>
        static KS600PlusController Parse(byte windowNum, params int[] indexValue)
        {
            // A windowNum of 1 gives the 99-byte frame; any other value gives the 39-byte one.
            byte[] frame = new byte[windowNum == 1 ? 99 : 39];
            frame[0] = 0xEA;
            frame[1] = windowNum;
            frame[2] = 0x05;
            // Pairs are read as index then value; each value is cast to byte, and an odd count of
            // arguments throws IndexOutOfRangeException.
            for (int i = 0; i < indexValue.Length; i += 2) frame[indexValue[i]] = (byte)indexValue[i + 1];
            var controller = new KS600PlusController();
            // HandlePacket is private and called through reflection, so parsing is tested with no
            // pipe or helper process running.
            typeof(KS600PlusController).GetMethod("HandlePacket", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(controller,
                new object[] { new PipePacket { type = 1, tag = 2, len = (ushort)frame.Length, data = frame } });
            return controller;
        }

        [Fact]
        public void FullSyncFrameFillsScreenWindowCropAndSettings()
        {
            // Each pair puts one byte at one index of the window frame; the assertions below state
            // what the controller made of them, so a moved offset in HandlePacket fails here.
            var c = Parse(1, 6, 3, 7, 0x05, 8, 0x00, 9, 0x02, 10, 0xD0, 17, 4, 18, 1, 19, 0x10,
                52, 0x00, 53, 16, 54, 0x10, 55, 32, 56, 0x12, 57, 0x80, 58, 0x01, 59, 0x68,
                68, 0, 69, 100, 70, 0, 71, 50, 72, 0x03, 73, 0x20, 74, 0x02, 75, 0x58,
                76, 0, 77, 90, 78, 1, 80, 10, 81, 20, 82, 30, 83, 40, 84, 50, 85, 60, 86, 0x30, 88, 7, 92, 0x02, 93, 0xD0, 94, 0x02, 95, 0x40);
            var w = c.GetWindow(1);

            Assert.Equal(3, c.CurrentMode);
            Assert.Equal(new[] { 1280, 720 }, new int[] { c.GetScreen().sizes[0].width, c.GetScreen().sizes[0].height });
            Assert.Equal(SourceType.HDMI, w.sourceId);
            Assert.True(w.isFreezed && w.isCropped && !w.isAutoCrop);
            Assert.Equal(new[] { 16, 32, 640, 360 }, new int[] { w.cropLeft, w.cropTop, w.cropWidth, w.cropHeight });
            Assert.Equal(new[] { 100, 50, 800, 600 }, new int[] { w.left, w.top, w.width, w.height });
            Assert.Equal(EffectType.FADE, c.SwitchEffect);
            Assert.Equal(1.5f, c.EffectTime, 2);
            Assert.True(c.IsBlackScreen);
            Assert.Equal(new byte[] { 10, 20, 30, 40, 50, 60 }, new[] { c.ScreenBrightness.r, c.ScreenBrightness.g, c.ScreenBrightness.b, c.ScreenContrast.r, c.ScreenContrast.g, c.ScreenContrast.b });
            Assert.True(c.UsbSetting.isVideo);
            Assert.Equal(7, c.Sharpness);
            Assert.Equal(new[] { 720, 576 }, new int[] { c.InputResolution.width, c.InputResolution.height });
        }

        [Fact]
        public void FrameWithoutWindowLeavesTheWindowOutAndShiftsTheRest()
        {
            // Settings sit 60 bytes earlier than in the window frame (99 − 39); sharpness is at 28
            // here instead of 88.
            var c = Parse(0, 16, 1, 17, 90, 18, 1, 28, 7);
            Assert.Equal(SourceType.NONE, c.CurrentSource);
            // An id of 0 shows that no window was filled from the frame.
            Assert.Equal(0, c.GetWindow(1).id);
            Assert.Equal(1.5f, c.EffectTime, 2);
            Assert.True(c.IsBlackScreen);
            Assert.Equal(7, c.Sharpness);
        }

        [Fact]
        public void ResolutionWidthIsTwelveBitsAndTooSmallSizesFallBack()
        {
            // Only the low 12 bits of the width bytes count: 0xF780 keeps 0x780 = 1920. Height
            // bytes 0x04 and 0x38 give 0x438 = 1080.
            var c = Parse(1, 11, 0xF7, 12, 0x80, 13, 0x04, 14, 0x38);
            Assert.Equal(1920, c.GetScreen().resolution.width);
            Assert.Equal(1080, c.GetScreen().resolution.height);
            // Screen size 0x0 is below the minimum and takes the resolution.
            Assert.Equal(1920, c.GetScreen().sizes[0].width);

            // A width of 0x0010 = 16 is too small and falls back to Constants.DefaultWidth.
            c = Parse(1, 11, 0x00, 12, 0x10);
            Assert.Equal(Constants.DefaultWidth, c.GetScreen().resolution.width);
        }

        [Theory]
        [InlineData(0x80 | 45, false, 45)]
        [InlineData(45, true, 45)]
        [InlineData(0xFF, false, 127)]
        public void VoiceByteCarriesNotMutedInBit7AndVolumeBelow(int voice, bool mute, int volume)
        {
            // Bit 7 set means not muted and the low 7 bits are the volume: 0x80|45 gives unmuted
            // 45, plain 45 gives muted 45, 0xFF gives unmuted 127.
            var c = Parse(1, 87, voice);
            Assert.Equal(mute, c.IsMute);
            Assert.Equal(volume, c.Voice);
        }

        [Fact]
        public void SavedModeBitmaskMarksModesOneToFive()
        {
            // 0x15 is binary 10101: bits 0, 2 and 4 mark modes 1, 3 and 5, so HasMode is true at
            // indexes 1, 3 and 5 and false for 0, 2, 4 and 6.
            var c = Parse(1, 79, 0x15);
            Assert.Equal(new[] { false, true, false, true, false, true, false }, Enumerable.Range(0, 7).Select(i => c.HasMode((byte)i)).ToArray());
        }
    }
}
