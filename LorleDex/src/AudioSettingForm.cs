/*
 * Edits a controller's volume and mute state from a spin box and a slider that mirror each other.
 * Every volume change passes through the spin handler, which stores the value and starts a 50 ms
 * timer that pushes it to the controller.
 */
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace LorleDex
{
    public partial class AudioSettingForm : XtraForm
    {
        public AudioSettingForm(IProcessorController processorController)
        {
            InitializeComponent();
            controller = processorController;
            InitData();
            voiceTimer = new Timer();
            voiceTimer.Interval = CHANGE_INTERVAL;
            // Each tick sends voice only if it differs from the last value sent, so a drag from 40
            // to 45 within one interval reaches the controller once, as 45; the next unchanged
            // tick stops the timer.
            voiceTimer.Tick += delegate
                               {
                                   if (lastVoice != voice)
                                   {
                                       lastVoice = voice;
                                       if (controller != null)
                                           controller.Voice = voice;
                                   }
                                   else
                                   {
                                       voiceTimer.Stop();
                                   }
                               };
        }

        private void InitData()
        {
            // Set while filling the controls so the change events this raises neither start the
            // timer, which is not created yet, nor write mute back to the controller.
            isUpdatingControl = true;
            voice = controller.Voice;
            lastVoice = voice;
            spinVoice.Value = voice;
            if (controller.IsMute)
            {
                cbMute.Checked = true;
            }
            else
            {
                cbMute.Checked = false;
            }
            isUpdatingControl = false;
        }

        private void SetVoice()
        {
            voice = (byte)spinVoice.Value;
            voiceTimer.Start();
        }

        private void spinVoice_EditValueChanged(object sender, EventArgs e)
        {
            sliderVoice.Value = (int)spinVoice.Value;
            if (isUpdatingControl) return;
            SetVoice();
        }

        private void sliderVoice_EditValueChanged(object sender, EventArgs e)
        {
            spinVoice.Value = (decimal)sliderVoice.Value;
        }

        private void cbMute_CheckedChanged(object sender, EventArgs e)
        {
            if (isUpdatingControl) return;
            controller.IsMute = cbMute.Checked;
        }
    }
}
