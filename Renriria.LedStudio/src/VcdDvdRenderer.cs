/*
 * Drives one disc player per window, building a fresh VcdDvdPlayer for each start after StopPlayer
 * has torn down the previous one. Play and SimplePlay set the playing flags before starting from
 * windowInfo.Disk; previews start without setting them and never report an end. When a non-preview
 * disc ends, its Over either restarts the same disc (loop, used by SimplePlay) or releases the
 * player and reports OnPlayOver. LoadInfo must run before any start that reads windowInfo.
 */
using System;

namespace Renriria.LedStudio
{
    /// <summary>
    /// Plays the disc in the drive VcdDvdInfo.Disk. The window is over when the disc ends; in simple
    /// mode the disc starts again.
    /// </summary>
    public class VcdDvdRenderer : WindowRenderer
    {
        private VcdDvdInfo windowInfo = null;
        bool playing = false;
        bool paused = false;
        IVcdDvdPlayer player;
        public override bool IsPlaying
        {
            get { return playing; }
        }
        public override bool IsPaused
        {
            get { return paused; }
        }
        /// <summary>
        /// False because a disc end is reported through OnPlayOver in normal play; the simple-mode
        /// restart is done inside StartPlayer.
        /// </summary>
        public override bool IsInfinite
        {
            get { return false; }
        }
        public override WindowInfo CurrentInfo
        {
            get { return windowInfo; }
        }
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
                    // Param is the drive root; a non-string gives a null drive and the player
                    // opens nothing.
                    StartPlayer(command.Param as string, true, false);
                    return;
                case "StopPreview":
                    StopPlayer();
                    return;
            }
            // Any other command goes to the current player; with no player it is dropped.
            if (player != null)
                player.OnCommand(command.Name, command.Param);
        }
        //播放函数
        public override void Play()
        {
            // Stop clears both flags and destroys any running player, including a preview.
            Stop();
            playing = true;
            paused = false;
            StartPlayer(windowInfo.Disk, false, false);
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
            // info must be a VcdDvdInfo; Play and the simple methods read windowInfo.Disk.
            windowInfo = info as VcdDvdInfo;
            UpdateInfo();
        }
        //更新窗口属性
        public override void UpdateInfo()
        {
        }

        private void StartPlayer(string disk, bool preview, bool loop)
        {
            // The old player is stopped and destroyed first, so at most one player exists per
            // renderer.
            StopPlayer();
            player = new VcdDvdPlayer();
            player.Initialize(disk, window.Panel, preview);
            // Preview players get no Over handler, so a preview that ends just stops and never
            // reports the window as over.
            if (!preview)
            {
                // Over comes on the UI thread.
                player.Over += delegate()
                {
                    if (loop)
                        StartPlayer(disk, preview, loop);
                    else
                    {
                        // The finished player is released before the end is reported.
                        StopPlayer();
                        OnPlayOver();
                    }
                };
            }
            player.Play();
        }
        private void StopPlayer()
        {
            if (player != null)
            {
                player.Stop();
                player.Destroy();
                // Nulling the field makes later Pause, Resume and commands skip the player.
                player = null;
            }
        }

        public override void SimplePreview()
        {
            Stop();
            StartPlayer(windowInfo.Disk, true, false);
        }
        public override void SimplePlay()
        {
            Stop();
            playing = true;
            paused = false;
            // loop is true here: simple mode replays the disc, while Play reports its end instead.
            StartPlayer(windowInfo.Disk, false, true);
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
