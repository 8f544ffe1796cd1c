using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using LorleDex;
using Renriria.UsbUtil;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The USB helper stand-in (bin/UsbComm.exe), started the way MainForm starts it, against the
    /// real PipeServer, ConnectHelper and controllers.
    /// </summary>
    public class UsbCommTests : IDisposable
    {
        readonly PipeServer pipe = new PipeServer();
        readonly Process helper;

        public UsbCommTests()
        {
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "UsbComm.exe"));
            helper = Process.Start(new ProcessStartInfo(exe, @"\\.\pipe\" + pipe.Name) { UseShellExecute = false });
        }

        public void Dispose()
        {
            // The helper goes first, so the server's read thread ends before Destroy; paused, a
            // ConnectHelper's timer no longer writes to the closed pipe.
            helper.Kill();
            helper.WaitForExit();
            Thread.Sleep(100);
            pipe.Pause();
            pipe.Destroy();
        }

        static void Until(Func<bool> done)
        {
            var until = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void VcsFlashReadsBackWhatChunkedWritesStored()
        {
            // Receiving-card addresses count 4-byte words: each 1024-byte chunk advances 256.
            Until(() => pipe.Connected);
            var sendcard = new SendCardController(pipe);
            byte[] gamma = new byte[3000];
            new Random(1).NextBytes(gamma);
            byte[] back = new byte[gamma.Length];
            bool written = false, read = false;
            sendcard.WriteVcsFlash(-1, 0xFFF, 0x080400, gamma, (ok, msg) => written = ok);
            Until(() => written);
            sendcard.ReadVcsFlash(0, 0xFFF, 0x080400, back, (ok, msg) => read = ok);
            Until(() => read);

            Assert.True(read);
            Assert.Equal(gamma, back);
        }
    }
}
