/*
 * Start screen with three launch choices plus a close button. One runs an external config tool
 * with a "-smart_wizard" argument and waits for it to exit. One opens a toolbox form and shows
 * this form again when that form closes. One opens the main form and closes this form when it
 * closes. The three big buttons also have a hover effect: each shows at 75% size until the cursor
 * is inside its circle, then grows to its designer size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace Renriria.LedStudio
{
	public partial class StartForm : Form
	{
		/// <summary>
		/// Index i in buttons, bigRects and smallRects always refers to the same button.
		/// </summary>
		List<Button> buttons;

		List<Rectangle> bigRects;
		List<Rectangle> smallRects;

		public StartForm()
		{
			InitializeComponent();

			buttons = new List<Button>() { btnLedConfig, btnSimple, btnExpert };

			bigRects = new List<Rectangle>();
			smallRects = new List<Rectangle>();

			for (int i = 0; i < buttons.Count; i++)
			{
				var bth = buttons[i];
				bigRects.Add(new Rectangle(bth.Left, bth.Top, bth.Width, bth.Height));
				// Centers a 75% rectangle inside the designer bounds, e.g. left 60 and width 256
				// give left 92 and width 192.
				var left = (int)(bth.Left + bth.Width * (1 - 0.75) / 2);
				var top = (int)(bth.Top + bth.Height * (1 - 0.75) / 2);
				var width = (int)(bth.Width * 0.75);
				var height = (int)(bth.Height * 0.75);
				smallRects.Add(new Rectangle(left, top, width, height));

				bth.FlatAppearance.BorderColor = Color.FromArgb(0, 255, 255, 255);
			}
			// Every button starts at its small size.
			ResizeButtons(null);
		}

		void btnLedConfig_Click(object sender, EventArgs e)
		{
			this.Hide();

			var mode = "smart_wizard";
			var configAppPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "LedStudioConfig.exe";

			var proc = new Process();
			var startInfo = new ProcessStartInfo(configAppPath, "-" + mode);
			proc.StartInfo = startInfo;
			proc.Start();
			// This blocks the UI thread until the tool exits.
			while (!proc.HasExited)
			{
				proc.WaitForExit();
			}
			this.Show();
		}

		void btnSimple_Click(object sender, EventArgs e)
		{
			var frm = new SimpleToolBox();
			frm.FormClosed += delegate(object o, FormClosedEventArgs ev) {
				Show();
			};
			frm.Show();
			this.Hide();
		}

		void btnExpert_Click(object sender, EventArgs e)
		{
			var mainForm = new MainForm();
			mainForm.FormClosed += delegate(object o, FormClosedEventArgs ev) {
				// Closing the main form also closes this start form.
				Close();
			};
			mainForm.Show();
			this.Hide();
		}

		void btnClose_Clicked(object sender, EventArgs e)
		{
			this.Close();
		}

		void buttons_MouseLeave(object sender, EventArgs e)
		{
			ResizeButtons(null);
		}

		void buttons_MouseMove(object sender, MouseEventArgs e)
		{
			var bth = sender as Button;
			if (bth == null) return;

			// Integer offsets of the cursor from the button's current center, tested against a
			// circle of radius Width/2.
			var c = bth.Width / 2 - e.Location.X;
			var r = bth.Height / 2 - e.Location.Y;

			if (c * c + r * r <= bth.Width * bth.Width / 4)
			{
				ResizeButtons(bth);
			}
			else
			{
				ResizeButtons(null);
			}
		}

		void ResizeButtons(Button activeButton)
		{
			for (int i = 0; i < buttons.Count; i++)
			{
				var bth = buttons[i];
				// Only the active button gets its full rectangle, so null shrinks them all.
				var rect = bth == activeButton ? bigRects[i] : smallRects[i];

				bth.Left = rect.Left;
				bth.Top = rect.Top;
				bth.Width = rect.Width;
				bth.Height = rect.Height;
			}
		}

	}
}
