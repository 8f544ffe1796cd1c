/*
 * Lets the user pick one of four fixed output timings and apply it through the controller. Combo
 * box rows mirror timingList by index, so the selected index picks the timing. Applying edits the
 * controller's screen, then runs two queued tasks behind a modal wait form that their completion
 * callback closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace LorleDex
{
    public partial class OutputResolutionForm : XtraForm
    {
        // 输出时序
        List<VideoTiming> timingList = new List<VideoTiming>
        {
            VideoTiming.TIMING_1920x1080,
            VideoTiming.TIMING_800x600, VideoTiming.TIMING_1024x768,
            VideoTiming.TIMING_1360x768
        };

        // 控制对象
        private IProcessorController controller;

        /// <summary>
        /// The controller must be set before InitData, which reads its current output timing.
        /// </summary>
        public OutputResolutionForm(IProcessorController processorController)
        {
            InitializeComponent();
            controller = processorController;
            InitData();
        }

        /// <summary>
        /// 初始化数据显示
        /// </summary>
        private void InitData()
        {
            cboResolution.Properties.Items.Clear();
            string txt;
            foreach(var item in timingList)
            {
                txt = Util.GetTimingDescription(item);
                cboResolution.Properties.Items.Add(txt);
            }

            // A current timing outside the list gives -1, leaving the combo empty; Apply then
            // returns early until a row is chosen.
            int index = timingList.IndexOf(controller.OutputTiming);
            cboResolution.SelectedIndex = index;
        }

        /// <summary>
        /// 应用
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApply_Click(object sender, EventArgs e)
        {
            if(controller == null)
            {
                return;
            }

            // 应用时序
            int index = cboResolution.SelectedIndex;
            if(index < 0 || index >= timingList.Count)
            {
                return;
            }

            ProcessorScreen screen = controller.GetScreen();
            screen.resolution = Util.GetResolutionFromTiming(timingList[index]);
            // The first size entry is kept equal to the new resolution.
            screen.sizes[0] = screen.resolution;

            // 显示等待窗体
            UserWaitForm dlg = new UserWaitForm();
            dlg.SetDescription("正在切换输出分辨率...");

            // 任务列表
            List<Task> tasks = new List<Task>
            {
                new Task((cb)=>
                {
                    // Order matters: the screen is reconfigured and given five seconds before
                    // window 1 is stretched from the origin to the full new resolution.
                    controller.SetScreen(screen);
                    System.Threading.Thread.Sleep(5000);
                    cb(true, "");
                },""),
                
                new Task((cb)=>
                {
                    controller.MoveWindow(1, 0, 0, screen.resolution.width, screen.resolution.height);
                    cb(true, "");
                },""),
            };

            // 运行任务
            Util.RunTasks(tasks, (bool ret, object obj)=>
            {
                // Closing the wait form and showing any error is posted to the form's UI thread;
                // on failure the callback object is used as the message text.
                this.BeginInvoke(new Action(()=>
                {
                    dlg.Close();
                    if(!ret)
                    {
                        Util.ShowErrorMessage(obj as string, "错误", MessageBoxIcon.Hand);
                    }
                }));
            });

            // Blocks here until the completion callback closes the wait form.
            dlg.ShowDialog();
        }
    }
}
