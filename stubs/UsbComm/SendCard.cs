// UsbComm stand-in (see Program.cs): the sending card and the receiving cards behind the processor.
using System;
using System.Collections.Generic;

namespace UsbComm
{
    /// <summary>
    /// A receiving card (or the MVC card): word-addressed memories chosen by the top address byte
    /// (D0 SDRAM, DF flash, DA registers), 1 address unit = 4 bytes.
    /// </summary>
    public class ReceivingCard
    {
        const long SPACE = 0x1000000L * 4;

        public readonly SparseMemory Sdram = new SparseMemory(0x00, SPACE);
        public readonly SparseMemory Flash = new SparseMemory(0xFF, SPACE);
        public readonly SparseMemory Regs = new SparseMemory(0x00, SPACE);
        readonly bool isMvc;

        public ReceivingCard(bool isMvc)
        {
            this.isMvc = isMvc;
            // CPU0 and CPU1 version registers (0x0E, 0x10): date 2017-03-21, version 1.09 / 1.03.
            Regs.Write(0x0E * 4, new byte[] { 0x20, 0x17, 0x03, 0x21, 0x00, 0x00, 0x01, 0x09 });
            Regs.Write(0x10 * 4, new byte[] { 0x20, 0x17, 0x03, 0x21, 0x00, 0x00, 0x01, 0x03 });
        }

        SparseMemory Region(uint addr)
        {
            switch (addr >> 24)
            {
                case 0xD0: return Sdram;
                case 0xDF: return Flash;
                case 0xDA: return Regs;
            }
            return null; // 0x35 reset and others: nothing to keep
        }

        public void Write(uint addr, byte[] data)
        {
            SparseMemory mem = Region(addr);
            if (mem == null) return;
            long word = addr & 0xFFFFFF;
            mem.Write(word * 4, data);
            if (mem != Regs) return;
            // Save box data (00 00 00 11 CA 4E pages CA AA sum at 0x2F2): the card reports done
            // with 0x0A in the first byte of word 0x2F4.
            if (word <= 0x2F2 && word * 4 + data.Length >= 0x2F2 * 4 + 6)
            {
                byte[] cmd = Regs.Read(0x2F2 * 4, 6);
                if (cmd[3] == 0x11 && cmd[4] == 0xCA && cmd[5] == 0x4E) Regs.Write(0x2F4 * 4, new byte[] { 0x0A });
            }
            // MVC relay: 00 00 status mask at reg 0, then A5A5A5A5 at reg 0xFF applies it; the
            // relay state reads back at reg 0x400, byte 26.
            if (isMvc && word <= 0xFF && word * 4 + data.Length >= 0xFF * 4 + 4)
            {
                byte[] trigger = Regs.Read(0xFF * 4, 4);
                if (trigger[0] == 0xA5 && trigger[1] == 0xA5 && trigger[2] == 0xA5 && trigger[3] == 0xA5)
                {
                    byte[] reg0 = Regs.Read(0, 4);
                    byte relay = Regs.Read(0x400 * 4 + 26, 1)[0];
                    relay = (byte)((relay & ~reg0[3]) | (reg0[2] & reg0[3]));
                    Regs.Write(0x400 * 4 + 26, new byte[] { relay });
                }
            }
        }

        public byte[] Read(uint addr, int len)
        {
            SparseMemory mem = Region(addr);
            if (mem == null) return new byte[len];
            return mem.Read((addr & 0xFFFFFF) * 4, len);
        }
    }

    /// <summary>
    /// The sending card behind the processor: control mode and port table (tag 16 commands
    /// B0-B4), its VCM memory, and the receiving cards on its four ports.
    /// </summary>
    public class SendCard
    {
        const int PORTS = 4;
        const byte RENRIRIA = 4;

        public byte Mode = RENRIRIA;
        public readonly int[] CardNum;
        /// <summary>
        /// Port the MVC card hangs on, 0xFF for none.
        /// </summary>
        public readonly byte MvcPort;
        public readonly int[,] PortTable = new int[PORTS, 4];
        public readonly SparseMemory Vcm = new SparseMemory(0x00, 0x1000000);
        bool learnStarted;

