/*
 * Drives the screen-setup forms through their private members, found by reflection, against a
 * UsbComm process. A single Device fixture starts that process over a named pipe and shares it
 * with every test in the class, so what the device stores carries over from one test to the next.
 * Run is the core helper: a WinForms timer watches for modal forms while a job runs, answers
 * message boxes, hands other dialogs the queued answers in order, and keeps each message text in
 * texts. After each job the test reads what reached the hardware through the send card's VCS and
 * VCM reads and a flash read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using LorleDex;
using Renriria.UsbUtil;
using Xunit;

namespace Tests
{
    /// <summary>
    /// LedStudioConfig's screen setup (调屏): the wizard, the expert setting and the box layout editor,
    /// begun behind the admin password, against the UsbComm stand-in. What a job leaves is read back
    /// from the stand-in's memories: VCM, the receiving cards' registers and flash, processor flash.
    /// </summary>
    public class ScreenSetupTests : IClassFixture<ScreenSetupTests.Device>
    {
        /// <summary>
        /// xUnit creates this once for the class and disposes it after the last test, so all tests
        /// talk to the same pipe and device memories.
        /// </summary>
        public class Device : IDisposable
        {
            public readonly PipeServer Pipe = new PipeServer();
            public readonly ConnectHelper Conn;
            public readonly SendCardController SendCard;
            public readonly KS600PlusController Controller = new KS600PlusController();
            readonly Process helper;
            readonly string home = Environment.CurrentDirectory;

            public Device()
            {
                // As the program runs: in bin, where LEDChipControl, ModuleFiles and Temp are.
                Environment.CurrentDirectory = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
                // UsbComm.exe is resolved against the working directory set just above, and it is
                // given the pipe's full name so it can connect back.
                helper = Process.Start(new ProcessStartInfo(Path.GetFullPath("UsbComm.exe"), @"\\.\pipe\" + Pipe.Name) { UseShellExecute = false });
                Conn = new ConnectHelper(Pipe);
                SendCard = new SendCardController(Pipe);
                Controller.Init(Pipe);
                // Pump gives up silently after 60 s, so a missing connection or failed mode query
                // surfaces only in later asserts.
                Pump(() => Conn.IsProcessorConnected);
                // As the 调屏 menu items do first.
                bool queried = false;
                SendCard.QueryMode((ret, obj) => queried = ret);
                Pump(() => queried);
            }

            public void Dispose()
            {
                // The helper is killed and awaited before the pipe is paused and destroyed, and
                // the working directory is restored last.
                helper.Kill();
                helper.WaitForExit();
                Thread.Sleep(100);
                Pipe.Pause();
                Pipe.Destroy();
                Environment.CurrentDirectory = home;
            }
        }

        readonly Device d;
        readonly List<string> texts = new List<string>();

        public ScreenSetupTests(Device device)
        {
            d = device;
        }

        static void Pump(Func<bool> done)
        {
            // This wait returns nothing: after 60 s it simply returns and the asserts decide.
            var until = DateTime.Now.AddSeconds(60);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        static object Call(object o, string method, params object[] args)
        {
            // Only non-public instance members are searched, so a wrong name gives a null
            // MethodInfo and a NullReferenceException on Invoke.
            return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        static void Click(object o, string handler)
        {
            // Handlers get null for both sender and e, so any handler driven this way must not
            // read them.
            Call(o, handler, null, null);
        }

        static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void Set(object o, string field, object value)
        {
            FieldInfo f = o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance);
            // A string given for an enum field is parsed by member name, so "H11" becomes that
            // enum value.
            f.SetValue(o, value is string && f.FieldType.IsEnum ? Enum.Parse(f.FieldType, (string)value) : value);
        }

        static IEnumerable<Control> All(Control parent)
        {
            // Depth-first: each control is followed by all of its descendants.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>
        /// Runs job, then pumps until done. Message boxes are answered Yes/OK, or No where no says
        /// so, and their texts kept in texts; each other dialog gets the next of answers.
        /// </summary>
        void Run(Action job, Func<bool> done, Func<string, bool> no, params Action<Form>[] answers)
        {
            // Answers are used in order, one for each newly seen dialog that is not a message box.
            var queue = new Queue<Action<Form>>(answers);
            var seen = new HashSet<Form>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                // Only visible modal forms count, and UserWaitForm is skipped so a progress form
                // never takes an answer.
                var open = Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !(f is UserWaitForm)).ToList();
                // A form is added to seen only once it is handled, so a dialog passed over while a
                // message box is up is tried again on a later tick.
                foreach (Form f in open.Where(f => !seen.Contains(f)))
                {
                    // Only a form whose type is exactly XtraForm is treated as a message box,
                    // while subclasses count as dialogs.
                    if (f.GetType() == typeof(XtraForm))
                    {
                        seen.Add(f);
                        // The first Label in the box holds its message text.
                        string text = All(f).OfType<Label>().First().Text;
                        texts.Add(text);
                        // Set, not clicked: a box under another modal one is disabled.
                        var result = no(text) ? DialogResult.No : f.AcceptButton.DialogResult;
                        // BeginInvoke defers setting the result until this timer handler has
                        // returned.
                        f.BeginInvoke(new Action(() => f.DialogResult = result));
                    }
                    else if (queue.Count > 0 && !open.Any(m => m.GetType() == typeof(XtraForm)) && seen.Add(f))
                    {
                        // Only with no message box over it, which would leave it disabled.
                        var answer = queue.Dequeue();
                        f.BeginInvoke(new Action(() => answer(f)));
                    }
                }
            };
            timer.Start();
            // The job runs on the UI thread, and the modal ShowDialog calls inside it keep pumping
            // messages, so this timer still ticks.
            job();
            Pump(done);
            timer.Stop();
        }

        static Action<Form> FileName(string path)
        {
            return f =>
            {
                // The file name goes into the first editable ComboBox, and the dialog is then
                // accepted through its AcceptButton.
                f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                ((Button)f.AcceptButton).PerformClick();
            };
        }

        byte[] Vcs(int px, int vcs, uint addr, int n)
        {
            var data = new byte[n];
            bool ok = false;
            // The assert directly after the call expects the callback to have run before ReadVcsEx
            // returns, and the same holds for ReadVcmEx below.
            d.SendCard.ReadVcsEx(px, vcs, addr, data, (ret, obj) => ok = ret);
            Assert.True(ok);
            return data;
        }

        byte[] Vcm(uint addr, int n)
        {
            var data = new byte[n];
            bool ok = false;
            d.SendCard.ReadVcmEx(addr, data, (ret, obj) => ok = ret);
            Assert.True(ok);
            return data;
        }

        static string NewBox()
        {
            string mdr = Util.GetTempModuleFile(), bdt = Util.GetTempBoxFile();
            // A 64x32 module description written to a temporary module file.
            File.WriteAllText(mdr, "<Doc><Model><width>64</width><height>32</height><drive_type>常规</drive_type>" +
                "<scan_num>16</scan_num><group_num>2</group_num><group_type>1</group_type></Model></Doc>");
            // The box is 4x2 modules of 64x32 wired right to left, which makes it 256x64 px.
            Assert.True(Util.CreateBDT(bdt, mdr, 4, 2, 2, 2, 64, 32, ModuleDirection.RightToLeft));
            return bdt;
        }

        /// <summary>
        /// Arguments come in triples of port, x and y. Ports 0 to 3 each get a list, and a node's
        /// index is its position in its port's list.
        /// </summary>
        static Dictionary<int, List<BoxNode>> Layout(params int[] pxXY)
        {
            var layout = Enumerable.Range(0, 4).ToDictionary(p => p, p => new List<BoxNode>());
            for (int i = 0; i < pxXY.Length; i += 3)
            {
                var node = BoxNode.Create(pxXY[i + 1], pxXY[i + 2], 64, 32, 4, 2, pxXY[i], layout[pxXY[i]].Count, "", ModuleDirection.RightToLeft, 4, 2, 2, 2);
                // Every node starts with lastBdtTag equal to its bdtTag.
                node.lastBdtTag = node.bdtTag;
                layout[pxXY[i]].Add(node);
            }
            return layout;
        }

        //--------------------------------------------------------------------
        // Jobs
        //--------------------------------------------------------------------
        [Fact]
        public void WizardTakesTheScreenFromModeToFinishIntoTheCards()
        {
            var form = new LedWizardForm(d.Conn, d.SendCard, d.Controller);
            form.Show();
            // The first SetNextPage leaves the opening page, and the mode is picked before moving
            // on.
            var wizard = Get<WizardControl>(form, "wizardControl1");
            wizard.SetNextPage();
            Get<CheckButton>(form, "cbModeRenriria").Checked = true;
            // One dialog answer is queued: it types 测试 into the dialog's only ComboBoxEdit and
            // presses btnOk. Any message containing 满意 is answered No, and the job is done once
            // isScreenParamSaved is true.
            Run(() =>
            {
                wizard.SetNextPage();                    // mode: switch, query the cards, confirm them
                Click(form, "btnSmartWizard_Click");     // module: LEDChipControl writes one, added as 测试
                var search = Get<SearchControl>(form, "searchBox");
                var found = Get<ListBoxControl>(form, "lstSearch");
                search.Text = "zzz";
                Assert.Empty(found.Items);
                search.Text = "测";
                Assert.Equal(new object[] { "测试" }, found.Items.Cast<object>());
                found.SelectedIndex = 0;                 // picks the vendor and clears the search
                Assert.Equal("测试", Get<ComboBoxEdit>(form, "cboVendor").Text);
                Get<SpinEdit>(form, "spinModuleColNum").Controls.OfType<TextBox>().Single().Text = "4";   // typed, taken by 下一步
                Get<SpinEdit>(form, "spinModuleRowNum").Value = 2;
                Get<ComboBoxEdit>(form, "cboModuleConnection").SelectedIndex = (int)ModuleDirection.RightToLeft;
                Get<ComboBoxEdit>(form, "cboSectorNum").SelectedIndex = 1;
                wizard.SetNextPage();                    // box file of 4x2 modules to the cards
                Get<RadioGroup>(form, "radioScreenSize").SelectedIndex = 0;
                // 16 modules of 64 px across and 4 of 32 px down give the 1024x128 screen.
                Get<SpinEdit>(form, "spinModuleHCount").Value = 16;
                Get<SpinEdit>(form, "spinModuleVCount").Value = 4;
                Get<CheckEdit>(form, "cbScreenPos").Checked = true;
                Get<SpinEdit>(form, "spinScreenX").Value = 32;
                Get<SpinEdit>(form, "spinScreenY").Value = 16;
                wizard.SetNextPage();                    // 1024x128 at 32,16
                Get<SimpleButton>(form, "btnV00").PerformClick();
                wizard.SetNextPage();                    // not yet content: simple effect
                Click(form, "btnBrightDown_Click");
                wizard.SetNextPage();
                Click(form, "btnSaveParamToDevice_Click");
            }, () => Get<bool>(form, "isScreenParamSaved"), t => t.Contains("满意"), f =>
            {
                All(f).OfType<ComboBoxEdit>().Single().Text = "测试";
                All(f).OfType<SimpleButton>().Single(b => b.Name == "btnOk").PerformClick();
            });
            form.Close();
            // The vendor added during the run is removed so later runs start without it.
            ModuleLibrary.RemoveVendor("测试");

            // The device reports six receiving cards, and the question is answered Yes.
            Assert.Contains("检测到6张接收卡，请确认数量是否正确？", texts);
            Assert.True(Get<bool>(form, "isScreenParamSaved"));
            // V00: one box column per port from the left, so port 2's second card is below its first.
            Assert.Equal(new byte[] { 0, 64, 0, 0 }, Vcs(1, 1, 0xDF080027, 4));
            Assert.Equal(new byte[] { 1, 0, 0, 64, 0, 4, 0, 2 }, Vcs(1, 1, 0xD0000000, 8));
            Assert.Equal(new byte[] { 0, 0, 0, 2 }, Vcs(2, 0, 0xDF080000 + 13, 4));   // ReflashRatio, one step dimmer
            Assert.Equal(new byte[] { 0, 0x80, 1, 0 }, Vcm(0xA70600, 40).Skip(36));      // port 2 window 256x128
            Assert.Equal(new byte[] { 0, 0, 1, 0 }, Vcm(0xA72010, 4));                     // from x 256
            Assert.Equal(new byte[] { 0, 32, 0, 16, 0, 128 }, Vcm(0xA72000, 6));
            // A separate FlashController on the same pipe reads the backup area. ReadOver delivers
            // the result, and Destroy releases the controller afterwards.
            var flash = new FlashController(d.Pipe);
            var backup = new byte[8];
            OperationResult? read = null;
            flash.ReadOver += r => read = r;
            flash.ReadData(Constants.VcsBackupAddr, backup);
            Pump(() => read != null);
            flash.Destroy();
            Assert.Equal(new byte[] { 0x55, 0xAA, 0x55, 0xAA, 0, 0, 0xB8, 0x98 }, backup);  // 47256 box bytes follow
        }

        [Fact]
        public void WizardLearnsModeNAndSendsEachPortItsLoad()
        {
            var form = new LedWizardForm(d.Conn, d.SendCard, d.Controller);
            form.Show();
            var wizard = Get<WizardControl>(form, "wizardControl1");
            wizard.SetNextPage();
            Get<CheckButton>(form, "cbModeN").Checked = true;
            // No message is answered No, and the job ends when the wizard reaches pageComplete.
            Run(() =>
            {
                wizard.SetNextPage();
                // Learning must report 学习成功, which Run collects in texts.
                Click(form, "btnLearn_Click");
                // Each of the four port pages gets x = 100*i, width 100 and height 50+i before
                // moving on, so port 3 ends at x 300 with height 53.
                for (int i = 0; i < 4; i++)
                {
                    Get<SpinEdit>(form, "spinPortX").Value = 100 * i;
                    Get<SpinEdit>(form, "spinPortCx").Value = 100;
                    Get<SpinEdit>(form, "spinPortCy").Value = 50 + i;
                    wizard.SetNextPage();
                }
            }, () => wizard.SelectedPage == Get<BaseWizardPage>(form, "pageComplete"), t => false);
            form.Close();
            bool queried = false;
            // The mode and port parameters are queried from the device again, so the asserts see
            // what it stored rather than the form's values.
            d.SendCard.QueryMode((ret, obj) => queried = ret);
            Pump(() => queried);

            Assert.Contains("学习成功", texts);
            Assert.Equal(SenderMode.N, d.SendCard.Mode);
            Assert.Equal(300, d.SendCard.GetPortParam(3).x);
            Assert.Equal(53, d.SendCard.GetPortParam(3).cy);
        }

        [Fact]
        public void ExpertSettingMakesEffectConnectionAndBrightnessPermanent()
        {
            bool queried = false;
            // The card info is queried and must succeed before the form opens.
            d.SendCard.QueryVcsInfo((ret, obj) => queried = ret);
            Pump(() => queried);
            string bdt = NewBox();
            // The box file's value of 5 is what the later VCS read must show.
            EffectHelper.SetSclkFreq(bdt, 5);
            var form = new LedSettingForm(d.Conn, d.SendCard);
            form.Show();
            Get<SpinEdit>(form, "spinScreenX").Value = 0;
            Get<SpinEdit>(form, "spinScreenWidth").Value = 768;
            Get<SpinEdit>(form, "spinScreenHeight").Value = 128;
            // Two dialog answers are queued in order: the file dialog gets the box path with
            // forward slashes, and the layout wizard form then has its cards clicked. The job is
            // done after four messages starting with 固化.
            Run(() =>
            {
                Click(form, "btnSaveScreen_Click");       // no layout taken yet
                Click(form, "btnLoadBdtFile_Click");
                Click(form, "btnSaveParamToDevice_Click");
                Click(form, "btnBoxLayout_Click");        // 智能串线: the cards are clicked into place
                Click(form, "btnSaveScreen_Click");
                Get<DevExpress.XtraTab.XtraTabControl>(form, "tabControl").SelectedTabPage = Get<DevExpress.XtraTab.XtraTabPage>(form, "pageBright");
                Get<SpinEdit>(form, "spinBrightR").Value = 300;
                // Brightness is saved only once brightTimer is no longer enabled.
                Pump(() => !Get<System.Windows.Forms.Timer>(form, "brightTimer").Enabled);
                Click(form, "btnSaveBright_Click");
            }, () => texts.Count(t => t.StartsWith("固化")) == 4, t => false, FileName(bdt.Replace('\\', '/')), f =>
            {
                // Once its wizard runs and has said how: each card in turn is clicked into its slot.
                var wait = new System.Windows.Forms.Timer { Interval = 100 };
                wait.Tick += delegate
                {
                    // Each tick waits until wizardStep is 0 and no message box is open, then
                    // clicks all six cards once and stops the timer.
                    if (Get<int>(f, "wizardStep") != 0 || Application.OpenForms.Cast<Form>().Any(m => m.GetType() == typeof(XtraForm))) return;
                    wait.Stop();
                    // The clicks run along the top row from left to right, then back along the
                    // bottom row from right to left.
                    foreach (int[] xy in new[] { new[] { 0, 0 }, new[] { 256, 0 }, new[] { 512, 0 }, new[] { 512, 64 }, new[] { 256, 64 }, new[] { 0, 64 } })
                    {
                        Call(f, "WizardClick", xy[0], xy[1]);
                    }
                };
                wait.Start();
            });
            form.Close();

            // Exactly four messages starting with 固化, in this alternating order.
            Assert.Equal(new[] { "固化成功", "固化参数成功", "固化成功", "固化参数成功" }, texts.Where(t => t.StartsWith("固化")));
            Assert.Equal(new byte[] { 0, 0, 0, 5 }, Vcs(0, 0, 0xDF080001, 4));   // sclk_len of the loaded box
            Assert.Equal(new byte[] { 0, 0, 1, 0 }, Vcs(1, 1, 0xDF080027, 4));       // port 2 runs 256,0 then 512,0
            bool read = false;
            d.SendCard.GetVcmBright((ret, obj) => read = ret);
            Pump(() => read);
            // All three colour brightness values read back as 300.
            Assert.Equal(new[] { 300, 300, 300 }, new[] { d.SendCard.BrightR, d.SendCard.BrightG, d.SendCard.BrightB });
        }

        [Fact]
        public void BoxLayoutFinishSendsTheEditedLayoutAndHandsItBack()
        {
            var form = new BoxLayoutForm(d.Conn, d.SendCard, 16, 8, 768, 64);
            // Port 0 holds one box at 0,0, and port 1 holds two boxes at 256,0 and 512,0.
            form.InitBoxLayout(Layout(0, 0, 0, 1, 256, 0, 1, 512, 0));
            form.Show();
            Click(form, "menuSelectP2_ItemClick");
            // The arrow key moves the selected boxes one module, 64 px, and undo then redo
            // restores that move.
            Call(form, "screenPanel_KeyDown", null, new KeyEventArgs(Keys.Right));   // one module right
            Click(form, "menuUndo_ItemClick");
            Click(form, "menuRedo_ItemClick");
            // Finish runs inside Run so its message boxes are answered, and done is true at once
            // because the work happens within the click.
            Run(() => Click(form, "menuFinish_ItemClick"), () => true, t => false);
            // Closing also goes through Run so a confirmation box gets Yes.
            Run(form.Close, () => !form.Visible, t => false);

            Assert.Equal(DialogResult.OK, form.DialogResult);
            // Port 1's boxes moved from 256 and 512 to 320 and 576. Each is 256 wide, so the
            // window runs from 320 to 832, which is 512 px.
            Assert.Equal(new[] { 320, 576 }, form.BoxLayout[1].Select(n => n.x));
            Assert.Equal(new byte[] { 0, 64, 2, 0 }, Vcm(0xA70600, 40).Skip(36));   // port 2 window 512x64
            Assert.Equal(new byte[] { 0, 0, 1, 64 }, Vcm(0xA72010, 4));               // from x 320
            Assert.Equal(new byte[] { 0, 16, 0, 8 }, Vcm(0xA72000, 4));
            Assert.Equal(new byte[] { 0, 0, 1, 0 }, Vcs(1, 1, 0xDA000167, 4));
            Assert.Equal(0, Vcm(0xA70A00, 4)[3]);   // port 3 has no cards, so no window

            // An edit that the user declines to apply lets the editor close.
            form = new BoxLayoutForm(d.Conn, d.SendCard, 16, 8, 768, 64);
            // A second editor with a single box on port 1.
            form.InitBoxLayout(Layout(1, 0, 0));
            form.Show();
            Click(form, "menuSelectP2_ItemClick");
            Call(form, "screenPanel_KeyDown", null, new KeyEventArgs(Keys.Right));
            // Every message is answered No here, so the apply question is declined and the form
            // must still close.
            Run(form.Close, () => !form.Visible, t => true);
            Assert.False(form.Visible);
            Assert.Equal("大屏连接已修改，是否应用？", texts.Last());
        }

        //--------------------------------------------------------------------
        // Rules
        //--------------------------------------------------------------------
        [Fact]
        public void SnakeH11StartsAtTheBottomRightAndTurnsEachRow()
        {
            var form = new LedWizardForm(d.Conn, d.SendCard, d.Controller);
            // Six empty Rects for port 0, which CalcVcsLayout fills from the fields set below.
            var cards = Enumerable.Range(0, 6).Select(i => new Rect()).ToList();
            Set(form, "vcsLayout", new Dictionary<int, List<Rect>> { { 0, cards } });
            Set(form, "vcsCol", 3);
            Set(form, "vcsRow", 2);
            Set(form, "boxWidth", 256);
            Set(form, "boxHeight", 64);
            // Set parses "H11" into the enum field's member.
            Set(form, "cardConnection", "H11");
            Call(form, "CalcVcsLayout");
            form.Dispose();

            // Three columns by two rows of 256x64 boxes. The first card sits at the bottom right,
            // 512,64, then the chain runs left along the bottom row, up, and right along the top
            // row.
            Assert.Equal(new[] { "512,64", "256,64", "0,64", "0,0", "256,0", "512,0" }, cards.Select(r => r.x + "," + r.y));
            // Each card covers one box of 256 x 64 px.
            Assert.All(cards, r => Assert.Equal(256 * 64, r.cx * r.cy));
        }

        [Fact]
        public void PortWindowSpansItsCardsFromTheUsedColumnsAndStopsAtTheScreen()
        {
            var form = new BoxLayoutForm(d.Conn, d.SendCard, 0, 0, 1024, 80);
            // Port 0 holds two boxes, at 256,0 and 448,32.
            var nodes = Layout(0, 256, 0, 0, 448, 32)[0];
            nodes[0].moduleCol = 3;   // right to left: its first column is unused, so it starts at 192
            var rect = (Rect)Call(form, "GetWindowRect", nodes);
            form.Dispose();

            // The window starts at 192. Its right edge is 448 + 256 = 704, so the width is 704 -
            // 192 = 512. The second box reaches 32 + 64 = 96, which is cut to the screen height of
            // 80.
            Assert.Equal(new[] { 192, 0, 512, 80 }, new[] { rect.x, rect.y, rect.cx, rect.cy });
        }

        [Fact]
        public void DisplayEffectGoesIntoTheBoxFileAndBack()
        {
            string bdt = NewBox();
            // The panel reads the current effect out of the box file.
            var panel = new EffectPanel();
            var ratios = new List<int>();
            panel.UpdateEffect(bdt);
            // A new box is at its brightest refresh ratio, 1 of 1 to 4.
            Assert.Equal(0, panel.GetReflashRateList(ratios));
            Assert.Equal(new[] { 1, 2, 3, 4 }, ratios);

            var effect = DisplayEffect.CreateEmpty();
            effect.Grey = 12;
            effect.OELen = 24;
            // Ratio 3 must come back as index 2 of the 1-to-4 list, with Grey and OELen as set,
            // and SclkLen then reads 8.
            effect.ReflashRatio = 3;
            Assert.True(EffectHelper.UpdateBDT(bdt, effect));
            panel.UpdateEffect(bdt);

            Assert.Equal(new[] { 12, 24, 8 }, new[] { panel.CurrentEffect.Grey, panel.CurrentEffect.OELen, panel.CurrentEffect.SclkLen });
            Assert.Equal(2, panel.GetReflashRateList(ratios));
        }
    }
}
