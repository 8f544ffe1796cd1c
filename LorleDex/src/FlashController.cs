/*
 * Drives erase, program, read and read-back verify of a controller's flash over a packet pipe,
 * running each operation on its own worker thread. A public start method records the job in shared
 * fields and launches a thread. That thread sends one request packet at a time and polls a pending
 * flag until the pipe's packet callback clears it, sets an error flag, or one second passes.
 * Transfers move in chunks of at most 1024 bytes and erases in 4096-byte sectors, and a timed-out
 * request is resent up to five times. Progress and completion are reported through events, and
 * IsBusy lets only one operation run at once.
 */
using System;
using System.Threading;
using Renriria.UsbUtil;

namespace LorleDex
{
    // 用于控制器的FLASH烧写/校验
    public class FlashController
    {
        public event Action<int, int> EraseProgress;
        public event Action<int, int> WriteProgress;
        public event Action<int, int> ReadProgress;
        public event Action<int, int> VerifyProgress;

        public event Action<OperationResult> EraseOver;
        public event Action<OperationResult> WriteOver;
        public event Action<OperationResult> ReadOver;
        public event Action<OperationResult> VerifyOver;

        /// <summary>
        /// Marks packets that belong to this controller: every request is built with it, and
        /// HandlePacket ignores packets with any other tag.
        /// </summary>
        private const byte TAG = 4;
        /// <summary>
        /// Largest chunk per read or write request, and also the size of verifyBuf.
        /// </summary>
        private const int MAX_SIZE = 1024;
        private const int TIMEOUT = 1000;   // 1 second
        private const int RETRY = 5;        // 5 times
        private const int SECTOR_SIZE = 4096;

        private PipeServer pipe = null;

        /// <summary>
        /// These three flags make up IsBusy; the worker thread clears them when its phase ends,
        /// before it raises the completion event.
        /// </summary>
        private bool isWriting = false;
        private bool isReading = false;
        private bool isVerifying = false;
        private bool doVerify = false;
        /// <summary>
        /// Job state shared by the start method, the worker thread and HandlePacket; starting a new
        /// operation overwrites it.
        /// </summary>
        private int totalBytes = 0;
        private int doneBytes = 0;
        private int startAddr = 0;
        private int totalSectors = 0;
        private int doneSectors = 0;
        private int startSector = 0;
        private byte[] dataBuf = null;
        private byte[] verifyBuf = null;
        private Thread thread = null;

        // 以下成员用于同步
        private bool readPending = false;
        /// <summary>
        /// Each pending flag is set by the worker thread after it sends a request and cleared by
        /// HandlePacket when the matching response arrives; the error flags are set by HandlePacket
        /// or by the verify comparison.
        /// </summary>
        private bool readError = false;
        private bool writePending = false;
        private bool writeError = false;
        private bool erasePending = false;
        private bool eraseError = false;
        private bool verifyPending = false;
        private bool verifyError = false;
        /// <summary>
        /// Set by Cancel or Destroy and polled in every wait loop; each start method clears it.
        /// </summary>
        private bool isCancel = false;

        public FlashController(PipeServer pipeServer)
        {
            pipe = pipeServer;
            // Responses arrive only through this subscription, so HandlePacket must stay attached
            // for as long as an operation runs.
            pipe.PacketReceived += HandlePacket;
            isWriting = false;
            isReading = false;
            isVerifying = false;
            doVerify = false;
            isCancel = false;
            // Allocated once; sizeToRead is capped at MAX_SIZE, so this one buffer serves every
            // verify chunk.
            verifyBuf = new byte[MAX_SIZE];
        }

        public void Destroy()
        {
            // Also stops a running worker thread, whose wait loop then ends on the cancel flag
            // instead of on a response.
            isCancel = true;
            pipe.PacketReceived -= HandlePacket;
        }

        // 向控制器FLASH烧写数据
        public bool WriteData(int addr, byte[] data, bool verify = false)
        {
            // Returns false without starting anything when there is no pipe or another operation
            // is running; otherwise it returns true at once and the outcome arrives through the
            // events. The array is kept by reference, so the caller must not change it until
            // WriteOver, or VerifyOver when verify is true, fires.
            if (pipe == null) return false;
            if (IsBusy) return false;

            isCancel = false;
            isWriting = true;
            doVerify = verify;
            totalBytes = data.Length;
            doneBytes = 0;
            startAddr = addr;
            dataBuf = data;

            // 计算扇区信息
            startSector = startAddr / SECTOR_SIZE;
            // Rounds the start down and the end up to sector boundaries. For addr 5000 and 8000
            // bytes, startSector is 1 and endSector is (13000 + 4095) / 4096 = 4, so sectors 1 to
            // 3 (bytes 4096 to 16383) are erased.
            int endSector = (startAddr + totalBytes + SECTOR_SIZE - 1) / SECTOR_SIZE;
            totalSectors = endSector - startSector;
            doneSectors = 0;

            // The thread starts last, so every field it reads is already set.
            thread = new Thread(WriteThread);
            thread.Name = "Write flash thread";
            thread.Start();
            return true;
        }

