using System;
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
    /// 002's console, effect panel, wizard, config export and box list forms, on the UsbComm
    /// stand-in where their job talks to the device.
    /// </summary>
    public class ConfigFormsTests : IClassFixture<ConfigFormsTests.Device>
    {
        /// <summary>
        /// One helper process and pipe are shared by every test in this class. xUnit builds them
        /// once before the first test and disposes them after the last.
        /// </summary>
        public class Device : IDisposable
        {
            public readonly PipeServer Pipe = new PipeServer();
            public readonly ConnectHelper Conn;
            public readonly SendCardController SendCard;
            public readonly KS600PlusController Controller = new KS600PlusController();
            readonly Process helper;

            public Device()
            {
                // UsbComm.exe is looked for one folder above the test binaries, and it is given
                // the full pipe path of Pipe.
                string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "UsbComm.exe");
                helper = Process.Start(new ProcessStartInfo(exe, @"\\.\pipe\" + Pipe.Name) { UseShellExecute = false });
                Conn = new ConnectHelper(Pipe);
                SendCard = new SendCardController(Pipe);
                Controller.Init(Pipe);
                // Waits up to 30 seconds for the processor. A timeout does not fail here, so a
                // test can start while the processor is unconnected.
                Pump(() => Conn.IsProcessorConnected);
            }

            public void Dispose()
            {
                // The helper has exited before the pipe is paused and destroyed.
                helper.Kill();
                helper.WaitForExit();
                Thread.Sleep(100);
                Pipe.Pause();
                Pipe.Destroy();
            }
        }

        readonly Device d;

        public ConfigFormsTests(Device device)
        {
            d = device;
        }

        /// <summary>
        /// Returns once done is true or 30 seconds have passed, whichever comes first. DoEvents
        /// keeps the message loop running meanwhile. A timeout is not reported, so the caller has
        /// to assert the outcome itself.
        /// </summary>
        static void Pump(Func<bool> done)
        {
            var until = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Looks up non-public instance members of the object's own type. A renamed member gives a
        /// null lookup, so the test fails only at run time with a NullReferenceException.
        /// </summary>
        static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// The box is col by row modules of 32×16, so it is col × 32 wide and row × 16 high. For
        /// example, 4, 2 gives 128 × 32, and 2, 4 gives 64 × 64.
        /// </summary>
        static string WriteBoxFile(int col, int row)
        {
            string mdr = Util.GetTempModuleFile();
            File.WriteAllText(mdr, "<Doc><Model><width>32</width><height>16</height><drive_type>常规</drive_type>" +
                "<scan_num>8</scan_num><group_num>2</group_num><group_type>1</group_type></Model></Doc>");
            string bdt = Util.GetTempBoxFile();
            Assert.True(Util.CreateBDT(bdt, mdr, col, row, 2, 1, 32, 16, ModuleDirection.RightToLeft));
            return bdt;
        }

        [Fact]
        public void CreatedBoxListHoldsTheNamedBoxesBoxListReadsBack()
        {
            string a = WriteBoxFile(4, 2), b = WriteBoxFile(2, 4), blst = Util.GetTempFile("test.blst");
            using (var form = new CreateBoxListForm())
            {
                Assert.True((bool)Call(form, "AddBoxFile", a, "箱体A"));
                Assert.True((bool)Call(form, "AddBoxFile", b, "B"));
                Assert.True((bool)Call(form, "SaveBoxList", blst));
            }
            byte[] bin = File.ReadAllBytes(blst);
            Assert.Equal(new byte[] { 0x55, 0xAA, 0x55, 0xAA, 2 }, bin.Take(5));
            BoxList list = BoxList.LoadFromFile(blst);
            byte[] box, dyn;
            short w, h;
            Util.ExtractBDT(a, out box, out dyn, out w, out h);
            Assert.Equal("箱体A", list.GetItem(0).name);
            // 4 columns × 32 = 128.
            Assert.Equal(128, list.GetItem(0).width);
            Assert.Equal(box, list.GetItem(0).box);
            Assert.Equal("B", list.GetItem(1).name);
            // 4 rows × 16 = 64.
            Assert.Equal(64, list.GetItem(1).height);
        }

        [Fact]
        public void WizardPagesAreInTheOrderTheRoutingExpects()
        {
            var form = new LedWizardForm(d.Conn, d.SendCard, d.Controller);
            form.Show();
            var wizard = (WizardControl)Field(form, "wizardControl1");
            Assert.Equal(new[] { "pageWelcome", "pageMode", "pageLearn", "pagePort", "pageModule", "pageRxCardSize",
                "pageScreenSize", "pageScreenConnection", "pageSimpleEffect", "pageDisplayEffect", "pageComplete" },
                wizard.Pages.Select(p => p.Name));
            // From the first page, one step forward must land on pageMode.
            wizard.SetNextPage();
            Assert.Same(Field(form, "pageMode"), wizard.SelectedPage);
            form.Close();
        }

        [Fact]
        public void AppliedEffectIsWrittenIntoTheCurrentBoxFile()
        {
            var host = new Form();
            var panel = new EffectPanel();
            host.Controls.Add(panel);
            host.Show();
            panel.Setup(d.Conn, d.SendCard);
            panel.UpdateEffect(WriteBoxFile(2, 1));
            panel.Init();
            // A freshly loaded and initialised effect counts as unchanged.
            Assert.False(panel.IsEffectChanged);
            ((SpinEdit)panel.Controls["spin1"]).Value = 6;  // 移位时钟, SclkLen
            Assert.True(panel.IsEffectChanged);
            // Applying writes into the file Util.GetBoxFile names, not into the file passed to
            // UpdateEffect, and clears the changed flag.
            panel.ApplyEffect();
            Assert.Equal("6", EffectHelper.GetBoxInfo(Util.GetBoxFile())["sclk_len"]);
            Assert.Equal(6, panel.CurrentEffect.SclkLen);
            Assert.False(panel.IsEffectChanged);
            host.Close();
        }

    }
}
