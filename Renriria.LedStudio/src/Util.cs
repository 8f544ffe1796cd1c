/*
 * Holds shared static helpers: tables mapping each window info type to its renderer and property
 * panel, a one-shot UI timer, DirectShow capture device listing, screen and OS queries, top-most
 * message boxes, bitmap cropping and splitting, and an RTF table border recolouring step. The two
 * lookup tables use the info object's exact runtime type as the key. The other helpers do not
 * depend on each other, except that SplitImage is built on CropImage and MakeBitmapTransparent on
 * IsWinXP.
 */
using DirectShowLib;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public abstract class Util
    {
        #region -------My API----------

        #region 注册器创建和获取

        /// <summary>
        /// Keys are exact runtime types, so an info subclass not listed here makes the indexer
        /// throw KeyNotFoundException.
        /// </summary>
        private static Dictionary<Type, Type> rendererTypeMap = new Dictionary<Type, Type>()
            {
                {typeof(SimpleTextInfo),typeof(SimpleTextRenderer)},
                {typeof(MediaInfo),typeof(MediaRenderer)},
                {typeof(RichTextInfo),typeof(RichTextRenderer)},
                {typeof(TimingInfo),typeof(TimingRenderer)},
                {typeof(WeatherForecastInfo),typeof(WeatherRenderer)},
                {typeof(StaticTextInfo),typeof(StaticTextRenderer)},
                {typeof(StreamMediaInfo),typeof(StreamMediaRenderer)},
                {typeof(VideoInputInfo),typeof(VideoInputRenderer)},
                {typeof(VcdDvdInfo),typeof(VcdDvdRenderer)},
                {typeof(DateTimeInfo),typeof(DateTimeRenderer)},  
                {typeof(TableInfo),typeof(TableRenderer)},              
            };

        /// <summary>
        /// Builds the renderer with its parameterless constructor, attaches it to the window, then
        /// loads the info. The window is attached first because LoadInfo in MediaRenderer reaches
        /// window.Panel through UpdateInfo.
        /// </summary>
        public static WindowRenderer CreateRendererForWindow(IDisplayWindow window, WindowInfo info)
        {
            WindowRenderer renderer = null;
            Type type = info.GetType();
            Type rendererType = rendererTypeMap[type];
            renderer = Activator.CreateInstance(rendererType) as WindowRenderer;
            renderer.AttachToWindow(window);
            renderer.LoadInfo(info);
            return renderer;
        }

        /// <summary>
        /// Must list the same info types as rendererTypeMap, or creating a panel for a window that
        /// has a renderer will throw.
        /// </summary>
        private static Dictionary<Type, Type> windowPropertyPanelMap = new Dictionary<Type, Type>()
            {
                {typeof(SimpleTextInfo),typeof(SimpleTextPanel)}, 
                {typeof(MediaInfo),typeof(MediaPanel)},
                {typeof(RichTextInfo),typeof(RichTextPanel)},
                {typeof(TimingInfo),typeof(TimingPanel)},
                {typeof(WeatherForecastInfo),typeof(WeatherForecastPanel)},
                {typeof(StaticTextInfo),typeof(StaticTextPanel)},
                {typeof(StreamMediaInfo),typeof(StreamMediaPanel)},
                {typeof(VideoInputInfo),typeof(VideoInputPanel)},
                {typeof(VcdDvdInfo),typeof(VcdDvdPanel)},
                {typeof(DateTimeInfo),typeof(DateTimePanel)},  
                {typeof(TableInfo),typeof(TablePanel)},
            };

        /// <summary>
        /// Returns a new, unattached panel instance; the caller is responsible for placing it and
        /// filling it.
        /// </summary>
        public static IWindowPropertyPanel CreateWindowPropertyPanel(WindowInfo info)
        {
            IWindowPropertyPanel panel = null;
            Type type = info.GetType();
            Type propertyPanelType = windowPropertyPanelMap[type];
            panel = Activator.CreateInstance(propertyPanelType) as IWindowPropertyPanel;
            return panel;
        }
        /// <summary>
        /// Checks whether an existing panel can be reused for this info; a null panel returns
        /// false.
        /// </summary>
        public static bool IsCorrectWindowPropertyPanel(IWindowPropertyPanel panel, WindowInfo info)
        {
            if (panel == null)
                return false;
            Type windowPropertyType = info.GetType();
            Type panelType = panel.GetType();
            Type mustBePanelType = windowPropertyPanelMap[windowPropertyType];
            // Uses exact type equality, so a subclass of the expected panel type does not count as
            // a match.
            if (panelType == mustBePanelType)
                return true;
            return false;
        }
        #endregion

        /// <summary>
        /// Runs action once after ms milliseconds on the thread that owns the message loop, using a
        /// Windows Forms Timer.
        /// </summary>
        public static void ScheduleAction(int ms, Action action)
        {
            Timer timer = new Timer();
            timer.Interval = ms;
            timer.Tick += delegate(Object o, EventArgs e)
            {
                // Stopped and disposed on the first tick, so the action never runs twice; the
                // closure holds the timer until then.
                timer.Stop();
                timer.Dispose();
                if (action != null)
                    action(); ;
            };
            timer.Start();
        }

        #endregion

        #region -------DirectShow.Net--------

        /// <summary>
        /// Returns the friendly names of DirectShow video capture devices, or an empty list when
        /// none are present.
        /// </summary>
        public static List<string> GetVideoDevices()
        {
            DsDevice[] devices = DsDevice.GetDevicesOfCat(FilterCategory.VideoInputDevice);
            List<string> list = new List<string>();
            foreach (DsDevice d in devices)
                list.Add(d.Name);
            return list;
        }

        public static List<string> GetAudioDevices()
        {
            DsDevice[] devices = DsDevice.GetDevicesOfCat(FilterCategory.AudioInputDevice);
            List<string> list = new List<string>();
            foreach (DsDevice d in devices)
                list.Add(d.Name);
            return list;
        }

        #endregion

        public static Rectangle GetPrimaryScreenBounds()
        {
            return Screen.PrimaryScreen.Bounds;
        }

        /// <summary>
        /// Windows XP and earlier report a major version below 6, and Vista and later report 6 or
        /// above.
        /// </summary>
        public static bool IsWinXP()
        {
            Version ver = Environment.OSVersion.Version;
            if (ver.Major < 6)
                return true;
            return false;
        }
        /// <summary>
        /// Leaves the bitmap unchanged on Vista and later.
        /// </summary>
        public static void MakeBitmapTransparent(Bitmap bmp, Color color)
        {
            if (IsWinXP())
                bmp.MakeTransparent(color);
        }

        /// <summary>
        /// A new TopMost form is used as the owner, so the box appears above other windows.
        /// </summary>
        public static DialogResult ShowMessageBox(string text)
        {
            return MessageBox.Show(new Form() { TopMost = true }, text);
        }
        public static DialogResult ShowMessageBox(string text, string caption)
        {
            return MessageBox.Show(new Form() { TopMost = true }, text, caption);
        }
        public static DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(new Form() { TopMost = true }, text, caption, buttons);
        }
        public static DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(new Form() { TopMost = true }, text, caption, buttons, icon);
        }

        /// <summary>
        /// Cuts the bitmap into full-width strips from the top down. For example, with a height of
        /// 250 and pageHeight 100, the strips are 100, 100 and 50 pixels high.
        /// </summary>
        public static List<Bitmap> SplitImage(Bitmap bmp, int pageHeight)
        {
            List<Bitmap> list = new List<Bitmap>();
            int y = 0;
            while (y < bmp.Height)
            {
                // Clamps the last strip to the rows that remain.
                int currentHeight = bmp.Height - y;
                if (currentHeight > pageHeight)
                    currentHeight = pageHeight;
                Bitmap subBmp = CropImage(bmp, new Rectangle(0, y, bmp.Width, currentHeight));
                list.Add(subBmp);
                y += currentHeight;
            }
            return list;
        }
        /// <summary>
        /// Returns a new bitmap the size of rect, with that region of bmp drawn at its origin; the
        /// source bitmap is not modified.
        /// </summary>
        public static Bitmap CropImage(Bitmap bmp, Rectangle rect)
        {
            Bitmap source = new Bitmap(rect.Width, rect.Height);
            Rectangle rect2 = new Rectangle(0, 0, source.Width, source.Height);
            using (Graphics g = Graphics.FromImage(source))
            {
                g.DrawImage(bmp, rect2, rect, GraphicsUnit.Pixel);
            }
            return source;
        }

        /// <summary>
        /// Appends white to the RTF colour table and points all four table border sides at it. The
        /// input must contain a {\colortbl group, or the IndexOf calls fail.
        /// </summary>
        public static string ChangeTableColor(string rtf)
        {
            // index2 ends just past the first closing brace after the table start, so the whole
            // group is taken as one substring.
            int index = rtf.IndexOf("{\\colortbl");
            int index2 = rtf.IndexOf("}", index) + 1;
            //{\red119\green31\blue31;
            string colorTable = rtf.Substring(index, index2 - index);
            // For "{\colortbl ;\red255\green0\blue0;}" the parts are "{\colortbl ",
            // "\red255\green0\blue0" and "}", so count ends at 1.
            string[] parts = colorTable.Split(';');
            int count = 0;
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i];
                if (part.StartsWith("\\red"))
                {
                    count++;
                }
            }
            string newColorTable = string.Join(";", parts);
            // Removes the trailing brace, adds the white entry, and closes the group again.
            newColorTable = newColorTable.Substring(0, newColorTable.Length - 1) + @"\red255\green255\blue255;}";
            rtf = rtf.Substring(0, index) + newColorTable + rtf.Substring(index2);
            // Entry 0 is the default colour, so the new white entry has index count+1; in the
            // example above it is colour 2.
            count++;
            // Each border control word gets a \brdrcf reference to white inserted, giving
            // "brdrt\brdrcf2\" in the example.
            rtf = rtf.Replace(@"brdrt\", @"brdrt\brdrcf" + count + @"\");
            rtf = rtf.Replace(@"brdrb\", @"brdrb\brdrcf" + count + @"\");
            rtf = rtf.Replace(@"brdrl\", @"brdrl\brdrcf" + count + @"\");
            rtf = rtf.Replace(@"brdrr\", @"brdrr\brdrcf" + count + @"\");
            return rtf;
        }
    }
}
