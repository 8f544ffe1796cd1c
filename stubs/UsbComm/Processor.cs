// UsbComm stand-in (see Program.cs): the KS600Plus LED video processor.
using System;
using System.Collections.Generic;
using System.Text;

namespace UsbComm
{
    /// <summary>
    /// Input crop of one source, as the processor keeps it.
    /// </summary>
    public class Crop
    {
        public int left, top, width, height;
        public bool cropped;
        public bool auto = true;

        public Crop Copy()
        {
            return (Crop)MemberwiseClone();
        }
    }

    /// <summary>
    /// Settings of the KS600Plus that a user mode stores and a factory reset restores.
    /// </summary>
    public class ProcessorState
    {
        public int screenW = 1920, screenH = 1080;
        public int resW = 1920, resH = 1080;
        public byte windowNum = 1;
        public byte source = 3; // DVI
        public bool frozen;
        public int left = 0, top = 0, width = 1920, height = 1080;
        public Crop[] crop = new Crop[6];
        public byte effect = 1; // NONE
        public byte effectTime = 12; // 0.2 s x 60
        public bool black;
        public byte[] bright = { 128, 128, 128 };
        public byte[] contrast = { 128, 128, 128 };
        public byte sharpness;
        public bool mute;
        public byte volume = 50;
        public byte usbPlayMode = 3; // 3 video, 1 image
        public bool usbResume;

        public ProcessorState()
        {
            for (int i = 0; i < crop.Length; i++) crop[i] = new Crop();
        }

        public ProcessorState Clone()
        {
            ProcessorState s = (ProcessorState)MemberwiseClone();
            s.crop = new Crop[crop.Length];
            for (int i = 0; i < crop.Length; i++) s.crop[i] = crop[i].Copy();
            s.bright = (byte[])bright.Clone();
            s.contrast = (byte[])contrast.Clone();
            return s;
        }
    }

    /// <summary>
    /// The LED video processor KS600Plus: answers the E9/EA command set (tag 1 identify, tag 2
    /// controller) from the state it keeps, and holds the 32 MB processor flash.
    /// </summary>
    public class Processor
    {
        public const byte Model = 5; // KS600Plus
        const int MAX_MODE = 5;

        public ProcessorState State = new ProcessorState();
        public byte CurrentMode;
        public byte ModeMask;
        public readonly SparseMemory Flash = new SparseMemory(0xFF, 32 * 1024 * 1024);

        ProcessorState[] modes = new ProcessorState[MAX_MODE];
        int vgaX, vgaY, vgaCx = 1920, vgaCy = 1080;
        bool vgaLocked;
        bool scheduleEnabled;
        /// <summary>
        /// Input resolution per SourceType (CV2, CV1, VGA, DVI, HDMI, USB).
        /// </summary>
        readonly int[,] input = { { 720, 576 }, { 720, 576 }, { 1920, 1080 }, { 1920, 1080 }, { 1920, 1080 }, { 1920, 1080 } };
        /// <summary>
        /// Files on the USB stick in the processor, by index.
        /// </summary>
        readonly List<string> usbFiles = new List<string> { "宣传片.mp4", "promo.avi", "海报.jpg", "logo.png" };