        readonly Dictionary<int, ReceivingCard> cards = new Dictionary<int, ReceivingCard>();
        readonly ReceivingCard mvc = new ReceivingCard(true);

        public SendCard(int[] cardNum, byte mvcPort)
        {
            CardNum = cardNum;
            MvcPort = mvcPort;
            for (int i = 0; i < PORTS; i++)
            {
                PortTable[i, 0] = 0;
                PortTable[i, 1] = 0;
                PortTable[i, 2] = 256;
                PortTable[i, 3] = 256;
            }
        }

        /// <summary>
        /// VcsInfo reply: card count of ports 0-3, then the MVC port.
        /// </summary>
        public byte[] VcsInfo()
        {
            return new byte[] { (byte)CardNum[0], (byte)CardNum[1], (byte)CardNum[2], (byte)CardNum[3], MvcPort };
        }

        /// <summary>
        /// Processor commands sent with tag 16.
        /// </summary>
        public byte[] Handle(ProcessorRequest req)
        {
            switch (req.Cmd)
            {
                case 0xB0: // GET_CONTROL_MODE: mode, port count, 12 bytes per port
                    {
                        byte[] body = new byte[3 + 12 * PORTS + 7];
                        body[1] = Mode;
                        body[2] = PORTS;
                        for (int i = 0; i < PORTS; i++)
                        {
                            for (int j = 0; j < 4; j++) Codec.PutBE16(body, 3 + 12 * i + 2 * j, PortTable[i, j]);
                        }
                        return Codec.LongReply(0, req.Cmd, body);
                    }
                case 0xB1: // SET_CONTROL_MODE
                    Mode = req.D0;
                    return null;
                case 0xB2: // SET_PORT_PARAM: index, x, y, cx, cy
                    if (req.Payload.Length >= 9 && req.Payload[0] < PORTS)
                    {
                        for (int j = 0; j < 4; j++) PortTable[req.Payload[0], j] = Codec.BE16(req.Payload, 1 + 2 * j);
                    }
                    return null;
                case 0xB3: // N_MODE_LEARN_START
                    learnStarted = true;
                    return Codec.ShortReply(req.Dev, req.Cmd, 0, 0);
                case 0xB4: // N_MODE_LEARN_RESULT: 1 = learned
                    return Codec.ShortReply(req.Dev, req.Cmd, (byte)(learnStarted ? 1 : 0), 0);
            }
            return null;
        }

        /// <summary>
        /// Cards a VCS write reaches: px 0xFF = every port, vcs 0x1000-0x1FFF = the MVC card,
        /// vcs 0xFFF and up = every card present on the port.
        /// </summary>
        public List<ReceivingCard> Cards(byte px, int vcs)
        {
            List<ReceivingCard> list = new List<ReceivingCard>();
            if ((vcs & 0xF000) == 0x1000)
            {
                list.Add(mvc);
                return list;
            }
            for (int p = 0; p < PORTS; p++)
            {
                if (px != 0xFF && px != p) continue;
                if (vcs < 0xFFF) list.Add(Card(p, vcs));
                else for (int c = 0; c < CardNum[p]; c++) list.Add(Card(p, c));
            }
            return list;
        }

        /// <summary>
        /// The card a VCS read answers from: a broadcast port or card number reads port 0 / card 0.
        /// </summary>
        public ReceivingCard First(byte px, int vcs)
        {
            if ((vcs & 0xF000) == 0x1000) return mvc;
            return Card(px == 0xFF ? 0 : px, vcs >= 0xFFF ? 0 : vcs);
        }

        ReceivingCard Card(int port, int card)
        {
            int key = (port << 16) | card;
            ReceivingCard rc;
            if (!cards.TryGetValue(key, out rc))
            {
                rc = new ReceivingCard(false);
                cards[key] = rc;
            }
            return rc;
        }
    }
}
