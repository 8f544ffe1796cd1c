using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renriria.UsbUtil;

namespace LorleDex {
    /// <summary>
    /// Editor for the DisplayEffect of a box file. UpdateEffect reads the file's effect into
    /// CurrentEffect without touching the controls; Init shows it in the editors. ApplyEffect
    /// writes the edited fields into Util.GetBoxFile() through EffectHelper.UpdateBDT and sends
    /// that file to the cards, so the expert pages that read GetBoxFile() see what was applied.
    /// </summary>
    public class EffectPanel : XtraUserControl {

        /// <summary>
        /// One editable DisplayEffect field. DriveType "" is used by every chip, COMMON only by
        /// the 常规 drive type and PWM only by the others. Shown is the value put in the editor by
        /// Init, so an editor the user has not touched never counts as a change.
        /// </summary>
        private class EffectField {
            public string Caption;
            public bool Advanced;
            public string DriveType;
            public Func<DisplayEffect, int> Get;
            public Action<DisplayEffect, int> Set;
            public LabelControl Label;
            public SpinEdit Spin;
            public int Shown;
        }

        private const string COMMON = "常规";
        private const string PWM = "PWM";
        /// <summary>
        /// An unset field (below 0) is shown as this value.
        /// </summary>
        private const int UNSET_VALUE = 0;
        private const int COLUMNS = 3;

        private ConnectHelper conn;
        private SendCardController sendcard;
        private string bdtFile;
        private string driveType = "";
        private List<EffectField> fields;

        private IContainer components = null;
        private LabelControl lblDriveType;
        private LabelControl lblEffectInfo;
        private SimpleButton btnApply;
        private SimpleButton btnReset;

        /// <summary>
        /// The effect of the box file last given to UpdateEffect; all fields unset before that.
        /// </summary>
        public DisplayEffect CurrentEffect { get; private set; }

        /// <summary>
        /// The smallest SclkLen the clock optimisation may go down to.
        /// </summary>
        public int MinFreqValue { get { return 1; } }

        /// <summary>
        /// True when an editor holds another value than Init put in it.
        /// </summary>
        public bool IsEffectChanged { get { return GetEditedEffect() != CurrentEffect; } }

        public EffectPanel() {
            CurrentEffect = DisplayEffect.CreateEmpty();
            fields = new List<EffectField> {
                NewField("移位时钟", false, "", e => e.SclkLen, (e, v) => e.SclkLen = v),
                NewField("时钟相位", false, "", e => e.SclkPhase, (e, v) => e.SclkPhase = v),
                NewField("灰度等级", false, "", e => e.Grey, (e, v) => e.Grey = v),
                NewField("刷新倍率", false, "", e => e.ReflashRatio, (e, v) => e.ReflashRatio = v),
                NewField("OE宽度", false, COMMON, e => e.OELen, (e, v) => e.OELen = v),
                NewField("占空比", false, "", e => e.DutyRatio, (e, v) => e.DutyRatio = v),
                NewField("灰度时钟", false, PWM, e => e.GreySclkLen, (e, v) => e.GreySclkLen = v),
                NewField("刷新频率", false, PWM, e => e.RefreshFrequency, (e, v) => e.RefreshFrequency = v),
                NewField("显示模式", true, "", e => e.DisplayModel, (e, v) => e.DisplayModel = v),
                NewField("换行时间", true, "", e => e.RowTime, (e, v) => e.RowTime = v),
                NewField("换行位置", true, "", e => e.RowPos, (e, v) => e.RowPos = v),
                NewField("消隐极性", true, "", e => e.CloseEnValidity, (e, v) => e.CloseEnValidity = v),
                NewField("消隐时间", true, "", e => e.CloseEnTime, (e, v) => e.CloseEnTime = v),
                NewField("DB数", true, COMMON, e => e.DBCount, (e, v) => e.DBCount = v),
            };
            InitializeComponent();
            Init();
        }

        private static EffectField NewField(string caption, bool advanced, string driveType,
            Func<DisplayEffect, int> get, Action<DisplayEffect, int> set) {
            return new EffectField { Caption = caption, Advanced = advanced, DriveType = driveType, Get = get, Set = set };
        }

        public void Setup(ConnectHelper connectHelper, SendCardController sendcardController) {
            conn = connectHelper;
            sendcard = sendcardController;
        }

        /// <summary>
        /// Reads the effect of bdt. The editors keep what they show until Init.
        /// </summary>
        public void UpdateEffect(string bdt) {
            bdtFile = bdt;
            CurrentEffect = ReadEffect(bdt);
        }

        public void SetDriveType(string type) {
            driveType = type == null ? "" : type;
        }

