/*
 * Parses an Intel HEX firmware image into a fixed-size buffer for one of two CPUs, then writes it
 * and a checksum block to flash through a SendCardController; other methods write gamma,
 * brightness, card-type and font blocks. LoadHexFileCPU0 or LoadHexFileCPU1 must succeed before a
 * Download call, since Download reads the shared data and sum fields they fill, and nothing ties
 * the loaded image to the Download method chosen afterwards. Every controller call takes a
 * callback, and each method spins with 1 ms sleeps until that callback sets its done flag, so all
 * these methods block the calling thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace LorleDex
{
    public class SimpleHexReader
    {
        /// <summary>
        /// HEX record addresses are shifted down by this to index data, so a record at 0x0810 lands
        /// at data[0x10].
        /// </summary>
        private const int OFFSET = 0x800;
        /// <summary>
        /// A 24576-byte image, so accepted record addresses run from 0x0800 up to 0x67FF.
        /// </summary>
        private const int CPU0_SIZE = 1024 * 24;
        /// <summary>
        /// A 16384-byte image, so accepted record addresses run from 0x0800 up to 0x47FF.
        /// </summary>
        private const int CPU1_SIZE = 1024 * 16;

        /// <summary>
        /// Image buffer, reallocated on every load; bytes no record covers stay 0xFF.
        /// </summary>
        private byte[] data;
        /// <summary>
        /// Unsigned sum of every image byte; at most 24576 * 255 = 6,266,880, so it cannot wrap.
        /// </summary>
        private UInt32 sum;
        /// <summary>
        /// May be null; several methods return false at once in that case.
        /// </summary>
        private SendCardController sendcard;

        public SimpleHexReader(SendCardController controller)
        {
            sendcard = controller;
        }

        public bool LoadHexFileCPU0(string file)
        {
            return LoadHexFile(file, CPU0_SIZE);
        }

        public bool LoadHexFileCPU1(string file)
        {
            return LoadHexFile(file, CPU1_SIZE);
        }

        /// <summary>
        /// On any read or format failure it shows a debug error and returns false, leaving data
        /// partly filled and sum from the previous load.
        /// </summary>
        private bool LoadHexFile(string file, int size)
        {
            data = new byte[size];
            for (int i = 0; i < data.Length; i++)
            {
                data[i] = 0xFF;
            }

            string text;
            try
            {
                using (StreamReader reader = File.OpenText(file))
                {
                    text = reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                Util.ShowDebugError("读取hex文件失败:" + ex.Message);
                return false;
            }

            // Splitting on both CR and LF with empty entries removed accepts either line ending
            // and skips blank lines, so line[0] below always exists.
            string[] lines = text.Split(new char[] { '\r', '\n' },
                StringSplitOptions.RemoveEmptyEntries);

            foreach (string line in lines)
            {
                // Eleven characters is the smallest record: colon, two length digits, four address
                // digits, two type digits and two checksum digits.
                if (line[0] != ':' || line.Length < 11)
                {
                    Util.ShowDebugError("格式错误: " + line);
                    return false;
                }

                byte length = Convert.ToByte(line.Substring(1, 2), 16);
                // Each data byte adds two hex digits, so a record with length 0x10 must be exactly
                // 11 + 32 = 43 characters.
                if (line.Length != 11 + 2 * length)
                {
                    Util.ShowDebugError("格式错误: " + line);
                    return false;
                }

                byte recordType = Convert.ToByte(line.Substring(7, 2), 16);

                // Record type 1 ends parsing, and any lines after it are ignored; every other type
                // is stored as data.
                if (recordType == 1) // EOF
                {
                    break;
                }

                int address = Convert.ToInt32(line.Substring(3, 4), 16);
                address -= OFFSET;
                // For example, address 0x67F8 with length 16 gives 0x5FF8 + 16 = 24584, past the
                // 24576-byte CPU0 buffer, so the record is rejected.
                if (address < 0 || address + length > data.Length)
                {
                    Util.ShowDebugError("地址错误: " + line);
                    return false;
                }

                // A byte counter is enough because length is itself a byte, at most 255.
                for (byte i = 0; i < length; i++)
                {
                    int addr = address + i;
                    // Data digits start after the colon, length, address and type fields, which
                    // take characters 0 through 8.
                    data[addr] = Convert.ToByte(line.Substring(9 + i * 2, 2), 16);
                }
            }

            // Little Endian to Big Endian
            Util.SwapByteOrder(data);

            // The sum is taken over the byte-swapped buffer, which is exactly what Download
            // writes.
            sum = 0;
            for (int i = 0; i < data.Length; i++)
            {
                sum += data[i];
            }

            return true;
        }

        /// <summary>
        /// Writes eight zero bytes at 0x43FE, the same address DownloadCPU1 uses for its checksum
        /// block, and waits for the result.
        /// </summary>
        public bool TurnOffTestMode()
        {
            if (sendcard == null)
            {
                return false;
            }

            bool done = false;
            bool error = false;

            byte[] tmp = new byte[8];
            sendcard.WriteVcsFlash(0, 4095, 0x43FE, tmp, delegate (bool ret, object msg) {
                done = true;
                error = !ret;
            }, 1000);

            while (!done)
            {
                Thread.Sleep(1);
            }

            if (error)
            {
                Util.ShowErrorMessage("写FLASH错误");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the whole file, requires exactly 12288 bytes, and writes it in 1024-byte chunks,
        /// stopping at the first failed write.
        /// </summary>
        public bool InitGamma(string file)
        {
            if (sendcard == null)
            {
                return false;
            }

            byte[] gamma;
            try
            {
                int len = (int)new FileInfo(file).Length;
                gamma = new byte[len];
                using (BinaryReader reader = new BinaryReader(File.Open(file, FileMode.Open)))
                {
                    reader.Read(gamma, 0, len);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Exceptioin: {0}", e.Message);
                Util.ShowErrorMessage("读取gamma文件错误");
                return false;
            }

            // 12288 bytes give 12 chunks of 1024.
            if (gamma.Length != 12288)
            {
                Util.ShowErrorMessage("gamma文件长度错误");
                return false;
            }

            bool done;
            bool error;

            uint gammaAddress = 0x80400;
            int gammaAddr = 4095;

            int pos = 0;
            int remain = gamma.Length;
            while (remain > 0)
            {
                int len = remain < 1024 ? remain : 1024;
                byte[] gammaData = new byte[len];
                done = false;
                error = false;

                Array.Copy(gamma, pos, gammaData, 0, len);
                sendcard.WriteVcsFlash(-1, gammaAddr, gammaAddress,
                                        gammaData, delegate (bool ret, object msg) {
                    done = true;
                    error = !ret;
                }, 1000);
                while (!done)
                {
                    Thread.Sleep(1);
                }
                if (error)
                {
                    Util.ShowErrorMessage("写FLASH错误");
                    return false;
                }
                // Pauses 100 ms after each successful chunk before sending the next.
                Thread.Sleep(100);

                // The flash address grows by 0x100 per 1024-byte chunk, so the 12 chunks go to
                // 0x80400, 0x80500, up to 0x80F00.
                gammaAddress += 0x100;
                pos += len;
                remain -= len;
            }

            return true;
        }
        
        /// <summary>
        /// Writes a fixed 32-byte block at 0x00080020 and blocks until the callback reports.
        /// </summary>
        public bool InitBrightness()
        {
            bool done = false;
            bool error = false;

            byte[] brightness = new byte[32];

            brightness[0] = 0x00;
            brightness[1] = 0x00;
            brightness[2] = 0x00;
            brightness[3] = 0x00;
            brightness[4] = 0x00;
            brightness[5] = 0x00;
            brightness[6] = 0x80;
            brightness[7] = 0x00;
            brightness[8] = 0x00;
            brightness[9] = 0x00;
            brightness[10] = 0x80;
            brightness[11] = 0x00;
            brightness[12] = 0x00;
            brightness[13] = 0x00;
            brightness[14] = 0x80;
            brightness[15] = 0x00;
            brightness[16] = 0x00;
            brightness[17] = 0x00;
            brightness[18] = 0x00;
            brightness[19] = 0x00;
            brightness[20] = 0x00;
            brightness[21] = 0x00;
            brightness[22] = 0x00;
            brightness[23] = 0x00;
            brightness[24] = 0x00;
            brightness[25] = 0x00;
            brightness[26] = 0x00;
            brightness[27] = 0x00;
            brightness[28] = 0x00;
            brightness[29] = 0x00;
            brightness[30] = 0x00;
            brightness[31] = 0x00;

            sendcard.WriteVcsFlash(-1, 4095, 0x00080020, brightness, delegate (bool ret, object msg) {
                done = true;
                error = !ret;
            }, 1000);
            while (!done)
            {
                Thread.Sleep(1);
            }
            if (error)
            {
                Util.ShowErrorMessage("写FLASH错误");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Enables upgrade, writes 1024 zero bytes at 0x14800, then disables upgrade, each step
        /// waiting for its callback and returning false on the first failure.
        /// </summary>
        public bool InitCardType()
        {
            bool done = false;
            bool error = false;

            byte[] flags = new byte[1024]; // all zeros;

            for (int i = 0; i < flags.Length; i++)
            {
                flags[i] = 0x00;
            }

            done = false;
            error = false;
            sendcard.SetVcsUpgradeEnable(-1, 0xFFFF, true, delegate (bool ret, object msg) {
                done = true;
                error = !ret;
            }, 1000);
            while (!done)
            {
                Thread.Sleep(1);
            }
            if (error)
            {
                Util.ShowErrorMessage("使能写FLASH错误");
                return false;
            }

            done = false;
            error = false;
            sendcard.WriteVcsFlash(-1, 0xFFFF, 0x14800, flags, delegate (bool ret, object msg) {
                done = true;
                error = !ret;
            }, 1000);
            while (!done)
            {
                Thread.Sleep(1);
            }
            if (error)
            {
                Util.ShowErrorMessage("写FLASH错误");
                return false;
            }

            done = false;
            error = false;
            sendcard.SetVcsUpgradeEnable(-1, 0xFFFF, false, delegate (bool ret, object msg) {
                done = true;
                error = !ret;
            }, 1000);
            while (!done)
            {
                Thread.Sleep(1);
            }
            if (error)
            {
                Util.ShowErrorMessage("禁用写FLASH错误");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the fixed table below at 0xA3400 after swapping its byte order.
        /// </summary>
        public bool InitFont()
        {
            bool done = false;
            bool error = false;

            byte[] font = new byte[] {
                0, 0, 0, 30, 51, 55, 55, 51, 59, 59, 51, 30, 0, 0, 0, 0, 0, 0, 0, 12, 28, 124, 12, 12, 12, 12, 12, 12,
                0, 0, 0, 0, 0, 0, 0, 60, 102, 102, 6, 12, 24, 48, 96, 126, 0, 0, 0, 0, 0, 0, 0, 60, 102, 102, 6, 28,
                6, 102, 102, 60, 0, 0, 0, 0, 0, 0, 0, 48, 48, 54, 54, 54, 102, 127, 6, 6, 0, 0, 0, 0, 0, 0, 0, 126, 96,
                96, 96, 124, 6, 6, 12, 120, 0, 0, 0, 0, 0, 0, 0, 28, 24, 48, 124, 102, 102, 102, 102, 60, 0, 0, 0, 0,
                0, 0, 0, 126, 6, 12, 12, 24, 24, 48, 48, 48, 0, 0, 0, 0, 0, 0, 0, 60, 102, 102, 118, 60, 110, 102, 102,
                60, 0, 0, 0, 0, 0, 0, 0, 60, 102, 102, 102, 102, 62, 12, 24, 56, 0, 0, 0, 0, 0, 0, 0, 0, 0, 28, 28, 0,
                0, 0, 28, 28, 0, 0, 0, 0
            };

            // The table is byte-swapped the same way as a loaded HEX image before it is written.
            Util.SwapByteOrder(font);

            sendcard.WriteVcsFlash(-1, 0xFFF, 0xA3400, font, delegate (bool ret, object msg) {
                done = true;
                error = !ret;
            }, 1000);
            while (!done)
            {
                Thread.Sleep(1);
            }
            if (error)
            {
                Util.ShowErrorMessage("写字库错误");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Image at 0x0400, checksum block at 0x23FE.
        /// </summary>
        public bool DownloadCPU0(bool check = false)
        {
            return Download(0x0400, 0x23FE, check);
        }

        /// <summary>
        /// Image at 0x2400, checksum block at 0x43FE.
        /// </summary>
        public bool DownloadCPU1(bool check = false)
        {
            return Download(0x2400, 0x43FE, check);
        }

        /// <summary>
        /// Runs a fixed list of steps through Util.RunTasks and waits for its final callback; on
        /// failure it shows which step was last started.
        /// </summary>
        private bool Download(UInt32 dataAddr, UInt32 sumAddr, bool check = false)
        {
            if (sendcard == null)
            {
                return false;
            }

            string step = "";
            byte[] rdata = new byte[data.Length];
            // Writes, enables and reset use px, which is 0 when check is set and -1 otherwise; the
            // read-back always uses 0.
            int px = check ? 0 : -1;

            // Each task records its step name before calling the controller, so the final callback
            // can name the step that was running.
            List<Task> tasks = new List<Task>()
            {
                new Task((Callback cb) => {
                    step = "打开升级开关";
                    sendcard.SetVcsUpgradeEnable(px, 0xfff, true, cb, 1000);
                }),
                new Task((Callback cb) => {
                    step = "写FLASH数据";
                    sendcard.WriteVcsFlash(px, 0xfff, dataAddr, data, cb, 1000);
                }),
                new Task((Callback cb) => {
                    // Without check, the read-back and compare tasks report success at once and do
                    // nothing.
                    if (!check) { cb(true, ""); return; }
                    step = "读取FLASH数据";
                    sendcard.ReadVcsFlash(0, 0xfff, dataAddr, rdata, cb, 1000);
                }),
                new Task((Callback cb) => {
                    if (!check){cb(true, ""); return; }
                    step = "校验FLASH数据";
                    // Any single differing byte fails the step.
                    for (int i = 0; i < data.Length; i++)
                    {
                        if (data[i] != rdata[i])
                        {
                            cb(false, "");
                            return;
                        }
                    }
                    cb(true, "");
                }),
                new Task((Callback cb) => {
                    step = "写校验和";
                    // The block is the sum big-endian followed by four 0xA5 bytes, so sum
                    // 0x005F9A00 gives 00 5F 9A 00 A5 A5 A5 A5.
                    byte[] sumtmp = new byte[8];
                    sumtmp[0] = (byte)(sum >> 24);
                    sumtmp[1] = (byte)(sum >> 16);
                    sumtmp[2] = (byte)(sum >> 8);
                    sumtmp[3] = (byte)sum;
                    sumtmp[4] = (byte)0xA5;
                    sumtmp[5] = (byte)0xA5;
                    sumtmp[6] = (byte)0xA5;
                    sumtmp[7] = (byte)0xA5;
                    sendcard.WriteVcsFlash(px, 0xfff, sumAddr, sumtmp, cb, 1000);
                }),
                new Task((Callback cb) => {
                    step = "关闭升级开关";
                    sendcard.SetVcsUpgradeEnable(px, 0xfff, false, cb, 1000);
                }),
                new Task((Callback cb) => {
                    step = "复位CPU";
                    sendcard.ResetVcsCPU(px, 0xfff, 0, cb, 1000);
                })
            };

            bool pending = true;
            bool succ = false;
            string msg = "";
            // The callback fills succ and msg before clearing pending, so both are set by the time
            // the wait loop below exits.
            Util.RunTasks(tasks, delegate (bool ret, object obj) {
                succ = ret;
                if (!ret)
                {
                    msg = step + "失败: " + obj;
                }
                pending = false;
            });

            while (pending)
            {
                Thread.Sleep(1);
            }

            if (!succ)
            {
                Util.ShowErrorMessage(msg);
            }

            return succ;
        }
    }
}
