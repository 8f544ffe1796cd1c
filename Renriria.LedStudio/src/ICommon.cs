/*
 * Declares the contracts for the LED playback stack, its media players, its transition effects and
 * its property-editing panels. Canvas and program players are handed an ICanvasControl when they
 * are initialised, and that control hands out window players keyed by program id and window id.
 * Every player shares a Play/Stop/Pause/Resume lifecycle, and all but the window player add
 * Destroy. Panels report edits through events rather than return values. Canvas-level events use
 * CanvasEventHandler, so a handler learns which canvas, program and window a change belongs to
 * from the ids alone.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Renriria.LedStudio {
	/// <summary>
	/// 画布相关事件的通用委托
	/// </summary>
	public delegate void CanvasEventHandler(int canvasId, int programId, int windowId, object args);

	#region << 播放相关接口 >>

	/// <summary>
	/// 画布控制接口
	/// </summary>
	public interface ICanvasControl {
		/// <summary>
		/// Window players are looked up by the pair of program id and window id, so a window id
		/// alone is not enough to find one.
		/// </summary>
		IWindowPlayer GetWindowPlayer(int programId, int windowId);
		void ShowGlobalProgram(int programId);
		/// <summary>
		/// This overload gives the program a solid colour background; the overload below takes an
		/// image string plus a layout string instead.
		/// </summary>
		void ShowNormalProgram(int programId, Color color);
		/// <summary>
		/// The layout argument is a plain string, the same kind that IDisplayPanel.SetImageLayout
		/// and PreviewImage accept.
		/// </summary>
		void ShowNormalProgram(int programId, string image, string layout);
	}

	/// <summary>
	/// 画布播放器
	/// </summary>
	public interface ICanvasPlayer {
		int CanvasId { get; }
		bool IsPlaying { get; }
		bool IsPaused { get; }
		/// <summary>
		/// The canvas player gets the same ICanvasControl that program players receive, so both
		/// levels drive a shared canvas.
		/// </summary>
		void Init(ICanvasControl canvas, CanvasInfo info);
		void Play();
		void Stop();
		void Pause();
		void Resume();
		void Destroy();
	}

	/// <summary>
	/// 节目播放器
	/// </summary>
	public interface IProgramPlayer {
		int CanvasId { get; }
		int ProgramId { get; }
		bool IsPlaying { get; }
		bool IsPaused { get; }
		/// <summary>
		/// Program completion is reported with two bare ints, while window completion below uses
		/// CanvasEventHandler with an extra args object.
		/// </summary>
		event Action<int, int> ProgramOver;
		void Init(ICanvasControl canvas, ProgramInfo info);
		void Play();
		void Stop();
		void Pause();
		void Resume();
		void Destroy();
	}

	/// <summary>
	/// 窗口播放器
	/// </summary>
	public interface IWindowPlayer {
		int CanvasId { get; }
		int ProgramId { get; }
		int WindowId { get; }
		bool IsPlaying { get; }
		bool IsPaused { get; }
		/// <summary>
		/// Lets a caller tell whether PlayOver can be expected at all.
		/// </summary>
		bool IsInfinite { get; }
		/// <summary>
		/// Raised with the canvas, program and window ids, so one handler can serve many windows.
		/// </summary>
		event CanvasEventHandler PlayOver;
		void Play();
		void Stop();
		void Pause();
		void Resume();
	}

	/// <summary>
	/// Led画布
	/// </summary>
	public interface ILedCanvas {
		int Id { get; }
		int Left { get; }
		int Top { get; }
		int Width { get; }
		int Height { get; }
	}

	/// <summary>
	/// 显示面板
	/// </summary>
	public interface IDisplayPanel {
		Size Size { get; }
		void LoadImageFile(string filename);
		void SetImage(Bitmap bmp);
		void SetImageLayout(string layout);
		Bitmap GetImage();
		Bitmap PreviewImage(Bitmap bmp, string layout);
		Bitmap PreviewImage(string filename, string layout);
		void DrawImage(Bitmap bmp, bool stretch);
	}

	/// <summary>
	/// 显示窗口
	/// </summary>
	public interface IDisplayWindow {
		ILedCanvas Canvas { get; }
		int Id { get; }
		int Group { get; }
		/// <summary>
		/// The panel is exposed as the concrete DisplayPanel type rather than IDisplayPanel, so
		/// callers here get the full class.
		/// </summary>
		DisplayPanel Panel { get; }
		WindowRenderer Renderer { get; }
		Color TransparentColor { get; }
		int Width { get; }
		void Hide();
		/// <summary>
		/// Swaps the renderer that Renderer returns.
		/// </summary>
		void SetWindowRenderer(WindowRenderer renderer);
		Color GetSafeColor(Color color);
		/// <summary>
		/// Has the same signature as Control.BeginInvoke, which lets callers post work to the
		/// thread that owns the window.
		/// </summary>
		IAsyncResult BeginInvoke(Delegate method);
	}

	/// <summary>
	/// 媒体文件播放器
	/// </summary>
	public interface IFilePlayer {
		event Action Over;
		/// <summary>
		/// Each notification carries an event name string, the file item it concerns and an untyped
		/// payload.
		/// </summary>
		event Action<string, MediaInfo.FileItem, object> PlayerEvent;
		/// <summary>
		/// The renderer parameter is optional and defaults to null; preview separates editor
		/// previews from real playback.
		/// </summary>
		void Initialize(MediaInfo.FileItem item, IDisplayPanel panel, bool preview, MediaRenderer renderer = null);
		void Play();
		void Stop();
		void Pause();
		void Resume();
		/// <summary>
		/// Commands are passed as a name string and an untyped parameter, so each implementation
		/// decides which names it accepts.
		/// </summary>
		void OnCommand(string name, object param);
		void Destroy();
	}

	/// <summary>
	/// RTF文档播放器
	/// </summary>
	public interface IRtfPlayer {
		event Action Over;
		/// <summary>
		/// Content arrives already rendered as a list of page bitmaps, together with an effect
		/// name, an effect time and a stay time per page.
		/// </summary>
		void Initialize(IDisplayPanel panel, List<Bitmap> pages, string effectName, float effectTime, float stayTime);
		void Play();
		void Stop();
		void Pause();
		void Resume();
		void Destroy();
	}

	/// <summary>
	/// 电子表格播放器
	/// </summary>
	public interface ITablePlayer {
		event Action Over;
		/// <summary>
		/// The table player has exactly the same Initialize shape as the RTF player, so both
		/// paginated sources can be driven the same way.
		/// </summary>
		void Initialize(IDisplayPanel panel, List<Bitmap> pages, string effectName, float effectTime, float stayTime);
		void Play();
		void Stop();
		void Pause();
		void Resume();
		void Destroy();
	}

	/// <summary>
	/// 流媒体播放器
	/// </summary>
	public interface IStreamMediaPlayer {
		/// <summary>
		/// Unlike the file, RTF, table and disc players, this interface has no Over event, so it
		/// never reports that playback finished.
		/// </summary>
		void Initialize(string url, IDisplayPanel panel, bool preview);
		void Play();
		void Stop();
		void Pause();
		void Resume();
		void OnCommand(string name, object param);
		void Destroy();
	}

	/// <summary>
	/// VCD/DVD播放器
	/// </summary>
	public interface IVcdDvdPlayer {
		event Action Over;
		void Initialize(string disk, IDisplayPanel panel, bool preview);
		void Play();
		void Stop();
		void Pause();
		void Resume();
		void OnCommand(string name, object param);
		void Destroy();
	}

	/// <summary>
	/// 视频输入播放器
	/// </summary>
	public interface IVideoInputPlayer {
		/// <summary>
		/// Like the stream player, this one has no Over event; the video and audio sources are
		/// passed as separate strings.
		/// </summary>
		void Initialize(string video, string audio, IDisplayPanel panel, bool preview);
		void Play();
		void Stop();
		void Pause();
		void Resume();
		void OnCommand(string name, object param);
		void Destroy();
	}

	#endregion
	 
	/// <summary>
	/// 窗口效果播放器
	/// </summary>
	public interface IWindowEffect {

		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="source">要播放的源图像</param>
		/// <param name="target">要播放的目标图像</param>
		/// <param name="size">图像大小</param>
		void Init(Bitmap source, Bitmap target, Size size);

		/// <summary>
		/// 获取当前进度下的中间图片
		/// </summary>
		/// <param name="progress">效果的进度，取值区间为[0,1]</param>
		/// <returns>中间的图片</returns>
		Bitmap GetImage(float progress);

		/// <summary>
		/// 获取当前进度下的透明度
		/// </summary>
		/// <param name="progress">效果的进度，取值区间为[0,1]</param>
		/// <returns>透明度,取值区间为[0,1]</returns>
		float GetAlpha(float progress);

		/// <summary>
		/// 销毁，回收资源
		/// </summary>
		void Destroy();

	} // end of interface IWindowEffect {

	#region << UI相关接口 >>

	/// <summary>
	/// 简易属性编辑窗口接口定义
	/// </summary>
	public interface ISimplePropertyEditor {

		/// <summary>
		/// 获取或设置编辑窗口是否置顶
		/// </summary>
		bool TopMost { get; set; }

		/// <summary>
		/// 将属性编辑器与显示窗口关联，使属性编辑器能获取指定显示窗口的属性并进行修改
		/// </summary>
		/// <param name="window">指定要编辑的显示窗口</param>
		void AttachToWindow(SimpleDisplayWindow window);

		/// <summary>
		/// 打开编辑窗口，并将设置保存到指定显示窗口
		/// </summary>
		/// <returns>根据用户操作返回对应的对话框返回值</returns>
		DialogResult ShowDialog();
	}

	/// <summary>
	/// 软件设置面板
	/// </summary>
	public interface ISoftwareSetting {
		/// <summary>
		/// These events report the new canvas count and a canvas's new rectangle, so listeners can
		/// resize the canvases without re-reading ProjectInfo.
		/// </summary>
		event Action<int> CanvasCountChanged;
		event Action<int, Rectangle> CanvasRectChanged;
		void Initialize(ProjectInfo info);
	}

	/// <summary>
	/// 节目属性编辑面板
	/// </summary>
	public interface IGlobalProgramPropertyPanel {
		/// <summary>
		/// Initialize takes a GlobalProgram, whereas the normal-program panel below takes a
		/// NormalProgram; the two panels expose the same three events.
		/// </summary>
		void Initialize(int canvasId, GlobalProgram programInfo);
		int CanvasId { get; }
		GlobalProgram GlobalProgramInfo { get; }
		event CanvasEventHandler ProgramNameChanged;
		event CanvasEventHandler ProgramBackgroundChanged;
		event CanvasEventHandler ProgramInfoChanged;
	}

	/// <summary>
	/// 节目属性编辑面板
	/// </summary>
	public interface INormalProgramPropertyPanel {
		void Initialize(int canvasId, NormalProgram programInfo);
		int CanvasId { get; }
		NormalProgram Info { get; }
		event CanvasEventHandler ProgramNameChanged;
		event CanvasEventHandler ProgramBackgroundChanged;
		event CanvasEventHandler ProgramInfoChanged;
	}

	/// <summary>
	/// 窗口属性编辑面板接口的通用定义
	/// </summary>
	public interface IWindowPropertyPanel {

		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="canvasId">画布编号</param>
		/// <param name="programId">节目编号</param>
		/// <param name="windowInfo">窗口信息</param>
		void Initialize(int canvasId, int programId, WindowInfo windowInfo);

		/// <summary>
		/// Asks the panel to refresh its displayed window rectangle.
		/// </summary>
		void UpdateWindowRect();
		/// <summary>
		/// The renderer event arrives as an untyped object.
		/// </summary>
		void HandleRendererEvent(object o);

		int CanvasId { get; }
		int ProgramId { get; }
		WindowInfo Info { get; }

		/// <summary>
		/// Each event passes the canvas, program and window ids, which lets the canvas update just
		/// the affected window.
		/// </summary>
		event CanvasEventHandler WindowRectChanged;

		event CanvasEventHandler WindowNameChanged;

		event CanvasEventHandler WindowBorderChanged;

		event CanvasEventHandler WindowInfoChanged;

		/// <summary>
		/// Carries commands from the panel towards the window's renderer, the reverse direction of
		/// HandleRendererEvent.
		/// </summary>
		event CanvasEventHandler RendererCommand;
	}

	/// <summary>
	/// 视频属性设置面板
	/// </summary>
	public interface IVideoParamPanel {
		void Initialize(MediaInfo.VideoItem item);
		/// <summary>
		/// Time and duration are passed as long values and position as a float, so the panel can
		/// show progress without reading the player itself.
		/// </summary>
		void SetVideoTime(long time);
		void SetVideoDuration(long duration);
		void SetVideoPosition(float pos);
		event Action ParamChanged;
		/// <summary>
		/// Media parameter panels send typed MediaRenderer.Command values and do not use the
		/// id-based CanvasEventHandler.
		/// </summary>
		event Action<MediaRenderer.Command> RendererCommand;
	}

	/// <summary>
	/// 图片属性设置面板
	/// </summary>
	public interface IImageParamPanel {
		void Initialize(MediaInfo.ImageItem item);
		event Action ParamChanged;
		event Action<MediaRenderer.Command> RendererCommand;
	}

	/// <summary>
	/// Flash属性设置面板
	/// </summary>
	public interface IFlashParamPanel {
		void Initialize(MediaInfo.FlashItem item);
		event Action ParamChanged;
		event Action<MediaRenderer.Command> RendererCommand;
	}

	/// <summary>
	/// Word属性设置面板
	/// </summary>
	public interface IWordParamPanel {
		void Initialize(MediaInfo.WordItem item);
		event Action ParamChanged;
		event Action<MediaRenderer.Command> RendererCommand;
	}

	/// <summary>
	/// Excel属性设置面板
	/// </summary>
	public interface IExcelParamPanel {
		void Initialize(MediaInfo.ExcelItem item);
		event Action ParamChanged;
		event Action<MediaRenderer.Command> RendererCommand;
	}

	/// <summary>
	/// TXT属性设置面板
	/// </summary>
	public interface ITXTParamPanel {
		void Initialize(MediaInfo.TXTItem item);
		event Action ParamChanged;
		event Action<MediaRenderer.Command> RendererCommand;
	}

	/// <summary>
	/// 富文本编辑器
	/// </summary>
	public interface IRichTextEditor {
		string Rtf { get; set; }
		/// <summary>
		/// Raised when the Rtf text changes, so the owner can read the new value from Rtf.
		/// </summary>
		event Action RtfChanged;
	}

	/// <summary>
	/// 富文本属性设置面板
	/// </summary>
	public interface IRichTextParamPanel {
		void Initialize(RichTextInfo.TextItem item);
		event Action TitleChanged;
		event Action ParamChanged;
		/// <summary>
		/// The rich-text panel reports a title change separately from other parameter changes and
		/// sends RichTextRenderer commands.
		/// </summary>
		event Action<RichTextRenderer.Command> RendererCommand;
	}

	/// <summary>
	/// 电子表格属性设置面板
	/// </summary>
	internal interface ITableEditor {
		/// <summary>
		/// 电子表格内容
		/// </summary>
		TableInfo.TableItem TableContent { get; set; }
		/// <summary>
		/// 电子表格内容修改以后触发此事件
		/// </summary>
		event Action DataGridChanged;

	}
	/// <summary>
	/// 电子表格属性设置面板
	/// </summary>
	public interface ITableParamPanel {
		
		/// <summary>
		/// 初始化电子表格窗口的属性编辑面板
		/// </summary>
		/// <param name="item">定义媒体的播放列表及相关属性</param>
		void Initialize(TableInfo.TableItem item);

		/// <summary>
		/// 电子表格名称修改以后触发此事件
		/// </summary>
		event Action NameChanged;

		/// <summary>
		/// 电子表格属性修改以后触发此事件
		/// </summary>
		event Action ParamChanged;

		/// <summary>
		/// 发出更新预览界面的命令
		/// </summary>
		event Action<TableRenderer.Command> RendererCommand;
	}

	#endregion

} // end of namespace Renriria.LedStudio
