/*
 * Drives a sending card and the receiving cards behind it over a PipeServer. It builds tagged
 * request packets, sends them, and matches the replies that arrive through the PacketReceived
 * event. Each single request goes through SendData, which claims the busy flag and runs SendThread
 * on a new thread; SendThread resends until HandlePacket clears sendPending for the expected
 * packet type, then reports through the callback. The *Ex methods split buffers into 1024-byte
 * requests and wait for each by polling local flags, and higher-level operations chain such calls
 * through Util.RunTasks. Processor commands for mode and learning bypass SendData and wait on
 * flags set by HandleProcessorPacket.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Renriria.UsbUtil;

namespace LorleDex
{
    /// <summary>
    /// Callbacks from SendData-based calls run on the worker thread that sent the request.
    /// QueryMode, SwitchMode and the learning calls block and call back on the caller's own thread.
    /// </summary>
    public class SendCardController
    {
        /// <summary>
        /// Stamped on every outgoing packet and required on every incoming one; replies with any
        /// other tag are dropped, and SwitchMode locks the pipe with it.
        /// </summary>
        private const byte TAG = 16;
        /// <summary>
        /// Attempt counts handed to SendThread, which sends once per count, so 2 means one send
        /// plus one resend; VERIFY_RETRY instead counts verification rounds in VerifyVcsBoxData.
        /// </summary>
        private const Int32 QUERY_RETRY = 2;
        private const Int32 WRITE_RETRY = 2;
        private const Int32 READ_RETRY = 2;
        private const Int32 VERIFY_RETRY = 5;
        /// <summary>
        /// Largest payload per request in the chunked reads and writes; also the address stride for
        /// VCM blocks, the required gamma table length and the spacing of per-port window blocks.
        /// </summary>
        private const Int32 MAX_PACKET_SIZE = 1024;
        /// <summary>
        /// Region bases for receiving cards: the Flash, Sdram and Reg helpers add an offset to one
        /// of these, and WriteVcsEx compares an address's top byte with VCS_FLASH_ADDR to decide
        /// whether to pause between blocks.
        /// </summary>
        private const UInt32 VCS_RAM_ADDR = 0xD0000000;
        private const UInt32 VCS_FLASH_ADDR = 0xDF000000;
        private const UInt32 VCS_CMD_ADDR = 0xDA000000;
        /// <summary>
        /// Used directly rather than as a base; its top byte differs from VCS_FLASH_ADDR, so resets
        /// get no per-block pause.
        /// </summary>
        private const UInt32 VCS_RESET_ADDR = 0x35000C22;
        /// <summary>
        /// Per-port geometry, rebuilt from scratch when a mode reply arrives and indexed by
        /// SetPortParam and GetPortParam.
        /// </summary>
        private List<SenderPortParam> portParams = null;
        /// <summary>
        /// Set while QueryMode waits: it rejects a second concurrent query and also signals
        /// completion when HandleModePacket clears it.
        /// </summary>
        private Boolean isQueryingMode = false;

        /// <summary>
        /// Completion flags for the learning commands: each request clears its own flags and the
        /// processor-reply handlers set them from the event thread.
        /// </summary>
        private Boolean learnStartAck = false;
        private Boolean learnResultAck = false;
        private Boolean learnResultOk = false;

        private PipeServer pipe = null;
        /// <summary>
        /// Set by Destroy to end a wait in SendThread; SendData clears it again at the start of
        /// each request.
        /// </summary>
        private Boolean isCancel = false;
        /// <summary>
        /// True from SendData until SendThread finishes; backs IsBusy and makes HandlePacket ignore
        /// replies that arrive while nothing is being sent.
        /// </summary>
        private Boolean isSending = false;
        /// <summary>
        /// Per-attempt handshake: SendThread sets sendPending before sending and spins on it,
        /// HandlePacket clears it when the matching reply is processed, and sendError records a
        /// nonzero status or a read length mismatch.
        /// </summary>
        private Boolean sendPending = false;
        private Boolean sendError = false;
        /// <summary>
        /// Caller-owned destination of the current read; ReadVcm and ReadVcs point it at their
        /// buffer and HandlePacket copies the reply into it only when the lengths match.
        /// </summary>
        private Byte[] readBuf = null;
        /// <summary>
        /// The only reply type HandlePacket accepts for non-processor packets; each request method
        /// sets it before sending and SendThread resets it to Invalid when finished.
        /// </summary>
        private PacketType currentPacketType;

        public Boolean IsBusy { get { return isSending; } }
        /// <summary>
        /// Cached 10-bit brightness per channel, refreshed by GetVcmBright and overwritten by
        /// SetVcmBright before its write is confirmed.
        /// </summary>
        public Int32 BrightR { get; private set; }
        public Int32 BrightG { get; private set; }
        public Int32 BrightB { get; private set; }
        /// <summary>
        /// Card counts and MVC port come from the last QueryVcsInfo reply; VerifyVcsBoxData,
        /// SyncMvc and SendMvcRelay rely on them.
        /// </summary>
        public VCSInfo VcsInfo { get; private set; }
        public MVCInfo MvcInfo { get; private set; }
        /// <summary>
        /// Updated from mode replies in HandleModePacket or directly by SwitchModeFake; PortNum is
        /// clamped to 1..4 when parsed from a reply.
        /// </summary>
        public SenderMode Mode { get; private set; }
        public Int32 PortNum { get; private set; }

        /// <summary>
        /// Subscribes to PacketReceived so replies reach HandlePacket, then seeds defaults that
        /// stand until a mode reply replaces them: three ports of 256×256 at the origin and
        /// brightness 512 per channel.
        /// </summary>
        public SendCardController(PipeServer pipeServer)
        {
            this.pipe = pipeServer;
            this.pipe.PacketReceived += HandlePacket;
            this.currentPacketType = PacketType.Invalid;
            this.VcsInfo = new VCSInfo();
            this.MvcInfo = new MVCInfo();

            Mode = SenderMode.RENRIRIA;
            PortNum = 3;
            this.portParams = new List<SenderPortParam>();
            for (Int32 i = 0; i < this.PortNum; ++i)
            {
                SenderPortParam param = new SenderPortParam()
                {
                    mode = this.Mode,
                    enable = true,
                    x = 0,
                    y = 0,
                    cx = 256,
                    cy = 256
                };
                this.portParams.Add(param);
            }

            BrightR = 512;
            BrightG = 512;
            BrightB = 512;
        }

        /// <summary>
        /// Makes a waiting SendThread stop and report cancellation, and detaches from the pipe so
        /// later packets are no longer handled. A later SendData call clears the cancel flag again.
        /// </summary>
        public void Destroy()
        {
            this.isCancel = true;
            this.pipe.PacketReceived -= HandlePacket;
        }

        public void QueryVcsInfo(Callback callback, Int32 timeout = 1000)
        {
            // Counts are cleared before sending so the checker below only passes on counts from
            // this reply. A reply totalling zero cards makes SendThread send again while attempts
            // remain.
            VcsInfo.ResetCardNum();
            this.currentPacketType = PacketType.VcsInfo;
            SendData(Util.GenPacket(PacketType.VcsInfo, TAG, new Byte[1]
            {
                0,
            }), callback, QUERY_RETRY, timeout, () =>
            {
                // If every attempt returns zero cards without timeout or device error, SendThread
                // still reports success and VcsInfo keeps zero cards.
                return VcsInfo.TotalCards > 0;
            });
        }

        /// <summary>
        /// Sends data as one request prefixed by the 4-byte big-endian address, e.g. 0xA72034
        /// becomes 00 A7 20 34. Nothing is split here; WriteVcmEx handles buffers larger than
        /// MAX_PACKET_SIZE.
        /// </summary>
        public void WriteVcm(UInt32 addr, Byte[] data, Callback callback, Int32 timeout = 1000)
        {
            this.currentPacketType = PacketType.WriteVcm;

            Int32 bufLen = data.Length + 4;
            Byte[] param = new Byte[bufLen];
            param[0] = (Byte)((addr >> 24) & 0xFF);
            param[1] = (Byte)((addr >> 16) & 0xFF);
            param[2] = (Byte)((addr >> 8) & 0xFF);
            param[3] = (Byte)((addr) & 0xFF);
            data.CopyTo(param, 4);
            SendData(Util.GenPacket(PacketType.WriteVcm, TAG, param), callback, WRITE_RETRY, timeout);
        }

        /// <summary>
        /// Sends data in 1024-byte blocks, blocking the calling thread until each block's callback
        /// fires. It stops at the first failure and passes that block's message on, and an empty
        /// array succeeds without sending anything. Example: 2500 bytes go as 1024, 1024 and 452
        /// bytes at addr, addr+1024 and addr+2048.
        /// </summary>
        public void WriteVcmEx(UInt32 addr, Byte[] data, Callback callback, Int32 timeout = 1000)
        {
            Int32 offset = 0;
            Int32 count = data.Length;
            while (count > 0)
            {
                Int32 block = (count < MAX_PACKET_SIZE) ? count : MAX_PACKET_SIZE;
                Byte[] buf = new Byte[block];
                Array.Copy(data, offset, buf, 0, block);
                Boolean pending = true;
                Boolean succ = false;
                String msg = "";
                WriteVcm(addr, buf, (Boolean ret, Object obj) =>
                {
                    succ = ret;
                    msg = obj as String;
                    pending = false;
                });

                // WriteVcm returns before the worker thread answers, so this wait keeps the next
                // block from hitting the busy check in SendData.
                while (pending) { Thread.Sleep(1); }
                if (!succ)
                {
                    callback(false, msg);
                    return;
                }
                // VCM addresses advance by a full block's byte count; WriteVcsEx advances VCS
                // addresses by 256 per block instead.
                addr += MAX_PACKET_SIZE;
                offset += block;
                count -= block;
            }
            callback(true, "");
        }

        private Int32 CalcVcsNum(Int32 px_num, Int32 vcs_num)
        {
            if (px_num != this.VcsInfo.MvcPort)
            {
                return vcs_num;
            }
            if ((vcs_num & 0xF000) != 0)
            {
                return vcs_num;
            }
            if ((vcs_num & 0xFFF) == 0xFFF)
            {
                return vcs_num;
            }
            return vcs_num;
        }

        /// <summary>
        /// Request layout: port byte, 16-bit big-endian card number, 32-bit big-endian address,
        /// then the payload. For port 1, card 0x1FFF and address 0xDA000000 the header is 01 1F FF
        /// DA 00 00 00.
        /// </summary>
        private void WriteVcs(Int32 px_num, Int32 vcs_num, UInt32 addr, Byte[] data, Callback callback, Int32 timeout = 1000)
        {
            this.currentPacketType = PacketType.WriteVcs;

            Int32 bufLen = data.Length + 7;
            Byte[] param = new Byte[bufLen];
            vcs_num = CalcVcsNum(px_num, vcs_num);
            param[0] = (Byte)px_num;
            param[1] = (Byte)((vcs_num >> 8) & 0xFF);
            param[2] = (Byte)(vcs_num & 0xFF);
            param[3] = (Byte)((addr >> 24) & 0xFF);
            param[4] = (Byte)((addr >> 16) & 0xFF);
            param[5] = (Byte)((addr >> 8) & 0xFF);
            param[6] = (Byte)((addr) & 0xFF);
            data.CopyTo(param, 7);
            SendData(Util.GenPacket(PacketType.WriteVcs, TAG, param), callback, WRITE_RETRY, timeout);
        }

        /// <summary>
        /// Same block loop as WriteVcmEx but through WriteVcs. When the address lies in the flash
        /// region it pauses 100 ms after each successful block, and the address advances by 256 per
        /// block rather than by the block size.
        /// </summary>
        public void WriteVcsEx(Int32 px_num, Int32 vcs_num, UInt32 addr, Byte[] data, Callback callback, Int32 timeout = 1000)
        {
            Boolean isFlash = ((addr & 0xFF000000) == VCS_FLASH_ADDR);
            Int32 offset = 0;
            Int32 count = data.Length;
            while (count > 0)
            {
                Int32 block = (count < MAX_PACKET_SIZE) ? count : MAX_PACKET_SIZE;
                Byte[] buf = new Byte[block];
                Array.Copy(data, offset, buf, 0, block);
                Boolean pending = true;
                Boolean succ = false;
                String msg = "";
                WriteVcs(px_num, vcs_num, addr, buf, (Boolean ret, Object obj) =>
                {
                    succ = ret;
                    msg = obj as String;
                    pending = false;
                });

                while (pending) { Thread.Sleep(1); }
                if (!succ)
                {
                    callback(false, msg);
                    return;
                }
                if (isFlash)
                {
                    Thread.Sleep(100);
                }
                // Example: 4096 bytes at 0xDF080400 go as four 1024-byte blocks at 0xDF080400,
                // 0xDF080500, 0xDF080600 and 0xDF080700, so 4096-byte regions spaced 0x400 apart
                // do not overlap.
                addr += 256;
                offset += block;
                count -= block;
            }
            callback(true, "");
        }

        /// <summary>
        /// The request carries the 4-byte address and a 16-bit length taken from the destination
        /// array. HandlePacket copies the reply into data, so the caller must leave data alone
        /// until the callback runs.
        /// </summary>
        public void ReadVcm(UInt32 addr, Byte[] data, Callback callback, Int32 timeout = 1000)
        {
            this.currentPacketType = PacketType.ReadVcm;

            Byte[] param = new Byte[6];
            param[0] = (Byte)((addr >> 24) & 0xFF);
            param[1] = (Byte)((addr >> 16) & 0xFF);
            param[2] = (Byte)((addr >> 8) & 0xFF);
            param[3] = (Byte)((addr) & 0xFF);
            param[4] = (Byte)((data.Length >> 8) & 0xFF);
            param[5] = (Byte)((data.Length) & 0xFF);
            // Set before SendData so HandlePacket already has the destination when the reply
            // arrives.
            this.readBuf = data;
            SendData(Util.GenPacket(PacketType.ReadVcm, TAG, param), callback, READ_RETRY, timeout);
        }

        /// <summary>
        /// Reads 1024-byte blocks into temporary buffers and copies each into data only after that
        /// block succeeded. On failure, the blocks read earlier are already in place and the
        /// callback gets the failing block's message.
        /// </summary>
        public void ReadVcmEx(UInt32 addr, Byte[] data, Callback callback, Int32 timeout = 1000)
        {
            Int32 offset = 0;
            Int32 count = data.Length;
            while (count > 0)
            {
                Int32 block = (count < MAX_PACKET_SIZE) ? count : MAX_PACKET_SIZE;
                Byte[] buf = new Byte[block];
                Boolean pending = true;
                Boolean succ = false;
                String msg = "";
                ReadVcm(addr, buf, (Boolean ret, Object obj) =>
                {
                    succ = ret;
                    msg = obj as String;
                    pending = false;
                });

                while (pending) { Thread.Sleep(1); }
                if (!succ)
                {
                    callback(false, msg);
                    return;
                }
                Array.Copy(buf, 0, data, offset, block);
                // Uses the same stride as WriteVcmEx, so a read of N bytes covers the same
                // addresses as a write of N bytes.
                addr += MAX_PACKET_SIZE;
                offset += block;
                count -= block;
            }
            callback(true, "");
        }

        /// <summary>
        /// Nine-byte request: port, 16-bit card number, 32-bit address and 16-bit length, all
        /// big-endian. The reply must be exactly data.Length bytes long or the request is marked
        /// failed.
        /// </summary>
        private void ReadVcs(Int32 px_num, Int32 vcs_num, UInt32 addr, Byte[] data, Callback callback, Int32 timeout = 1000)
        {
            this.currentPacketType = PacketType.ReadVcs;

            vcs_num = CalcVcsNum(px_num, vcs_num);
            Byte[] param = new Byte[9];
            param[0] = (Byte)(px_num & 0xFF);
            param[1] = (Byte)((vcs_num >> 8) & 0xFF);
            param[2] = (Byte)(vcs_num & 0xFF);
            param[3] = (Byte)((addr >> 24) & 0xFF);
            param[4] = (Byte)((addr >> 16) & 0xFF);
            param[5] = (Byte)((addr >> 8) & 0xFF);
            param[6] = (Byte)((addr) & 0xFF);
            param[7] = (Byte)((data.Length >> 8) & 0xFF);
            param[8] = (Byte)((data.Length) & 0xFF);
            this.readBuf = data;
            SendData(Util.GenPacket(PacketType.ReadVcs, TAG, param), callback, READ_RETRY, timeout);
        }

        /// <summary>
        /// Block reader for receiving cards, like ReadVcmEx but advancing the address by 256 per
        /// block as WriteVcsEx does, with no flash pause.
        /// </summary>
        public void ReadVcsEx(Int32 px_num, Int32 vcs_num, UInt32 addr, Byte[] data, Callback callback, Int32 timeout = 1000)
        {
            Int32 offset = 0;
            Int32 count = data.Length;
            while (count > 0)
            {
                Int32 block = (count < MAX_PACKET_SIZE) ? count : MAX_PACKET_SIZE;
                Byte[] buf = new Byte[block];
                Boolean pending = true;
                Boolean succ = false;
                String msg = "";
                ReadVcs(px_num, vcs_num, addr, buf, (Boolean ret, Object obj) =>
                {
                    succ = ret;
                    msg = obj as String;
                    pending = false;
                });

                while (pending) { Thread.Sleep(1); }
                if (!succ)
                {
                    callback(false, msg);
                    return;
                }
                Array.Copy(buf, 0, data, offset, block);
                addr += 256;
                offset += block;
                count -= block;
            }
            callback(true, "");
        }

        /// <summary>
        /// Entry point for every tagged request. It fails at once on the caller's thread when the
        /// pipe is disconnected or another request is running; otherwise it claims the busy flag
        /// and starts SendThread on a new named thread. The checker can reject a reply that arrived
        /// without error, which causes a resend.
        /// </summary>
        private void SendData(PipePacket packet, Callback callback, Int32 retry, Int32 timeout, Func<Boolean> checker = null)
        {
            if (!this.pipe.Connected)
            {
                callback(false, "设备未连接");
                return;
            }
            if (IsBusy)
            {
                callback(false, "设备忙");
                return;
            }
            // Set before the thread starts, so a call made right after this one already sees
            // IsBusy; SendThread clears it.
            this.isSending = true;
            // Clears a cancel left over from Destroy so it does not end this request at once.
            this.isCancel = false;
            Thread thread = new Thread(() =>
            {
                SendThread(packet, callback, retry, timeout, checker);
            });
            thread.Name = "send packet: " + packet.type.ToString();
            thread.Start();
        }

        /// <summary>
        /// The Flash, Sdram and Reg wrappers only add an offset to a region base and defer to
        /// WriteVcsEx or ReadVcsEx. A flash address also brings the 100 ms per-block pause on
        /// writes.
        /// </summary>
        public void WriteVcsFlash(Int32 px_num, Int32 vcs_num, UInt32 offset, Byte[] data, Callback callback, Int32 timeout = 1000)
        {
            UInt32 addr = VCS_FLASH_ADDR + offset;
            WriteVcsEx(px_num, vcs_num, addr, data, callback, timeout);
        }

        public void ReadVcsFlash(Int32 px_num, Int32 vcs_num, UInt32 offset, Byte[] data, Callback callback, Int32 timeout = 1000)
        {
            UInt32 addr = VCS_FLASH_ADDR + offset;
            ReadVcsEx(px_num, vcs_num, addr, data, callback, timeout);
        }

        public void WriteVcsSdram(Int32 px_num, Int32 vcs_num, UInt32 offset, Byte[] data, Callback callback, Int32 timeout = 1000)
        {
            UInt32 addr = VCS_RAM_ADDR + offset;
            WriteVcsEx(px_num, vcs_num, addr, data, callback, timeout);
        }

        public void ReadVcsSdram(Int32 px_num, Int32 vcs_num, UInt32 offset, Byte[] data, Callback callback, Int32 timeout = 1000)
        {
            UInt32 addr = VCS_RAM_ADDR + offset;
            ReadVcsEx(px_num, vcs_num, addr, data, callback, timeout);
        }

        public void WriteVcsReg(Int32 px_num, Int32 vcs_num, UInt32 offset, Byte[] data, Callback callback, Int32 timeout = 1000)
        {
            UInt32 addr = VCS_CMD_ADDR + offset;
            WriteVcsEx(px_num, vcs_num, addr, data, callback, timeout);
        }

        public void ReadVcsReg(Int32 px_num, Int32 vcs_num, UInt32 offset, Byte[] data, Callback callback, Int32 timeout = 1000)
        {
            UInt32 addr = VCS_CMD_ADDR + offset;
            ReadVcsEx(px_num, vcs_num, addr, data, callback, timeout);
        }

        /// <summary>
        /// Runs on the worker thread. Each attempt resends the same packet, then polls every
        /// millisecond until HandlePacket clears sendPending, Destroy cancels, or the timeout
        /// passes. The loop ends early on cancel, or on an attempt with no timeout, no device error
        /// and a passing checker; otherwise it waits 100 ms and tries again. The outcome is read
        /// from the last attempt in the order cancel, timeout, error, success.
        /// </summary>
        private void SendThread(PipePacket packet, Callback callback, Int32 retry, Int32 timeout, Func<Boolean> checker)
        {
            Boolean timeouted = false;
            while (retry > 0)
            {
                --retry;
                DateTime startTime = DateTime.Now;
                timeouted = false;
                // Both flags are reset per attempt so a failure from an earlier attempt does not
                // carry over.
                this.sendPending = true;
                this.sendError = false;
                this.pipe.SendPacket(packet);
                while (!this.isCancel && this.sendPending)
                {
                    Thread.Sleep(1);
                    if ((DateTime.Now - startTime).TotalMilliseconds >= timeout)
                    {
                        timeouted = true;
                        break;
                    }
                }
                this.sendPending = false;
                if (this.isCancel || (!timeouted && !this.sendError && (checker == null || checker())))
                {
                    break;
                }
                Console.WriteLine(">>>> send retry {0}", retry);
                Thread.Sleep(100);
            }
            // State is released before the callback runs. This lets the callback, or a chunked
            // loop woken by it, start the next request without hitting the busy check.
            this.currentPacketType = PacketType.Invalid;
            this.isSending = false;
            if (this.isCancel)
            {
                callback(false, "操作取消");
                return;
            }
            if (timeouted)
            {
                callback(false, "通信超时");
                return;
            }
            if (this.sendError)
            {
                callback(false, "操作失败");
                return;
            }
            callback(true, "");
        }

        /// <summary>
        /// Runs on whatever thread raises PacketReceived. Processor packets are routed before the
        /// type and busy checks because mode and learning commands do not use SendData. Other
        /// replies are accepted only if they match the pending type while a send is active; they
        /// then fill result fields and clear sendPending to release SendThread.
        /// </summary>
        private void HandlePacket(PipePacket packet)
        {
            if (packet.tag != TAG)
            {
                return;
            }

            if (packet.type == (Byte)PacketType.Processor)
            {
                HandleProcessorPacket(packet);
                return;
            }

            if (packet.type != (Byte)this.currentPacketType)
            {
                return;
            }

            if (!this.isSending)
            {
                return;
            }

            switch (packet.type)
            {
                case (Byte)PacketType.VcsInfo:
                    {
                        // Reply layout: bytes 0–3 hold card counts for ports 0–3 and byte 4 the
                        // MVC port, where 0xFF is stored as -1.
                        this.VcsInfo.CardNumByPort[0] = packet.data[0];
                        this.VcsInfo.CardNumByPort[1] = packet.data[1];
                        this.VcsInfo.CardNumByPort[2] = packet.data[2];
                        this.VcsInfo.CardNumByPort[3] = packet.data[3];
                        this.VcsInfo.MvcPort = packet.data[4];
                        if (this.VcsInfo.MvcPort == 0xFF)
                        {
                            this.VcsInfo.MvcPort = -1;
                        }
                        this.sendPending = false;
                        break;
                    }

                // Write-style replies carry a status byte, and any nonzero value marks the request
                // failed.
                case (Byte)PacketType.WriteVcm:
                case (Byte)PacketType.WriteVcs:
                case (Byte)PacketType.SaveVcmParam:
                case (Byte)PacketType.WriteVcsMask:
                    {
                        if (packet.data[0] != 0)
                        {
                            this.sendError = true;
                        }
                        this.sendPending = false;
                        break;
                    }

                case (Byte)PacketType.ReadVcm:
                case (Byte)PacketType.ReadVcs:
                    {
                        // A length mismatch counts as failure and readBuf is left as it was.
                        if (packet.data.Length != this.readBuf.Length)
                        {
                            this.sendError = true;
                        }
                        else
                        {
                            packet.data.CopyTo(this.readBuf, 0);
                        }
                        this.sendPending = false;
                        break;
                    }
            }
        }

        /// <summary>
        /// Writes an 8-byte big-endian record at VCM address 0xA72000: x, y and cy from rect, then
        /// a width taken from the vcmWidth setting instead of rect.cx. That width defaults to 2048
        /// and is raised to at least 256; for 2048 the last two bytes are 0x08 and 0x00.
        /// </summary>
        public void SetVcmDisplayRect(Rect rect, Callback callback, Int32 timeout = 1000)
        {
            UInt32 addr = 0xA72000;
            Byte[] data = new Byte[8];
            data[0] = (Byte)((rect.x >> 8) & 0xFF);
            data[1] = (Byte)((rect.x) & 0xFF);
            data[2] = (Byte)((rect.y >> 8) & 0xFF);
            data[3] = (Byte)((rect.y) & 0xFF);
            data[4] = (Byte)((rect.cy >> 8) & 0xFF);
            data[5] = (Byte)((rect.cy) & 0xFF);
            Int32 vcmWidth = UserConfig.GetItem<Int32>("vcmWidth", 2048);
            if (vcmWidth < 256)
            {
                vcmWidth = 256;
            }
            data[6] = (Byte)(vcmWidth / 256);
            data[7] = (Byte)(vcmWidth % 256);
            WriteVcm(addr, data, callback, timeout);
        }

        /// <summary>
        /// Builds one VCM block per port at 0xA70200 + px_num × 1024: a 32-byte header followed by
        /// 8 bytes per window. The header holds a packed offset that cancels negative x or y of the
        /// first window, then the window count in one byte, then fixed values. Each window entry is
        /// four zero bytes, then cy and cx as 16-bit big-endian. cx is raised to minPxWindowWidth,
        /// which is 128 when the setting is missing or not positive.
        /// </summary>
        public void SetVcmPxWindow(Int32 px_num, List<Rect> windows, Callback callback, Int32 timeout = 1000)
        {
            Int32 len = 32 + windows.Count * 0x8;
            Byte[] data = new Byte[len];
            Int32 xOffset = 0;
            Int32 yOffset = 0;
            if (windows.Count > 0)
            {
                Rect window = windows[0];
                if (window.x < 0)
                {
                    xOffset = -window.x;
                }
                if (window.y < 0)
                {
                    yOffset = -window.y;
                }
            }
            // y is shifted 12 bits so x keeps the low 12 and must stay below 4096. Example: a
            // first window at (-10, -3) gives 3 << 12 | 10 = 0x00300A, sent as 00 30 0A.
            Int32 offset = yOffset << 12 | xOffset;

            data[0] = (Byte)((offset >> 16) & 0xFF);
            data[1] = (Byte)((offset >> 8) & 0xFF);
            data[2] = (Byte)((offset) & 0xFF);
            data[3] = (Byte)windows.Count;
            data[4] = 0x00;
            data[5] = 0x00;
            data[6] = 0xFF;
            data[7] = 0xFF;
            data[8] = 0x00;
            data[9] = 0x00;
            data[10] = 0x80;
            data[11] = 0xF0;
            data[12] = 0x00;
            data[13] = 0x00;
            data[14] = 0x00;
            data[15] = 0x00;
            data[16] = 0x00;
            data[17] = 0x00;
            data[18] = 0x00;
            data[19] = 0x00;
            data[20] = 0x00;
            data[21] = 0x00;
            data[22] = 0x00;
            data[23] = 0x00;
            data[24] = 0x00;
            data[25] = 0x00;
            data[26] = 0x00;
            data[27] = 0x00;
            data[28] = 0x00;
            data[29] = 0x00;
            data[30] = 0x00;
            data[31] = 0x00;

            for (Int32 i = 0; i < windows.Count; ++i)
            {
                Rect window = windows[i];
                data[32 + i * 8 + 0] = 0x00;
                data[32 + i * 8 + 1] = 0x00;
                data[32 + i * 8 + 2] = 0x00;
                data[32 + i * 8 + 3] = 0x00;
                data[32 + i * 8 + 4] = (Byte)((window.cy >> 8) & 0xFF);
                data[32 + i * 8 + 5] = (Byte)((window.cy) & 0xFF);
                // Read from configuration for each window, so the same minimum applies to every
                // entry.
                Int32 minPxWindowWidth = UserConfig.GetItem<Int32>("minPxWindowWidth", 0);
                if (minPxWindowWidth <= 0)
                {
                    minPxWindowWidth = 128;
                }
                Int32 cx = window.cx > minPxWindowWidth ? window.cx : minPxWindowWidth;
                data[32 + i * 8 + 6] = (Byte)((cx >> 8) & 0xFF);
                data[32 + i * 8 + 7] = (Byte)((cx) & 0xFF);
            }
            UInt32 addr = (UInt32)(0xA70200 + px_num * MAX_PACKET_SIZE);
            // The whole block goes out as one WriteVcm request without splitting.
            WriteVcm(addr, data, callback, timeout);
        }

        /// <summary>
        /// Writes the first window's position as y then x, each 16-bit big-endian, at 0xA7200C + 4
        /// × px_num. Negative coordinates and an empty list both give zero, the opposite case from
        /// SetVcmPxWindow, which encodes only the negative part.
        /// </summary>
        public void SetVcmPxOffset(Int32 px_num, List<Rect> windows, Callback callback, Int32 timeout = 1000)
        {
            Int32 xOffset, yOffset;
            if (windows.Count <= 0)
            {
                xOffset = 0;
                yOffset = 0;
            }
            else
            {
                xOffset = windows[0].x;
                yOffset = windows[0].y;
            }
            if (xOffset < 0)
            {
                xOffset = 0;
            }
            if (yOffset < 0)
            {
                yOffset = 0;
            }
            Byte[] data = new Byte[4];

            data[0] = (Byte)((yOffset >> 8) & 0xFF);
            data[1] = (Byte)((yOffset) & 0xFF);
            data[2] = (Byte)((xOffset >> 8) & 0xFF);
            data[3] = (Byte)((xOffset) & 0xFF);
            UInt32 addr = (UInt32)(0xA7200C + px_num * 4);
            WriteVcm(addr, data, callback, timeout);
        }

        /// <summary>
        /// Writes four bytes at receiving-card address 0xDA000103: all zeros when locked is true
        /// and four 0xA5 bytes when it is false. SendBDTParam clears it before loading and sets it
        /// again afterwards.
        /// </summary>
        public void SetVcsCheckLock(Int32 px_num, Int32 vcs_num, Boolean locked, Callback callback, Int32 timeout = 1000)
        {
            UInt32 addr = 0xDA000103;
            Byte[] data = new Byte[4];
            if (locked)
            {
                data[0] = 0x00;
                data[1] = 0x00;
                data[2] = 0x00;
                data[3] = 0x00;
            }
            else
            {
                data[0] = 0xA5;
                data[1] = 0xA5;
                data[2] = 0xA5;
                data[3] = 0xA5;
            }
            WriteVcsEx(px_num, vcs_num, addr, data, callback, timeout);
        }

        /// <summary>
        /// toFlash picks the flash address 0xDF080027, which is written with per-block pauses, or
        /// the register address 0xDA000167. The record is y then x as 16-bit big-endian plus four
        /// zero bytes; e.g. x=256, y=64 gives 00 40 01 00 00 00 00 00.
        /// </summary>
        public void SetVcsDisplayPos(Int32 px_num, Int32 vcs_num, Boolean toFlash, Int32 x, Int32 y, Callback callback, Int32 timeout = 1000)
        {
            UInt32 addr = toFlash ? (UInt32)0xDF080027 : (UInt32)0xDA000167;
            Byte[] data = new Byte[8];
            data[0] = (Byte)((y >> 8) & 0xFF);
            data[1] = (Byte)((y) & 0xFF);
            data[2] = (Byte)((x >> 8) & 0xFF);
            data[3] = (Byte)((x) & 0xFF);
            data[4] = 0x00;
            data[5] = 0x00;
            data[6] = 0x00;
            data[7] = 0x00;
            WriteVcsEx(px_num, vcs_num, addr, data, callback, timeout);
        }

        /// <summary>
        /// Sends a 4-byte record, two fixed leading bytes plus a 16-bit value derived from fps, to
        /// flash or register space depending on toFlash.
        /// </summary>
        public void SetVcsFPS(Int32 px_num, Int32 vcs_num, Boolean toFlash, Byte fps, Callback callback, Int32 timeout = 1000)
        {
            UInt32 addr = toFlash ? (UInt32)0xDF08002A : (UInt32)0xDA00016A;
            // Integer division happens first: fps=60 gives 1000/60 = 16, then 16000 × 1.1 = 17600
            // (0x44C0). An fps of 0 throws DivideByZeroException.
            UInt16 value = (UInt16)(1000 / fps * 1000 * 1.1f);
            Byte[] data = new Byte[4];
            data[0] = 0x57;
            data[1] = 0x0D;
            data[2] = (Byte)((value >> 8) & 0xFF);
            data[3] = (Byte)((value) & 0xFF);
            WriteVcsEx(px_num, vcs_num, addr, data, callback, timeout);
        }

        /// <summary>
        /// Writes the caller's bytes unchanged at the flash or register address chosen by toFlash,
        /// in blocks through WriteVcsEx.
        /// </summary>
        public void SendVcsDynData(Int32 px_num, Int32 vcs_num, Boolean toFlash, Byte[] data, Callback callback, Int32 timeout = 1000)
        {
            UInt32 addr = toFlash ? (UInt32)0xDF080000 : (UInt32)0xDA000140;
            WriteVcsEx(px_num, vcs_num, addr, data, callback, timeout);
        }

        /// <summary>
        /// Writes box data to the start of receiving-card SDRAM. On failure it logs the lower-level
        /// message through Util.ShowDebugError and reports its own fixed message instead.
        /// </summary>
        public void SendVcsBoxData(Int32 px_num, Int32 vcs_num, Byte[] data, Callback callback, Int32 timeout = 1000)
        {
            UInt32 addr = 0x00000000;
            WriteVcsSdram(px_num, vcs_num, addr, data, (Boolean ret, Object msg) =>
            {
                if (!ret)
                {
                    Util.ShowDebugError(msg as String);
                    callback(false, "发送接收卡数据失败");
                    return;
                }
                callback(true, "");
            }, timeout);
        }

        /// <summary>
        /// Writes a fixed 4-byte command to 0xDA000105; SendVcsGamma sends it after the three
        /// tables.
        /// </summary>
        public void SetVcsLoadGamma(Int32 px_num, Int32 vcs_num, Callback callback, Int32 timeout = 1000)
        {
            UInt32 addr = 0xDA000105;
            Byte[] data = new Byte[4];
            data[0] = 0xA5;
            data[1] = 0x00;
            data[2] = 0x00;
            data[3] = 0x07;
            WriteVcsEx(px_num, vcs_num, addr, data, callback, timeout);
        }

        /// <summary>
        /// Sent as its own packet type rather than through WriteVcs: port byte, a 16-bit field that
        /// is 60000 (EA 60) when any ids are given and 0 otherwise, then one byte per id. Ids are
        /// single bytes, so only values 0–255 can be listed.
        /// </summary>
        public void SetVcsWriteMask(Int32 px_num, List<Byte> vcs_id, Callback callback, Int32 timeout = 1000)
        {
            this.currentPacketType = PacketType.WriteVcsMask;

            Int32 vcsCount = vcs_id.Count;
            Byte[] param = new Byte[3 + vcsCount];
            Int32 upgradeMask = vcsCount > 0 ? 60000 : 0;
            param[0] = (Byte)px_num;
            param[1] = (Byte)((upgradeMask >> 8) & 0xFF);
            param[2] = (Byte)((upgradeMask) & 0xFF);
            for (Int32 i = 0; i < vcsCount; ++i)
            {
                param[3 + i] = vcs_id[i];
            }
            SendData(Util.GenPacket(PacketType.WriteVcsMask, TAG, param), callback, WRITE_RETRY, timeout);
        }

        /// <summary>
        /// SetVcsExecute and SetVcsExecuteFlash both write to 0xDA000100 and differ only in the
        /// repeated byte, 0xA5 or 0xAA.
        /// </summary>
        public void SetVcsExecute(Int32 px_num, Int32 vcs_num, Callback callback, Int32 timeout = 1000)
        {
            UInt32 addr = 0xDA000100;
            Byte[] data = new Byte[4];
            data[0] = 0xA5;
            data[1] = 0xA5;
            data[2] = 0xA5;
            data[3] = 0xA5;
            WriteVcsEx(px_num, vcs_num, addr, data, callback, timeout);
        }

        public void SetVcsExecuteFlash(Int32 px_num, Int32 vcs_num, Callback callback, Int32 timeout = 1000)
        {
            UInt32 addr = 0xDA000100;
            Byte[] data = new Byte[4];
            data[0] = 0xAA;
            data[1] = 0xAA;
            data[2] = 0xAA;
            data[3] = 0xAA;
            WriteVcsEx(px_num, vcs_num, addr, data, callback, timeout);
        }

        /// <summary>
        /// Parses the file through Util.ExtractBDT and reports failure without touching the device
        /// if parsing throws. Otherwise Util.RunTasks receives these steps in order: clear the
        /// check lock, call SetVcsGpuEnable with false, write box data to SDRAM, write dynamic data
        /// to register space, set 60 fps, execute, then lock again after a 500 ms pause.
        /// </summary>
        public void SendBDTParam(Int32 px_num, Int32 vcs_num, String file, Callback callback, Int32 timeout = 1000)
        {
            Byte[] box;
            Byte[] dyn;
            Int16 vcsVersion;
            Int16 cab;
            try
            {
                Util.ExtractBDT(file, out box, out dyn, out vcsVersion, out cab);
            }
            catch (Exception e)
            {
                Console.WriteLine(">>>> Exception: {0}", e.Message);
                callback(false, "解析接收卡文件失败");
                return;
            }

            List<Task> tasks = new List<Task>()
            {
                new Task((Callback cb) => { SetVcsCheckLock(px_num, vcs_num, false, cb, timeout); }, ""),
                new Task((Callback cb) => { SetVcsGpuEnable(px_num, vcs_num, false, cb, timeout); }, ""),
                new Task((Callback cb) => { SendVcsBoxData(px_num, vcs_num, box, cb, timeout); }, ""),
                new Task((Callback cb) => { SendVcsDynData(px_num, vcs_num, false, dyn, cb, timeout); }, ""),
                new Task((Callback cb) => { SetVcsFPS(px_num, vcs_num, false, 60, cb, timeout); }, ""),
                new Task((Callback cb) => { SetVcsExecute(px_num, vcs_num, cb, timeout); }, ""),
                new Task((Callback cb) => { Thread.Sleep(500); SetVcsCheckLock(px_num, vcs_num, true, cb, timeout); }, ""),
            };
            Util.RunTasks(tasks, callback);
        }

        /// <summary>
        /// Writes to 0xDA000104 with a first byte of 0xAA when enable is true and 0xA5 when false;
        /// the other three bytes are fixed.
        /// </summary>
        private void SetVcsGpuEnable(Int32 px_num, Int32 vcs_num, Boolean enable, Callback callback, Int32 timeout = 1000)
        {
            UInt32 addr = 0xDA000104;
            Byte[] data = new Byte[4];
            data[0] = enable ? (Byte)0xAA : (Byte)0xA5;
            data[1] = 0x00;
            data[2] = 0x00;
            data[3] = 0x07;
            WriteVcsEx(px_num, vcs_num, addr, data, callback, timeout);
        }

        /// <summary>
        /// Writes all four bytes at 0xDA000107 as 0xBB when enabling and as zero when disabling.
        /// </summary>
        public void SetVcsUpgradeEnable(Int32 px_num, Int32 vcs_num, Boolean enable, Callback callback, Int32 timeout = 1000)
        {
            UInt32 addr = 0xDA000107;
            Byte[] data = new Byte[4];
            data[0] = enable ? (Byte)0xBB : (Byte)0x00;
            data[1] = enable ? (Byte)0xBB : (Byte)0x00;
            data[2] = enable ? (Byte)0xBB : (Byte)0x00;
            data[3] = enable ? (Byte)0xBB : (Byte)0x00;
            WriteVcsEx(px_num, vcs_num, addr, data, callback, timeout);
        }

        /// <summary>
        /// Clamps len to Constants.MaxBoxDataSize, logging when it does. It then writes a 12-byte
        /// command to 0xDA0002F2 that carries how many 1024-word pages the data spans, followed by
        /// a 16-bit sum of the first eight bytes.
        /// </summary>
        public void SetVcsSaveBoxData(Int32 px_num, Int32 vcs_num, Int32 len, Callback callback, Int32 timeout = 1000)
        {
            if (len > Constants.MaxBoxDataSize)
            {
                Util.DumpLog("Exceeds max box data size: " + len);
                len = Constants.MaxBoxDataSize;
            }
            UInt32 addr = 0xDA0002F2;
            Byte[] data = new Byte[12];
            data[0] = 0x00;
            data[1] = 0x00;
            data[2] = 0x00;
            data[3] = 0x11;
            data[4] = 0xCA;
            data[5] = 0x4E;
            int words = (len + 3) / 4; // 需要发送的4字节数量
            // Example: len=10000 gives words = 10003/4 = 2500 and pages = (2500+1023)/1024 = 3.
            int pages = (words + MAX_PACKET_SIZE - 1) / MAX_PACKET_SIZE; // 需要发送的K数量
            data[6] = (Byte)((pages >> 8) & 0xFF);
            data[7] = (Byte)((pages) & 0xFF);
            data[8] = 0xCA;
            data[9] = 0xAA;
            UInt16 sum = 0;
            // With pages=3 the sum is 0x11+0xCA+0x4E+0x00+0x03 = 300 = 0x012C, sent as 01 2C. The
            // UInt16 cannot overflow, since eight bytes total at most 2040.
            for (Int32 i = 0; i < 8; ++i)
            {
                sum += data[i];
            }
            data[10] = (Byte)((sum >> 8) & 0xFF);
            data[11] = (Byte)((sum) & 0xFF);
            WriteVcsEx(px_num, vcs_num, addr, data, callback, timeout);
        }

        /// <summary>
        /// Confirms saved data by reading four bytes at 0xDA0002F4 from each selected card and
        /// checking that the first is 0x0A. A px_num of -1 selects every port and a vcs_num of
        /// 0xFFF every card, using counts from the last QueryVcsInfo. Example: counts {2,0,1,0}
        /// with both wildcards give pairs (0,0), (0,1) and (2,0). When nothing is selected it
        /// succeeds at once.
        /// </summary>
        public void VerifyVcsBoxData(Int32 px_num, Int32 vcs_num, Callback callback, Int32 timeout = 1000)
        {
            List<Int32> pxList = new List<Int32>();
            List<Int32> vcsList = new List<Int32>();
            for (Int32 i = 0; i < this.VcsInfo.CardNumByPort.Count; ++i)
            {
                if (px_num == -1 || px_num == i)
                {
                    Int32 port_vcs_num = this.VcsInfo.CardNumByPort[i];
                    if (port_vcs_num > 0)
                    {
                        for (Int32 j = 0; j < port_vcs_num; ++j)
                        {
                            if (vcs_num == 0xFFF || vcs_num == j)
                            {
                                pxList.Add(i);
                                vcsList.Add(j);
                            }
                        }
                    }
                }
            }

            if (pxList.Count <= 0)
            {
                callback(true, "");
                return;
            }

            UInt32 addr = 0xDA0002F4;
            // Runs up to five rounds, each re-checking only the cards that failed the round
            // before. It pauses 500 ms after every failure and stops as soon as none are left.
            for (Int32 retry = 0; retry < VERIFY_RETRY && pxList.Count > 0; ++retry)
            {
                List<Int32> failPx = new List<Int32>();
                List<Int32> failVcs = new List<Int32>();
                for (Int32 i = 0; i < pxList.Count; ++i)
                {
                    Int32 p = pxList[i];
                    Int32 v = vcsList[i];
                    Byte[] buf = new Byte[4];
                    Boolean pending = true;
                    Boolean succ = false;
                    String msg = "";
                    ReadVcsEx(p, v, addr, buf, (Boolean ret, Object obj) =>
                    {
                        succ = ret;
                        msg = obj as String;
                        pending = false;
                    }, timeout);

                    while (pending) { Thread.Sleep(1); }
                    if (!succ || buf[0] != 0x0A)
                    {
                        failPx.Add(p);
                        failVcs.Add(v);
                        Console.WriteLine(">>>> 固化{0}.{1}失败", p, v);
                        Thread.Sleep(500);
                    }
                }
                pxList = new List<int>(failPx);
                vcsList = new List<int>(failVcs);
            }

            if (pxList.Count > 0)
            {
                // Only the first card still failing is named, with port and card numbers counted
                // from 1.
                String text = String.Format("固化数据失败: 网口{0}接收卡{1}", pxList[0] + 1, vcsList[0] + 1);
                callback(false, text);
                return;
            }
            callback(true, "");
        }

        /// <summary>
        /// Makes a single attempt (retry count 1) with a 5-second default timeout; the status-byte
        /// reply is handled like any write.
        /// </summary>
        public void SaveVcmParam(Callback callback, Int32 timeout = 5000)
        {
            this.currentPacketType = PacketType.SaveVcmParam;
            PipePacket packet = Util.GenPacket(PacketType.SaveVcmParam, TAG, new Byte[1] { 0 });
            SendData(packet, callback, 1, timeout);
        }

        /// <summary>
        /// Synchronous: sends GET_CONTROL_MODE straight to the pipe, bypassing SendData and its
        /// busy flag, then polls every 100 ms until HandleModePacket clears isQueryingMode or the
        /// timeout passes. Success means only that a reply arrived; Mode and PortNum change only if
        /// the reply was long enough.
        /// </summary>
        public void QueryMode(Callback callback, Int32 timeout = 1000)
        {
            if (this.isQueryingMode)
            {
                callback(false, "设备忙");
                return;
            }
            this.isQueryingMode = true;
            PipePacket packet = Util.GenProcessorCommandPacket(TAG, 0x00, ProcessorCommand.GET_CONTROL_MODE, 0, 0);
            {
                this.pipe.SendPacket(packet);
            }
            DateTime startTime = DateTime.Now;
            Boolean timeouted = false;
            while (this.isQueryingMode)
            {
                Thread.Sleep(100);
                if ((DateTime.Now - startTime).TotalMilliseconds >= timeout)
                {
                    timeouted = true;
                    break;
                }
            }
            this.isQueryingMode = false;
            if (timeouted)
            {
                callback(false, "查询模式超时");
                return;
            }
            callback(true, "");
        }

        /// <summary>
        /// Changes only the local Mode; nothing is sent to the device.
        /// </summary>
        public void SwitchModeFake(SenderMode mode, Callback callback, Int32 timeout = 1000)
        {
            this.Mode = mode;
            callback(true, "");
        }

        /// <summary>
        /// Returns at once if already in the requested mode. Otherwise it sends SET_CONTROL_MODE
        /// and waits 100 ms when the old and new modes fall in the same family per
        /// Util.IsRenririaMode, IsFenvoVioMode or IsLknMode, and 5000 ms otherwise. It then queries
        /// the mode up to five times and succeeds as soon as a reply reports the requested mode.
        /// </summary>
        public void SwitchMode(SenderMode mode, Callback callback, Int32 timeout = 1000)
        {
            if (this.Mode == mode)
            {
                callback(true, "");
                return;
            }

            Boolean needWait = true;
            if (Util.IsRenririaMode(this.Mode) && Util.IsRenririaMode(mode))
            {
                needWait = false;
            }
            else if (Util.IsFenvoVioMode(this.Mode) && Util.IsFenvoVioMode(mode))
            {
                needWait = false;
            }
            else if (Util.IsLknMode(this.Mode) && Util.IsLknMode(mode))
            {
                needWait = false;
            }

            PipePacket packet = Util.GenProcessorCommandPacket(TAG, 0x00, ProcessorCommand.SET_CONTROL_MODE, (Byte)mode, 0);
            {
                // The pipe lock for TAG is held through the send and the wait below, and released
                // by Unlock only afterwards.
                this.pipe.Lock(TAG);
                {
                    this.pipe.SendPacket(packet);
                }
                if (!needWait)
                {
                    Util.Sleep(100);
                }
                else
                {
                    Util.Sleep(5000); // 发送卡需要重启
                }
                this.pipe.Unlock();
            }
            Int32 i = 0;
            while (i++ < 5)
            {
                Boolean pending = true;
                Boolean error = false;
                QueryMode((Boolean ret, Object msg) =>
                {
                    if (!ret)
                    {
                        error = true;
                    }
                    pending = false;
                }, 1000);

                while (pending) { Thread.Sleep(1); }
                // A failed query waits 500 ms before the next attempt, while a reply reporting
                // another mode is queried again immediately.
                if (error)
                {
                    Thread.Sleep(500);
                }
                else
                {
                    if (this.Mode == mode)
                    {
                        callback(true, "");
                        return;
                    }
                }
            }
            callback(false, "切换模式失败");
        }

        /// <summary>
        /// Updates the cached entry when index is inside the list, then sends x, y, cx and cy as
        /// high/low byte pairs plus four zero bytes; e.g. x=300 gives bytes 1 and 44. It reports
        /// success as soon as the packet is handed to the pipe, without waiting for a reply.
        /// </summary>
        public void SetPortParam(Int32 index, SenderPortParam param, Callback callback, Int32 timeout = 1000)
        {
            if (index < 0 || index > this.PortNum)
            {
                callback(false, "错误的网口编号");
                return;
            }
            if (index < this.portParams.Count)
            {
                this.portParams[index] = param;
            }
            PipePacket packet = Util.GenProcessorDataPacket(TAG, 0x00, ProcessorCommand.SET_PORT_PARAM, new Byte[]
            {
                (Byte)index,(Byte)(param.x / 256),(Byte)(param.x % 256),(Byte)(param.y / 256),(Byte)(param.y % 256),
                (Byte)(param.cx / 256),(Byte)(param.cx % 256),(Byte)(param.cy / 256),(Byte)(param.cy % 256),0,0,0,0
            });
            {
                this.pipe.SendPacket(packet);
            }
            callback(true, "");
        }

        /// <summary>
        /// Synchronous: clears learnStartAck, sends the start command and polls every millisecond
        /// until HandleLearnStartPacket sets the flag or the timeout passes.
        /// </summary>
        public void NModeLearnStart(Callback callback, Int32 timeout = 1000)
        {
            this.learnStartAck = false;
            PipePacket packet = Util.GenProcessorCommandPacket(TAG, 0x00, ProcessorCommand.N_MODE_LEARN_START, 0, 0);
            {
                this.pipe.SendPacket(packet);
            }
            DateTime startTime = DateTime.Now;
            Boolean timeouted = false;
            while (!this.learnStartAck)
            {
                Thread.Sleep(1);
                if ((DateTime.Now - startTime).TotalMilliseconds >= timeout)
                {
                    timeouted = true;
                    break;
                }
            }
            if (timeouted)
            {
                callback(false, "通信超时");
                return;
            }
            callback(true, "");
        }

        /// <summary>
        /// Works like NModeLearnStart, but after the acknowledgement it also requires
        /// learnResultOk, which HandleLearnResultPacket sets from the reply.
        /// </summary>
        public void NModeLearnResult(Callback callback, Int32 timeout = 1000)
        {
            this.learnResultAck = false;
            this.learnResultOk = false;
            PipePacket packet = Util.GenProcessorCommandPacket(TAG, 0x00, ProcessorCommand.N_MODE_LEARN_RESULT, 0, 0);
            {
                this.pipe.SendPacket(packet);
            }
            DateTime startTime = DateTime.Now;
            Boolean timeouted = false;
            while (!this.learnResultAck)
            {
                Thread.Sleep(1);
                if ((DateTime.Now - startTime).TotalMilliseconds >= timeout)
                {
                    timeouted = true;
                    break;
                }
            }
            if (timeouted)
            {
                callback(false, "通信超时");
                return;
            }
            if (!this.learnResultOk)
            {
                callback(false, "学习失败");
                return;
            }
            callback(true, "");
        }

        /// <summary>
        /// Byte 0 selects the reply family and byte 2 the command. Within each family only the
        /// listed commands are handled and all others are ignored.
        /// </summary>
        private void HandleProcessorPacket(PipePacket packet)
        {
            if (packet.tag != TAG)
            {
                return;
            }
            Byte ack = packet.data[0];
            if (ack == 0xE9)//233 ACK
            {
                Byte cmd = packet.data[2];
                switch (cmd)
                {
                    case (Byte)ProcessorCommand.N_MODE_LEARN_START:
                        {
                            HandleLearnStartPacket(packet.len, packet.data);
                            break;
                        }

                    case (Byte)ProcessorCommand.N_MODE_LEARN_RESULT:
                        {
                            HandleLearnResultPacket(packet.len, packet.data);
                            break;
                        }
                }
            }
            else if (ack == 0xEA) //234 ACK
            {
                Byte type = packet.data[2];
                switch (type)
                {
                    case (Byte)ProcessorCommand.GET_CONTROL_MODE:
                        {
                            HandleModePacket(packet.len, packet.data);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Clears isQueryingMode first, so even a short reply ends QueryMode's wait; replies under
        /// 60 bytes leave Mode and ports unchanged. Byte 4 gives the mode, with unknown values
        /// falling back to RENRIRIA, and byte 5 the port count clamped to 1..4. From byte 6 each
        /// port has a 12-byte record whose first eight bytes are x, y, cx and cy, big-endian. With
        /// four ports the records end at byte 54, inside the 60-byte minimum.
        /// </summary>
        private void HandleModePacket(UInt16 len, Byte[] data)
        {
            this.isQueryingMode = false;
            if (len < 60)
            {
                return;
            }
            SenderMode tmp;
            if (!Util.TryParseEnum<SenderMode>(data[4], out tmp))
            {
                tmp = SenderMode.RENRIRIA;
            }
            this.Mode = tmp;
            this.PortNum = data[5];
            if (this.PortNum < 1)
            {
                this.PortNum = 1;
            }
            else if (this.PortNum > 4)
            {
                this.PortNum = 4;
            }
            this.portParams = new List<SenderPortParam>();
            for (Int32 i = 0; i < this.PortNum; ++i)
            {
                Int32 offset = 6 + i * 12;
                // Only geometry is parsed; mode and enable keep their default values in the
                // rebuilt list.
                SenderPortParam param = new SenderPortParam();
                param.x = (UInt16)(data[offset + 0] * 256 + data[offset + 1]);
                param.y = (UInt16)(data[offset + 2] * 256 + data[offset + 3]);
                param.cx = (UInt16)(data[offset + 4] * 256 + data[offset + 5]);
                param.cy = (UInt16)(data[offset + 6] * 256 + data[offset + 7]);
                this.portParams.Add(param);
            }
        }

        private void HandleLearnStartPacket(UInt16 len, Byte[] data)
        {
            this.learnStartAck = true;
        }

        /// <summary>
        /// A reply under 8 bytes counts as failure; otherwise byte 3 equal to 1 means success. The
        /// ack flag is set last so NModeLearnResult reads the final learnResultOk.
        /// </summary>
        private void HandleLearnResultPacket(UInt16 len, Byte[] data)
        {
            if (len < 8)
            {
                this.learnResultOk = false;
            }
            else
            {
                this.learnResultOk = (data[3] == 1);
            }
            this.learnResultAck = true;
        }

        /// <summary>
        /// Out-of-range indexes get a fresh default of 256×256 at the origin instead of an
        /// exception.
        /// </summary>
        public SenderPortParam GetPortParam(Int32 index)
        {
            if (index >= 0 && index < this.portParams.Count)
            {
                return this.portParams[index];
            }
            else
            {
                return new SenderPortParam()
                {
                    x = 0,
                    y = 0,
                    cx = 256,
                    cy = 256
                };
            }
        }

        /// <summary>
        /// Each table must hold exactly 1024 entries; a null or differently sized table is skipped
        /// and counted as success. The tables go to flash at offsets 0x080400, 0x080800 and
        /// 0x080C00 with a fixed 1000 ms timeout, followed by SetVcsLoadGamma.
        /// </summary>
        public void SendVcsGamma(Int32 px_num, Int32 vcs_num, Int32[] rTable, Int32[] gTable, Int32[] bTable, Callback callback, Int32 timeout = 1000)
        {
            Action<UInt32, Int32[], Callback> sendGamma = (addr, table, cb) => 
            {
                if (table == null || table.Length != MAX_PACKET_SIZE)
                {
                    cb(true, "");
                    return;
                }
                Byte[] data = new Byte[4096];
                for (Int32 i = 0; i < MAX_PACKET_SIZE; ++i)
                {
                    // Each entry becomes three little-endian bytes, e.g. 0x012345 gives 45 23 01.
                    // The 1024 entries fill the first 3072 bytes and the rest of the 4096-byte
                    // buffer stays zero.
                    data[i * 3 + 0] = (Byte)table[i];
                    data[i * 3 + 1] = (Byte)(table[i] >> 8);
                    data[i * 3 + 2] = (Byte)(table[i] >> 16);
                }
                WriteVcsFlash(px_num, vcs_num, addr, data, cb, 1000);
            };

            List<Task> tasks = new List<Task>()
            {
                new Task((Callback cb) => { sendGamma(0x080400, rTable, cb); }, ""),
                new Task((Callback cb) => { sendGamma(0x080800, gTable, cb); }, ""),
                new Task((Callback cb) => { sendGamma(0x080C00, bTable, cb); }, ""),
                new Task((Callback cb) => { SetVcsLoadGamma(px_num, vcs_num, cb, timeout); }, ""),
            };
            Util.RunTasks(tasks, callback);
        }

        /// <summary>
        /// Writes register offset 0x101, i.e. 0xDA000101: zeros for NONE, otherwise 0xAA, two zeros
        /// and the mode value in the last byte.
        /// </summary>
        public void SetVcsTestMode(Int32 px_num, Int32 vcs_num, VcsTestMode mode, Callback callback, Int32 timeout = 1000)
        {
            UInt32 addr = 0x101;
            Byte[] data = new Byte[4];
            if (mode == VcsTestMode.NONE)
            {
                data[0] = 0x00;
                data[1] = 0x00;
                data[2] = 0x00;
                data[3] = 0x00;
            }
            else
            {
                data[0] = 0xAA;
                data[1] = 0x00;
                data[2] = 0x00;
                data[3] = (Byte)mode;
            }
            WriteVcsReg(px_num, vcs_num, addr, data, callback, timeout);
        }

        /// <summary>
        /// A cpu of 0 or 1 selects 0xA0 or 0xA1; any other value selects 0xA2.
        /// </summary>
        public void ResetVcsCPU(Int32 px_num, Int32 vcs_num, Int32 cpu, Callback callback, Int32 timeout = 1000)
        {
            UInt32 addr = VCS_RESET_ADDR;
            Byte[] data = new Byte[4];
            if (cpu == 0)
            {
                data[0] = 0xA0;
            }
            else if (cpu == 1)
            {
                data[0] = 0xA1;
            }
            else
            {
                data[0] = 0xA2;
            }
            data[1] = 0x00;
            data[2] = 0x00;
            data[3] = 0x00;
            WriteVcsEx(px_num, vcs_num, addr, data, callback, timeout);
        }

        /// <summary>
        /// Reads 8 bytes at 0xA72034 and unpacks them only when byte 7 is 0xA5, the marker
        /// SetVcmBright writes. The first four bytes form a big-endian word with R in bits 0–9, G
        /// in 10–19 and B in 20–29.
        /// </summary>
        public void GetVcmBright(Callback callback, Int32 timeout = 1000)
        {
            UInt32 addr = 0xA72034;
            Byte[] data = new Byte[8];
            ReadVcm(addr, data, (Boolean ret, Object obj) =>
            {
                if (!ret)
                {
                    callback(ret, obj);
                    return;
                }
                if (data[7] != 0xA5)
                {
                    // 亮度不确定状态, 初始默认512亮度
                    this.BrightR = 512;
                    this.BrightG = 512;
                    this.BrightB = 512;
                }
                else
                {
                    // Example: bytes 20 08 02 00 give 0x20080200, which yields R=512, G=512 and
                    // B=512.
                    Int32 value = (data[0] << 24) | (data[1] << 16) | (data[2] << 8) | data[3];
                    this.BrightR = value & 0x3FF;
                    value >>= 10;
                    this.BrightG = value & 0x3FF;
                    value >>= 10;
                    this.BrightB = value & 0x3FF;
                }
                callback(true, "");
            }, timeout);
        }

        /// <summary>
        /// Caches the new values before the write completes, so the properties change even if the
        /// write fails. Channels are not masked, so each must be 0..1023 for GetVcmBright to read
        /// them back. Example: r=g=b=512 packs to 0x20080200, sent as 20 08 02 00, then three zero
        /// bytes and 0xA5.
        /// </summary>
        public void SetVcmBright(Int32 r, Int32 g, Int32 b, Callback callback, Int32 timeout = 1000)
        {
            this.BrightR = r;
            this.BrightG = g;
            this.BrightB = b;
            UInt32 addr = 0xA72034;
            Byte[] data = new Byte[8];
            Int32 value = (b << 20) | (g << 10) | (r);
            data[0] = (Byte)(value >> 24);
            data[1] = (Byte)(value >> 16);
            data[2] = (Byte)(value >> 8);
            data[3] = (Byte)(value);
            data[7] = 0xA5;
            WriteVcm(addr, data, callback, timeout);
        }

        /// <summary>
        /// Reads 256 bytes at register offset 0x400 from card 0x1000 on the MVC port found by
        /// QueryVcsInfo and keeps byte 26 as RelayStatus. The read uses a fixed 1000 ms timeout
        /// instead of the timeout argument.
        /// </summary>
        public void SyncMvc(Callback callback, Int32 timeout = 1000)
        {
            Byte[] data = new Byte[256];
            ReadVcsReg(this.VcsInfo.MvcPort, 0x1000, 0x400, data, (Boolean ret, Object obj) =>
            {
                if (ret)
                {
                    this.MvcInfo.RelayStatus = data[26];
                    callback(true, "");
                }
                else
                {
                    callback(false, obj);
                }
            }, 1000);
        }

        /// <summary>
        /// Gives Util.RunTasks three steps for card number 0x1FFF on the MVC port. First it writes
        /// status and mask into the last two bytes at register offset 0, then four 0xA5 bytes at
        /// register offset 0xFF, then waits one second before reporting success.
        /// </summary>
        public void SendMvcRelay(Byte status, Byte mask, Callback callback, Int32 timeout = 1000)
        {
            List<Task> tasks = new List<Task>()
            {
                new Task((Callback cb) => 
                {
                    Byte[] data = new Byte[4];
                    data[0] = 0x00;
                    data[1] = 0x00;
                    data[2] = status;
                    data[3] = mask;
                    WriteVcsReg(this.VcsInfo.MvcPort, 0x1FFF, 0, data, cb, 1000);
                }, ""),
                new Task((Callback cb) => 
                {
                    Byte[] data = new Byte[4];
                    data[0] = 0xA5;
                    data[1] = 0xA5;
                    data[2] = 0xA5;
                    data[3] = 0xA5;
                    WriteVcsReg(this.VcsInfo.MvcPort, 0x1FFF, 0xFF, data, cb, 1000);
                }, ""),
                new Task((Callback cb) => 
                {
                    Thread.Sleep(1000);
                    cb(true, "");
                }, ""),
            };
            Util.RunTasks(tasks, callback);
        }
    }
}
