using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Windows.Forms;
using Renriria.UsbUtil;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// ConnectHelper and PipeServer against a named-pipe client that plays the USB helper.
    /// </summary>
    public class ConnectTests
    {
        /// <summary>
        /// With split set, each reply of more than split bytes is written in two pieces, the
        /// header and split bytes of its data first.
        /// </summary>
        static DeviceType Connect(byte model, out bool connected, int split = 0)
        {
            var pipe = new PipeServer();
            DeviceType device;
            // The server writes on the "_0" pipe and reads from "_1", so the client's directions
            // are crossed.
            using (var toServer = new NamedPipeClientStream(".", pipe.Name + "_1", PipeDirection.Out))
            using (var fromServer = new NamedPipeClientStream(".", pipe.Name + "_0", PipeDirection.In))
            {
                fromServer.Connect(5000);
                toServer.Connect(5000);
                var helper = new Thread(() =>
                {
                    var header = new byte[4];
                    // The loop ends on a short header read or an IOException, which is how this
                    // thread stops once the pipe is destroyed.
                    try
                    {
                        // Header layout: [0] is the packet type and [1] is echoed back. [2] is the
                        // low byte and [3] the high byte of the data length, so 0x10, 0x01 means
                        // 16 + 256 = 272 bytes.
                        while (fromServer.Read(header, 0, 4) == 4)
                        {
                            var data = new byte[header[2] + header[3] * 256];
                            fromServer.Read(data, 0, data.Length);
                            // A ConnectInfo packet gets the single byte 1. Any other packet gets
                            // eight bytes, with model at index 3, a byte that follows model (0xEF
                            // for model 5), and CR LF at the end.
                            byte[] reply = header[0] == (byte)PacketType.ConnectInfo
                                ? new byte[] { 1 }
                                : new byte[] { 0xE9, 0, 1, model, 0, (byte)(0xEA + model), 13, 10 };
                            var frame = new byte[4 + reply.Length];
                            // Only the low length byte is set, so a reply must stay under 256
                            // bytes.
                            frame[0] = header[0]; frame[1] = header[1]; frame[2] = (byte)reply.Length;
                            reply.CopyTo(frame, 4);
                            // With split 2, the eight-byte reply goes out as 6 bytes (the header
                            // and 2 data bytes). After a flush and 50 ms, the remaining 6 bytes
                            // follow.
                            int first = split > 0 && reply.Length > split ? 4 + split : frame.Length;
                            toServer.Write(frame, 0, first);
                            if (first < frame.Length)
                            {
                                toServer.Flush();
                                Thread.Sleep(50);
                                toServer.Write(frame, first, frame.Length - first);
                            }
                        }
                    }
                    catch (IOException) { }
                }) { IsBackground = true };
                helper.Start();

                var connect = new ConnectHelper(pipe);
                var until = DateTime.Now.AddSeconds(5);
                // Waits at most 5 seconds. Connected and Device are read whether or not the
                // processor showed up.
                while (!connect.IsProcessorConnected && DateTime.Now < until)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                connected = connect.Connected;
                device = connect.Device;
                // As MainForm does on close, with the helper still connected.
                pipe.Destroy();
            }
            Thread.Sleep(100);
            return device;
        }

        [Fact]
        public void HelperIdentifiesTheProcessor()
        {
            Assert.Equal(DeviceType.KS600Plus, Connect(5, out bool connected));
            Assert.True(connected);
            // A reply whose data arrives in two pieces is read whole.
            Assert.Equal(DeviceType.KS600Plus, Connect(5, out connected, 2));
        }

        [Fact]
        public void UnknownModelByteLeavesDeviceInvalid()
        {
            // An unrecognised model byte still counts as connected, but it leaves the device
            // Invalid.
            Assert.Equal(DeviceType.Invalid, Connect(9, out bool connected));
            Assert.True(connected);
        }
    }
}
