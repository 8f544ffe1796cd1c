/*
 * Receives a video stream over UDP on port 6868 and turns each completed frame into a 480×270
 * 24-bit Bitmap for FrameReceived subscribers. Each packet carries a one-byte command, a
 * three-byte address and a two-byte length ahead of its payload. Data packets (command 2) are
 * copied into one of two frame buffers at their address, and command packets (command 1) mark
 * frame boundaries. At each boundary the filled buffer becomes the display buffer and a new thread
 * publishes it, while the next frame goes into the other buffer. Run starts the asynchronous
 * receive chain, Stop lets it end after the next packet, and debugInfo keeps packet and frame
 * counts.
 */
using System;
using System.Net.Sockets;
using System.Net;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Runtime.InteropServices;

namespace LorleDex
{
    public class UdpReceiver
    {
        //--------------------------------------------------------------------
        // 常数列表
        //--------------------------------------------------------------------
        private const int PORT = 6868;
        private const int WIDTH = 480;
        private const int HEIGHT = 270;
        /// <summary>
        /// One frame at 3 bytes per pixel is 480 × 270 × 3 = 388,800 bytes. Addresses at or past
        /// this mark a frame bad, and payloads running past it are cut short.
        /// </summary>
        private const int BUFFER_SIZE = 480 * 270 * 3;

        //--------------------------------------------------------------------
        // udp接收实例、显示信息
        //--------------------------------------------------------------------
        private UdpClient udp;
        private DebugInfo debugInfo;

        //--------------------------------------------------------------------
        // 运行状态标志
        //--------------------------------------------------------------------
        private bool isRunning;
        /// <summary>
        /// Set while UpdateThread is publishing; recv starts no new update thread while it is set,
        /// so frames completed meanwhile are counted but not shown.
        /// </summary>
        private bool isUpdating;
        /// <summary>
        /// A BeginReceive is pending or its callback runs; read and set under lock (udp).
        /// </summary>
        private bool isReceiving;

        //--------------------------------------------------------------------
        // 画面数据定义
        //--------------------------------------------------------------------
        private byte[] imageBuf0 = new byte[BUFFER_SIZE];
        /// <summary>
        /// Two buffers let one be filled from the network while the other is copied out by
        /// UpdateThread.
        /// </summary>
        private byte[] imageBuf1 = new byte[BUFFER_SIZE];
        /// <summary>
        /// Index 0 or 1 of the buffer receiving data; nDisplayBuf is the one handed to
        /// UpdateThread. Run resets both to 0.
        /// </summary>
        private int nCurrentBuf;
        private int nDisplayBuf;

        //--------------------------------------------------------------------
        // 画面信息
        //--------------------------------------------------------------------
        private bool isStarted;
        /// <summary>
        /// Address and length of the last accepted data packet; the next packet must start at their
        /// sum. Both are reset to 0 at each command packet, so a frame's first data packet must
        /// have address 0.
        /// </summary>
        private int nLastAddr;
        private int nLastLen;
        /// <summary>
        /// Once a packet breaks the sequence, later data packets of the same frame are ignored
        /// until the next command packet clears this.
        /// </summary>
        private bool isBadFrame;
        /// <summary>
        /// When true, frames marked bad are counted but not displayed; when false they are
        /// displayed with whatever the buffer holds.
        /// </summary>
        private bool bDiscardBadFrame;

        //--------------------------------------------------------------------
        // 事件
        //--------------------------------------------------------------------
        public event Action<Bitmap, Action> FrameReceived;

        //--------------------------------------------------------------------
        // UdpReceiver c'tor
        //--------------------------------------------------------------------
        public UdpReceiver()
        {
            // The port is bound here rather than in Run, so a busy port makes construction fail.
            udp = new UdpClient(PORT);  // 第一步: 创建Udp实例
            // 4,194,304 bytes holds more than ten frames' worth of pixel data, leaving room for
            // packets that arrive while a callback is busy.
            udp.Client.ReceiveBufferSize = 4194304; // 4MB
        }

        //--------------------------------------------------------------------
        // 开始网络数据接收
        //--------------------------------------------------------------------
        public void Run()
        {
            // A second Run while running does nothing and leaves the counters as they are.
            if (isRunning) { return; }
            // 初始化变量
            isRunning = true;
            isUpdating = false;
            nCurrentBuf = 0;
            nDisplayBuf = 0;
            isStarted = false;
            isBadFrame = false;
            debugInfo.nDataPacketNum = 0;
            debugInfo.nCommandPacketNum = 0;
            debugInfo.nGoodFrameNum = 0;
            debugInfo.nBadFrameNum = 0;
            debugInfo.nDisplayFrameNum = 0;
            // 启动监听: a receive left pending by Stop carries on, so only one chain runs.
            lock (udp) {
                if (!isReceiving) {
                    isReceiving = true;
                    udp.BeginReceive(recv, null);
                }
            }
        }

        //--------------------------------------------------------------------
        // 停止网络数据接收
        //--------------------------------------------------------------------
        public void Stop()
        {
            if (!isRunning) { return; }
            isRunning = false;
        }

        //--------------------------------------------------------------------
        // 设置是否丢弃坏帧
        //--------------------------------------------------------------------
        public void DiscardBadFrame(bool enable)
        {
            bDiscardBadFrame = enable;
        }

