/*
 * Downloads a screen configuration from SZ.screen in the working directory to the receiving cards
 * and has them store it. The click handler checks the processor connection, loads the file, and
 * asks the user to confirm the detected card count. It then hands four tasks, in list order, to
 * Util.RunTasks while a modal UserWaitForm is shown. Each task reports through a Callback, and the
 * final result closes the wait form on the UI thread and shows either success or the failure
 * message. SaveVcsParam reads back the box file that SendVcsData writes to the Util.GetBoxFile
 * path.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renriria.UsbUtil;
using DevExpress.XtraEditors;

namespace LorleDex
{
    public partial class SZTestForm : XtraForm
    {
        private ConnectHelper conn;
        private SendCardController sendcard;

        public SZTestForm(ConnectHelper connectHelper, SendCardController sendcardController)
        {
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            InitializeComponent();
            conn = connectHelper;
            sendcard = sendcardController;
        }

        private void btnDownload_Click(object sender, EventArgs e)
        {
            var file = Environment.CurrentDirectory + "\\SZ.screen";

            // Stops before touching the file or the cards when no processor is connected.
            if (!conn.IsProcessorConnected)
            {
                Util.ShowErrorMessage("设备未连接", "错误", MessageBoxIcon.Error);
                return;
            }

            ScreenConfig config = null;
            try
            {
                config = ScreenConfig.LoadFromFile(file);
            }
            catch (Exception ex)
            {
                Console.WriteLine(">>>> Exception: {0}", ex.Message);
                Util.ShowErrorMessage("加载大屏配置失败", "错误", MessageBoxIcon.Error);
                return;
            }

            // 检查接收卡数量
            if (!CheckVcsNum())
                return;

            // SaveVcsParam is listed after SendVcsData because it parses the box file that
            // SendVcsData writes.
            var tasks = new List<Task>()
            {
                new Task((cb) => SendVcsData(config, cb), "STA"),
                new Task(cb=>SendVcsPos(cb)),
                new Task(cb=>SendVcmData(config, cb)),
                new Task(cb=>SaveVcsParam(cb), "STA"),
            };

            var waitForm = new UserWaitForm();
            Util.RunTasks(tasks, (ret, obj) =>
            {
                this.BeginInvoke(new Action(() =>
                {
                    waitForm.Close();

                    if (!ret)
                        Util.ShowErrorMessage("操作失败: " + obj, "错误", MessageBoxIcon.Error);
                    else
                        Util.ShowInfoMessage("操作成功", "提示", MessageBoxIcon.Information);
                }));
            });
            // ShowDialog blocks here until the completion callback closes the wait form.
            waitForm.ShowDialog();
        }

        private bool CheckVcsNum()
        {
            var tasks = new List<Task>()
            {
                new Task(cb=>sendcard.QueryVcsInfo(cb)),
            };

            // succ and error are assigned in the same UI-thread action that closes the wait form,
            // so both are set by the time ShowDialog returns below.
            var succ = false;
            var error = "";
            var waitForm = new UserWaitForm();
            Util.RunTasks(tasks, (ret, obj) =>
            {
                this.BeginInvoke(new Action(() =>
                {
                    waitForm.Close();
                    succ = ret;
                    error = obj as string;
                }));
            });
            waitForm.ShowDialog();

            if (!succ)
            {
                Util.ShowErrorMessage("查询接收卡数量失败: " + error, "错误", MessageBoxIcon.Error);
                return false;
            }

            // Returns the user's answer, and a rejected count aborts the download.
            var msg = string.Format("检测到{0}张接收卡，请确认数量是否正确？\r\n", sendcard.VcsInfo.TotalCards);
            msg += "如果不正确，请确认连线正常";
            return Util.ShowQuestionMessage(msg, "提示", MessageBoxIcon.Question);
        }

        private void SendVcsData(ScreenConfig config, Callback cb)
        {
            // Writes the configuration's box data to the shared box file before sending it. On
            // failure it reports through cb and sends nothing.
            var boxFile = Util.GetBoxFile();

            try
            {
                System.IO.File.WriteAllBytes(boxFile, config.BoxData);
            }
            catch (Exception ex)
            {
                Console.WriteLine(">>>> Exception: {0}", ex.Message);
                cb(false, "创建箱体文件失败");
                return;
            }

            sendcard.SendBDTParam(-1, 4095, boxFile, cb);
        }

        private void SendVcsPos(Callback cb)
        {
            sendcard.SetVcsDisplayPos(-1, 4095, true, 0, 0, cb);
        }

        private void SaveVcsParam(Callback callback)
        {
            byte[] box, dyn;
            short ignored1, ignored2;
            var boxFile = Util.GetBoxFile();
            try
            {
                // Only the box and dyn parts of the file are used, and the two short outputs are
                // discarded.
                Util.ExtractBDT(boxFile, out box, out dyn, out ignored1, out ignored2);
            }
            catch (Exception ex)
            {
                Console.WriteLine(">>>> Exception: {0}", ex.Message);
                callback(false, "解析接收卡文件失败");
                return;
            }

            // The box length from the file feeds SetVcsSaveBoxData, and verification first waits
            // Constants.SaveVcsBoxTime. The outer callback receives the result of this inner list.
            var tasks = new List<Task>()
            {
                new Task((cb) => sendcard.SendVcsDynData(-1, 4095,true, dyn, cb)),
                new Task((cb) => sendcard.SetVcsFPS(-1, 4095,true, 60, cb)),
                new Task((cb) => sendcard.SetVcsSaveBoxData(-1, 4095, box.Length, cb)),
                new Task((cb) => { System.Threading.Thread.Sleep(Constants.SaveVcsBoxTime); sendcard.VerifyVcsBoxData(-1, 4095, cb); }),
                new Task((cb) => sendcard.SetVcsExecuteFlash(-1, 4095, cb)),
            };
            Util.RunTasks(tasks, callback);
        }

        private void SendVcmData(ScreenConfig config, Callback cb)
        {
            // One rectangle covers the whole screen from the origin, e.g. 1920 by 1080 for a
            // screen of that size. It serves as the display rect and as the single entry of the
            // window list.
            var rect = Rect.Create(0, 0, config.ScreenWidth, config.ScreenHeight);
            var windows = new List<Rect>();
            windows.Add(rect);

            // Windows 0 to 3 each get the same list, with each window set just before its offset.
            var tasks = new List<Task>()
            {
                new Task((callback) => sendcard.SetVcmDisplayRect(rect, callback)),

                new Task((callback) => sendcard.SetVcmPxWindow(0, windows, callback)),
                new Task((callback) => sendcard.SetVcmPxOffset(0, windows, callback)),

                new Task((callback) => sendcard.SetVcmPxWindow(1, windows, callback)),
                new Task((callback) => sendcard.SetVcmPxOffset(1, windows, callback)),

                new Task((callback) => sendcard.SetVcmPxWindow(2, windows, callback)),
                new Task((callback) => sendcard.SetVcmPxOffset(2, windows, callback)),

                new Task((callback) => sendcard.SetVcmPxWindow(3, windows, callback)),
                new Task((callback) => sendcard.SetVcmPxOffset(3, windows, callback)),
            };
            Util.RunTasks(tasks, cb);
        }
    }
}
