/*
 * Exposes four UserConfig entries for editing in a DevExpress property grid. The constructor binds
 * a Setting instance to propGrid, and Setting's properties read and write UserConfig on every get
 * and set. An edit in the grid is therefore handed to UserConfig as soon as the grid commits it,
 * with no separate save step.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LorleDex
{
    public partial class AdvancedSettingForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Holds no state of its own; each property passes straight through to one UserConfig key,
        /// and DisplayName supplies the caption the grid shows for it.
        /// </summary>
        internal class Setting
        {
            // 发送卡图像宽度
            [DisplayName("发送卡图像宽度")]
            public int VcmWidth
            {
                get
                {
                    // The second argument, 2048, is the fallback given to GetItem for this key;
                    // the other getters pass 128, 8000 and false the same way.
                    return UserConfig.GetItem<int>("vcmWidth", 2048);
                }
                set
                {
                    UserConfig.SetItem<int>("vcmWidth", value);
                }
            }

            // 网口带载的最小宽度
            [DisplayName("网口最小带载宽度")]
            public int MinPxWindowWidth
            {
                get
                {
                    return UserConfig.GetItem<int>("minPxWindowWidth", 128);
                }
                set
                {
                    UserConfig.SetItem<int>("minPxWindowWidth", value);
                }
            }
            // 两帧间空闲时间
            [DisplayName("帧空闲时间")]
            public int FrameTimeRate
            {
                get
                {
                    return UserConfig.GetItem<int>("frameTimeRate", 8000);
                }
                set
                {
                    UserConfig.SetItem<int>("frameTimeRate", value);
                }
            }

            [DisplayName("显示高级芯片设置")]
            public bool ShowAdvancedSetting
            {
                get
                {
                    return UserConfig.GetItem<bool>("showAdvancedSetting", false);
                }
                set
                {
                    UserConfig.SetItem<bool>("showAdvancedSetting", value);
                }
            }
        };

        public AdvancedSettingForm()
        {
            // The form takes the icon associated with the running executable, so every dialog
            // built this way shares the application's icon.
            this.Icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            InitializeComponent();
            Setting setting = new Setting();
            this.propGrid.SelectedObject = setting;
        }
    }
}
