/*
 * Shows a stream through at most one IStreamMediaPlayer at a time: StartPlayer always calls
 * StopPlayer before building and starting a new player on the window's panel, and StopPlayer
 * stops, destroys and forgets it. Play and Stop keep the playing and paused flags, while the
 * preview paths start a player without marking the window as playing.
 */
using System;

namespace Renriria.LedStudio
{
    /// <summary>
    /// Shows the stream at StreamMediaInfo.Url. A stream has no end, so the window is infinite.
    /// </summary>
    public class StreamMediaRenderer : WindowRenderer
    {
        private StreamMediaInfo windowInfo = null;
        /// <summary>
        /// Only Play, Stop, Pause and Resume change these flags; Clean and Destroy leave them as
        /// they are.
        /// </summary>
        bool playing = false;
        bool paused = false;
        IStreamMediaPlayer player;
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
            get { return true; }
        }
        public override WindowInfo CurrentInfo
        {
            get { return windowInfo; }
        }
        /// <summary>
        /// For "Preview", Param is read as the url; a Param that is not a string gives a null url,
        /// and the player then opens nothing.
        /// </summary>
        public class Command
        {
            public string Name = null;
            public object Param = null;
        }
        public override void OnCommand(object o)
        {
            Command command = o as Command;
            if (command == null)
                return;
            switch (command.Name)
            {
                case "Preview":
                    StartPlayer(command.Param as string, true);
                    return;
                case "StopPreview":
                    StopPlayer();
                    return;
            }
            // Every other name is passed on to the current player, and dropped when none is
            // running.
            if (player != null)
                player.OnCommand(command.Name, command.Param);
        }
        //播放函数
        public override void Play()
        {
            // Stop first clears the flags and releases any preview; windowInfo.Url below needs
            // LoadInfo to have supplied a StreamMediaInfo.
            Stop();
            playing = true;
            paused = false;
            StartPlayer(windowInfo.Url, false);
        }
        //停止播放
        public override void Stop()
        {
            playing = false;
            paused = false;
            StopPlayer();
        }
        //暂停播放
        public override void Pause()
        {
            // The flag is set even when no player exists.
            paused = true;
            if (player != null)
                player.Pause();
        }
        //回复播放
        public override void Resume()
        {
            paused = false;
            if (player != null)
                player.Resume();
        }
        //初始化子类
        public override void Init()
        {
        }
        //清理子类
        public override void Clean()
        {
            StopPlayer();
        }
        //销毁子类
        public override void Destroy()
        {
            StopPlayer();
        }
        //加载窗口属性
        public override void LoadInfo(WindowInfo info)
        {
            windowInfo = info as StreamMediaInfo;
            UpdateInfo();
        }
        //更新窗口属性
        public override void UpdateInfo()
        {
        }

        private void StartPlayer(string url, bool preview)
        {
            StopPlayer();
            player = new StreamMediaPlayer();
            player.Initialize(url, window.Panel, preview);
            player.Play();
        }
        private void StopPlayer()
        {
            // The null check lets Stop, Clean and Destroy run any number of times.
            if (player != null)
            {
                player.Stop();
                player.Destroy();
                player = null;
            }
        }

        public override void SimplePreview()
        {
            // Stop leaves playing false, so IsPlaying stays false during a preview.
            Stop();
            StartPlayer(windowInfo.Url, true);
        }
        public override void SimplePlay()
        {
            Play();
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
            // libVLC follows the panel's size by itself.
        }
    }
}
