/*
 * Lets only one instance run. The first process takes a named mutex built from the entry
 * assembly's GUID attribute and opens a window chosen from the command line, then releases the
 * mutex once that window closes. A later process broadcasts a registered message instead and
 * quits.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    static class Startup
    {
        static string AssemblyGuid
        {
            get
            {
                object[] attributes = System.Reflection.Assembly.GetEntryAssembly().GetCustomAttributes(typeof(GuidAttribute), false);
                if (attributes.Length == 0)
                {
                    return String.Empty;
                }
                return ((GuidAttribute)attributes[0]).Value;
            }
        }

        private static Mutex mutex = new Mutex(true, AssemblyGuid);

        /// <summary>
        /// No argument: the start form. "-expert" (auto-start, scheduled restart): the expert editor.
        /// "width height" (LedStudioConfig's 打开播放器): the simple tool box for that screen size.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // The first process already owns the mutex through the field initializer, and
            // ownership is recursive, so a zero wait succeeds. In a later process another process
            // owns it, so the wait fails at once.
            if (mutex.WaitOne(TimeSpan.Zero, true))
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                Form form;
                int width, height;
                // "-expert" wins over any other arguments. "800 600" opens the tool box at
                // 800×600. A single number, or text that does not parse, falls back to the start
                // form.
                if (args.Length > 0 && args[0] == "-expert")
                {
                    form = new MainForm();
                }
                else if (args.Length > 1 && int.TryParse(args[0], out width) && int.TryParse(args[1], out height))
                {
                    var toolBox = new SimpleToolBox();
                    toolBox.SetScreenSize(width, height);
                    form = toolBox;
                }
                else
                {
                    form = new StartForm();
                }
                Application.Run(form);
                mutex.ReleaseMutex();
            }
            else
            {
                // HWND_BROADCAST posts the message to every top-level window; this process then
                // ends without opening a form.
                NativeMethods.PostMessage(
                    (IntPtr)NativeMethods.HWND_BROADCAST, NativeMethods.WM_SHOWME, IntPtr.Zero, IntPtr.Zero);
            }
        }
    }

    internal class NativeMethods
    {
        public const int HWND_BROADCAST = 0xffff;
        [DllImport("user32", EntryPoint = "PostMessage")]
        public static extern bool PostMessage(IntPtr hwnd, Int32 msg, IntPtr wparam, IntPtr lparam);
        [DllImport("user32", EntryPoint = "RegisterWindowMessage")]
        public static extern Int32 RegisterWindowMessage(String message);
        /// <summary>
        /// RegisterWindowMessage returns the same id for the same string in every process, so both
        /// instances agree on the value.
        /// </summary>
        public static readonly Int32 WM_SHOWME = RegisterWindowMessage("WM_SHOWME");
    }
}