        //--------------------------------------------------------------------
        // 数据接收回调
        //--------------------------------------------------------------------
        private void recv(IAsyncResult res)
        {
            IPEndPoint iep = new IPEndPoint(IPAddress.Any, PORT);

            // 监听收到信息
            Byte[] recvBytes;

            recvBytes = udp.EndReceive(res, ref iep);
            // Bytes 1–3 are a big-endian address and bytes 4–5 a big-endian length. Packets under
            // 8 bytes, or whose size is not length + 6, are dropped without any change of state,
            // though the receive is still rearmed below.
            if (recvBytes.Length >= 8) {
                byte cmd = recvBytes[0];
                // Example: bytes 0x00 0x05 0xA0 give 0 × 65536 + 5 × 256 + 160 = 1440, the start
                // of the second pixel row.
                int dataaddr = recvBytes[1] * 65536 + recvBytes[2] * 256 + recvBytes[3];
                int datalen= recvBytes[4] * 256 + recvBytes[5];

                if (recvBytes.Length == datalen + 6) {

                    // 数据包
                    if (cmd == 2) {
                        debugInfo.nDataPacketNum++;
                        // Data before the first command packet after Run is ignored, as is the
                        // rest of a frame already marked bad.
                        if (isStarted && !isBadFrame) {
                            if (nLastAddr + nLastLen != dataaddr) {   // 地址是否连续
                                isBadFrame = true;
                            } else if (dataaddr >= BUFFER_SIZE) {     // 地址是否越界
                                isBadFrame = true;
                            } else {
                                nLastAddr = dataaddr;
                                nLastLen = datalen;
                                // Example: address 388,000 with length 1,400 is accepted, but only
                                // 800 bytes are copied, while nLastLen keeps 1,400.
                                if (dataaddr+datalen > BUFFER_SIZE) {
                                    datalen = BUFFER_SIZE-dataaddr;
                                }
                                if (nCurrentBuf == 0) {
                                    Array.Copy(recvBytes, 6, imageBuf0, dataaddr, datalen);
                                } else {
                                    Array.Copy(recvBytes, 6, imageBuf1, dataaddr, datalen);
                                }
                            }
                        }
                    }
                    // 命令包
                    else if (cmd == 1) {
                        debugInfo.nCommandPacketNum++;
                        // The first command packet after Run only opens the first frame; every
                        // later one closes the current frame and opens the next.
                        if (!isStarted) {
                            isStarted = true;
                        } else {
                            // 判断是否一帧结束并显示
                            if (isBadFrame) {
                                debugInfo.nBadFrameNum++;
                            } else {
                                debugInfo.nGoodFrameNum++;
                            }
                            // A good frame is always offered for display, a bad one only when
                            // discarding is off. The buffers swap before the thread starts, so
                            // with nCurrentBuf 0 the display buffer becomes 0 and filling moves to
                            // 1.
                            if (!isBadFrame || !bDiscardBadFrame) {
                                if (!isUpdating) {
                                    nDisplayBuf = nCurrentBuf;
                                    nCurrentBuf = 1 - nCurrentBuf;
                                    Thread thread = new Thread(new ThreadStart(UpdateThread));
                                    thread.Start();
                                    debugInfo.nDisplayFrameNum++;
                                }
                            }
                        }
                        // Reset for every command packet, including the first, so the sequence of
                        // each frame starts at address 0.
                        nLastAddr = 0;
                        nLastLen = 0;
                        isBadFrame = false;
                    }
                }
            }

            // 再次监听数据
            lock (udp) {
                // After Stop the chain ends here with isReceiving cleared, which lets a later Run
                // start a fresh BeginReceive. If Run came first, isRunning is true again and this
                // chain simply continues.
                isReceiving = isRunning;
                if (isRunning) {
                    udp.BeginReceive(recv, null);
                }
            }
        }

        //--------------------------------------------------------------------
        // 图像更新线程
        //--------------------------------------------------------------------
        private void UpdateThread()
        {
            // Copies the display buffer into a Bitmap of its own: Mono's GDI+ reads a Bitmap wrapped
            // around a 24-bpp buffer as 4 bytes a pixel, which garbles it and reads past its end.
            isUpdating = true;
            // With no subscriber nothing is copied and the frame is dropped.
            if (FrameReceived != null) {                
                GCHandle gch;

                if (nDisplayBuf == 0) {
                    gch = GCHandle.Alloc(imageBuf0, GCHandleType.Pinned);
                } else {
                    gch = GCHandle.Alloc(imageBuf1, GCHandleType.Pinned);
                }
                // Stride 1,440 bytes is a multiple of 4, so the Bitmap's rows match the buffer's.
                Bitmap bmp = new Bitmap(WIDTH, HEIGHT, PixelFormat.Format24bppRgb);
                BitmapData bits = bmp.LockBits(new Rectangle(0, 0, WIDTH, HEIGHT), ImageLockMode.WriteOnly, bmp.PixelFormat);
                // Copies the full 388,800-byte frame from the pinned display buffer into the
                // bitmap's own memory.
                Marshal.Copy((byte[])gch.Target, 0, bits.Scan0, BUFFER_SIZE);
                bmp.UnlockBits(bits);

                // The subscriber gets an action it must call once it is done with the bitmap.
                // Until then this thread polls every 1 ms, isUpdating stays set and no further
                // frame is published.
                bool done = false;
                // should be blocking
                FrameReceived(bmp, () => done = true);
                while (!done) {
                    Thread.Sleep(1);
                }
                // The bitmap is disposed right after the action is called, so a subscriber must
                // not keep it beyond that point.
                gch.Free();
                bmp.Dispose();
            }
            isUpdating = false;
        }
    }
}