        // 从控制器FLASH读取数据
        public bool ReadData(int addr, byte[] data)
        {
            // Same contract as WriteData. HandlePacket fills the caller's array in place as
            // responses arrive, and it holds the full result only once ReadOver reports Success.
            if (pipe == null) return false;
            if (IsBusy) return false;

            isCancel = false;
            isReading = true;
            totalBytes = data.Length;
            doneBytes = 0;
            startAddr = addr;
            dataBuf = data;

            thread = new Thread(ReadThread);
            thread.Name = "Read flash thread";
            thread.Start();
            return true;
        }

        // 取消当前的擦除/烧写/读取操作
        public void Cancel()
        {
            // Only raises the flag; the worker thread sees it at its next poll and reports Cancel
            // through the matching Over event.
            this.isCancel = true;
        }

        public bool IsBusy
        {
            // True from the moment a start method returns true until the worker thread finishes.
            get { return (isReading || isWriting || isVerifying); }
        }

        /// <summary>
        /// Runs from the pipe's PacketReceived event, and the packet type picks the phase. Type 3
        /// goes to read while reading, otherwise to verify; types 2 and 4 are write and erase
        /// replies, accepted only while writing. Packets with no matching active phase are dropped.
        /// </summary>
        private void HandlePacket(PipePacket packet)
        {
            if (packet.tag != TAG)
            {
                return;
            }

            if (packet.type == 3 && isReading) // read response
            {
                // The expected length is recomputed from doneBytes. The worker thread advances
                // doneBytes only after this response is handled, so the value matches the size
                // that was requested.
                int bytesToRead = totalBytes - doneBytes;
                int sizeToRead = (bytesToRead < MAX_SIZE) ? bytesToRead : MAX_SIZE;

                if (packet.data.Length != sizeToRead)
                {
                    readError = true;
                }
                else
                {
                    // Copied into the caller's array at the current offset; a reply of the wrong
                    // length leaves that region untouched and sets readError instead.
                    Array.Copy(packet.data, 0, dataBuf, doneBytes, sizeToRead);
                }

                readPending = false;
            }
            else if (packet.type == 3 && isVerifying) // verify response
            {
                int bytesToRead = totalBytes - doneBytes;
                int sizeToRead = (bytesToRead < MAX_SIZE) ? bytesToRead : MAX_SIZE;

                if (packet.data.Length != sizeToRead)
                {
                    verifyError = true;
                }
                else
                {
                    // Verify data always lands at index 0; WriteThread compares it against dataBuf
                    // starting at doneBytes.
                    Array.Copy(packet.data, 0, verifyBuf, 0, sizeToRead);
                }

                verifyPending = false;
            }
            else if (packet.type == 2 && isWriting) // write response
            {
                // The first byte of the reply is the status: 1 means success, and any other value
                // fails the whole write.
                byte result = packet.data[0];

                if (result != 1)
                {
                    writeError = true;
                }

                writePending = false;
            }
            else if (packet.type == 4 && isWriting) // erase response
            {
                byte result = packet.data[0];

                if (result != 1)
                {
                    // Ends the erase loop; WriteThread reports this as WriteOver with Error, not
                    // through EraseOver.
                    eraseError = true;
                }

                erasePending = false;
            }
        }