        /// <summary>
        /// Handles one processor frame; returns the reply frame, or null when the command has none.
        /// </summary>
        public byte[] Handle(ProcessorRequest req)
        {
            ProcessorState s = State;
            switch (req.Cmd)
            {
                case 0x01: // CONNECT: identify
                    return Codec.ShortReply(req.Dev, req.Cmd, Model, 0);
                case 0x03: // SOURCE_FORMAT
                    {
                        byte[] body = new byte[4];
                        Codec.PutBE16(body, 0, InputW(s.source));
                        Codec.PutBE16(body, 2, InputH(s.source));
                        return Codec.ShortReply(0, req.Cmd, body);
                    }
                case 0x04: // FACTORY_SET
                    State = new ProcessorState();
                    CurrentMode = 0;
                    ModeMask = 0;
                    modes = new ProcessorState[MAX_MODE];
                    vgaX = vgaY = 0; vgaCx = 1920; vgaCy = 1080;
                    vgaLocked = false;
                    scheduleEnabled = false;
                    return null;
                case 0x05: // SYSTEM_SYNC
                    return SyncFrame();
                case 0x06: // SWITCH_EFFECT
                    s.effect = req.D0;
                    s.effectTime = req.D1;
                    return null;
                case 0x09: // SWITCH_INPUT: d0 window id, d1 source
                    if (s.windowNum == 1 && req.D0 == 1 && req.D1 < 6) s.source = req.D1;
                    return null;
                case 0x10: // SAVE user mode
                    if (req.D0 >= 1 && req.D0 <= MAX_MODE)
                    {
                        modes[req.D0 - 1] = s.Clone();
                        ModeMask |= (byte)(1 << (req.D0 - 1));
                    }
                    return null;
                case 0x11: // USERMODE load
                    if (req.D0 >= 1 && req.D0 <= MAX_MODE)
                    {
                        CurrentMode = req.D0;
                        if (modes[req.D0 - 1] != null) State = modes[req.D0 - 1].Clone();
                    }
                    return null;
                case 0x12: // IMAGEFREEZE
                    s.frozen = req.D0 != 0;
                    return null;
                case 0x20: // IMAGECOLOR_SINGLE: dev 1-3 bright R/G/B, 4-6 contrast R/G/B
                    if (req.Dev >= 1 && req.Dev <= 3) s.bright[req.Dev - 1] = req.D0;
                    else if (req.Dev >= 4 && req.Dev <= 6) s.contrast[req.Dev - 4] = req.D0;
                    return null;
                case 0x21: // IMAGECOLOR_ALL: dev 1 bright, 2 contrast
                    if (req.Dev == 1) s.bright = new byte[] { req.D0, req.D0, req.D0 };
                    else if (req.Dev == 2) s.contrast = new byte[] { req.D0, req.D0, req.D0 };
                    return null;
                case 0x23: // SETVGAPARA (x, y, cx, cy BE16) or VGAAUTO (command frame)
                    if (req.Payload.Length >= 8)
                    {
                        vgaX = Codec.BE16(req.Payload, 0);
                        vgaY = Codec.BE16(req.Payload, 2);
                        vgaCx = Codec.BE16(req.Payload, 4);
                        vgaCy = Codec.BE16(req.Payload, 6);
                    }
                    else if (!vgaLocked)
                    {
                        vgaX = 0;
                        vgaY = 0;
                        vgaCx = InputW(2);
                        vgaCy = InputH(2);
                    }
                    return null;
                case 0x24: // GETVGAPARA
                    {
                        byte[] body = new byte[10];
                        Codec.PutBE16(body, 0, 8);
                        Codec.PutBE16(body, 2, vgaX);
                        Codec.PutBE16(body, 4, vgaY);
                        Codec.PutBE16(body, 6, vgaCx);
                        Codec.PutBE16(body, 8, vgaCy);
                        return Codec.LongReply(0, req.Cmd, body);
                    }
                case 0x25: // LOCKVGAPARA
                    vgaLocked = true;
                    return null;
                case 0x26: // UNLOCKVGAPARA
                    vgaLocked = false;
                    return null;
                case 0x30: // OUTBLACK
                    s.black = req.D0 != 0;
                    return null;
                case 0x32: // VOICE_SETUP: d0 2 mute / 1 unmute, d1 volume
                    s.mute = req.D0 == 0x02;
                    s.volume = (byte)(req.D1 & 0x7F);
                    return null;
                case 0x33: // SHARPNESS_SETUP
                    s.sharpness = req.D0;
                    return null;
                case 0x55: // SCREEN_DATA: rows, cols, timing, size w/h, 0 x4, resolution w/h, 0 x4
                    if (req.Payload.Length >= 15)
                    {
                        s.screenW = Codec.BE16(req.Payload, 3);
                        s.screenH = Codec.BE16(req.Payload, 5);
                        s.resW = Codec.BE16(req.Payload, 11);
                        s.resH = Codec.BE16(req.Payload, 13);
                    }
                    return null;
                case 0x5B: // TIMESCHEDULE_SYNC: no task can be stored, so the list is empty
                    return Codec.LongReply((byte)(scheduleEnabled ? 0x05 : 0x00), req.Cmd, new byte[] { 0, 0, 0 });
                case 0x5C: // TIMESCHEDULE_DELETE
                    return null;
                case 0x66: // WINDOW_DATA: dev = window count, 20 bytes per window
                    s.windowNum = (byte)(req.Dev == 0 ? 0 : 1);
                    if (s.windowNum == 1 && req.Payload.Length >= 20) SetWindow(s, req.Payload);
                    return null;
                case 0x76: // EN_DISABLE_SCHEDULE
                    scheduleEnabled = req.D0 == 5;
                    return null;
                case 0xA1: // SETUSB_PLAYRESUME
                    s.usbResume = req.D0 != 0;
                    return null;
                case 0xA8: // USB_FILE_PLAY: the stick's file d0 plays; no reply
                    return null;
                case 0xA9: // SETUSB_PLAYMODE
                    s.usbPlayMode = req.D0;
                    return null;
                case 0xAA: // USB_FILE_NAME page d0
                    return UsbFilePage(req.D0);
            }
            // BACKUP_INPUT, EXPORT, SETTIME, COMPANY_FLAG and unknown codes: no reply.
            return null;
        }

