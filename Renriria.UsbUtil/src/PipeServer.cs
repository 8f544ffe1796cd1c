/*
 * Runs a named-pipe server pair that carries framed packets to and from one client: pipe "_0" is
 * written to, and pipe "_1" is read from. A background thread creates both pipes, waits for a
 * client on each, and only then marks the server connected and starts a read thread. Every packet
 * on the wire is a 4-byte header of type, tag and little-endian payload length, followed by the
 * payload. The read thread parses packets and raises PacketReceived for each one, while SendPacket
 * drops packets silently whenever the server is unconnected, paused or locked to a different tag.
 */
using System;
using System.IO.Pipes;
using System.Threading;
using System.Windows.Forms;

namespace Renriria.UsbUtil
{
    public enum PacketType : byte
    {
        Processor = 0x01,
        FlashWrite = 0x02,
        FlashRead = 0x03,
        FlashErase = 0x04,
        VcsInfo = 0x10,
        WriteVcm = 0x11,
        WriteVcs = 0x12,
        ReadVcm = 0x13,
        ReadVcs = 0x14,
        SaveVcmParam = 0x15,
        WriteVcsMask = 0x16,
        ConnectInfo = 0xf0,
        Invalid = 0xff,

        RxcInfo = 0x20,
        WriteTxc = 0x21,
        ReadTxc = 0x22,
        SaveTxc = 0x25,
        EraseTxcFlash = 0x26,
        WriteTxcFlash = 0x27,
        ReadTxcFlash = 0x28,
    }

    public struct PipePacket
    {
        public byte type;
        public byte tag;
        /// <summary>
        /// Payload length in bytes; SendPacket copies exactly this many bytes from data, so data
        /// must hold at least len bytes.
        /// </summary>
        public ushort len;
        public byte[] data;
    }

    public class PipeServer
    {
        public string Name { get; private set; }
        public bool Connected { get; private set; }

        NamedPipeServerStream pipeServer0 = null;
        NamedPipeServerStream pipeServer1 = null;
        Thread connectThread;
        Thread readThread;

        bool isPaused = false;
        /// <summary>
        /// Zero means unlocked; any other value lets only packets with that tag through SendPacket.
        /// </summary>
        byte lockTag = 0;

        /// <summary>
        /// Raised on the read thread, so handlers that touch UI controls must marshal to the UI
        /// thread themselves.
        /// </summary>
        public event Action<PipePacket> PacketReceived;

        public PipeServer()
        {
            Name = "renriria_pipe";
            Connected = false;

            connectThread = new Thread(ConnectThread);
            connectThread.Name = "Connect Thread";
            // The constructor returns immediately; Connected stays false until a client has opened
            // both pipes.
            connectThread.Start();
        }

        public void Pause()
        {
            isPaused = true;
        }

        public void Resume()
        {
            isPaused = false;
        }

        public void Lock(byte tag)
        {
            // Lock(0) has the same effect as Unlock.
            lockTag = tag;
        }

        public void Unlock()
        {
            lockTag = 0;
        }

        public void SendPacket(PipePacket packet)
        {
            var pipe = pipeServer0;
            if (Connected == false || isPaused == true) return;
            if ((lockTag != 0) && (packet.tag != lockTag)) return;

            System.IO.BinaryWriter binaryWriter = new System.IO.BinaryWriter(pipe);
            byte[] data = new byte[packet.len + 4];
            data[0] = packet.type;
            data[1] = packet.tag;
            // Length goes low byte first, e.g. len 300 becomes 44 then 1.
            data[2] = (byte)(packet.len % 256);
            data[3] = (byte)(packet.len / 256);
            for (int j = 0; j < packet.len; j++)
            {
                data[j + 4] = packet.data[j];
            }
            try
            {
                // A failed write drops the packet without notice.
                binaryWriter.Write(data);
            }
            catch { }
        }

        private void ConnectThread()
        {
            string pName_0 = Name + "_0";
            string pName_1 = Name + "_1";

            pipeServer0 = new NamedPipeServerStream(pName_0);
            pipeServer1 = new NamedPipeServerStream(pName_1);

            pipeServer0.WaitForConnection();
            // The waits run in order, so Connected becomes true only after pipe 0 and then pipe 1
            // have a client.
            pipeServer1.WaitForConnection();

            Connected = true;

            readThread = new Thread(ReadThread);
            readThread.Name = "Read Thread";
            readThread.Start();
        }

        private void ReadThread()
        {
            System.IO.BinaryReader binaryReader = new System.IO.BinaryReader(pipeServer1);
            byte[] data = new byte[4];
            PipePacket packet = new PipePacket();
            while (true)
            {
                // A zero count means the client closed the pipe, which ends the loop; a short
                // header read is not retried. Destroy closing the pipe under a pending read ends it
                // too.
                int count;
                try
                {
                    count = binaryReader.Read(data, 0, 4);
                }
                catch (Exception)
                {
                    break;
                }
                if (count == 0) break;
                packet.type = data[0];
                packet.tag = data[1];
                // Reassembles the little-endian length, e.g. header bytes 0x08 0x00 give 8.
                packet.len = (ushort)(data[2] + data[3] * 256);
                // A new array per packet keeps each handler's data separate from the next
                // packet's.
                packet.data = new byte[packet.len];
                try
                {
                    // Read may return fewer bytes than len, so keep reading until the payload is
                    // complete or the client closes the pipe.
                    count = 0;
                    while (count < packet.len)
                    {
                        int n = binaryReader.Read(packet.data, count, packet.len - count);
                        if (n == 0) break;
                        count += n;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(">>>> {0}", ex.Message);
                    break;
                }
                // The check runs only in debug builds.
                System.Diagnostics.Debug.Assert(count == packet.len);
                if (PacketReceived != null) PacketReceived(packet);
            }
        }

        public void Destroy()
        {
            // Both streams are created by the connect thread, so this must not run before that
            // thread has started them.
            pipeServer0.Close();
            pipeServer1.Close();
        }
    }
}
