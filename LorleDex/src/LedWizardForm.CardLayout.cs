/*
 * Turns a computed card layout into commands for the sending card, and handles the wizard's status
 * display, save buttons and picture-tuning buttons. CalcVcsLayout fills each port's list in
 * vcsLayout with snake-ordered box positions; the Customized connection type uses the node lists
 * in boxLayout instead. SetWindowRect sends each port the bounding window of its boxes from
 * GetWindowRect, and SetVcsPos sends each box's position relative to that same window, so the two
 * must see the same layout. The device commands report through callbacks; these methods spin on a
 * pending flag so the commands run one at a time and stop at the first failure. Callbacks that
 * touch controls are routed onto the UI thread with BeginInvoke.
 */
using Ionic.Zip;
using Renriria.UsbUtil;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;

namespace LorleDex {
    public partial class LedWizardForm : DevExpress.XtraEditors.XtraForm {

        /// <summary>
        /// Every member except Customized is placed by CalcVcsLayout into vcsLayout. Customized is
        /// not handled there; the sending and saving code reads boxLayout for it instead.
        /// </summary>
        internal enum RxCardConnectionType {
            H00, H01, // 水平分组变蛇形, 第一组第一个置左/右
            H10, H11, // 水平分组反向变蛇形, 第一组第一个置左/右
            V00, V01, // 垂直分组变蛇形, 第一组第一个置左/右
            V10, V11, // 垂直分组反向变蛇形, 第一组第一个置左/右
            Customized, // 自定义（蛇形带载）分组，和上述方式不同，不能使用首组分布的方式进行下次规律性计算（分组下表不完全连续）
        }

        /// <summary>
        /// Returns the smallest rectangle holding every rect: the minimum x0/y0 and the maximum
        /// x1/y1. The minimum starts at the screen size and the maximum at zero, so any rect
        /// narrows them.
        /// </summary>
        Rect GetWindowRect(List<Rect> rects) {
            var left = screenWidth;
            var top = screenHeight;
            var right = 0;
            var bottom = 0;
            foreach (var r in rects) {
                if (left > r.x0) {
                    left = r.x0;
                }
                if (top > r.y0) {
                    top = r.y0;
                }
                if (right < r.x1) {
                    right = r.x1;
                }
                if (bottom < r.y1) {
                    bottom = r.y1;
                }
            }
            // Only the bottom edge is clamped here, so with screenHeight 1080 and a rect ending at
            // y1 1200, the height becomes 1080 - top.
            if (bottom > screenHeight) {
                bottom = screenHeight;
            }
            var cx = right - left;
            var cy = bottom - top;
            return Rect.Create(left, top, cx, cy);
        }

        /// <summary>
        /// Works like the Rect overload, but reads realX/realY and right/bottom from each node and
        /// clamps both the right and the bottom edge to the screen. An empty list would leave left
        /// and top at the screen size and give a negative size, which is why SetWindowRect checks
        /// Count before calling it.
        /// </summary>
        Rect GetWindowRect(List<BoxNode> nodes) {
            var left = screenWidth;
            var top = screenHeight;
            var right = 0;
            var bottom = 0;
            foreach (var r in nodes) {
                if (left > r.realX) {
                    left = r.realX;
                }
                if (top > r.realY) {
                    top = r.realY;
                }
                if (right < r.right) {
                    right = r.right;
                }
                if (bottom < r.bottom) {
                    bottom = r.bottom;
                }
            }
            if (right > screenWidth) {
                right = screenWidth;
            }
            if (bottom > screenHeight) {
                bottom = screenHeight;
            }
            var cx = right - left;
            var cy = bottom - top;
            return Rect.Create(left, top, cx, cy);
        }

