using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Renriria.UsbUtil;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The USB helper stand-in (bin/UsbComm.exe), started the way MainForm starts it, against the
    /// real PipeServer and ConnectHelper.
    /// </summary>
    public class UsbCommTests
    {
        [Fact]
        public void StandInConnectsAndIdentifiesTheKS600Plus()
        {
            var pipe = new PipeServer();
            string exe = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "UsbComm.exe"));
            var helper = Process.Start(new ProcessStartInfo(exe, @"\\.\pipe\" + pipe.Name) { UseShellExecute = false });
            var connect = new ConnectHelper(pipe);
            var until = DateTime.Now.AddSeconds(10);
            while (!connect.IsProcessorConnected && DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // The helper goes first, so the server's read thread ends before Destroy; paused, the
            // ConnectHelper's timer no longer writes to the closed pipe.
            helper.Kill();
            helper.WaitForExit();
            Thread.Sleep(100);
            pipe.Pause();
            pipe.Destroy();

            Assert.True(connect.Connected);
            Assert.Equal(DeviceType.KS600Plus, connect.Device);
        }
    }
}