        /// <summary>
        /// Runs erase, write and the optional verify in turn on one thread, keeping isWriting true
        /// across erase and write. One retry counter serves all three phases and is reset only
        /// after a successful step.
        /// </summary>
        private void WriteThread()
        {
            bool timeout = false;
            writeError = false;
            eraseError = false;
            verifyError = false;
            int retry = 0;

            while (doneSectors < totalSectors)
            {
                int thisSector = startSector + doneSectors;
                PipePacket packet = Util.GenFlashErasePacket(TAG, thisSector);

                pipe.SendPacket(packet);
                // Ticks are 100-nanosecond units, so dividing by 10000 gives milliseconds to
                // compare with TIMEOUT.
                long ticksBegin = DateTime.Now.Ticks;
                erasePending = true;

                // 等待擦除命令的反馈或者超时
                while (!this.isCancel && erasePending)
                {
                    Thread.Sleep(1);
                    if ((DateTime.Now.Ticks - ticksBegin) / 10000 >= TIMEOUT)
                    {
                        timeout = true;
                        break;
                    }
                }

                // Cancel and device errors end the loop at once. A timeout resends the same
                // sector, since doneSectors is unchanged, until RETRY resends are used up, giving
                // at most six attempts per sector.
                if (this.isCancel || eraseError)
                {
                    break;
                }
                else if (timeout)
                {
                    if (retry >= RETRY) break;

                    retry++;
                    timeout = false;
                    Console.WriteLine("erase retry {0}: addr = {1:x6}", retry, thisSector * SECTOR_SIZE);
                }
                else
                {
                    retry = 0;
                    doneSectors++;
                    OnEraseProgress(); // 擦除进度反馈
                }
            }

            // A failure here skips the write phase, so isWriting is cleared before the completion
            // event, and listeners then see IsBusy as false.
            if (this.isCancel || eraseError || timeout) isWriting = false;

            if (this.isCancel)
            {
                OnWriteOver(OperationResult.Cancel);
                return;
            }

            if (eraseError)
            {
                OnWriteOver(OperationResult.Error);
                return;
            }

            if (timeout)
            {
                OnWriteOver(OperationResult.Timeout);
                return;
            }

            // Raised only on success; erase failures are reported through WriteOver.
            OnEraseOver(OperationResult.Success);

            // For example, 2500 bytes go out as chunks of 1024, 1024 and 452 bytes at startAddr,
            // startAddr + 1024 and startAddr + 2048.
            while (doneBytes < totalBytes)
            {
                int bytesToRead = totalBytes - doneBytes;
                int sizeToRead = (bytesToRead < MAX_SIZE) ? bytesToRead : MAX_SIZE;
                int thisAddr = startAddr + doneBytes;
                // A fresh array per chunk, so the write packet gets exactly the bytes to send.
                byte[] data = new byte[sizeToRead];

                Array.Copy(dataBuf, doneBytes, data, 0, sizeToRead);

                PipePacket packet = Util.GenFlashWritePacket(TAG, thisAddr, data);

                pipe.SendPacket(packet);
                long ticksBegin = DateTime.Now.Ticks;
                writePending = true;

                // 等待写命令的反馈或者超时
                while (!this.isCancel && writePending)
                {
                    Thread.Sleep(1);
                    if ((DateTime.Now.Ticks - ticksBegin) / 10000 >= TIMEOUT)
                    {
                        timeout = true;
                        break;
                    }
                }

                if (this.isCancel || writeError)
                {
                    break;
                }
                else if (timeout)
                {
                    if (retry >= RETRY) break;

                    retry++;
                    timeout = false;
                    Console.WriteLine("write retry {0}: addr = {1:x6}", retry, thisAddr);
                }
                else
                {
                    retry = 0;
                    doneBytes += sizeToRead;
                    OnWriteProgress(); // 写入进度反馈
                }
            }

            // Verify runs only when requested and the write fully succeeded. It is set before
            // isWriting is cleared, so IsBusy never reads false between the two phases.
            isVerifying = doVerify && !this.isCancel && !writeError && !timeout;
            isWriting = false;
            if (this.isCancel == true)
            {
                OnWriteOver(OperationResult.Cancel);
            }
            else if (writeError == true)
            {
                OnWriteOver(OperationResult.Error);
            }
            else if (timeout == true)
            {
                OnWriteOver(OperationResult.Timeout);
            }
            else
            {
                // Success is reported before verification begins; the verify result follows
                // separately in VerifyOver.
                OnWriteOver(OperationResult.Success);
            }

            if (isVerifying == false) return;

            // 回读校验
            doneBytes = 0;

            while(doneBytes < totalBytes)
            {
                int bytesToRead = totalBytes - doneBytes;
                int sizeToRead = (bytesToRead < MAX_SIZE) ? bytesToRead : MAX_SIZE;
                int thisAddr = startAddr + doneBytes;

                PipePacket packet = Util.GenFlashReadPacket(TAG, thisAddr, (ushort)sizeToRead);

                pipe.SendPacket(packet);
                long ticksBegin = DateTime.Now.Ticks;
                verifyPending = true;

                // 等待校验命令的反馈或者超时
                while (!this.isCancel && verifyPending)
                {
                    Thread.Sleep(1);
                    if ((DateTime.Now.Ticks - ticksBegin) / 10000 >= TIMEOUT)
                    {
                        timeout = true;
                        break;
                    }
                }

                if (this.isCancel || verifyError)
                {
                    break;
                }
                else if (timeout)
                {
                    if (retry >= RETRY) break;

                    retry++;
                    timeout = false;
                    Console.WriteLine("verify retry {0}: addr = {1:x6}", retry, thisAddr);
                }
                else
                {
                    // Compares the chunk received at index 0 of verifyBuf with the same span of
                    // the source data.
                    for (int i = 0; i < sizeToRead; i++)
                    {
                        if (verifyBuf[i] != dataBuf[doneBytes + i])
                        {
                            verifyError = true;
                            break;
                        }
                    }

                    if (verifyError) break;

                    retry = 0;
                    doneBytes += sizeToRead;
                    OnVerifyProgress(); // 回读校验进度反馈
                }
            }

            // Cleared before VerifyOver, so IsBusy is already false inside the handler and a new
            // operation can start from there.
            isVerifying = false;
            if (this.isCancel == true)
            {
                OnVerifyOver(OperationResult.Cancel);
            }
            else if (verifyError == true)
            {
                OnVerifyOver(OperationResult.Error);
            }
            else if (timeout == true)
            {
                OnVerifyOver(OperationResult.Timeout);
            }
            else
            {
                OnVerifyOver(OperationResult.Success);
            }
        }

