/*
 * Plays a media window's list of files (video, image, Flash, Word, Excel, text) on the window
 * panel, one file at a time, by creating a file player for each item's type. The only active
 * player is held in filePlayer, and every path that replaces it stops and destroys the old one
 * first. Play, SimplePlay and SimplePreview reset currentIndex to -1 and call PlayNextItem, and
 * each player's Over event then moves to the next item. Single-item previews come through
 * OnCommand, and their player events are passed up through OnRendererEvent.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
namespace Renriria.LedStudio
{
    public class MediaRenderer : WindowRenderer
    {
        /// <summary>
        /// Set only by LoadInfo; the as-cast leaves it null when the loaded info is not a
        /// MediaInfo.
        /// </summary>
        private MediaInfo windowInfo = null;
        bool playing = false;
        bool paused = false;
        /// <summary>
        /// Index of the item being played; -1 before the first PlayNextItem call, which increments
        /// it to 0.
        /// </summary>
        int currentIndex = 0;
        /// <summary>
        /// The single active player, shared by list playback and preview; null when nothing is
        /// loaded.
        /// </summary>
        IFilePlayer filePlayer;
        public override bool IsPlaying
        {
            get { return playing; }
        }
        public override bool IsPaused
        {
            get { return paused; }
        }
        public override bool IsInfinite
        {
            get { return false; }
        }
        public override WindowInfo CurrentInfo
        {
            get { return windowInfo; }
        }
        /// <summary>
        /// Payload accepted by OnCommand: Name selects the action and Param carries its argument.
        /// </summary>
        public class Command
        {
            public string Name = null;
            public object Param = null;
        }
        /// <summary>
        /// Objects that are not a Command are ignored; names other than Preview and StopPreview go
        /// to the current player, if any.
        /// </summary>
        public override void OnCommand(object o)
        {
            Command command = o as Command;
            if (command == null)
                return;
            switch (command.Name)
            {
                case "Preview":
                    // A Param that is not a FileItem becomes null here, so Preview falls through
                    // to StopPreview.
                    Preview(command.Param as MediaInfo.FileItem);
                    return;
                case "StopPreview":
                    StopPreview();
                    return;
            }
            if (filePlayer != null)
                filePlayer.OnCommand(command.Name, command.Param);
        }
        //播放函数
        public override void Play()
        {
            // Plays the list once: loop is false, so after the last item PlayNextItem calls
            // OnPlayOver.
            if (windowInfo.GetItemCount() <= 0)
                return;
            Stop();
            playing = true;
            paused = false;
            // -1 so that the increment in PlayNextItem lands on item 0.
            currentIndex = -1;
            PlayNextItem(false,false);
        }
        //停止播放
        public override void Stop()
        {
            playing = false;
            paused = false;
            if (filePlayer != null)
            {
                filePlayer.Stop();
                filePlayer.Destroy();
                filePlayer = null;
            }
            // Clears whatever the last player left on the panel.
            window.Panel.SetImage(null);
        }
        //暂停播放
        public override void Pause()
        {
            paused = true;
            if (filePlayer != null)
                filePlayer.Pause();
        }
        //回复播放
        public override void Resume()
        {
            paused = false;
            if (filePlayer != null)
                filePlayer.Resume();
        }
        //初始化子类
        public override void Init()
        {
        }
        //清理子类
        public override void Clean()
        {
            // Same teardown as Stop, except that the playing and paused flags keep their values.
            if (filePlayer != null)
            {
                filePlayer.Stop();
                filePlayer.Destroy();
                filePlayer = null;
            }
            window.Panel.SetImage(null);
        }
        //销毁子类
        public override void Destroy()
        {
            // Releases only the player and leaves the panel image alone.
            if (filePlayer != null)
            {
                filePlayer.Stop();
                filePlayer.Destroy();
                filePlayer = null;
            }
        }
        //加载窗口属性
        public override void LoadInfo(WindowInfo info)
        {
            // UpdateInfo runs right away so the panel colour matches the newly loaded info.
            windowInfo = info as MediaInfo;
            UpdateInfo();
        }
        //更新窗口属性
        public override void UpdateInfo()
        {
            // A transparent window shows the window's TransparentColor and ignores BackColor.
            if (windowInfo.Transparent)
            {
                window.Panel.BackColor = window.TransparentColor;
                return;
            }
            window.Panel.BackColor = window.GetSafeColor(windowInfo.BackColor);
        }

        /// <summary>
        /// Picks the preview method by the item's runtime type; a null or unknown item just stops
        /// any current preview.
        /// </summary>
        private void Preview(MediaInfo.FileItem item)
        {
            if (item is MediaInfo.VideoItem)
                PreviewVideo(item as MediaInfo.VideoItem);
            else if (item is MediaInfo.ImageItem)
                PreviewImage(item as MediaInfo.ImageItem);
            else if (item is MediaInfo.FlashItem)
                PreviewFlash(item as MediaInfo.FlashItem);
            else if (item is MediaInfo.WordItem)
                PreviewWord(item as MediaInfo.WordItem);
            else if (item is MediaInfo.ExcelItem)
                PreviewExcel(item as MediaInfo.ExcelItem);
            else if (item is MediaInfo.TXTItem)
                PreviewTXT(item as MediaInfo.TXTItem);
            else
                StopPreview();
        }
        /// <summary>
        /// Each preview method first tears down the current player, so only one player exists at a
        /// time. Previews subscribe to PlayerEvent but not to Over, so nothing advances when the
        /// file ends.
        /// </summary>
        private void PreviewVideo(MediaInfo.VideoItem item)
        {
            StopPreview();
            filePlayer = new VideoPlayer();
            filePlayer.Initialize(item, window.Panel, true, null);
            filePlayer.PlayerEvent += OnPlayerEvent;
            filePlayer.Play();
        }
        private void PreviewImage(MediaInfo.ImageItem item)
        {
            StopPreview();
            filePlayer = new ImagePlayer();
            filePlayer.Initialize(item, window.Panel, true, null);
            filePlayer.PlayerEvent += OnPlayerEvent;
            filePlayer.Play();
        }
        private void PreviewFlash(MediaInfo.FlashItem item)
        {
            StopPreview();
            filePlayer = new FlashPlayer();
            filePlayer.Initialize(item, window.Panel, true, null);
            filePlayer.PlayerEvent += OnPlayerEvent;
            filePlayer.Play();
        }
        private void PreviewWord(MediaInfo.WordItem item)
        {
            StopPreview();
            filePlayer = new WordPlayer();
            // Word and Excel players get this renderer as their last argument, while the other
            // preview players get null.
            filePlayer.Initialize(item, window.Panel, true, this);
            filePlayer.PlayerEvent += OnPlayerEvent;
            filePlayer.Play();
        }
        private void PreviewExcel(MediaInfo.ExcelItem item)
        {
            StopPreview();
            filePlayer = new ExcelPlayer();
            filePlayer.Initialize(item, window.Panel, true, this);
            filePlayer.PlayerEvent += OnPlayerEvent;
            filePlayer.Play();
        }
        private void PreviewTXT(MediaInfo.TXTItem item)
        {
            StopPreview();
            filePlayer = new TXTPlayer();
            filePlayer.Initialize(item, window.Panel, true, null);
            filePlayer.PlayerEvent += OnPlayerEvent;
            filePlayer.Play();
        }
        /// <summary>
        /// Identical teardown to Clean; used before each new preview and by the StopPreview
        /// command.
        /// </summary>
        private void StopPreview()
        {
            if (filePlayer != null)
            {
                filePlayer.Stop();
                filePlayer.Destroy();
                filePlayer = null;
            }
            window.Panel.SetImage(null);
        }

        /// <summary>
        /// Event payload built by OnPlayerEvent and passed to OnRendererEvent.
        /// </summary>
        public class Message
        {
            public string Name = null;
            public MediaInfo.FileItem Item = null;
            public object Param = null;
        }
        private void OnPlayerEvent(string name, MediaInfo.FileItem item, object param)
        {
            // Events are forwarded only while not in the playing state, for example during a
            // preview started by a command.
            if (IsPlaying)
                return;
            Message m = new Message();
            m.Name = name;
            m.Item = item;
            m.Param = param;
            OnRendererEvent(m);
        }

        /// <summary>
        /// Advances to the next item and starts a player for it; the preview and loop flags are
        /// captured and passed on to every later step through the Over handler.
        /// </summary>
        private void PlayNextItem(bool preview,bool loop)
        {
            //必须要在主线程执行
            window.BeginInvoke(new Action(delegate()
            {
                // With 3 items, calls from -1 give 0, 1 and 2; the fourth call reaches 3, which
                // wraps to 0 when loop is true and otherwise ends playback.
                currentIndex++;
                if (currentIndex >= windowInfo.GetItemCount())
                {
                    if (loop == true)
                        currentIndex = 0;
                    else
                    {
                        OnPlayOver();
                        return;
                    }
                }
                // The old player is stopped before the field is overwritten, so two players never
                // run on the panel at once.
                if (filePlayer != null)
                {
                    filePlayer.Stop();
                    filePlayer.Destroy();
                }
                MediaInfo.FileItem item = windowInfo.GetItemByIndex(currentIndex);
                if (item is MediaInfo.VideoItem)
                    filePlayer = new VideoPlayer();
                else if (item is MediaInfo.ImageItem)
                    filePlayer = new ImagePlayer();
                else if (item is MediaInfo.FlashItem)
                    filePlayer = new FlashPlayer();
                else if (item is MediaInfo.WordItem)
                    filePlayer = new WordPlayer();
                else if (item is MediaInfo.ExcelItem)
                    filePlayer = new ExcelPlayer();
                else if (item is MediaInfo.TXTItem)
                    filePlayer = new TXTPlayer();
                else
                    return;
                // List playback passes this renderer to every player type, unlike preview, which
                // passes it only for Word and Excel.
                filePlayer.Initialize(item, window.Panel, preview, this);
                // Chains playback: when a file finishes, the next one is queued through
                // BeginInvoke again.
                filePlayer.Over += delegate()
                {
                    PlayNextItem(preview, loop);
                };
                filePlayer.Play();
            }));
        }

        public MediaInfo GetMediaInfo()
        {
            return windowInfo;
        }
        /// <summary>
        /// Loops the whole list with the preview flag on, and leaves playing false after the Stop
        /// call.
        /// </summary>
        public override void SimplePreview()
        {
            if (windowInfo.GetItemCount() <= 0)
                return;
            Stop();
            currentIndex = -1;
            PlayNextItem(true, true);
        }
        /// <summary>
        /// Like Play but with loop true, so the list repeats until stopped.
        /// </summary>
        public override void SimplePlay()
        {
            if (windowInfo.GetItemCount() <= 0)
                return;
            Stop();
            playing = true;
            paused = false;
            currentIndex = -1;
            PlayNextItem(false, true);
        }
        public override void SimpleStop()
        {
            Stop();
        }
        public override void SimplePause()
        {
            Pause();
        }
        public override void SimpleResume()
        {
            Resume();
        }
        public override void SimpleResize()
        {
            if (playing == false)
                return;//因为正处于编辑的原因，播放出来的只是图片，所以当前没有正在播放的控件，所以不需要reset
            // Only item 0 is checked, whatever item is currently playing.
            MediaInfo.FileItem item = windowInfo.GetItemByIndex(0);
            if (item is MediaInfo.VideoItem)
                return;
            if (item is MediaInfo.FlashItem)
                return;//不需要处理video和flash
            // Restarts from the first item in preview mode, so the players are rebuilt for the new
            // size.
            SimpleStop();
            SimplePreview();
        }
    }
}
