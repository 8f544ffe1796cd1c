/*
 * Turns a drag-and-drop onto the layout into a new WindowInfo. GetDropItem reads either an in-app
 * DropItem or a file path dropped from outside, and CreateWindowInfoForDrop sends its Type to a
 * factory in dropHanders. The File, Video, Image and Doc routes all end in CreateWindowInfoByFile,
 * which finds the file's type label in supportedTypes and builds either a RichTextInfo or a
 * MediaInfo holding one item. The other factories ignore their argument and return an info preset
 * with defaults, or null after a device check fails or a dialog is cancelled.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public abstract class DropHelper
    {
        /// <summary>
        /// The payload an in-app drag carries: Type selects the factory in dropHanders, and Param
        /// is passed to it unchanged.
        /// </summary>
        public class DropItem
        {
            public string Type;
            public Object Param;
        }

        delegate WindowInfo DropHandler(Object arg);
        /// <summary>
        /// Maps a DropItem.Type to its factory. A type that is not a key here makes
        /// CreateWindowInfoForDrop return null, so a new drag type needs an entry.
        /// </summary>
        private static Dictionary<string, DropHandler> dropHanders = new Dictionary<string, DropHandler>
        {
            {"File", CreateWindowInfoByFile },
            {"Video", CreateWindowInfoForVideo },
            {"Image", CreateWindowInfoForImage },
            {"Doc", CreateWindowInfoForDoc },
            {"Weather", CreateWindowInfoForWeather },
            {"SimpleText", CreateWindowInfoForSimpleText },
            {"RichText", CreateWindowInfoForRichText },
            {"Camera", CreateWindowInfoForCamera },
            {"DVD", CreateWindowInfoForDVD },
            {"Stream", CreateWindowInfoForStream },
            {"DateTime", CreateWindowInfoForDateTime },
            {"Timing", CreateWindowInfoForTiming },
            {"Table", CreateWindowInfoForTable },
        };
        /// <summary>
        /// Maps each type label to its file patterns. GetFileType matches extensions against these
        /// values, and GetFileFilter builds dialog filters from the same entries, so both follow
        /// any change here.
        /// </summary>
        private static Dictionary<string, string> supportedTypes = new Dictionary<string, string>
        {
            { "视频文件", "*.avi;*.wmv;*.mp4;*.flv;*.mkv;*.rm;*.rmvb" },
            { "图片文件", "*.bmp;*.png;*.jpg;*.jpeg" },
            { "FLASH文件", "*.swf" },
            { "Word文件", "*.doc;*.docx" },
            { "Excel文件", "*.xls;*.xlsx;*.xla;*.xlm;*.xlt;*.xll;*.wks" },
            { "TXT文件", "*.txt" },
            { "RTF文件", "*.rtf" }
        };

        public static DropItem GetDropItem(DragEventArgs e)
        {
            DropItem drag = null;
            // An in-app DropItem wins over a file drop. A file drop becomes a File item carrying
            // only the first dropped path.
            if (e.Data.GetDataPresent(typeof(DropItem)))
            {
                drag = (DropItem)e.Data.GetData(typeof(DropItem));
            } else if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                drag = new DropItem();
                drag.Type = "File";
                String[] files = (String[])e.Data.GetData(DataFormats.FileDrop);
                drag.Param = files[0];
            }
            return drag;
        }

        public static WindowInfo CreateWindowInfoForDrop(DragEventArgs e)
        {
            DropItem drag = GetDropItem(e);
            // Null comes back both when nothing usable was dropped and when the Type has no
            // handler.
            if (drag == null || !dropHanders.ContainsKey(drag.Type))
                return null;
            return dropHanders[drag.Type](drag.Param);
        }

        /// <summary>
        /// Returns the label whose pattern list holds "*" plus the lowercased extension, or an
        /// empty string. Example: "Clip.MP4" gives "*.mp4", which is in the video list; "notes" has
        /// no extension, gives "*", and matches nothing.
        /// </summary>
        private static string GetFileType(String filename)
        {
            String ext = Path.GetExtension(filename).ToLower();
            String filterString = "*" + ext;
            String typeString = "";
            foreach (string k in supportedTypes.Keys)
            {
                String v = supportedTypes[k];
                List<string> itemList = v.Split(';').ToList();
                if (itemList.IndexOf(filterString) >= 0)
                {
                    typeString = k;
                    break;
                }
            }
            return typeString;
        }
        public static WindowInfo CreateWindowInfoByFile(Object arg)
        {
            string filename = arg as string;
            if (filename == null)
                return null;
            String typeString = GetFileType(filename);
            // Text and RTF files are both read as gb2312. Plain text is wrapped into RTF first,
            // while RTF content is passed through as-is.
            if (typeString == "TXT文件")
            {
                String text = File.ReadAllText(filename, Encoding.GetEncoding("gb2312"));
                return CreateRichTextInfoFromText(text);
            } else if (typeString == "RTF文件")
            {
                String text = File.ReadAllText(filename, Encoding.GetEncoding("gb2312"));
                return CreateRichTextInfoFromRtf(text);
            } else
            {
                // Every other known type becomes a MediaInfo holding one item with fixed defaults.
                // The 10 in StayTime and the 0.5 in EnterTime are the same defaults the rich text
                // and table items use.
                MediaInfo m = MediaInfo.Create();
                switch (typeString)
                {
                    case "视频文件":
                        {
                            MediaInfo.VideoItem v = m.AddVideoItem(filename);
                            v.PlayCount = 1;
                            break;
                        }
                    case "图片文件":
                        {
                            MediaInfo.ImageItem i = m.AddImageItem(filename);
                            i.EnterEffect = "无";
                            i.LeaveEffect = "无";
                            i.StayTime = 10;
                            break;
                        }
                    case "FLASH文件":
                        {
                            m.AddFlashItem(filename);
                            break;
                        }
                    case "Word文件":
                        {
                            MediaInfo.WordItem w = m.AddWordItem(filename);
                            w.oppoColor = false;
                            w.EnterEffect = "无";
                            w.EnterTime = 0.5f;
                            w.StayTime = 10;
                            break;
                        }
                    case "Excel文件":
                        {
                            MediaInfo.ExcelItem x = m.AddExcelItem(filename);
                            x.oppoColor = false;
                            x.EnterEffect = "无";
                            x.EnterTime = 0.5f;
                            x.StayTime = 10;
                            break;
                        }
                    // This catches an unmatched extension (empty label) and a type without a case
                    // here. The MediaInfo just created is dropped.
                    default:
                        {
                            return null;
                        }
                }
                return m;
            }
        }

        /// <summary>
        /// Builds an OpenFileDialog filter from labels that exist in supportedTypes, joined by "|".
        /// Example: the image label alone gives
        /// label(*.bmp;*.png;*.jpg;*.jpeg)|*.bmp;*.png;*.jpg;*.jpeg.
        /// </summary>
        private static String GetFileFilter(List<string> fileTypes)
        {
            String filter = "";
            foreach (string k in fileTypes)
            {
                if (supportedTypes.ContainsKey(k))
                {
                    if (filter != "")
                        filter += "|";
                    String v = supportedTypes[k];
                    filter += k + "(" + v + ")|" + v;
                }
            }
            return filter;
        }

        /// <summary>
        /// Only the three category names below open a dialog. Any other name returns null at once.
        /// </summary>
        private static String ChooseFile(String type)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = "选择" + type;
            dlg.FilterIndex = 0;
            dlg.RestoreDirectory = true;
            if (type == "视频")
            {
                dlg.Filter = GetFileFilter(new List<String>{ "视频文件", "FLASH文件" });
            } else if (type == "图片")
            {
                dlg.Filter = GetFileFilter(new List<String> { "图片文件" });
            } else if (type == "文档")
            {
                dlg.Filter = GetFileFilter(new List<String> { "Word文件", "Excel文件" });
            } else
            {
                return null;
            }
            // A cancelled dialog yields null, and CreateWindowInfoByFile then returns null for it
            // too.
            if (dlg.ShowDialog() != DialogResult.OK)
                return null;
            return dlg.FileName;
        }

        /// <summary>
        /// The drag argument is ignored; the user picks the file in a dialog, and the video filter
        /// also offers Flash files.
        /// </summary>
        private static WindowInfo CreateWindowInfoForVideo(Object arg)
        {
            String filename = ChooseFile("视频");
            return CreateWindowInfoByFile(filename);
        }

        private static WindowInfo CreateWindowInfoForImage(Object arg)
        {
            String filename = ChooseFile("图片");
            return CreateWindowInfoByFile(filename);
        }

        private static WindowInfo CreateWindowInfoForDoc(Object arg)
        {
            String filename = ChooseFile("文档");
            return CreateWindowInfoByFile(filename);
        }

        private static WindowInfo CreateWindowInfoForWeather(Object arg)
        {
            WeatherForecastInfo weatherInfo = WeatherForecastInfo.Create();
            // Speed is set to 0 for weather windows made this way.
            weatherInfo.Speed = 0;
            return weatherInfo;
        }

        private static WindowInfo CreateWindowInfoForSimpleText(Object arg)
        {
            return SimpleTextInfo.Create();
        }

        private static WindowInfo CreateWindowInfoForRichText(Object arg)
        {
            // A new rich text window starts with one item made from fixed sample text.
            return CreateRichTextInfoFromText("你好，示例公司！");
        }

        /// <summary>
        /// Wraps plain text with TextToRtf and adds it as the single item named 文本1, with no enter
        /// effect, a 0.5 enter time and a stay time of 10.
        /// </summary>
        private static WindowInfo CreateRichTextInfoFromText(string text)
        {
            RichTextInfo richTextInfo = RichTextInfo.Create();
            RichTextInfo.TextItem item = richTextInfo.AddTextItem("文本1", TextToRtf(text));
            item.EnterEffect = "无";
            item.EnterTime = 0.5f;
            item.StayTime = 10;
            return richTextInfo;
        }

        /// <summary>
        /// Same as CreateRichTextInfoFromText, except the argument is already RTF and is stored
        /// unconverted.
        /// </summary>
        private static WindowInfo CreateRichTextInfoFromRtf(string text)
        {
            RichTextInfo richTextInfo = RichTextInfo.Create();
            RichTextInfo.TextItem item = richTextInfo.AddTextItem("文本1", text);
            item.EnterEffect = "无";
            item.EnterTime = 0.5f;
            item.StayTime = 10;
            return richTextInfo;
        }

        //Very simple text to rich text, cannot use the same rules as word or wordpad
        private static string TextToRtf(string text)
        {
            // Fixed header: code page 936, one font entry, a color table whose entry 1 is white
            // and is selected by \cf1, and \fs22, an 11-point size since RTF counts half-points.
            string rtf = @"{\rtf1\ansi\ansicpg936\deff0\deflang1033\deflangfe2052{\fonttbl{\f0\fnil\fcharset134 \'cb\'ce\'cc\'e5;}}{\colortbl ;\red255\green255\blue255;}\viewkind4\uc1\pard\sl276\slmult1\cf1\lang2052\f0\fs22 ";
            // Backslashes are escaped first; done after the brace step, it would also double the
            // backslashes just added before each brace.
            text = text.Replace("\\", @"\\");
            text = text.Replace("{", @"\{");
            text = text.Replace("}", @"\}");

            // Dropping \r makes CRLF and LF line endings split the same way. Each line then ends
            // in \par, so "a{b}\r\nc" becomes "a\{b\}\par c\par " before the closing brace.
            text = text.Replace("\r", "");
            foreach (string s in text.Split('\n'))
            {
                rtf += s + @"\par ";
            }
            rtf += "}";
            return rtf;
        }

        private static WindowInfo CreateWindowInfoForCamera(Object arg)
        {
            // Only the first video device found is used. With none, the user sees an error box and
            // no window is created.
            List<String> vcdList = Util.GetVideoDevices();
            if (vcdList.Count == 0)
            {
                Util.ShowMessageBox("未检测到视频输入设备", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            VideoInputInfo info = VideoInputInfo.Create();
            info.VideoDevice = vcdList[0];
            return info;
        }

        private static WindowInfo CreateWindowInfoForDVD(Object arg)
        {
            List<String> vcdList = new List<string>();
            // Collects the root names of CD-ROM drives and uses the first one. With none, an error
            // box is shown and null returned.
            DriveInfo[] allDrives = DriveInfo.GetDrives();
            foreach (DriveInfo d in allDrives)
            {
                if (d.DriveType == DriveType.CDRom)
                {
                    vcdList.Add(d.Name);
                }
            }
            if (vcdList.Count == 0)
            {
                Util.ShowMessageBox("未检测到光驱", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            VcdDvdInfo info = VcdDvdInfo.Create();
            info.Disk = vcdList[0];
            return info;
        }

        private static WindowInfo CreateWindowInfoForStream(Object arg)
        {
            StreamMediaInfo info = StreamMediaInfo.Create();
            // A new stream window starts with a fixed default URL that the user edits afterwards.
            info.Url = "rtmp://live.hkstv.hk.lxdns.com/live/hks";
            return info;
        }

        private static WindowInfo CreateWindowInfoForDateTime(Object arg)
        {
            DateTimeInfo info = DateTimeInfo.Create();
            // A new date-time window starts with DateStyle 2 and bHalfADay turned off.
            info.DateStyle = 2;
            info.numItem.bHalfADay = false;
            return info;
        }

        private static WindowInfo CreateWindowInfoForTiming(Object arg)
        {
            TimingInfo info = TimingInfo.Create();
            // The countdown target is January 1 of next year. Run in any year N, it targets
            // N+1-01-01, and the label text is built from those same three numbers.
            int year = DateTime.Now.Year + 1;
            int month = 1;
            int date = 1;
            info.TimingTime = new DateTime(year, month, date);
            info.Text = string.Format("距离{0}年{1}月{2}日还有", year, month, date);
            return info;
        }

        private static WindowInfo CreateWindowInfoForTable(Object arg)
        {
            CreateTableDialog dialog = new CreateTableDialog();
            // The dialog is shown with a new TopMost form as its owner. Cancelling creates no
            // window.
            if (dialog.ShowDialog(new Form() { TopMost = true }) != DialogResult.OK)
                return null;
            TableInfo info = TableInfo.Create();
            // The table's size and title come from what the user entered; the timings match the
            // other item defaults in this class.
            TableInfo.TableItem item = info.AddTableItem("表格", dialog.RowCount, dialog.ColumnCount);
            item.Title = dialog.Title;
            item.EnterEffect = "无";
            item.EnterTime = 0.5f;
            item.StayTime = 10;
            return info;
        }
    }
}