        /// <summary>
        /// Follows the same send, wait and retry pattern as the write phase, using read requests.
        /// HandlePacket has already copied each successful response into dataBuf by the time
        /// doneBytes advances.
        /// </summary>
        private void ReadThread()
        {
            bool timeout = false;
            readError = false;
            int retry = 0;

            while (doneBytes < totalBytes)
            {
                int bytesToRead = totalBytes - doneBytes;
                int sizeToRead = (bytesToRead < MAX_SIZE) ? bytesToRead : MAX_SIZE;
                int thisAddr = startAddr + doneBytes;

                // The cast to ushort holds the length because sizeToRead is at most MAX_SIZE.
                PipePacket packet = Util.GenFlashReadPacket(TAG, thisAddr, (ushort)sizeToRead);

                pipe.SendPacket(packet);
                long ticksBegin = DateTime.Now.Ticks;
                readPending = true;

                // 等待读命令的反馈或者超时
                while (!this.isCancel && readPending)
                {
                    Thread.Sleep(1);
                    if ((DateTime.Now.Ticks - ticksBegin) / 10000 >= TIMEOUT)
                    {
                        timeout = true;
                        break;
                    }
                }

                if (this.isCancel || readError)
                {
                    break;
                }
                else if (timeout)
                {
                    if (retry >= RETRY) break;

                    retry++;
                    timeout = false;
                    Console.WriteLine("read retry {0}: addr = {1:x6}", retry, thisAddr);
                }
                else
                {
                    retry = 0;
                    doneBytes += sizeToRead;
                    OnReadProgress(); // 读取进度反馈
                }
            }

            // Cleared before ReadOver, so IsBusy is false inside the handler.
            isReading = false;
            if (this.isCancel == true)
            {
                OnReadOver(OperationResult.Cancel);
            }
            else if (readError == true)
            {
                OnReadOver(OperationResult.Error);
            }
            else if (timeout == true)
            {
                OnReadOver(OperationResult.Timeout);
            }
            else
            {
                OnReadOver(OperationResult.Success);
            }
        }

        private void OnEraseProgress()
        {
            // Arguments are (total, done), counted in sectors here and in bytes for the other
            // progress events; all are raised on the worker thread.
            if (EraseProgress != null) EraseProgress(this.totalSectors, this.doneSectors);
        }

        private void OnWriteProgress()
        {
            if (WriteProgress != null) WriteProgress(this.totalBytes, this.doneBytes);
        }

        private void OnReadProgress()
        {
            if (ReadProgress != null) ReadProgress(this.totalBytes, this.doneBytes);
        }

        private void OnVerifyProgress()
        {
            if (VerifyProgress != null) VerifyProgress(this.totalBytes, this.doneBytes);
        }

        private void OnEraseOver(OperationResult result)
        {
            if(EraseOver != null) EraseOver(result);
        }

        private void OnWriteOver(OperationResult result)
        {
            if(WriteOver != null) WriteOver(result);
        }

        private void OnReadOver(OperationResult result)
        {
            if(ReadOver != null) ReadOver(result);
        }

        private void OnVerifyOver(OperationResult result)
        {
            if (VerifyOver != null) VerifyOver(result);
        }
    }
}
