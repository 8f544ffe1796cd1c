/*
 * Exercises the LorleDex.Util helpers with xUnit. Task lists run one after another through
 * callbacks, stop at the first failure and turn a thrown exception into a failure message. Timings
 * and resolutions map back and forth, device text is decoded, and a box file is built from a model
 * file, changed by EffectHelper and read back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using LorleDex;
using Xunit;

namespace Tests
{
    /// <summary>
    /// LedStudioConfig's shared helpers (LorleDex.Util) on the rules its jobs rest on.
    /// </summary>
    public class UtilTests
    {
        [Fact]
        public void RunTasksRunsInOrderAndStopsAtTheFirstFailure()
        {
            var order = new List<int>();
            // Holds the first task until the test releases it, so its report comes only after
            // RunTasks has been called.
            var gate = new ManualResetEvent(false);
            // Set by the final callback; each WaitOne gives up after 5 seconds, so a lost callback
            // fails the test instead of hanging it.
            var finished = new ManualResetEvent(false);
            bool ret = true;
            object msg = null;
            var tasks = new List<LorleDex.Task>
            {
                // Reports later from another thread, as the controllers do.
                new LorleDex.Task(cb => { gate.WaitOne(); order.Add(1); new Thread(() => cb(true, "")).Start(); }),
                new LorleDex.Task(cb => { order.Add(2); cb(false, "通信超时"); }),
                new LorleDex.Task(cb => { order.Add(3); cb(true, ""); }),
            };
            Util.RunTasks(tasks, (r, o) => { ret = r; msg = o; finished.Set(); });
            // RunTasks has returned while the first task still waits.
            gate.Set();

            Assert.True(finished.WaitOne(5000));
            // Task 2 reports false, so task 3 never runs and never adds its number.
            Assert.Equal(new[] { 1, 2 }, order);
            Assert.False(ret);
            // The failing task's message must come through unchanged as the final callback's
            // second argument.
            Assert.Equal("通信超时", msg);
        }

        [Fact]
        public void RunTasksReportsTheMessageOfATaskThatThrows()
        {
            var finished = new ManualResetEvent(false);
            object msg = null;
            var tasks = new List<LorleDex.Task> { new LorleDex.Task(cb => { throw new IOException("文件不存在"); }) };
            // msg is cleared on success, so this only passes if the throwing task counts as a
            // failure.
            Util.RunTasks(tasks, (r, o) => { msg = r ? null : o; finished.Set(); });

            Assert.True(finished.WaitOne(5000));
            Assert.Equal("文件不存在", msg);
        }

        [Fact]
        public void SingleTaskEndsItsWaitFormEvenWhenItReportsAtOnce()
        {
            // The report reaches the wait form before ShowDialog has run.
            bool ok = Util.RunSingleTask(null, "正在查询设备信息...", new LorleDex.Task(cb => cb(false, "查询模式超时")), out string msg);

            Assert.False(ok);
            Assert.Equal("查询模式超时", msg);
        }

        [Fact]
        public void TimingsAndResolutionsMapBothWays()
        {
            // Every VideoTiming must survive a round trip through its resolution, so no two
            // timings may share a resolution.
            foreach (VideoTiming timing in Enum.GetValues(typeof(VideoTiming)))
            {
                Resolution r = Util.GetResolutionFromTiming(timing);
                Assert.Equal(timing, Util.GetTimingFromResolution(r));
                Assert.True(Util.IsValidScreenResolution(r));
            }
            Assert.Equal(1920, Util.GetResolutionFromTiming(VideoTiming.TIMING_1920x1080).width);
            Assert.False(Util.IsValidScreenResolution(new Resolution(1024, 600)));
        }

        [Fact]
        public void DeviceTextDecodes()
        {
            // A USB file list entry names its file in UTF-16BE; box names are zero-padded GB2312.
            byte[] entry = Encoding.BigEndianUnicode.GetBytes("宣传片.mp4");
            Assert.Equal("宣传片.mp4", Util.DecodeBigEndianUnicode(entry, 0, entry.Length));

            // The 44-byte field keeps zero bytes after the name, and DecodeGB2312 must drop them.
            byte[] field = new byte[44];
            Encoding.GetEncoding("GB2312").GetBytes("箱体一").CopyTo(field, 0);
            Assert.Equal("箱体一", Util.DecodeGB2312(field));
        }

        [Fact]
        public void BoxFileRoundTripsThroughTheChipLibrary()
        {
            // Both files are relative to the working directory and are overwritten on each run.
            string mdr = Path.GetFullPath("util_test.mdr");
            File.WriteAllText(mdr, "<Doc><Model><width>64</width><height>32</height><drive_type>常规</drive_type>" +
                "<scan_num>16</scan_num><group_num>2</group_num><group_type>1</group_type>" +
                "<dat_vaildity>0</dat_vaildity><oe_vaildity>1</oe_vaildity></Model></Doc>");
            string bdt = Path.GetFullPath("util_test.bdt");

            Assert.True(Util.CreateBDT(bdt, mdr, 4, 2, 2, 1, 64, 32, ModuleDirection.RightToLeft));
            // The wizard's smart effect path: the chip library writes a new value into the file.
            Assert.True(EffectHelper.SetReflashRatio(bdt, 3));
            // Each dyn value takes four big-endian bytes, so the 14th value starts at offset 13 ×
            // 4 = 52 and a ratio of 3 reads 0, 0, 0, 3.
            Util.ExtractBDT(bdt, out byte[] box, out byte[] dyn, out short width, out short height);

            // 256 and 64 match 4 × 64 and 2 × 32 from the CreateBDT arguments.
            Assert.Equal(256, width);
            Assert.Equal(64, height);
            // LedSettingForm reads the module height and width here.
            Assert.Equal(32, box[47252] * 256 + box[47253]);
            Assert.Equal(64, box[47254] * 256 + box[47255]);
            // ReflashRatio is the 14th dyn value.
            Assert.Equal(new byte[] { 0, 0, 0, 3 }, dyn.Skip(13 * 4).Take(4));
            // The drive_type from the model file must still be readable in the box file after the
            // ratio change.
            Assert.Equal("常规", EffectHelper.GetBoxInfo(bdt)["drive_type"]);
        }
    }
}
