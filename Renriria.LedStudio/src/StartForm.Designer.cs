namespace Renriria.LedStudio
{
	partial class StartForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btnLedConfig;
		private System.Windows.Forms.Button btnSimple;
		private System.Windows.Forms.Button btnExpert;
		private System.Windows.Forms.Button btnClose;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StartForm));
			this.btnLedConfig = new System.Windows.Forms.Button();
			this.btnSimple = new System.Windows.Forms.Button();
			this.btnExpert = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnLedConfig
			// 
			this.btnLedConfig.BackColor = System.Drawing.Color.Transparent;
			this.btnLedConfig.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnLedConfig.BackgroundImage")));
			this.btnLedConfig.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.btnLedConfig.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnLedConfig.FlatAppearance.BorderSize = 0;
			this.btnLedConfig.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
			this.btnLedConfig.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnLedConfig.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnLedConfig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnLedConfig.ForeColor = System.Drawing.Color.Transparent;
			this.btnLedConfig.Location = new System.Drawing.Point(60, 19);
			this.btnLedConfig.Name = "btnLedConfig";
			this.btnLedConfig.Size = new System.Drawing.Size(256, 400);
			this.btnLedConfig.TabIndex = 0;
			this.btnLedConfig.TabStop = false;
			this.btnLedConfig.UseVisualStyleBackColor = false;
			this.btnLedConfig.Click += new System.EventHandler(this.btnLedConfig_Click);
			this.btnLedConfig.MouseLeave += new System.EventHandler(this.buttons_MouseLeave);
			this.btnLedConfig.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttons_MouseMove);
			// 
			// btnSimple
			// 
			this.btnSimple.BackColor = System.Drawing.Color.Transparent;
			this.btnSimple.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSimple.BackgroundImage")));
			this.btnSimple.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.btnSimple.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnSimple.FlatAppearance.BorderSize = 0;
			this.btnSimple.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
			this.btnSimple.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnSimple.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnSimple.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSimple.ForeColor = System.Drawing.Color.Transparent;
			this.btnSimple.Location = new System.Drawing.Point(372, 19);
			this.btnSimple.Name = "btnSimple";
			this.btnSimple.Size = new System.Drawing.Size(256, 400);
			this.btnSimple.TabIndex = 0;
			this.btnSimple.TabStop = false;
			this.btnSimple.UseVisualStyleBackColor = false;
			this.btnSimple.Click += new System.EventHandler(this.btnSimple_Click);
			this.btnSimple.MouseLeave += new System.EventHandler(this.buttons_MouseLeave);
			this.btnSimple.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttons_MouseMove);
			// 
			// btnExpert
			// 
			this.btnExpert.BackColor = System.Drawing.Color.Transparent;
			this.btnExpert.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnExpert.BackgroundImage")));
			this.btnExpert.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.btnExpert.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnExpert.FlatAppearance.BorderSize = 0;
			this.btnExpert.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
			this.btnExpert.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
			this.btnExpert.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
			this.btnExpert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnExpert.ForeColor = System.Drawing.Color.Transparent;
			this.btnExpert.Location = new System.Drawing.Point(684, 19);
			this.btnExpert.Name = "btnExpert";
			this.btnExpert.Size = new System.Drawing.Size(256, 400);
			this.btnExpert.TabIndex = 0;
			this.btnExpert.TabStop = false;
			this.btnExpert.UseVisualStyleBackColor = false;
			this.btnExpert.Click += new System.EventHandler(this.btnExpert_Click);
			this.btnExpert.MouseLeave += new System.EventHandler(this.buttons_MouseLeave);
			this.btnExpert.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttons_MouseMove);
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.Color.FromArgb(0, 134, 199);
			this.btnClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnClose.BackgroundImage")));
			this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnClose.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 134, 199);
			this.btnClose.FlatAppearance.BorderSize = 0;
			this.btnClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 134, 199);
			this.btnClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 134, 199);
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClose.Location = new System.Drawing.Point(945, 12);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(43, 36);
			this.btnClose.TabIndex = 3;
			this.btnClose.TabStop = false;
			this.btnClose.UseVisualStyleBackColor = false;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Clicked);
			// 
			// StartForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(1000, 438);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnExpert);
			this.Controls.Add(this.btnSimple);
			this.Controls.Add(this.btnLedConfig);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "StartForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "StartForm";
			this.ResumeLayout(false);
		}
	}
}
