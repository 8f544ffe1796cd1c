/*
 * Holds a media window's settings: a background colour, a transparency flag and an ordered list of
 * file items, each of which is a typed subclass of FileItem. Create builds a window with an empty
 * list. The Add methods build an item with its own type's defaults, append it to the end of the
 * list and return it so the caller can adjust it. The removal and move methods that take an item
 * look up its index with IndexOf and then pass it to the index-based overload, so all list edits
 * go through the index methods.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Renriria.LedStudio {
	public class MediaInfo : WindowInfo {

		#region 属性 - 背景色 - 背景透明

		// 窗口背景色
		public Color BackColor;

		// 背景是否透明
		public bool Transparent;

		// 播放的文件列表
		public List<FileItem> FileList;

		#endregion

        /// <summary>
        /// FileList has no initialiser in this class, so only windows built through Create have a
        /// list; on a plain new MediaInfo, GetItemCount and the Add methods would hit a null list.
        /// </summary>
        public static MediaInfo Create() {
			MediaInfo w = new MediaInfo();
			w.FileList = new List<FileItem>();
			w.Title = "文件";
			w.BackColor = Color.Black;
			w.Transparent = false;
			return w;
		}

		#region 文件管理

		public int GetItemCount() {
			return this.FileList.Count;
		}

		/// <summary>
		/// Valid indexes run from 0 to Count-1; with three items, index 3 or -1 throws before the
		/// list is touched.
		/// </summary>
		public FileItem GetItemByIndex(int index) {
			if (index < 0 || index >= this.FileList.Count)
				throw new Exception("Index is out of range");
			return this.FileList[index];
		}

		public VideoItem AddVideoItem(string filename) {
			// The factory fills in the per-type defaults before the item is appended.
			VideoItem item = VideoItem.Create(filename);
			this.FileList.Add(item);
			return item;
		}
	
		public ImageItem AddImageItem(string filename) {
			ImageItem item = ImageItem.Create(filename);
			this.FileList.Add(item);
			return item;
		}

		public FlashItem AddFlashItem(string filename) {
			FlashItem item = FlashItem.Create(filename);
			this.FileList.Add(item);
			return item;
		}
		/// <summary>
		/// 添加word文件
		/// </summary>
		/// <param name="filename"></param>
		/// <returns></returns>
		public WordItem AddWordItem(string filename)
		{
			WordItem item = WordItem.Create(filename);
			this.FileList.Add(item);
			return item;
		}
		/// <summary>
		/// 添加excel文件
		/// </summary>
		/// <param name="filename"></param>
		/// <returns></returns>
		public ExcelItem AddExcelItem(string filename)
		{
			ExcelItem item = ExcelItem.Create(filename);
			this.FileList.Add(item);
			return item;
		}
		/// <summary>
		/// 添加txt
		/// </summary>
		/// <param name="filename"></param>
		/// <returns></returns>
		public TXTItem AddTXTItem(string filename)
		{
			TXTItem item = TXTItem.Create(filename);
			this.FileList.Add(item);
			return item;
		}
		/// <summary>
		/// IndexOf matches the first occurrence by Equals, which FileItem does not override, so
		/// this is reference identity. An item that is not in the list gives -1, and RemoveAt(-1)
		/// then throws.
		/// </summary>
		public void RemoveFileItem(FileItem item) {
			int index = this.FileList.IndexOf(item);
			this.RemoveFileItem(index);
		}

		public void RemoveFileItem(int index) {
			this.FileList.RemoveAt(index);
		}

		public void MoveFileItemUp(FileItem item) {
			int index = this.FileList.IndexOf(item);
			this.MoveFileItemUp(index);
		}

		/// <summary>
		/// Swaps the item with its predecessor; index 2 trades places with index 1. Index 0 gives
		/// last = -1, and the list indexer throws.
		/// </summary>
		public void MoveFileItemUp(int index) {
			int last = index - 1;
			FileItem temp = this.FileList[index];
			this.FileList[index] = this.FileList[last];
			this.FileList[last] = temp;
		}

		public void MoveFileItemDown(FileItem item) {
			int index = this.FileList.IndexOf(item);
			this.MoveFileItemDown(index);
		}

		/// <summary>
		/// Swaps the item with its successor; for the last item, next equals Count and the indexer
		/// throws.
		/// </summary>
		public void MoveFileItemDown(int index) {
			int next = index + 1;
			FileItem temp = this.FileList[index];
			this.FileList[index] = this.FileList[next];
			this.FileList[next] = temp;
		}
		#endregion

		#region 嵌套类
		
		/// <summary>
		/// The base for every playlist entry; each subclass adds its own playback fields and a
		/// static Create that fills defaults.
		/// </summary>
		public abstract class FileItem {
		
			// 文件路径
			public string FileName;

			// 布局方式
			public string Layout;
			

		}

		public class VideoItem : FileItem {

			// 是否按时播放
			public bool PlayByTime; 

			// 播放的次数
			public int PlayCount;

			// 按时播放的时长
			public int PlayTime; 

			// 音量，双声道时为平均音量
			public int Volume; 

			/// <summary>
			/// By default the video plays once by count rather than by time, with PlayTime 600 kept
			/// for when PlayByTime is switched on and volume at 100.
			/// </summary>
			new public static VideoItem Create(string filename) {
				
				VideoItem item = new VideoItem();
				item.FileName = filename;
				item.Layout = "拉伸";
				item.PlayByTime = false;
				item.PlayCount = 1;
				item.PlayTime = 600;
				item.Volume = 100;
				return item;

			}
		}

		public class ImageItem : FileItem {

			// 进入效果
			public string EnterEffect;

			// 进入时间
			public float EnterTime;

			// 退出效果
			public string LeaveEffect;

			// 退出时间
			public float LeaveTime;

			// 停留时间
			public float StayTime;

			/// <summary>
			/// Entry and exit transitions each default to 0.3 and the stay to 1; both effects start
			/// as "随机".
			/// </summary>
			new public static ImageItem Create(string filename) {
				
				ImageItem item = new ImageItem();
				item.FileName = filename;
				item.Layout = "拉伸";
				item.EnterEffect = "随机";
				item.EnterTime = 0.3f;
				item.LeaveEffect = "随机";
				item.LeaveTime = 0.3f;
				item.StayTime = 1;
				return item;

			}
		}

		public class FlashItem : FileItem {

			// Flash背景色
			public int FlashBackCol;

			// Flash 变焦方式
			public int ZoomMode;

			// 是否透明
			public bool FlashTransparent;

			// 是否循环播放
			public bool loop;
			/// <summary>
			/// Flash defaults are set as raw numbers and flags, with looping on and transparency
			/// off.
			/// </summary>
			new public static FlashItem Create(string filename) {
				
				FlashItem item = new FlashItem();
				item.FileName = filename;
				item.Layout = "拉伸";
				item.FlashBackCol = -1;
				item.ZoomMode = 2;
				item.FlashTransparent = false;
				item.loop = true;
				return item;

			}
		}
		/// <summary>
		/// WORD类
		/// </summary>
		public class WordItem : FileItem {

			// RTF文档内容
			public string Rtf;

			// RTF文档内容带RTF编码
			public string RtfWord;

			// 进入效果
			public string EnterEffect;

			// 进入时间
			public float EnterTime;

			// 停留时间
			public float StayTime;

			// 只读文字
			public bool WordOnly;

			// 颜色取反
			public bool oppoColor;

			// 最后修改日期
			public DateTime LastWriteTime;

			/// <summary>
			/// Layout and LastWriteTime are not assigned here, so they keep null and
			/// default(DateTime); the Excel and TXT factories set an explicit fixed date instead.
			/// </summary>
			new public static WordItem Create(string filename) {
				
				WordItem item = new WordItem();
				item.FileName = filename;
				item.Rtf = "";
				item.RtfWord = "";
				item.EnterEffect = "随机";
				item.EnterTime = 0.3f;
				item.StayTime = 1;
				item.WordOnly = false;
				item.oppoColor = true;
				return item;

			}
		}
		/// <summary>
		/// EXCEL类
		/// </summary>
		public class ExcelItem : FileItem {

			// RTF文档内容
			public string Rtf;

			// 进入效果
			public string EnterEffect;

			// 进入时间
			public float EnterTime;

			// 停留时间
			public float StayTime;

			// 背景色
			public Color BackColor;

			// 固定宽度
			public int ExcelWidth;

			// 颜色取反
			public bool oppoColor;

			// 最后修改日期
			public DateTime LastWriteTime;

			/// <summary>
			/// ExcelWidth starts at 0, the background is white, and the colour inversion flag is
			/// on, as it is for Word items.
			/// </summary>
			new public static ExcelItem Create(string filename) {
				
				ExcelItem item = new ExcelItem();
				item.FileName = filename;
				item.Rtf = "";
				item.EnterEffect = "随机";
				item.EnterTime = 0.3f;
				item.StayTime = 1;
				item.BackColor = Color.White;
				item.ExcelWidth = 0;
				item.oppoColor = true;
				item.LastWriteTime = new DateTime(1753, 1, 1);//最后修改日期
				return item;

			}
		}
		/// <summary>
		/// TXT类
		/// </summary>
		public class TXTItem : FileItem {

			// RTF文档内容
			public string Rtf;

			// 进入效果
			public string EnterEffect;

			// 进入时间
			public float EnterTime;

			// 停留时间
			public float StayTime;
			
			// 行间距
			public int LineSpacing;
			
			// 字体
			public Font font;

			// 字体颜色
			public Color FontColor;
			
			// 最后修改日期
			public DateTime LastWriteTime;

			/// <summary>
			/// The font defaults to SystemFonts.DefaultFont and the text colour to white; Layout is
			/// left null.
			/// </summary>
			new public static TXTItem Create(string filename) {
				
				TXTItem item = new TXTItem();
				item.FileName = filename;
				item.Rtf = "";
				item.EnterEffect = "随机";
				item.EnterTime = 0.3f;
				item.StayTime = 1;
				item.LineSpacing = 0;//进入效果不设置MOVE类时的固定行间距值
				item.FontColor = Color.White; //默认字体颜色为白
				item.font = SystemFonts.DefaultFont;
				item.LastWriteTime = new DateTime(1753, 1, 1);//默认修改日期
				return item;

			}
		}

		#endregion
	}

}
