/*
 * A factory-test dialog whose three buttons each load a fixed screen file from the working
 * directory and push it to the connected sending card. SendScreenFile checks the connection and
 * loads the config. It then hands a list of callback-driven steps to Util.RunTasks while a modal
 * wait form blocks the dialog, and the completion closes that form and reports the outcome.
 * Renriria-mode files get a card-count check, a box-data upload and a nested step list that sets
 * the screen rect, per-port windows and per-card positions. Other modes skip those steps and set
 * port parameters instead.
 */
using Renriria.UsbUtil;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace LorleDex
{
    public partial class FactoryTestForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Only used to check that the processor is connected before anything is loaded or sent.
        /// </summary>
        private ConnectHelper conn = null;
        /// <summary>
        /// Every device step goes through this controller. Each of its calls takes a Callback that
        /// ends the step with a success flag and a message.
        /// </summary>
        private SendCardController sendcard = null;

        public FactoryTestForm(ConnectHelper connectHelper, SendCardController sendcardController)
        {
            // Reuses the running executable's icon for the dialog.
            Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            InitializeComponent();
            conn = connectHelper;
            sendcard = sendcardController;
        }

        private void btnTestRenririaMode_Click(object sender, EventArgs e)
        {
            // The path is built from the process working directory, so the file is found only if
            // the program runs from the folder holding it.
            var file = Environment.CurrentDirectory + "\\Renriria.screen";
            SendScreenFile(file);
        }

        private void btnTestLMode_Click(object sender, EventArgs e)
        {
            var file = Environment.CurrentDirectory + "\\L.screen";
            SendScreenFile(file);
        }

        private void btnTestKMode_Click(object sender, EventArgs e)
        {
            var file = Environment.CurrentDirectory + "\\K.screen";
            SendScreenFile(file);
        }

        private void SendScreenFile(string file)
        {
            // The check comes before the file is read, so an unplugged device fails at once with
            // no load attempt.
            if (!conn.IsProcessorConnected)
            {
                Util.ShowErrorMessage("设备未连接", "错误", MessageBoxIcon.Hand);
                return;
            }
            ScreenConfig config = null;
            try
            {
                // A load failure writes the exception text to the console, shows an error and
                // returns before any task list is built.
                config = ScreenConfig.LoadFromFile(file);
            }
            catch (Exception e)
            {
                Console.WriteLine(">>>> Exception: {0}", e.Message);
                Util.ShowErrorMessage("加载大屏配置失败", "错误", MessageBoxIcon.Hand);
                return;
            }

            // The steps query the mode, switch the card to the file's mode, check the card count,
            // send cabinet data and then send layout. The count and cabinet steps report success
            // at once outside Renriria mode, so every mode uses this same list.
            List<Task> tasks = new List<Task>()
            {
                new Task((cb) =>
                {
                    // Querying the mode first means the run fails early if the card does not
                    // answer.
                    sendcard.QueryMode(cb, 1000);
                }),
                new Task((cb) =>
                {
                    // The target mode comes from the loaded file, not from which button was
                    // pressed.
                    SwitchSystem(config.Mode, cb);
                }),
                new Task((cb) =>
                {
                    CheckVcsCount(config.Mode, cb);
                }),
                new Task((cb) =>
                {
                    SendVcsData(config, cb);
                }, "STA"),
                new Task((cb) =>
                {
                    SendVcmData(config, cb);
                }),
            };
            UserWaitForm waiting = new UserWaitForm();
            // The completion uses BeginInvoke so that closing the wait form and showing the
            // message happen on the UI thread. On failure, obj is appended to the error text.
            Util.RunTasks(tasks, (ret, obj) =>
            {
                BeginInvoke(new Action(() =>
                {
                    waiting.Close();
                    if (!ret)
                    {
                        Util.ShowErrorMessage("操作失败: " + obj, "错误", MessageBoxIcon.Hand);
                    }
                    else
                    {
                        Util.ShowInfoMessage("操作成功，请观察大屏是否显示", "提示", MessageBoxIcon.Asterisk);
                    }
                }));
            });
            // ShowDialog blocks this handler until the completion closes the wait form.
            waiting.ShowDialog();
        }

        private void SwitchSystem(SenderMode mode, Callback cb)
        {
            sendcard.SwitchMode(mode, cb, 1000);
        }

        private void CheckVcsCount(SenderMode mode, Callback cb)
        {
            if (!Util.IsRenririaMode(mode))
            {
                // Outside Renriria mode the step succeeds with an empty message and sends nothing.
                cb(true, "");
                return;
            }

            sendcard.QueryVcsInfo((ret, obj) =>
            {
                if (!ret)
                {
                    // A failed query passes its own flag and message straight through.
                    cb(ret, obj);
                    return;
                }
                // A Renriria test screen must report exactly 6 receiving cards. Any other count
                // fails the whole run and names the count found.
                if (sendcard.VcsInfo.TotalCards != 6)
                {
                    cb(false, "接收卡数量不正确：" + sendcard.VcsInfo.TotalCards);
                    return;
                }
                cb(true, "");
            }, 1000);
        }

        private void SendVcsData(ScreenConfig config, Callback cb)
        {
            if (!Util.IsRenririaMode(config.Mode))
            {
                cb(true, "");
                return;
            }
            // The box data from the config is written to a file first, because SendBDTParam takes
            // a path rather than bytes.
            var path = Util.GetBoxFile();
            try
            {
                File.WriteAllBytes(path, config.BoxData);
            }
            catch (Exception e)
            {
                Console.WriteLine(">>>> Exception: {0}", e.Message);
                // A write failure ends the step with a fixed message and skips the send.
                cb(false, "创建箱体文件失败");
                return;
            }
            sendcard.SendBDTParam(-1, 0xFFF, path, cb, 1000);
        }

        private void SendVcmData(ScreenConfig config, Callback cb)
        {
            // Renriria mode sends the screen and window layout. Every other mode sends per-port
            // parameters.
            if (Util.IsRenririaMode(config.Mode))
            {
                SendVcmDataForRenriria(config, cb);
            }
            else
            {
                SendVcmDataForLKN(config, cb);
            }
        }

        private void SendVcmDataForLKN(ScreenConfig config, Callback cb)
        {
            // These locals are shared with the callback. The loop waits until the callback clears
            // pending, then reads succ and msg.
            bool pending = false, succ = false;
            string msg = "";
            // Ports are numbered by their index in PortParams. The first port that fails stops the
            // loop, and its message is reported.
            for (int port = 0; port < config.PortParams.Count; port++)
            {
                pending = true;
                var param = config.PortParams[port];
                sendcard.SetPortParam(port, param, (ret, obj) =>
                {
                    succ = ret;
                    // If obj is not a string, msg becomes null.
                    msg = obj as string;
                    pending = false;
                }, 1000);
                while (pending)
                {
                    System.Threading.Thread.Sleep(1);
                }
                if (!succ)
                {
                    cb(false, msg);
                    return;
                }
            }
            cb(true, "");
        }

        private void SendVcmDataForRenriria(ScreenConfig config, Callback cb)
        {
            Dictionary<int, List<Rect>> vcsLayout = config.VcsLayout;
            Dictionary<int, List<BoxNode>> boxLayout = config.BoxLayout;
            // The steps set the whole screen rect, then each port's window, then each card's
            // position. Passing cb as the completion makes this whole nested list count as the
            // outer run's last step.
            List<Task> tasks = new List<Task>()
            {
                new Task((callback) =>
                {
                    SetScreenRect(config.ScreenWidth, config.ScreenHeight, callback);
                }),
                new Task((callback) =>
                {
                    // BoxLayout is preferred whenever it is present, and VcsLayout is used only
                    // when it is null.
                    if(boxLayout != null)
                    {
                        SetWindowRect(boxLayout, callback);
                    }
                    else
                    {
                        SetWindowRect(vcsLayout, callback);
                    }
                }),
                new Task((callback) =>
                {
                    if(boxLayout != null)
                    {
                        SetVcsPos(boxLayout, false, callback);
                    }
                    else
                    {
                        SetVcsPos(vcsLayout, false, callback);
                    }
                }),
            };
            Util.RunTasks(tasks, cb);
        }

        private void SetScreenRect(int width, int height, Callback cb)
        {
            // The display rect is anchored at the origin and sized to the full screen. For
            // example, 1920 by 1080 gives Rect(0, 0, 1920, 1080).
            Rect rect = Rect.Create(0, 0, width, height);
            sendcard.SetVcmDisplayRect(rect, cb, 1000);
        }

        private void SetWindowRect(Dictionary<int, List<BoxNode>> layout, Callback cb)
        {
            // All four ports 0 to 3 are always sent. A port missing from the layout, or without cards,
            // is sent an empty rect list rather than being skipped.
            for(int port = 0; port < 4; port++)
            {
                List<Rect> rects = new List<Rect>();
                if (layout.ContainsKey(port) && layout[port].Count > 0)
                {
                    var nodes = layout[port];
                    var rect = GetWindowRect(nodes);
                    rects.Add(rect);
                }
                bool pending = true;
                bool error = false;
                string msg = "";
                // Each port gets two calls with the same rects, first the window and then the
                // offset. An error in either one stops the run, so later ports are never sent.
                sendcard.SetVcmPxWindow(port, rects, new Callback((bool ret, object obj) =>
                {
                    if (!ret)
                    {
                        msg = obj as string;
                        error = true;
                    }
                    pending = false;
                }), 1000);
                while (pending)
                {
                    System.Threading.Thread.Sleep(1);
                }
                if (error)
                {
                    cb.Invoke(false, msg);
                    return;
                }
                pending = true;
                error = false;
                sendcard.SetVcmPxOffset(port, rects, new Callback((bool ret, object obj) =>
                {
                    if (!ret)
                    {
                        msg = obj as string;
                        error = true;
                    }
                    pending = false;
                }), 1000);
                while (pending)
                {
                    System.Threading.Thread.Sleep(1);
                }
                if (error)
                {
                    cb.Invoke(false, msg);
                    return;
                }
            }
            cb.Invoke(true, "");
        }

        /// <summary>
        /// Ports are visited in dictionary order, and each card's index within its port's list is
        /// sent as the card number. Both callers pass toFlash as false.
        /// </summary>
        private void SetVcsPos(Dictionary<int, List<BoxNode>> layout, bool toFlash, Callback cb)
        {
            string msg = "";
            foreach(var item in layout)
            {
                var port = item.Key;
                var nodes = item.Value;
                var rect = GetWindowRect(nodes);
                for (int i = 0; i < nodes.Count; i++)
                {
                    var node = nodes[i];
                    bool pending = true;
                    bool error = false;
                    // Positions are relative to the port's bounding rect. Cards at realX 512 and
                    // 640 give a window x of 512 and offsets of 0 and 128.
                    int x = node.realX - rect.x;
                    int y = node.realY - rect.y;
                    sendcard.SetVcsDisplayPos(port, i, toFlash, x, y, new Callback((bool ret, object obj) =>
                    {
                        if (!ret)
                        {
                            msg = obj as string;
                            error = true;
                        }
                        pending = false;
                    }), 1000);
                    while (pending)
                    {
                        System.Threading.Thread.Sleep(1);
                    }
                    if (error)
                    {
                        cb(false, msg);
                        return;
                    }
                }
            }
            cb(true, "");
        }

        private Rect GetWindowRect(List<BoxNode> nodes)
        {
            // The minimums start high and the maximums start at zero, so the first node sets all
            // four values.
            int minX = 4096;
            int minY = 4096;
            int maxX = 0, maxY = 0;
            foreach (var node in nodes)
            {
                if (minX > node.realX)
                {
                    minX = node.realX;
                }
                if (minY > node.realY)
                {
                    minY = node.realY;
                }
                if (maxX < node.right)
                {
                    maxX = node.right;
                }
                if (maxY < node.bottom)
                {
                    maxY = node.bottom;
                }
            }
            // Nodes spanning realX 0 to right 128 and realX 128 to right 256, each with realY 0
            // and bottom 128, give Rect(0, 0, 256, 128).
            int width = maxX - minX;
            int height = maxY - minY;
            return Rect.Create(minX, minY, width, height);
        }

        /// <summary>
        /// This overload mirrors the BoxNode one but reads plain rects. A port is included whenever
        /// its key exists, without checking whether its list is empty.
        /// </summary>
        private void SetWindowRect(Dictionary<int, List<Rect>> layout, Callback cb)
        {
            for(int port = 0; port < 4; port++)
            {
                List<Rect> rects = new List<Rect>();
                if (layout.ContainsKey(port))
                {
                    List<Rect> nodes = layout[port];
                    var rect = GetWindowRect(nodes);
                    rects.Add(rect);
                }
                bool pending = true;
                bool error = false;
                string msg = "";
                sendcard.SetVcmPxWindow(port, rects, new Callback((bool ret, object obj) =>
                {
                    if (!ret)
                    {
                        msg = obj as string;
                        error = true;
                    }
                    pending = false;
                }), 1000);
                while (pending)
                {
                    System.Threading.Thread.Sleep(1);
                }
                if (error)
                {
                    cb.Invoke(false, msg);
                    return;
                }
                pending = true;
                error = false;
                sendcard.SetVcmPxOffset(port, rects, new Callback((bool ret, object obj) =>
                {
                    if (!ret)
                    {
                        msg = obj as string;
                        error = true;
                    }
                    pending = false;
                }), 1000);
                while (pending)
                {
                    System.Threading.Thread.Sleep(1);
                }
                if (error)
                {
                    cb.Invoke(false, msg);
                    return;
                }
            }
            cb.Invoke(true, "");
        }

        private void SetVcsPos(Dictionary<int, List<Rect>> layout, bool toFlash, Callback cb)
        {
            string msg = "";
            foreach (var item in layout)
            {
                var port = item.Key;
                List<Rect> nodes = item.Value;
                var rect = GetWindowRect(nodes);
                for (int i = 0; i < nodes.Count; i++)
                {
                    var node = nodes[i];
                    bool pending = true;
                    bool error = false;
                    // The offset uses each rect's x and y, while the bounding rect below is built
                    // from x0, y0, x1 and y1.
                    int x = node.x - rect.x;
                    int y = node.y - rect.y;
                    sendcard.SetVcsDisplayPos(port, i, toFlash, x, y, new Callback((bool ret, object obj) =>
                    {
                        if (!ret)
                        {
                            msg = obj as string;
                            error = true;
                        }
                        pending = false;
                    }), 1000);
                    while (pending)
                    {
                        System.Threading.Thread.Sleep(1);
                    }
                    if (error)
                    {
                        cb(false, msg);
                        return;
                    }
                }
            }
            cb(true, "");
        }

        /// <summary>
        /// The bounds come from each rect's corner fields. Width and height are the spans between
        /// the extreme corners, so rects from (0,0)-(100,50) and (100,0)-(200,50) give Rect(0, 0,
        /// 200, 50).
        /// </summary>
        private Rect GetWindowRect(List<Rect> rects)
        {
            int minX = 4096;
            int minY = 4096;
            int maxX = 0, maxY = 0;
            foreach (var node in rects)
            {
                if (minX > node.x0)
                {
                    minX = node.x0;
                }
                if (minY > node.y0)
                {
                    minY = node.y0;
                }
                if (maxX < node.x1)
                {
                    maxX = node.x1;
                }
                if (maxY < node.y1)
                {
                    maxY = node.y1;
                }
            }
            int width = maxX - minX;
            int height = maxY - minY;
            return Rect.Create(minX, minY, width, height);
        }
    }
}
