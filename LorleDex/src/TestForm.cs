/*
 * Runs manual bench tests and firmware upgrades against a send card through the SendCardController
 * passed in at construction. Each button handler builds a list of Task steps, each reporting
 * through its Callback with a success flag and a message, and hands the list to Util.RunTasks
 * along with a completion callback. While the steps run, a UserWaitForm is shown modally. The
 * completion callback closes it and shows either the error message or a success notice. The two
 * upgrade paths differ in which CPU they target and in whether the hex file is fixed in the
 * working directory or picked by the user.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LorleDex
{
    public partial class TestForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Shared by every handler: each upgrade wraps it in a new SimpleHexReader, and the tests
        /// call it directly.
        /// </summary>
        SendCardController sendcard;
        public TestForm(SendCardController controller)
        {
            InitializeComponent();
            sendcard = controller;
        }

        /// <summary>
        /// Returns the chosen .hex path, or an empty string when the dialog closes without OK;
        /// callers compare against "" to abort before any device work starts.
        /// </summary>
        string ChooseHexFile()
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "HEX文件(*.hex)|*.hex";
            fileDialog.FilterIndex = 0;
            fileDialog.RestoreDirectory = true;
            if (fileDialog.ShowDialog() != DialogResult.OK)
            {
                return "";
            }

            return fileDialog.FileName;
        }

        private void btnUpgrade_Click(object sender, EventArgs e)
        {
            // The fixed file cpu0.hex is taken from the current working directory, not the
            // executable's folder, and is upgraded with check set to true, while a user-picked
            // file uses false.
            String hexFile = Environment.CurrentDirectory + "\\cpu0.hex";
            Upgrade0(hexFile, true);
            return;
        }

        private void btnUpgradeMultiple_Click(object sender, EventArgs e)
        {
            String hexFile = ChooseHexFile();
            if (hexFile == "")
            {
                return;
            }
            Upgrade0(hexFile, false);
        }

        /// <summary>
        /// Runs six steps in list order: font, brightness, card-type and gamma initialisation on
        /// the reader, then loading the hex file and downloading it to CPU0 with check passed
        /// through. A failing step reports false with its own message, which becomes the error
        /// shown to the user.
        /// </summary>
        private void Upgrade0(String hexFile, bool check)
        {
            //系统升级
            SimpleHexReader reader = new SimpleHexReader(sendcard);
            UserWaitForm form = new UserWaitForm();
            form.SetDescription("正在升级CPU0...");

            List<Task> initUpgradeTask = new List<Task>() {
                new Task((Callback cb)=>{
                    if (!reader.InitFont())
                    {
                        cb(false, "初始化字库错误");
                        return;
                    }
                    cb(true, "");
                }, ""),
                new Task((Callback cb) =>
                {
                    if (!reader.InitBrightness())
                    {
                        cb(false, "初始化亮度错误");
                        return;
                    }
                    cb(true, "");
                }, ""),
                new Task((Callback cb)=>{
                    if (!reader.InitCardType())
                    {
                        cb(false, "初始化类型错误");
                        return;
                    }
                    cb(true, "");
                }, ""),
                new Task((Callback cb)=>{
                    // The gamma table is always 1.gamma from the working directory, whichever hex
                    // file is being upgraded.
                    String gammaFile = Environment.CurrentDirectory + "\\1.gamma";
                    if (!reader.InitGamma(gammaFile))
                    {
                        cb(false, "初始化gamma错误");
                        return;
                    }
                    cb(true, "");
                }, ""),
                new Task((Callback cb) => {
                    if (!reader.LoadHexFileCPU0(hexFile))
                    {
                        cb(false, "载入文件失败");
                        return;
                    }
                    cb(true, "");
                }, ""),
                new Task((Callback cb) => {
                    if (!reader.DownloadCPU0(check))
                    {
                        cb(false, "升级失败");
                        return;
                    }
                    cb(true, "");
                }, "")
            };

            // The completion callback may run off the UI thread, so it posts through BeginInvoke.
            // Because the post is queued, Close only runs once ShowDialog below has started its
            // modal loop, even if the tasks finish at once.
            Util.RunTasks(initUpgradeTask, (bool ret, Object obj) =>
            {
                BeginInvoke(new Action(() =>
                {
                    form.Close();
                    if (!ret)
                    {
                        Util.ShowErrorMessage(obj as String, "错误");
                        return;
                    }
                    Util.ShowInfoMessage("升级成功", "提示");
                }));
            });

            // Blocks this handler until the completion callback closes the wait form.
            form.ShowDialog();
        }

        private void btnUpgrade2_Click(object sender, EventArgs e)
        {
            // The fixed file cpu1.hex from the working directory is upgraded with check true; the
            // other CPU1 button passes false for a chosen file.
            String hexFile = Environment.CurrentDirectory + "\\cpu1.hex";
            Upgrade1(hexFile, true);
            return;
        }

        private void btnUpgradeMultiple2_Click(object sender, EventArgs e)
        {
            String hexFile = ChooseHexFile();
            if (hexFile == "")
            {
                return;
            }
            Upgrade1(hexFile, false);
        }

        /// <summary>
        /// Same flow as Upgrade0 but for CPU1, with only two steps: no font, brightness, card-type
        /// or gamma initialisation comes before loading and downloading the file.
        /// </summary>
        private void Upgrade1(String hexFile, bool check)
        {
            //系统升级
            SimpleHexReader reader = new SimpleHexReader(sendcard);
            UserWaitForm form = new UserWaitForm();
            form.SetDescription("正在升级CPU1...");

            List<Task> initUpgradeTask = new List<Task>() {
                 new Task((Callback cb) => {
                    if (!reader.LoadHexFileCPU1(hexFile))
                    {
                        cb(false, "载入文件失败");
                        return;
                    }
                    cb(true, "");
                }, ""),
                new Task((Callback cb) => {
                    if (!reader.DownloadCPU1(check))
                    {
                        cb(false, "升级失败");
                        return;
                    }
                    cb(true, "");
                }, "")
            };

            Util.RunTasks(initUpgradeTask, (bool ret, Object obj) =>
            {
                BeginInvoke(new Action(() =>
                {
                    form.Close();
                    if (!ret)
                    {
                        Util.ShowErrorMessage(obj as String, "错误");
                        return;
                    }
                    Util.ShowInfoMessage("升级成功", "提示");
                }));
            });

            form.ShowDialog();
        }

        /// <summary>
        /// The steps depend on list order: the card-count check reads VcsInfo as filled by
        /// QueryVcsInfo, and the comparison reads value as filled by ReadVcsReg.
        /// </summary>
        private void btnTest1_Click(object sender, EventArgs e)
        {
            byte[] value = new byte[8];
            // Expected register contents; the check passes only if every byte of value equals the
            // byte at the same index here.
            byte[] golden = { 0x20, 0x17, 0x03, 0x21, 0x00, 0x00, 0x01, 0x09 };

            List<Task> tasks = new List<Task>() {
                new Task((Callback cb)=>{
                    sendcard.QueryVcsInfo(cb);
                }, ""),
                new Task((Callback cb)=>{
                    // Exactly one card must be reported on the first port; zero and two both fail,
                    // and the message includes the reported count.
                    if (sendcard.VcsInfo.CardNumByPort[0] != 1)
                    {
                        cb(false, "接收卡数量错误:"+sendcard.VcsInfo.CardNumByPort[0]);
                        return;
                    }
                    cb(true, "");
                }, ""),
                new Task((Callback cb)=>{
                    // Reads into value, which the next step captures; its length of 8 sets how
                    // many bytes are compared.
                    sendcard.ReadVcsReg(0, 0, 0x0000000E, value, cb);
                }, ""),
                new Task((Callback cb)=>{
                    // Stops at the first differing byte, so a single mismatch anywhere fails the
                    // whole check.
                    for(int i=0; i<value.Length; i++)
                    {
                        if (value[i] != golden[i])
                        {
                            cb(false, "CPU0版本校验失败");
                            return;
                        }
                    }
                    cb(true, "");
                }, "")
            };

            UserWaitForm form = new UserWaitForm();
            Util.RunTasks(tasks, (bool ret, Object obj) =>
            {
                BeginInvoke(new Action(() =>
                {
                    form.Close();
                    if (!ret)
                    {
                        Util.ShowErrorMessage(obj as String, "错误");
                        return;
                    }
                    Util.ShowInfoMessage("测试1成功", "提示");
                }));
            });

            form.ShowDialog();
        }

        private void btnTest2_Click(object sender, EventArgs e)
        {
            // 1.bdt in the working directory is parsed first. On any parse exception the handler
            // logs the message to the console, shows a generic error and returns before any device
            // command is sent.
            String file = Environment.CurrentDirectory + "\\1.bdt";
            byte[] box;
            byte[] dyn;
            short w;
            short h;

            try {
                Util.ExtractBDT(file, out box, out dyn, out w, out h);
            } catch (Exception ex) {
                Console.WriteLine("Exception: {0}", ex.Message);
                Util.ShowErrorMessage("解析箱体文件失败", "错误");
                return;
            }

            //修复LED显示
            List<Task> repairTask = new List<Task>() {
                new Task((Callback cb)=>sendcard.SetVcsDisplayPos(-1, 0xfff, false, 0, 0, cb), ""),
                new Task((Callback cb) =>{
                    // Sends the BDT file by its path, so the file parsed above is read again by
                    // the controller rather than passed as box.
                    sendcard.SendBDTParam(-1, 0xfff, file, cb);
                }, "STA"),
                new Task((Callback cb) => {
                    sendcard.SendVcsDynData(-1, 0xfff,
                        true, dyn, cb);
                }, ""),
                new Task((Callback cb) => {
                    sendcard.SetVcsFPS(-1, 0xfff, true, 60, cb);
                }, ""),
                new Task((Callback cb) => {
                    // The display position is set once with false before the parameter,
                    // dynamic-data and frame-rate writes, and again here with true, so those
                    // writes sit between the two calls.
                    sendcard.SetVcsDisplayPos(-1, 0xfff, true, 0, 0, cb);
                }, ""),
                new Task((Callback cb) => {
                    // Only the length of box from the parse is sent, not its contents.
                    sendcard.SetVcsSaveBoxData(-1, 0xfff, box.Length, cb);
                }, "")
            };

            UserWaitForm form = new UserWaitForm();
            Util.RunTasks(repairTask, (bool ret, Object obj) =>
            {
                BeginInvoke(new Action(() =>
                {
                    // Success means every step reported true; the visual result is left for the
                    // operator to confirm, as the notice asks.
                    form.Close();
                    if (!ret)
                    {
                        Util.ShowErrorMessage(obj as String, "错误");
                        return;
                    }
                    Util.ShowInfoMessage("查看LED是否显示正常", "提示");
                }));
            });
            form.ShowDialog();
        }
    }
}
