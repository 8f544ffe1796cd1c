/*
 * Plays one picture as a single-page show. Initialize has the panel render the file into a bitmap
 * and hands that one page to a PagePlayer, along with the item's enter, stay and leave settings.
 * The player's Over event is passed through as this player's Over. Every other call goes straight
 * to that PagePlayer, so Initialize must run before any of them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Renriria.LedStudio
{
    /// <summary>
    /// 图片播放器：以进入特技显示图片，停留后以退出特技回到背景，然后触发Over。
    /// The picture is laid out at the panel's size by its Layout ("拉伸/居中/平铺/缩放") on the
    /// panel's background colour; a file that cannot be loaded shows as bare background.
    /// </summary>
    public class ImagePlayer : IFilePlayer
    {
        private MediaInfo.ImageItem imageItem;
        private PagePlayer pagePlayer;

        public event Action Over;
        private void OnOver() { if (Over != null) Over(); }
        public event Action<string, MediaInfo.FileItem, object> PlayerEvent;

        public void Initialize(MediaInfo.FileItem item, IDisplayPanel panel, bool preview, MediaRenderer renderer = null)
        {
            imageItem = item as MediaInfo.ImageItem;
            Bitmap bmp = panel.PreviewImage(imageItem.FileName, imageItem.Layout);
            pagePlayer = new PagePlayer();
            pagePlayer.Initialize(panel, new List<Bitmap> { bmp }, imageItem.EnterEffect, imageItem.EnterTime, imageItem.StayTime);
            // The leave effect is set after Initialize and before Play.
            pagePlayer.SetLeaveEffect(imageItem.LeaveEffect, imageItem.LeaveTime);
            pagePlayer.Over += OnOver;
        }

        public void Play()
        {
            pagePlayer.Play();
        }

        public void Stop()
        {
            pagePlayer.Stop();
        }

        public void Pause()
        {
            pagePlayer.Pause();
        }

        public void Resume()
        {
            pagePlayer.Resume();
        }

        /// <summary>
        /// Commands have no effect on this player.
        /// </summary>
        public void OnCommand(string name, object param)
        {
        }

        public void Destroy()
        {
            pagePlayer.Destroy();
        }
    }
}
