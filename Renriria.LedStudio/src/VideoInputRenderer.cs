/*
 * Shows a live input in a window through one VideoInputPlayer at a time, built from a video and an
 * audio device name. Play and SimplePlay set the flags and take the names from windowInfo; a
 * Preview command takes them from its Param instead. The player's Over is never subscribed, so
 * this renderer never calls OnPlayOver. Every start passes through StopPlayer first, and LoadInfo
 * must run before any start that reads windowInfo.
 */
using System;
using System.Collections.Generic;

namespace Renriria.LedStudio
{
    /// <summary>
    /// Shows the capture devices named in VideoInputInfo. A live input has no end, so the window is
    /// infinite.
    /// </summary>
    public class VideoInputRenderer : WindowRenderer
    {
        private VideoInputInfo windowInfo = null;
        bool playing = false;
        bool paused = false;
        IVideoInputPlayer player;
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
                    // Param must be a list holding the video name at 0 and the audio name at 1; an
                    // empty audio name means no audio.
                    List<string> devices = command.Param as List<string>;
                    StartPlayer(devices[0], devices[1], true);
                    return;
                case "StopPreview":
                    StopPlayer();
                    return;
            }
            if (player != null)
                player.OnCommand(command.Name, command.Param);
        }
        //播放函数
        public override void Play()
        {
            // Stop first tears down a running preview or earlier play and resets both flags.
            Stop();
            playing = true;
            paused = false;
            StartPlayer(windowInfo.VideoDevice, windowInfo.AudioDevice, false);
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
            // info must be a VideoInputInfo; Play and SimplePreview read its VideoDevice and
            // AudioDevice.
            windowInfo = info as VideoInputInfo;
            UpdateInfo();
        }
        //更新窗口属性
        public override void UpdateInfo()
        {
        }

        private void StartPlayer(string video, string audio, bool preview)
        {
            // The previous player is stopped and destroyed before the new one is made; the preview
            // flag is only passed on to the player.
            StopPlayer();
            player = new VideoInputPlayer();
            player.Initialize(video, audio, window.Panel, preview);
            // If no matching device is found, nothing is opened and Play shows nothing, yet the
            // window keeps running.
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
            StartPlayer(windowInfo.VideoDevice, windowInfo.AudioDevice, true);
        }
        public override void SimplePlay()
        {
            // Simple mode plays the same way as Play; a live input needs no loop.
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