        /// <summary>
        /// Shows CurrentEffect. The editors are those of the drive type, and the advanced ones only
        /// when the advanced setting 显示高级芯片设置 is on.
        /// </summary>
        public void Init() {
            bool advanced = UserConfig.GetItem<bool>("showAdvancedSetting", false);
            int index = 0;
            foreach (EffectField field in fields) {
                bool visible = (advanced || !field.Advanced) && IsUsedByDriveType(field.DriveType);
                field.Label.Visible = visible;
                field.Spin.Visible = visible;
                int value = field.Get(CurrentEffect);
                field.Shown = value < 0 ? UNSET_VALUE : value;
                field.Spin.Value = field.Shown;
                field.Spin.Enabled = bdtFile != null;
                if (visible) {
                    int x = 10 + (index % COLUMNS) * 200;
                    int y = 40 + (index / COLUMNS) * 34;
                    field.Label.Location = new Point(x, y + 3);
                    field.Spin.Location = new Point(x + 84, y);
                    index++;
                }
            }
            lblDriveType.Text = "驱动类型：" + (driveType == "" ? "未知" : driveType);
            lblEffectInfo.Text = GetEffectInfo(CurrentEffect);
            btnApply.Enabled = bdtFile != null;
            btnReset.Enabled = bdtFile != null;
        }

        /// <summary>
        /// Fills list with the ReflashRatio values the box allows, 1 up to its MaxReflashRatio,
        /// and returns the position of the current ReflashRatio in it, or -1.
        /// </summary>
        public int GetReflashRateList(List<int> list) {
            list.Clear();
            for (int i = 1; i <= CurrentEffect.MaxReflashRatio; i++) {
                list.Add(i);
            }
            return list.IndexOf(CurrentEffect.ReflashRatio);
        }

        /// <summary>
        /// Makes the loaded box file the current one (Util.GetBoxFile()), writes the edited fields
        /// into it, reads it back and sends it to the cards when a processor is connected.
        /// </summary>
        public void ApplyEffect() {
            if (bdtFile == null) {
                Util.ShowErrorMessage("未载入接收卡文件", "错误", MessageBoxIcon.Error);
                return;
            }
            string file = Util.GetBoxFile();
            DisplayEffect effect = GetEditedEffect();
            bool changed = effect != CurrentEffect;
            try {
                if (Path.GetFullPath(bdtFile) != Path.GetFullPath(file)) {
                    File.Copy(bdtFile, file, true);
                }
            }
            catch (Exception ex) {
                Console.WriteLine("Exception: {0}", ex.Message);
                Util.ShowErrorMessage("载入接收卡文件失败", "错误", MessageBoxIcon.Error);
                return;
            }
            if (changed && !EffectHelper.UpdateBDT(file, effect)) {
                Util.ShowErrorMessage("设置显示效果失败", "错误", MessageBoxIcon.Error);
                return;
            }
            UpdateEffect(file);
            Init();
            SendBoxFile(file);
        }

        private void SendBoxFile(string file) {
            if (!conn.IsProcessorConnected) {
                return;
            }
            UserWaitForm form = new UserWaitForm();
            form.SetDescription("正在发送接收卡参数...");
            List<Task> tasks = new List<Task> {
                new Task((cb) => { sendcard.SendBDTParam(-1, 4095, file, cb); }, "")
            };
            Util.RunTasks(tasks, (ret, obj) => {
                BeginInvoke(new Action(() => {
                    form.Close();
                    if (!ret) {
                        Util.ShowErrorMessage(obj as string, "错误", MessageBoxIcon.Error);
                    }
                }));
            });
            form.ShowDialog();
        }

        private bool IsUsedByDriveType(string fieldType) {
            if (fieldType == "" || driveType == "") {
                return true;
            }
            if (fieldType == COMMON) {
                return driveType == COMMON;
            }
            return driveType != COMMON;
        }

        /// <summary>
        /// CurrentEffect with the value of every editor the user changed since Init.
        /// </summary>
        private DisplayEffect GetEditedEffect() {
            DisplayEffect effect = CurrentEffect.Clone();
            foreach (EffectField field in fields) {
                int value = (int)field.Spin.Value;
                if (value != field.Shown) {
                    field.Set(effect, value);
                }
            }
            return effect;
        }

