namespace LorleDex
{
    partial class SwitchEffectForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.CheckButton btnEffect;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnEffect = new DevExpress.XtraEditors.CheckButton();
            this.SuspendLayout();
            // 
            // btnEffect
            // 
            this.btnEffect.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
            this.btnEffect.Appearance.Options.UseFont = true;
            this.btnEffect.Location = new System.Drawing.Point(52, 44);
            this.btnEffect.Name = "btnEffect";
            this.btnEffect.Size = new System.Drawing.Size(164, 47);
            this.btnEffect.TabIndex = 0;
            this.btnEffect.Text = "无特效";
            this.btnEffect.CheckedChanged += new System.EventHandler(this.btnEffect_CheckedChanged);
            // 
            // SwitchEffectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(271, 134);
            this.Controls.Add(this.btnEffect);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SwitchEffectForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "切换特效";
            this.ResumeLayout(false);
        }
    }
}
