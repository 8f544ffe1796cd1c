// Stand-in for UsbComm.exe, the USB helper LedStudioConfig starts, and for the hardware behind it:
// the LED video processor KS600Plus, its sending card, the receiving cards on the sending card's
// four ports (and an optional MVC card). It keeps the devices' state and memories in this process,
// so what a job writes a later read returns, and it sends the processor's preview picture over UDP.
// Neither the real helper nor the hardware can be had here.
//
// Usage: UsbComm.exe "\\.\pipe\renriria_pipe" [cards per port, e.g. 1,2,2,1] [MVC port 0-3]
using System;
using System.IO;
using System.IO.Pipes;

namespace UsbComm
{
    public static class Program
    {
        const string PIPE_PREFIX = ".pipe";

        static Processor processor = new Processor();
        static SendCard sendCard;
        static readonly object sync = new object();

        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: UsbComm.exe \"\\\\.\\pipe\\<name>\" [cards per port, e.g. 1,2,2,1] [MVC port]");
                return 2;
            }
            // NamedPipeClientStream takes the bare name, as PipeServer gives it. Mono's Process.Start
            // parses arguments like a shell and drops the backslashes, so "\\.\pipe\X" may arrive
            // as "\.pipeX"; both forms give X.
            string name = args[0].Replace("\\", "");
            if (name.StartsWith(PIPE_PREFIX)) name = name.Substring(PIPE_PREFIX.Length);

            int[] cardNum = { 1, 2, 2, 1 };
            if (args.Length > 1)
            {
                string[] parts = args[1].Split(',');
                for (int i = 0; i < cardNum.Length && i < parts.Length; i++) cardNum[i] = int.Parse(parts[i]);
            }
            byte mvcPort = (args.Length > 2) ? byte.Parse(args[2]) : (byte)0xFF;
            sendCard = new SendCard(cardNum, mvcPort);

            // PipeServer writes on _0 and reads on _1, and waits for _0 first.
            using (NamedPipeClientStream input = new NamedPipeClientStream(".", name + "_0", PipeDirection.In))
            using (NamedPipeClientStream output = new NamedPipeClientStream(".", name + "_1", PipeDirection.Out))
            {
                try
                {
                    input.Connect(30000);
                    output.Connect(30000);
                }
                catch (TimeoutException)
                {
                    Console.Error.WriteLine("UsbComm: no pipe server named " + name);
                    return 1;
                }
                new PreviewSender(processor, sync).Start();

                Frame frame;
                while ((frame = Codec.ReadFrame(input)) != null)
                {
                    byte[] reply;
                    lock (sync) { reply = Answer(frame); }
                    if (reply == null) continue;
                    try
                    {
                        Codec.WriteFrame(output, frame.Type, frame.Tag, reply);
                    }
                    catch (IOException)
                    {
                        break;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// The reply data for one request, or null when the device sends none.
        /// </summary>
        static byte[] Answer(Frame frame)
        {
            byte[] data = frame.Data;
            switch ((PacketType)frame.Type)
            {
                case PacketType.ConnectInfo:
                    return new byte[] { 1 };
                case PacketType.Processor:
                    {
                        ProcessorRequest req = Codec.DecodeProcessor(data);
                        if (req == null) return null;
                        if (req.Cmd >= 0xB0 && req.Cmd <= 0xB4) return sendCard.Handle(req);
                        return processor.Handle(req);
                    }
                case PacketType.FlashErase:
                    processor.Flash.ErasePage(Codec.DecodeFlashErase(data));
                    return new byte[] { 1 };
                case PacketType.FlashWrite:
                    {
                        byte[] bytes;
                        uint addr = Codec.DecodeFlashWrite(data, out bytes);
                        processor.Flash.Write(addr, bytes);
                        return new byte[] { 1 };
                    }
                case PacketType.FlashRead:
                    {
                        int len;
                        uint addr = Codec.DecodeFlashRead(data, out len);
                        return processor.Flash.Read(addr, len);
                    }
                case PacketType.VcsInfo:
                    return sendCard.VcsInfo();
                case PacketType.WriteVcm:
                    {
                        byte[] bytes;
                        uint addr = Codec.DecodeVcmWrite(data, out bytes);
                        sendCard.Vcm.Write(addr & 0xFFFFFF, bytes);
                        return new byte[] { 0 };
                    }
                case PacketType.ReadVcm:
                    {
                        int len;
                        uint addr = Codec.DecodeVcmRead(data, out len);
                        return sendCard.Vcm.Read(addr & 0xFFFFFF, len);
                    }
                case PacketType.WriteVcs:
                    {
                        byte px;
                        int vcs;
                        byte[] bytes;
                        uint addr = Codec.DecodeVcsWrite(data, out px, out vcs, out bytes);
                        foreach (ReceivingCard card in sendCard.Cards(px, vcs)) card.Write(addr, bytes);
                        return new byte[] { 0 };
                    }
                case PacketType.ReadVcs:
                    {
                        byte px;
                        int vcs, len;
                        uint addr = Codec.DecodeVcsRead(data, out px, out vcs, out len);
                        return sendCard.First(px, vcs).Read(addr, len);
                    }
                case PacketType.SaveVcmParam:
                case PacketType.WriteVcsMask:
                    return new byte[] { 0 };
            }
            // RXC/TXC types and anything else: no sender uses them, no reply.
            return null;
        }
    }
}
