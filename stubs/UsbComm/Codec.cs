// UsbComm stand-in (see Program.cs): the wire layouts of the pipe frames the USB helper relays.
using System;
using System.IO;

namespace UsbComm
{
    /// <summary>
    /// Frame types, the values of 001's PacketType. The stand-in does not load Renriria.UsbUtil:
    /// started as "bin\UsbComm.exe" under Mono it would not find the library beside it.
    /// </summary>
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
        ConnectInfo = 0xF0,
    }

    /// <summary>
    /// One pipe frame: type, tag, then len (LE16) bytes of data.
    /// </summary>
    public class Frame
    {
        public byte Type;
        public byte Tag;
        public byte[] Data;
    }

    /// <summary>
    /// A processor frame as the KS600Plus receives it. Command frames (8 bytes) carry d0/d1 and no
    /// payload; data frames carry payload and leave d0/d1 at 0.
    /// </summary>
    public class ProcessorRequest
    {
        public byte Dev;
        public byte Cmd;
        public byte D0;
        public byte D1;
        public byte[] Payload = new byte[0];
    }

    /// <summary>
    /// The one place that reads and writes the wire layouts. The requests are written by
    /// 002's Util builders (GenPacket, GenProcessorCommandPacket, GenProcessorDataPacket,
    /// GenProcessorDataPacket2, GenFlashErasePacket, GenFlashWritePacket, GenFlashReadPacket) and by
    /// the inline layouts of SendCardController (VCM/VCS: address BE32, length BE16), and 001's
    /// ConnectHelper; keep this class in step with them.
    /// </summary>
    public static class Codec
    {
        //--------------------------------------------------------------------
        // Pipe frame: type, tag, len LE16, data
        //--------------------------------------------------------------------
        /// <summary>
        /// Returns null when the pipe has closed.
        /// </summary>
        public static Frame ReadFrame(Stream s)
        {
            byte[] head = new byte[4];
            if (!ReadExactly(s, head, 4)) return null;
            Frame frame = new Frame { Type = head[0], Tag = head[1], Data = new byte[head[2] + head[3] * 256] };
            return ReadExactly(s, frame.Data, frame.Data.Length) ? frame : null;
        }

        static bool ReadExactly(Stream s, byte[] buf, int count)
        {
            int done = 0;
            while (done < count)
            {
                int n = s.Read(buf, done, count - done);
                if (n <= 0) return false;
                done += n;
            }
            return true;
        }

        /// <summary>
        /// Header and payload go out in one write: the reader in PipeServer does not join split
        /// reads.
        /// </summary>
        public static void WriteFrame(Stream s, byte type, byte tag, byte[] data)
        {
            byte[] frame = new byte[data.Length + 4];
            frame[0] = type;
            frame[1] = tag;
            frame[2] = (byte)(data.Length % 256);
            frame[3] = (byte)(data.Length / 256);
            Array.Copy(data, 0, frame, 4, data.Length);
            s.Write(frame, 0, frame.Length);
            s.Flush();
        }

        //--------------------------------------------------------------------
        // Processor frames (type 0x01)
        //--------------------------------------------------------------------
        /// <summary>
        /// Command frame: E9 dev cmd d0 d1 sum 0D 0A (exactly 8 bytes).
        /// Data frame: EA|E9 dev cmd lenHi lenLo payload[len] sum 0D 0A (longer than 8 bytes).
        /// </summary>
        public static ProcessorRequest DecodeProcessor(byte[] data)
        {
            if (data.Length < 8) return null;
            ProcessorRequest req = new ProcessorRequest();
            req.Dev = data[1];
            req.Cmd = data[2];
            if (data.Length == 8)
            {
                req.D0 = data[3];
                req.D1 = data[4];
                return req;
            }
            int len = BE16(data, 3);
            if (len > data.Length - 8) len = data.Length - 8;
            req.Payload = new byte[len];
            Array.Copy(data, 5, req.Payload, 0, len);
            return req;
        }

        /// <summary>
        /// Short reply: E9 dev cmd d0 d1 [more] sum 0D 0A.
        /// </summary>
        public static byte[] ShortReply(byte dev, byte cmd, params byte[] body)
        {
            return Reply(0xE9, dev, cmd, body);
        }

        /// <summary>
        /// Long reply: EA field cmd body sum 0D 0A; body starts at index 3 of the frame.
        /// </summary>
        public static byte[] LongReply(byte field, byte cmd, byte[] body)
        {
            return Reply(0xEA, field, cmd, body);
        }

        static byte[] Reply(byte head, byte b1, byte cmd, byte[] body)
        {
            byte[] frame = new byte[body.Length + 6];
            frame[0] = head;
            frame[1] = b1;
            frame[2] = cmd;
            Array.Copy(body, 0, frame, 3, body.Length);
            byte sum = 0;
            for (int i = 0; i < body.Length + 3; i++) sum += frame[i];
            frame[body.Length + 3] = sum;
            frame[body.Length + 4] = 0x0D;
            frame[body.Length + 5] = 0x0A;
            return frame;
        }

        //--------------------------------------------------------------------
        // Processor flash (types 0x02-0x04)
        //--------------------------------------------------------------------
        /// <summary>FlashErase: sector index BE32.</summary>
        public static int DecodeFlashErase(byte[] data)
        {
            return (int)BE32(data, 0);
        }

        /// <summary>FlashWrite: addr BE32, then the bytes.</summary>
        public static uint DecodeFlashWrite(byte[] data, out byte[] bytes)
        {
            bytes = Tail(data, 4);
            return BE32(data, 0);
        }

        /// <summary>FlashRead: addr BE32, len BE16.</summary>
        public static uint DecodeFlashRead(byte[] data, out int len)
        {
            len = BE16(data, 4);
            return BE32(data, 0);
        }

        //--------------------------------------------------------------------
        // Sending card (VCM, types 0x11/0x13) and receiving cards (VCS, 0x12/0x14)
        //--------------------------------------------------------------------
        /// <summary>WriteVcm: addr BE32, data.</summary>
        public static uint DecodeVcmWrite(byte[] data, out byte[] bytes)
        {
            bytes = Tail(data, 4);
            return BE32(data, 0);
        }

        /// <summary>ReadVcm: addr BE32, len BE16.</summary>
        public static uint DecodeVcmRead(byte[] data, out int len)
        {
            len = BE16(data, 4);
            return BE32(data, 0);
        }

        /// <summary>WriteVcs: px, vcs BE16, addr BE32, data.</summary>
        public static uint DecodeVcsWrite(byte[] data, out byte px, out int vcs, out byte[] bytes)
        {
            px = data[0];
            vcs = BE16(data, 1);
            bytes = Tail(data, 7);
            return BE32(data, 3);
        }

        /// <summary>ReadVcs: px, vcs BE16, addr BE32, len BE16.</summary>
        public static uint DecodeVcsRead(byte[] data, out byte px, out int vcs, out int len)
        {
            px = data[0];
            vcs = BE16(data, 1);
            len = BE16(data, 7);
            return BE32(data, 3);
        }

        //--------------------------------------------------------------------
        // Byte helpers
        //--------------------------------------------------------------------
        public static int BE16(byte[] data, int offset)
        {
            return data[offset] * 256 + data[offset + 1];
        }

        public static uint BE32(byte[] data, int offset)
        {
            return (uint)((data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3]);
        }

        public static void PutBE16(byte[] data, int offset, int value)
        {
            data[offset] = (byte)((value >> 8) & 0xFF);
            data[offset + 1] = (byte)(value & 0xFF);
        }

        static byte[] Tail(byte[] data, int from)
        {
            byte[] bytes = new byte[data.Length - from];
            Array.Copy(data, from, bytes, 0, bytes.Length);
            return bytes;
        }
    }
}