        /// <summary>
        /// The box file's Display fields, which the chip library lists after its Model fields, by
        /// the names EffectHelper writes them under. A field the file does not have stays unset.
        /// </summary>
        private static DisplayEffect ReadEffect(string bdt) {
            DisplayEffect effect = DisplayEffect.CreateEmpty();
            Dictionary<string, string> info;
            try {
                info = EffectHelper.GetBoxInfo(bdt);
            }
            catch (Exception ex) {
                Util.ShowDebugError("ReadEffect error: " + ex.Message);
                return effect;
            }
            Func<string, int> get = (key) => info.ContainsKey(key) ? Util.ParseInt(info[key], -255) : -255;
            effect.DisplayModel = get("Display_model");
            effect.SclkLen = get("sclk_len");
            effect.SclkPhase = get("dat_clk_offset");
            effect.GreySclkLen = get("grey_sclk_len");
            effect.OELen = get("oe_len");
            effect.Grey = get("grey");
            effect.RowTime = get("row_time");
            effect.RowPos = get("row_pos");
            effect.CloseEnValidity = get("close_en_vaildity");
            effect.CloseEnTime = get("close_en_time");
            effect.RefreshFrequency = get("RefreshFrequency");
            effect.DutyRatio = get("DutyRatio");
            effect.DBCount = get("DB_Count");
            effect.ReflashRatio = get("ReflashRatio");
            effect.MaxReflashRatio = get("MaxReflashRatio");
            effect.RealOELen = get("RealOELen");
            effect.RealRowTime = get("RealRowTime");
            effect.BrightnessRatio = get("BrightnessRatio");
            return effect;
        }

        /// <summary>
        /// The values the chip library works out and the user cannot set; those the file has.
        /// </summary>
        private static string GetEffectInfo(DisplayEffect effect) {
            string s = "";
            if (effect.MaxReflashRatio >= 0) {
                s += "最大刷新倍率：" + effect.MaxReflashRatio + "    ";
            }
            if (effect.RealOELen >= 0) {
                s += "实际OE宽度：" + effect.RealOELen + "    ";
            }
            if (effect.RealRowTime >= 0) {
                s += "实际换行时间：" + effect.RealRowTime + "    ";
            }
            if (effect.BrightnessRatio >= 0) {
                s += "亮度效率：" + effect.BrightnessRatio + "%";
            }
            return s;
        }

        private void btnApply_Click(object sender, EventArgs e) {
            ApplyEffect();
        }

        /// <summary>
        /// Discards edits by showing CurrentEffect again.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e) {
            Init();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            lblDriveType = new LabelControl();
            lblEffectInfo = new LabelControl();
            btnApply = new SimpleButton();
            btnReset = new SimpleButton();
            SuspendLayout();

            lblDriveType.Location = new Point(10, 10);
            lblDriveType.Name = "lblDriveType";
            lblDriveType.Size = new Size(300, 14);
            lblDriveType.TabIndex = 0;
            lblDriveType.Text = "驱动类型：";

            // Init places the editors; they are made here in the order of fields.
            int tabIndex = 1;
            foreach (EffectField field in fields) {
                field.Label = new LabelControl();
                field.Label.Name = "lbl" + tabIndex;
                field.Label.Size = new Size(80, 14);
                field.Label.Text = field.Caption + "：";
                field.Spin = new SpinEdit();
                ((ISupportInitialize)field.Spin.Properties).BeginInit();
                field.Spin.Name = "spin" + tabIndex;
                field.Spin.Properties.IsFloatValue = false;
                field.Spin.Properties.Mask.EditMask = "d";
                field.Spin.Properties.MinValue = 0;
                field.Spin.Properties.MaxValue = 65535;
                field.Spin.Size = new Size(90, 20);
                field.Spin.TabIndex = tabIndex++;
                ((ISupportInitialize)field.Spin.Properties).EndInit();
                Controls.Add(field.Label);
                Controls.Add(field.Spin);
            }

            lblEffectInfo.Location = new Point(10, 210);
            lblEffectInfo.Name = "lblEffectInfo";
            lblEffectInfo.Size = new Size(480, 14);
            lblEffectInfo.TabIndex = 0;

            // The bottom right corner is left free for the buttons LedSettingForm puts there.
            btnApply.Location = new Point(10, 240);
            btnApply.Name = "btnApply";
            btnApply.Size = new Size(80, 30);
            btnApply.TabIndex = tabIndex++;
            btnApply.Text = "应用";
            btnApply.Click += new EventHandler(btnApply_Click);

            btnReset.Location = new Point(100, 240);
            btnReset.Name = "btnReset";
            btnReset.Size = new Size(80, 30);
            btnReset.TabIndex = tabIndex++;
            btnReset.Text = "撤销";
            btnReset.Click += new EventHandler(btnReset_Click);

            AutoScaleDimensions = new SizeF(7f, 14f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(btnReset);
            Controls.Add(btnApply);
            Controls.Add(lblEffectInfo);
            Controls.Add(lblDriveType);
            Name = "EffectPanel";
            Size = new Size(621, 290);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
