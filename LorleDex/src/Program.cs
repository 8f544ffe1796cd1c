/*
 * Starts the app as a single instance. A named mutex keyed by the assembly GUID decides whether
 * this process is first. The first process sets up the DevExpress localizer and skins, then runs
 * MainForm. A later process instead broadcasts a registered message and exits.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Threading;
using DevExpress.XtraEditors.Registrator;

namespace LorleDex
{
    static class Program
    {
		/// <summary>
		/// Returns an empty string when the entry assembly has no GuidAttribute, which makes the
		/// mutex name empty.
		/// </summary>
		static string AssemblyGuid {
			get {
				object[] attributes = System.Reflection.Assembly.GetEntryAssembly().GetCustomAttributes(typeof(System.Runtime.InteropServices.GuidAttribute), false);
				if (attributes.Length == 0) {
					return String.Empty;
				}
				return ((System.Runtime.InteropServices.GuidAttribute)attributes[0]).Value;
			}
		}

		/// <summary>
		/// The static initializer runs before Main. It asks for ownership at creation, and
		/// ownership is granted only when no other process already holds the name.
		/// </summary>
		private static Mutex mutex = new Mutex(true, AssemblyGuid);

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
		[STAThread]
        static void Main()
        {
			// A zero timeout returns at once. It succeeds when this thread already owns the mutex
			// from creation, and fails when another instance holds it.
			if (mutex.WaitOne (TimeSpan.Zero, true)) {
				DevExpress.XtraEditors.Controls.Localizer.Active = new MyLocalizer();
				Application.EnableVisualStyles ();
				Application.SetCompatibleTextRenderingDefault (false);

				DevExpress.UserSkins.BonusSkins.Register ();
				DevExpress.Skins.SkinManager.EnableFormSkins();

				Application.Run (new MainForm ());
				mutex.ReleaseMutex ();
			} else {
				// Tells every top-level window about the request, so the running instance can
				// bring itself forward.
				NativeMethods.PostMessage(
					(IntPtr)NativeMethods.HWND_BROADCAST, NativeMethods.WM_SHOWME, IntPtr.Zero, IntPtr.Zero);
			}
        }

    }

	internal class NativeMethods {
		public const int HWND_BROADCAST = 0xffff;
		[DllImport("user32", EntryPoint = "PostMessage")]
		public static extern bool PostMessage(IntPtr hwnd, Int32 msg, IntPtr wparam, IntPtr lparam);
		[DllImport("user32", EntryPoint = "RegisterWindowMessage")]
		public static extern Int32 RegisterWindowMessage(String message);
		/// <summary>
		/// Windows returns the same message number for the same string in every process, so both
		/// instances agree on it.
		/// </summary>
		public static readonly Int32 WM_SHOWME = RegisterWindowMessage("WM_SHOWME");
	}

}