        /// <summary>
        /// For each of ports 0 to 3, sends the port's display window and then its offset, using the
        /// same one-element list for both. Each command is awaited before the next. The first
        /// failure passes its message to cb and skips the remaining ports. With no processor
        /// connected, nothing is sent and success is reported.
        /// </summary>
        void SetWindowRect(Callback cb) {
            if (!conn.IsProcessorConnected) {
                cb(true, "");
                return;
            }
            var msg = "";
            // All four ports are always sent. A port missing from the layout in use, or without cards,
            // gets an empty window list.
            for (int px = 0; px < 4; px++) {
                var wndList = new List<Rect>();
                // Customized reads boxLayout, while every other type reads vcsLayout, matching the
                // split in CalcVcsLayout and SetVcsPos.
                if (cardConnection == RxCardConnectionType.Customized) {
                    if (boxLayout.ContainsKey(px) && boxLayout[px].Count > 0) {
                        wndList.Add(GetWindowRect(boxLayout[px]));
                    }
                }
                else if (vcsLayout.ContainsKey(px)) {
                    var rects = vcsLayout[px];
                    var rect = GetWindowRect(rects);
                    wndList.Add(rect);
                }
                // pending and error are reset before each command because the same flags are
                // reused for the window and the offset of every port.
                var pending = true;
                var error = false;
                sendcard.SetVcmPxWindow(px, wndList, (ret, obj) => {
                    if (!ret) {
                        msg = obj as String;
                        error = true;
                    }
                    pending = false;
                }, 1000);
                // Blocks the calling thread until the callback clears pending. The 1000 passed
                // above is handed to the sending card with the request.
                while (pending) {
                    Thread.Sleep(1);
                }
                // The offset is only sent after the window for the same port succeeded.
                if (error) {
                    cb(false, msg);
                    return;
                }
                // The offset command gets the same wndList as the window command, so both describe
                // one rectangle.
                pending = true;
                error = false;
                sendcard.SetVcmPxOffset(px, wndList, (ret, obj) => {
                    if (!ret) {
                        msg = obj as String;
                        error = true;
                    }
                    pending = false;
                }, 1000);
                while (pending) {
                    Thread.Sleep(1);
                }
                if (error) {
                    cb(false, msg);
                    return;
                }
            }
            cb(true, "");
        }

        /// <summary>
        /// One record per box that SetVcsPos sends. id is the box's index in its port list, and x/y
        /// are relative to the port's window.
        /// </summary>
        internal class VcsPosInfo {
            public int px;
            public int id;
            public int x;
            public int y;
            public static VcsPosInfo Create(int px, int id, int x, int y) {
                var pos = new VcsPosInfo();
                pos.px = px;
                pos.id = id;
                pos.x = x;
                pos.y = y;
                return pos;
            }
        };

        /// <summary>
        /// Sends every box's position within its port's window, one awaited command per box.
        /// toFlash is passed through to each command. With no processor connected, nothing is sent
        /// and success is reported.
        /// </summary>
        void SetVcsPos(Boolean toFlash, Callback cb) {
            if (!conn.IsProcessorConnected) {
                cb(true, "");
                return;
            }
            var msg = "";
            // The list is rebuilt on each call. An entry is added before its command is sent, so
            // after a failure the list ends with the box that failed.
            vcsPosList.Clear();
            if (cardConnection != RxCardConnectionType.Customized) {
                foreach (var pair in vcsLayout) {
                    var px = pair.Key;
                    var rects = pair.Value;
                    // The window is computed once per port from the whole list, the same way
                    // SetWindowRect does, so positions and window agree.
                    var rect = GetWindowRect(rects);
                    for (int i = 0; i < rects.Count; i++) {
                        var node = rects[i];
                        var pending = true;
                        var error = false;
                        // Position relative to the window. For example, a window at x 256 and a
                        // box at x 384 give x 128.
                        var x = node.x - rect.x;
                        var y = node.y - rect.y;
                        vcsPosList.Add(VcsPosInfo.Create(px, i, x, y));
                        sendcard.SetVcsDisplayPos(px, i, toFlash ? true : false, x, y, (ret, obj) => {
                            if (!ret) {
                                msg = obj as String;
                                error = true;
                            }
                            pending = false;
                        }, 1000);
                        while (pending) {
                            Thread.Sleep(1);
                        }
                        if (error) {
                            cb(false, msg);
                            return;
                        }
                    }
                }
            }
            else {
                // Same sequence for the Customized layout, using realX/realY of each node against
                // the node window.
                foreach (var pair in boxLayout) {
                    var px = pair.Key;
                    var nodes = pair.Value;
                    var rect = GetWindowRect(nodes);
                    for (int i = 0; i < nodes.Count; i++) {
                        var node = nodes[i];
                        var pending = true;
                        var error = false;
                        var x = node.realX - rect.x;
                        var y = node.realY - rect.y;
                        vcsPosList.Add(VcsPosInfo.Create(px, i, x, y));
                        sendcard.SetVcsDisplayPos(px, i, toFlash ? true : false, x, y, (ret, obj) => {
                            if (!ret) {
                                msg = obj as String;
                                error = true;
                            }
                            pending = false;
                        }, 1000);
                        while (pending) {
                            Thread.Sleep(1);
                        }
                        if (error) {
                            cb(false, msg);
                            return;
                        }
                    }
                }
            }
            cb(true, "");
        }

