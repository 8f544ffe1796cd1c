/*
 * Toggles the processor's switch effect between FADE and NONE with a single check button whose
 * label follows the state.
 */
using System;
using DevExpress.XtraEditors;

namespace LorleDex
{
    public partial class SwitchEffectForm : XtraForm
    {
        private IProcessorController controller;
        private bool isUpdatingControl;

        public SwitchEffectForm(IProcessorController processorController)
        {
            InitializeComponent();
            controller = processorController;

            // The flag suppresses btnEffect_CheckedChanged while the constructor mirrors the
            // current effect, so opening the form never writes the effect back.
            isUpdatingControl = true;
            if (controller.SwitchEffect == EffectType.FADE)
            {
                this.btnEffect.Checked = true;
                this.btnEffect.Text = "特效打开";
            }
            else
            {
                this.btnEffect.Checked = false;
                this.btnEffect.Text = "特效关闭";
            }
            isUpdatingControl = false; 
        }

        private void btnEffect_CheckedChanged(object sender, EventArgs e)
        {
            if (isUpdatingControl)
                return;

            // Checked maps to FADE and unchecked maps to NONE, and the value is written straight
            // to the controller.
            if (btnEffect.Checked)
            {
                controller.SwitchEffect = EffectType.FADE;
                this.btnEffect.Text = "特效打开";
            }
            else
            {
                controller.SwitchEffect = EffectType.NONE;
                this.btnEffect.Text = "特效关闭";
            }
        }
    }
}