        int InputW(byte source) { return source < 6 ? input[source, 0] : 0; }
        int InputH(byte source) { return source < 6 ? input[source, 1] : 0; }

        /// <summary>
        /// WINDOW_DATA payload: [1] source, [3] freeze, [4-11] crop l,t,w,h (0x10 in [4] = cropped,
        /// 0x10 in [6] = not auto), [12-19] left, top, width, height.
        /// </summary>
        void SetWindow(ProcessorState s, byte[] p)
        {
            if (p[1] < 6) s.source = p[1];
            s.frozen = p[3] != 0;
            Crop c = s.crop[s.source];
            c.cropped = (p[4] & 0x10) != 0;
            c.auto = (p[6] & 0x10) == 0;
            c.left = (p[4] & 0x0F) * 256 + p[5];
            c.top = (p[6] & 0x0F) * 256 + p[7];
            c.width = Codec.BE16(p, 8);
            c.height = Codec.BE16(p, 10);
            s.left = Codec.BE16(p, 12);
            s.top = Codec.BE16(p, 14);
            s.width = Codec.BE16(p, 16);
            s.height = Codec.BE16(p, 18);
        }

        /// <summary>
        /// SYSTEM_SYNC reply: 99 bytes with a window, 39 without.
        /// </summary>
        public byte[] SyncFrame()
        {
            ProcessorState s = State;
            List<byte> b = new List<byte>();
            b.AddRange(new byte[] { 0, 0, 0, CurrentMode });
            AddBE16(b, s.screenW);
            AddBE16(b, s.screenH);
            AddBE16(b, s.resW & 0x0FFF);
            AddBE16(b, s.resH);
            b.Add(0);
            if (s.windowNum == 1)
            {
                b.AddRange(new byte[] { 0, s.source, 1, (byte)(s.frozen ? 0x10 : 0) });
                foreach (Crop c in s.crop)
                {
                    AddBE16(b, c.left);
                    b.Add((byte)(((c.top >> 8) & 0x0F) | (c.cropped ? 0x10 : 0)));
                    b.Add((byte)c.top);
                    b.Add((byte)(((c.width >> 8) & 0x0F) | (c.auto ? 0 : 0x10)));
                    b.Add((byte)c.width);
                    b.Add((byte)((c.height >> 8) & 0x0F));
                    b.Add((byte)c.height);
                }
                AddBE16(b, s.left);
                AddBE16(b, s.top);
                AddBE16(b, s.width);
                AddBE16(b, s.height);
            }
            b.Add(s.effect);
            b.Add(s.effectTime);
            b.Add((byte)(s.black ? 1 : 0));
            b.Add(ModeMask);
            b.AddRange(s.bright);
            b.AddRange(s.contrast);
            b.Add((byte)((s.usbPlayMode << 4) | (s.usbResume ? 1 : 0)));
            b.Add((byte)((s.mute ? 0 : 0x80) | (s.volume & 0x7F)));
            b.Add(s.sharpness);
            b.AddRange(new byte[] { 0, 0, 0 });
            AddBE16(b, InputW(s.source));
            AddBE16(b, InputH(s.source));
            return Codec.LongReply(s.windowNum, 0x05, b.ToArray());
        }

        /// <summary>
        /// USB_FILE_NAME reply: entries from byte 8, each [index][entry length][UTF-16BE name].
        /// All files fit on page 0; later pages come back empty.
        /// </summary>
        byte[] UsbFilePage(byte page)
        {
            List<byte> b = new List<byte> { 0, 0, page, 0, (byte)usbFiles.Count };
            if (page == 0)
            {
                for (int i = 0; i < usbFiles.Count; i++)
                {
                    byte[] name = Encoding.BigEndianUnicode.GetBytes(usbFiles[i]);
                    b.Add((byte)i);
                    b.Add((byte)(name.Length + 2));
                    b.AddRange(name);
                }
            }
            b[0] = (byte)((b.Count - 2) >> 8);
            b[1] = (byte)(b.Count - 2);
            return Codec.LongReply(0, 0xAA, b.ToArray());
        }

        static void AddBE16(List<byte> b, int value)
        {
            b.Add((byte)((value >> 8) & 0xFF));
            b.Add((byte)(value & 0xFF));
        }
    }
}