        /// <summary>
        /// Passes cb straight to the sending card with a 5000 timeout, so unlike the methods above
        /// it does not wait here.
        /// </summary>
        void SaveVcmParam(Callback cb) {
            if (!conn.IsProcessorConnected) {
                cb(true, "");
                return;
            }
            sendcard.SaveVcmParam(cb, 5000);
        }

        /// <summary>
        /// Builds box data into the file from Util.GetBoxFile using the module settings. On failure
        /// it shows an overload error and returns an empty string, so callers must check for "". On
        /// success it refreshes the effect panel from the same file.
        /// </summary>
        String CreateBoxData() {
            var boxFile = Util.GetBoxFile();
            var ret = Util.CreateBDT(boxFile, modulePath,
                moduleCol, moduleRow, groupNum, sectorNum,
                moduleWidth, moduleHeight, moduleDirection);
            if (!ret) {
                Util.ShowErrorMessage("超出带载", "错误", MessageBoxIcon.Error);
                return "";
            }
            // 更新带载图 (尽量不要在此处调用UI上下文)
            effectPanel.UpdateEffect(boxFile);
            return boxFile;
        }

        /// <summary>
        /// Fills x, y, cx and cy of each rect in vcsLayout for the current connection type. The H
        /// types lay each port's boxes in rows of vcsCol, and the V types lay them in columns of
        /// vcsRow. Every other row or column is reversed so consecutive boxes snake. Each port's
        /// group continues where the previous one ended, in dictionary enumeration order.
        /// Customized matches no case and leaves the rects unchanged.
        /// </summary>
        void CalcVcsLayout() {
            switch (cardConnection) {
                case RxCardConnectionType.H00: {
                        // 水平分组变蛇形, 第一组第一个置左/右
                        var col = 0; // 第 0 列
                        foreach (var pair in vcsLayout) {
                            var px = pair.Key;
                            var rects = pair.Value;
                            // Ceiling division. 7 boxes with vcsCol 3 give (7 + 2) / 3 = 3 rows.
                            var rows = (rects.Count + vcsCol - 1) / vcsCol;
                            for (int index = 0; index < rects.Count; index++) {
                                var x = index % vcsCol;
                                var y = index / vcsCol;
                                // Odd rows run right to left. With vcsCol 3, index 3 starts row 1
                                // at x 0, which becomes x 2. Index 6 starts row 2 at x 0 and stays
                                // there.
                                if (y % 2 == 1) {
                                    x = vcsCol - 1 - x;
                                }
                                rects[index].x = x * boxWidth;
                                // col is the running row offset: the first port starts at row 0,
                                // and the next port starts below the rows used so far.
                                rects[index].y = (y + col) * boxHeight;
                                rects[index].cx = boxWidth;
                                rects[index].cy = boxHeight;
                            }
                            // Moves the next port's group past this one. With 7 boxes in rows of
                            // 3, the next group starts 3 rows lower.
                            col += rows;
                        }
                    }
                    break;
                case RxCardConnectionType.H01: {
                        // 水平分组变蛇形, 第一组第一个置右
                        var col = 0; // 第 0 列
                        foreach (var pair in vcsLayout) {
                            var px = pair.Key;
                            var rects = pair.Value;
                            var rows = (rects.Count + vcsCol - 1) / vcsCol;
                            for (int index = 0; index < rects.Count; index++) {
                                var x = index % vcsCol;
                                var y = index / vcsCol;
                                if (y % 2 == 0) {
                                    x = vcsCol - 1 - x;
                                }
                                rects[index].x = x * boxWidth;
                                rects[index].y = (y + col) * boxHeight;
                                rects[index].cx = boxWidth;
                                rects[index].cy = boxHeight;
                            }
                            col += rows;
                        }
                    }
                    break;
                case RxCardConnectionType.H10: {
                        // 水平分组反向变蛇形, 第一组第一个置左
                        var col = vcsRow - 1; // 倒数第 0 列
                        foreach (var pair in vcsLayout) {
                            var px = pair.Key;
                            var rects = pair.Value;
                            var rows = (rects.Count + vcsCol - 1) / vcsCol;
                            for (int index = 0; index < rects.Count; index++) {
                                var x = index % vcsCol;
                                var y = index / vcsCol;
                                if (y % 2 == 1) {
                                    x = vcsCol - 1 - x;
                                }
                                rects[index].x = x * boxWidth;
                                // Rows grow upward. With vcsRow 4 and col 3, index 0 lands on row
                                // 3 and index vcsCol lands on row 2.
                                rects[index].y = (col - y) * boxHeight;
                                rects[index].cx = boxWidth;
                                rects[index].cy = boxHeight;
                            }
                            col -= rows;
                        }
                    }
                    break;
                case RxCardConnectionType.H11: {
                        // 水平分组反向变蛇形, 第一组第一个置右
                        var col = vcsRow - 1; // 倒数第 0 列
                        foreach (var pair in vcsLayout) {
                            var px = pair.Key;
                            var rects = pair.Value;
                            var rows = (rects.Count + vcsCol - 1) / vcsCol;
                            for (int index = 0; index < rects.Count; index++) {
                                var x = index % vcsCol;
                                var y = index / vcsCol;
                                if (y % 2 == 0) {
                                    x = vcsCol - 1 - x;
                                }
                                rects[index].x = x * boxWidth;
                                rects[index].y = (col - y) * boxHeight;
                                rects[index].cx = boxWidth;
                                rects[index].cy = boxHeight;
                            }
                            col -= rows;
                        }
                    }
                    break;
                // Vertical version: index % vcsRow walks down a column and index / vcsRow picks
                // the column. Odd columns run bottom to top, and row is the running column offset.
                case RxCardConnectionType.V00: {
                        var row = 0; // 第 0 行
                        foreach (var pair in vcsLayout) {
                            var px = pair.Key;
                            var rects = pair.Value;
                            // Ceiling division by column height. 5 boxes with vcsRow 2 use 3
                            // columns.
                            var cols = (rects.Count + vcsRow - 1) / vcsRow;
                            for (int index = 0; index < rects.Count; index++) {
                                var x = index % vcsRow;
                                var y = index / vcsRow;
                                if (y % 2 == 1) {
                                    x = vcsRow - 1 - x;
                                }
                                rects[index].x = (y + row) * boxWidth;
                                rects[index].y = x * boxHeight;
                                rects[index].cx = boxWidth;
                                rects[index].cy = boxHeight;
                            }
                            row += cols;
                        }
                    }
                    break;
                case RxCardConnectionType.V01: {
                        // Starts at the last column, vcsCol - 1, and each port's group moves left.
                        var row = vcsCol - 1; // 倒数第 0 行
                        foreach (var pair in vcsLayout) {
                            var px = pair.Key;
                            var rects = pair.Value;
                            var cols = (rects.Count + vcsRow - 1) / vcsRow;
                            for (int index = 0; index < rects.Count; index++) {
                                var x = index % vcsRow;
                                var y = index / vcsRow;
                                if (y % 2 == 1) {
                                    x = vcsRow - 1 - x;
                                }
                                // Columns are counted leftward from the running offset.
                                rects[index].x = (row - y) * boxWidth;
                                rects[index].y = x * boxHeight;
                                rects[index].cx = boxWidth;
                                rects[index].cy = boxHeight;
                            }
                            row -= cols;
                        }
                    }
                    break;
                case RxCardConnectionType.V10: {
                        var row = 0; // 第 0 行
                        foreach (var pair in vcsLayout) {
                            var px = pair.Key;
                            var rects = pair.Value;
                            var cols = (rects.Count + vcsRow - 1) / vcsRow;
                            for (int index = 0; index < rects.Count; index++) {
                                var x = index % vcsRow;
                                var y = index / vcsRow;
                                // V10 and V11 reverse even columns instead of odd ones, so the
                                // first column runs bottom to top.
                                if (y % 2 == 0) {
                                    x = vcsRow - 1 - x;
                                }
                                rects[index].x = (y + row) * boxWidth;
                                rects[index].y = x * boxHeight;
                                rects[index].cx = boxWidth;
                                rects[index].cy = boxHeight;
                            }
                            row += cols;
                        }
                    }
                    break;
                case RxCardConnectionType.V11: {
                        var row = vcsCol - 1; // 倒数第 0 行
                        foreach (var pair in vcsLayout) {
                            var px = pair.Key;
                            var rects = pair.Value;
                            var cols = (rects.Count + vcsRow - 1) / vcsRow;
                            for (int index = 0; index < rects.Count; index++) {
                                var x = index % vcsRow;
                                var y = index / vcsRow;
                                if (y % 2 == 0) {
                                    x = vcsRow - 1 - x;
                                }
                                rects[index].x = (row - y) * boxWidth;
                                rects[index].y = x * boxHeight;
                                rects[index].cx = boxWidth;
                                rects[index].cy = boxHeight;
                            }
                            row -= cols;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// May be raised off the UI thread, so the connection state is read inside the BeginInvoke
        /// call and applied on the UI thread.
        /// </summary>
        public void OnStatusChanged() {
            BeginInvoke(new Action(() => {
                SetConnectionStatus(conn.IsProcessorConnected);
            }));
        }

        void SetConnectionStatus(Boolean connected) {
            // Repeated reports of the same state do nothing, so the timer is not restarted and the
            // controls are not reset.
            if (isConnected == connected) {
                return;
            }
            isConnected = connected;
            if (connected) {
                picStatus.Image = Properties.Resources.usb_connected;
                lblStatus.Text = "设备已连接";
                lblStatus.ForeColor = Color.FromArgb(0xF0, 0xF0, 0xF0);
                lblStatus.Visible = true;
                statusTimer.Start();
            }
            else {
                picStatus.Image = Properties.Resources.usb_disconnected;
                lblStatus.Text = "设备已断开";
                lblStatus.ForeColor = Color.FromArgb(0xFF, 0x00, 0x00);
                lblStatus.Visible = true;
                statusTimer.Stop();
                this.defaultToolTipController1.SetToolTip(this.picStatus, null);
            }
        }

        /// <summary>
        /// Runs when Finish is clicked and may cancel closing.
        /// </summary>
        void wizardControl1_FinishClick(object sender, CancelEventArgs e) {
            // The prompt only appears for a connected device in a Renriria mode whose parameters
            // are not yet saved.
            if (!conn.IsProcessorConnected) {
                return;
            }
            if (!Util.IsRenririaMode(sendcard.Mode)) {
                return;
            }
            if (isScreenParamSaved) {
                return;
            }
            var yes = Util.ShowQuestionMessage("大屏参数未固化，确认退出？", "提示", MessageBoxIcon.Question);
            // Answering no sets e.Cancel, which keeps the wizard open.
            if (!yes) {
                e.Cancel = true;
            }
            // 退出之前先保存临时配置文件（用于下次使用）
            try {
                // The temporary screen file is written whether or not the user cancelled. Any
                // exception here is only printed to the console, so finishing is never blocked by
                // it.
                var tmpFile = Util.GetTempScreenFile();
                WriteScreenFile(tmpFile);
            } catch (Exception ex) {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// The box file copy is made before the device save starts. The save result is stored on
        /// the UI thread, where it also updates the finish button images.
        /// </summary>
        private void btnSaveParamToDevice_Click(object sender, EventArgs e) {
            SaveBoxFile();
            SaveParamToDevice(ret => {
                BeginInvoke(new Action(() => {
                    isScreenParamSaved = ret;
                    UpdateFinalButtonStatus();
                }));
            });
        }

        /// <summary>
        /// Writes the temporary screen file once, then copies it to a file the user picks. Any
        /// exception, including one from WriteScreenFile, ends in the same error message.
        /// </summary>
        private void btnSaveScreenFile_Click(object sender, EventArgs e) {
            try {
                String file;
                // Once the temporary file has been written, later clicks copy tmpScreenFile as it
                // is, without writing it again.
                if (isTempScreenFileSaved) {
                    // 使用已生成的临时文件
                    file = tmpScreenFile;
                }
                else {
                    // 先生成临时文件
                    file = Util.GetTempScreenFile();
                    WriteScreenFile(file);
                    isTempScreenFileSaved = true;
                    tmpScreenFile = file;
                }
                // 另存为用户指定文件
                var fdlg = new SaveFileDialog();
                fdlg.Filter = "大屏配置文件(*.screen)|*.screen";
                fdlg.FilterIndex = 0;
                fdlg.RestoreDirectory = true;
                // Suggested name made from vendor, module name and screen size, for example
                // vendor_name_1920x1080. The dialog adds the .screen filter.
                fdlg.FileName = $"{moduleVendor}_{moduleName}_{screenWidth}x{screenHeight}";
                if (fdlg.ShowDialog() == DialogResult.OK) {
                    // The third argument allows an existing file to be overwritten.
                    System.IO.File.Copy(file, fdlg.FileName, true);
                    Util.ShowInfoMessage("文件保存成功", "提示", MessageBoxIcon.Information);
                    isScreenFileSaved = true;
                    UpdateFinalButtonStatus();
                }
            } catch (Exception ex) {
                Console.WriteLine(ex.Message);
                Util.ShowErrorMessage("保存文件失败", "错误", MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies the current box file to a temp file named after the module and box size. Failures
        /// are only printed to the console.
        /// </summary>
        void SaveBoxFile()
        {
            try {
                var tempBdt = Util.GetBoxFile();
                // The timestamp suffix is an underscore followed by the local time as 14 digits,
                // so copies made at different seconds get different names.
                var bdtName = $"{moduleVendor}_{moduleName}_{boxWidth}x{boxHeight}{DateTime.Now:_yyyyMMddHHmmss}.bdt";
                var tempFile = Util.GetTempFile(bdtName);
                System.IO.File.Copy(tempBdt, tempFile, true);
            }
            catch(Exception ex) {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Each save button shows an image after its save succeeded and none before.
        /// </summary>
        void UpdateFinalButtonStatus() {
            if (isScreenParamSaved) {
                btnSaveParamToDevice.Image = (Image)(resources.GetObject("btnSaveParamToDevice.Image"));
            }
            else {
                btnSaveParamToDevice.Image = null;
            }
            if (isScreenFileSaved) {
                btnSaveScreenFile.Image = (Image)(resources.GetObject("btnSaveParamToDevice.Image"));
            }
            else {
                btnSaveScreenFile.Image = null;
            }
        }

        private void WriteScreenFile(String file) {
            var screenConfig = new ScreenConfig();
            screenConfig.Mode = sendcard.Mode;
            screenConfig.PortNum = sendcard.PortNum;
            // Renriria modes store the screen size, one of the two layouts chosen by connection
            // type, and the raw box data. Other modes store one parameter set per port instead.
            // ReadAllBytes throws if the box file is missing, so callers catch.
            if (Util.IsRenririaMode(screenConfig.Mode)) {
                screenConfig.ScreenWidth = screenWidth;
                screenConfig.ScreenHeight = screenHeight;
                if (cardConnection != RxCardConnectionType.Customized) {
                    screenConfig.VcsLayout = vcsLayout;
                }
                else {
                    screenConfig.BoxLayout = boxLayout;
                }
                screenConfig.BoxData = System.IO.File.ReadAllBytes(Util.GetBoxFile());
            }
            else {
                // Non-Renriria modes write one entry per port, from 0 to PortNum - 1, read from
                // the sending card.
                screenConfig.PortParams = new List<SenderPortParam>();
                for (int i = 0; i < sendcard.PortNum; i++) {
                    screenConfig.PortParams.Add(sendcard.GetPortParam(i));
                }
            }
            screenConfig.SaveToFile(file);
        }

        /// <summary>
        /// Checks the mode option that matches the card's current mode. Any mode not listed falls
        /// to the default case and checks cbModeRenririaGold.
        /// </summary>
        private void pageMode_PageInit(object sender, EventArgs e) {
            switch (sendcard.Mode) {
                case SenderMode.M:
                    cbModeM.Checked = true;
                    break;
                case SenderMode.L:
                    cbModeL.Checked = true;
                    break;
                case SenderMode.K:
                    cbModeK.Checked = true;
                    break;
                case SenderMode.N:
                    cbModeN.Checked = true;
                    break;
                case SenderMode.RENRIRIA:
                    cbModeRenriria.Checked = true;
                    break;
                default:
                    cbModeRenririaGold.Checked = true;
                    break;
            }
        }

        private void pageMode_PageCommit(object sender, EventArgs e) {
            // Port pages start again from the first port after every mode commit.
            portIndex = 0;
            // The two save buttons are only offered in Renriria modes, matching the modes in which
            // FinishClick prompts.
            if (!Util.IsRenririaMode(sendcard.Mode)) {
                btnSaveParamToDevice.Visible = false;
                btnSaveScreenFile.Visible = false;
            }
            else {
                btnSaveParamToDevice.Visible = true;
                btnSaveScreenFile.Visible = true;
            }
        }

        private void pagePort_PageInit(object sender, EventArgs e) {
            // The title shows a 1-based port number, so portIndex 0 appears as port 1.
            pagePort.Text = $"网口{portIndex + 1}带载";
            var param = sendcard.GetPortParam(portIndex);
            spinPortX.Value = param.x;
            spinPortY.Value = param.y;
            spinPortCx.Value = param.cx;
            spinPortCy.Value = param.cy;
        }

        private void pagePort_PageCommit(object sender, EventArgs e) {
            // do nothing
        }

        void btnSendPortParam_Click(object sender, EventArgs e) {
            SendPortParam();
        }

        // 正常返回 false
        bool SendPortParam() {
            // Also returns false without sending when no processor is connected.
            if (!conn.IsProcessorConnected) {
                return false;
            }
            SenderPortParam param;
            param = default(SenderPortParam);
            param.mode = sendcard.Mode;
            param.x = (UInt16)spinPortX.Value;
            param.y = (UInt16)spinPortY.Value;
            param.cx = (UInt16)spinPortCx.Value;
            param.cy = (UInt16)spinPortCy.Value;
            // A zero width or height sends the port disabled instead of sending an empty area.
            if (param.cx == 0 || param.cy == 0) {
                param.enable = false;
            }
            else {
                param.enable = true;
            }
            var dlg = new UserWaitForm();
            var error = false;
            // The modal wait dialog blocks below until the callback closes it. error is set in the
            // same UI-thread call that closes the dialog, before control returns to the caller, so
            // the returned value reflects the send.
            sendcard.SetPortParam(portIndex, param, (ret, msg) => {
                BeginInvoke(new Action(() => {
                    dlg.Close();
                    if (!ret) {
                        Util.ShowDebugError(msg as String);
                        Util.ShowErrorMessage("发送网口带载参数失败", "错误", MessageBoxIcon.Error);
                        error = true;
                    }
                }));
            }, 1000);
            dlg.ShowDialog();
            return error;
        }

        void btnPrevPage_Click(object sender, EventArgs e) {
            wizardControl1.SetPreviousPage();
        }

        /// <summary>
        /// Lowers SclkLen one step at a time toward MinFreqValue. Each step rewrites the box file,
        /// sends it, refreshes the panel and asks whether the screen still looks right. A no answer
        /// restores the previous step and stops. For example, from 10 with a minimum of 8, it tries
        /// 9 and then 8, then reports that tuning is done.
        /// </summary>
        void btnEffectClock_Click(object sender, EventArgs e) {
            var file = Util.GetBoxFile();
            var sclk = effectPanel.CurrentEffect.SclkLen;
            if (sclk <= effectPanel.MinFreqValue) {
                return;
            }
            while (sclk > effectPanel.MinFreqValue) {
                sclk--;
                // If the value cannot be written, it stops silently and keeps the last value that
                // was sent.
                var freqSet = EffectHelper.SetSclkFreq(file, sclk);
                if (!freqSet) {
                    return;
                }
                var pending = true;
                var error = false;
                SendBoxData(file, false, ret => {
                    error = !ret;
                    pending = false;
                });
                // Waits for each send before asking the user, so the question refers to what the
                // screen now shows.
                while (pending) {
                    Thread.Sleep(1);
                }
                if (error) {
                    return;
                }
                effectPanel.UpdateEffect(file);
                var msg = "大屏是否显示正常?\r\n点击“是”继续优化\r\n点击“否”退回到上一次优化结果";
                if (!Util.ShowQuestionMessage(msg, "提示", MessageBoxIcon.Question)) {
                    // Reverting writes and sends the previous value. That send has no callback, so
                    // its result is not awaited.
                    sclk++;
                    EffectHelper.SetSclkFreq(file, sclk);
                    effectPanel.UpdateEffect(file);
                    SendBoxData(file, false, null);
                    return;
                }
            }
            Util.ShowInfoMessage("优化完成", "提示", MessageBoxIcon.Information);
        }

        /// <summary>
        /// Moves to the previous entry in the refresh-rate list. An index of 0 or below means there
        /// is no earlier entry, so the user is sent to the advanced settings instead.
        /// </summary>
        void btnBrightUp_Click(object sender, EventArgs e) {
            var list = new List<int>();
            var index = effectPanel.GetReflashRateList(list);
            if (index <= 0) {
                Util.ShowInfoMessage("无法调节亮度，请尝试高级设置", "提示", MessageBoxIcon.Information);
                return;
            }
            var file = Util.GetBoxFile();
            var newValue = list[index - 1];
            var ret = EffectHelper.SetReflashRatio(file, newValue);
            if (!ret) {
                Util.ShowInfoMessage("无法调节亮度，请尝试高级设置", "提示", MessageBoxIcon.Information);
                return;
            }
            effectPanel.UpdateEffect(file);
            SendBoxData(file, false, null);
        }

        private void btnBrightDown_Click(object sender, EventArgs e) {
            var list = new List<int>();
            var index = effectPanel.GetReflashRateList(list);
            // There is no next entry when the current index is already the last one.
            if (index >= list.Count - 1) {
                Util.ShowInfoMessage("无法调节亮度，请尝试高级设置", "提示", MessageBoxIcon.Information);
                return;
            }
            var file = Util.GetBoxFile();
            var newValue = list[index + 1];
            var ret = EffectHelper.SetReflashRatio(file, newValue);
            if (!ret) {
                Util.ShowInfoMessage("无法调节亮度，请尝试高级设置", "提示", MessageBoxIcon.Information);
                return;
            }
            effectPanel.UpdateEffect(file);
            SendBoxData(file, false, null);
        }

        /// <summary>
        /// The check stops the byte at 255 instead of wrapping it to 0.
        /// </summary>
        private void btnSharpUp_Click(object sender, EventArgs e) {
            Byte sharp = processor.Sharpness;
            if (sharp < 255) {
                sharp++;
            }
            processor.Sharpness = sharp;
        }

        /// <summary>
        /// The check stops the byte at 0 instead of wrapping it to 255.
        /// </summary>
        private void btnSharpDown_Click(object sender, EventArgs e) {
            Byte sharp = processor.Sharpness;
            if (sharp > 0) {
                sharp--;
            }
            processor.Sharpness = sharp;
        }

        private void btnRUp_Click(object sender, EventArgs e) {
            SetBrightness(1, 0, 0);

        }

        private void btnGUp_Click(object sender, EventArgs e) {
            SetBrightness(0, 1, 0);
        }

        private void btnBUp_Click(object sender, EventArgs e) {
            SetBrightness(0, 0, 1);
        }

        private void btnRDown_Click(object sender, EventArgs e) {
            SetBrightness(-1, 0, 0);
        }

        private void btnGDown_Click(object sender, EventArgs e) {
            SetBrightness(0, -1, 0);
        }

        private void btnBDown_Click(object sender, EventArgs e) {
            SetBrightness(0, 0, -1);
        }

        /// <summary>
        /// Adds the signed steps in int so that nothing wraps before clipping. For example, r 255
        /// plus 1 gives 256, which clips to 255, and 0 minus 1 clips to 0. The whole struct is
        /// written back so that all three channels are set together.
        /// </summary>
        void SetBrightness(int dr, int dg, int db) {
            Brightness bright = processor.ScreenBrightness;
            int r = bright.r + dr;
            int g = bright.g + dg;
            int b = bright.b + db;
            r = Util.Clip(r, 0, 255);
            g = Util.Clip(g, 0, 255);
            b = Util.Clip(b, 0, 255);
            bright.r = (Byte)r;
            bright.g = (Byte)g;
            bright.b = (Byte)b;
            processor.ScreenBrightness = bright;
        }

        private void btnExpertEffect_Click(object sender, EventArgs e) {
            // The flag is set before SetNextPage so it already holds when the next page is chosen.
            toDisplayEffect = true;
            wizardControl1.SetNextPage();
        }

        private void btnLearn_Click(object sender, EventArgs e) {
            if (!conn.IsProcessorConnected) {
                Util.ShowErrorMessage("设备未连接", "错误", MessageBoxIcon.Error);
                return;
            }
            // Two tasks are handed to Util.RunTasks: the first starts learning, and the second
            // waits 5 seconds before asking for the learning result.
            var list = new List<Task>() {
                new Task(cb => {
                    sendcard.NModeLearnStart(cb, 1000);
                }, ""),
                new Task(cb => {
                    System.Threading.Thread.Sleep(5000);
                    sendcard.NModeLearnResult(cb, 1000);
                }, ""),
            };
            bool succ = false;
            String msg = "";
            var dlg = new UserWaitForm();
            // succ is set on the UI thread before the wait dialog closes, so it holds the result
            // once ShowDialog returns. The wizard only moves on after a successful learn.
            Util.RunTasks(list, (ret, obj) => {
                BeginInvoke(new Action(() => {
                    succ = ret;
                    msg = obj as String;
                    dlg.Close();
                }));
            });
            dlg.ShowDialog();
            if (succ) {
                Util.ShowInfoMessage("学习成功", "提示", MessageBoxIcon.Information);
                wizardControl1.SetNextPage();
            }
            else {
                Util.ShowErrorMessage("学习失败", "错误", MessageBoxIcon.Error);
            }
        }
    }
}
