using System;
using System.Collections.Generic;
using System.Threading;
using LibVLCSharp.Shared;

namespace Renriria.LedStudio
{
    /// <summary>
    /// 背景音乐：plays a normal program's music list behind the show through libVLC, one track after
    /// the other, and starts the list again after the last track.
    /// libVLC raises EndReached on its own thread, where no libVLC call may be made, so the next
    /// track is started from the thread pool.
    /// </summary>
    public static class Music
    {
        private static readonly object sync = new object();
        private static MediaPlayer player;
        private static Media media;
        private static string currentFile;
        private static List<string> musicList;

        /// <summary>
        /// 播放列表：the track after the one playing comes from here when it ends.
        /// </summary>
        public static List<string> MusicList
        {
            set
            {
                lock (sync)
                {
                    musicList = value;
                }
            }
        }

        public static void PlayMusic(string file)
        {
            lock (sync)
            {
                if (player == null)
                {
                    player = new MediaPlayer(VlcPlayer.LibVLC);
                    player.EndReached += OnEnd;
                    player.EncounteredError += OnEnd;
                }
                player.Stop();
                if (media != null)
                {
                    media.Dispose();
                }
                currentFile = file;
                media = new Media(VlcPlayer.LibVLC, file, FromType.FromPath);
                player.Play(media);
            }
        }

        public static void PauseMusic()
        {
            lock (sync)
            {
                if (player != null)
                {
                    player.SetPause(true);
                }
            }
        }

        public static void ResumeMusic()
        {
            lock (sync)
            {
                if (player != null)
                {
                    player.SetPause(false);
                }
            }
        }

        public static void StopMusic()
        {
            lock (sync)
            {
                currentFile = null;
                if (player != null)
                {
                    player.Stop();
                }
            }
        }

        private static void OnEnd(object sender, EventArgs e)
        {
            string file = currentFile;
            ThreadPool.QueueUserWorkItem(delegate
            {
                string next = null;
                lock (sync)
                {
                    // A stop or another track started since this end was raised wins.
                    if (currentFile == null || currentFile != file || musicList == null || musicList.Count == 0)
                    {
                        return;
                    }
                    int index = musicList.IndexOf(file);
                    next = musicList[(index + 1) % musicList.Count];
                }
                PlayMusic(next);
            });
        }
    }
}
