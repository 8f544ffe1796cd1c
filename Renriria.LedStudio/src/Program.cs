/*
 * Keeps an ordered list of window descriptions for a program, where list position gives the order
 * and each window is found by its integer Id. AddWindow assigns an Id when the caller passes zero
 * or less, and rejects a positive Id already in the list. The move methods reorder either by
 * swapping neighbours or by removing and reinserting at one end. Two subclasses add background and
 * length settings, one also a music list, and each has a static Create that fills in defaults.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Renriria.LedStudio
{
    public abstract class ProgramInfo
    {
        public int Id;
        public string Title;
        public List<WindowInfo> WindowInfos = new List<WindowInfo>();

        public WindowInfo AddWindow(WindowInfo info)
        {
            if (info == null)
            {
                throw new Exception("info shouldn't be null");
            }
            // An Id of zero or below counts as unassigned, so a fresh one is chosen; with windows
            // 1, 4 and 2 present, the new window gets 5.
            if (info.Id <= 0)
            {
                info.Id = GetNextAvailableId();
            }
            else if (WindowInfos.Find(x => x.Id == info.Id) != null)
            {
                throw new Exception("id already exists: " + info.Id);
            }
            WindowInfos.Add(info);
            return info;
        }

        public void RemoveWindow(int id)
        {
            // Lookup is by Id, not position; an unknown Id throws rather than being ignored.
            WindowInfo w = WindowInfos.Find(x => x.Id == id);
            if (w == null)
            {
                throw new Exception("Cannot find window: " + id);
            }
            WindowInfos.Remove(w);
        }

        public void MoveWindowUp(int id)
        {
            WindowInfo w = WindowInfos.Find(x => x.Id == id);
            if (w == null)
            {
                throw new Exception("Cannot find window: " + id);
            }

            // The index is at least 0 here because the window was just found, and a window already
            // first stays where it is.
            int index = WindowInfos.IndexOf(w);
            if (index > 0)
            {
                // Swaps with the previous element only, so a window at index 2 moves to 1 and the
                // one at 1 moves to 2.
                int prevIndex = index - 1;
                WindowInfo tmp = WindowInfos[prevIndex];
                WindowInfos[index] = tmp;
                WindowInfos[prevIndex] = w;
            }
        }

        public void MoveWindowDown(int id)
        {
            WindowInfo w = WindowInfos.Find(x => x.Id == id);
            if (w == null)
            {
                throw new Exception("Cannot find window: " + id);
            }

            int index = WindowInfos.IndexOf(w);
            // A window already in the last position stays put, so the swap never reads past the
            // end.
            if (index < WindowInfos.Count - 1)
            {
                int nextIndex = index + 1;
                WindowInfo tmp = WindowInfos[nextIndex];
                WindowInfos[index] = tmp;
                WindowInfos[nextIndex] = w;
            }
        }

        public void MoveWindowTop(int id)
        {
            WindowInfo w = WindowInfos.Find(x => x.Id == id);
            if (w == null)
            {
                throw new Exception("Cannot find window: " + id);
            }

            int index = WindowInfos.IndexOf(w);
            if (index > 0)
            {
                // Remove then Insert shifts every window that was ahead of it back by one place,
                // unlike the single swap in MoveWindowUp.
                WindowInfos.Remove(w);
                WindowInfos.Insert(0, w);
            }
        }

        public void MoveWindowBottom(int id)
        {
            WindowInfo w = WindowInfos.Find(x => x.Id == id);
            if (w == null)
            {
                throw new Exception("Cannot find window: " + id);
            }

            int index = WindowInfos.IndexOf(w);
            if (index < WindowInfos.Count - 1)
            {
                // Remove then Add pulls every window that was behind it forward by one place.
                WindowInfos.Remove(w);
                WindowInfos.Add(w);
            }
        }

        public int GetWindowCount()
        {
            return WindowInfos.Count;
        }

        public WindowInfo GetWindowByIndex(int index)
        {
            // Out-of-range positions, including any index on an empty list, throw a plain
            // Exception.
            if (index < 0 || index >= WindowInfos.Count)
            {
                throw new Exception("Index is out of range");
            }
            return WindowInfos[index];
        }

        public WindowInfo GetWindowById(int id)
        {
            WindowInfo w = WindowInfos.Find(x => x.Id == id);
            if (w == null)
            {
                throw new Exception("Cannot find window: " + id);
            }
            return w;
        }

        /// <summary>
        /// Returns one more than the largest Id present, or 1 for an empty list; with Ids 1 and 3
        /// it returns 4, so the gap at 2 is not reused.
        /// </summary>
        private int GetNextAvailableId()
        {
            int maxId = 0;
            foreach (WindowInfo w in WindowInfos)
            {
                if (maxId < w.Id)
                {
                    maxId = w.Id;
                }
            }
            return maxId + 1;
        }
    }

    public class NormalProgram : ProgramInfo
    {
        public bool PlayByLength;
        public float TotalLength;
        public bool UseBackImage;
        public Color BackColor;
        public string BackImage;
        public string BackImageLayout;
        public List<string> MusicList;

        /// <summary>
        /// Defaults: not played by length, TotalLength 600, black background with no image, an
        /// empty image path and an empty music list.
        /// </summary>
        public static NormalProgram Create()
        {
            NormalProgram p = new NormalProgram();
            p.PlayByLength = false;
            p.TotalLength = 600;
            p.UseBackImage = false;
            p.BackColor = Color.Black;
            p.BackImage = "";
            p.BackImageLayout = "拉伸";
            p.MusicList = new List<string>();
            return p;
        }
    }

    public class GlobalProgram : ProgramInfo
    {
        public bool PlayByLength;
        public float TotalLength;
        public bool UseBackImage;
        public Color BackColor;
        public string BackImage;
        public string BackImageLayout;

        /// <summary>
        /// Same defaults as NormalProgram.Create except for the music list, which this class does
        /// not have.
        /// </summary>
        public static GlobalProgram Create()
        {
            GlobalProgram p = new GlobalProgram();
            p.PlayByLength = false;
            p.TotalLength = 600;
            p.UseBackImage = false;
            p.BackColor = Color.Black;
            p.BackImage = "";
            p.BackImageLayout = "拉伸";
            return p;
        }
    }
}
