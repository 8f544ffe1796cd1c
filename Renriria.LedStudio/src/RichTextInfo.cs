using System;
using System.Collections.Generic;
using System.Drawing;

namespace Renriria.LedStudio
{
    public class RichTextInfo : WindowInfo
    {
        public Color BackColor;

        public bool Transparent;

        public List<TextItem> TextList;

        /// <summary>
        /// TextList must be non-null before any item method is used, so build new windows here
        /// rather than with the bare constructor.
        /// </summary>
        public static RichTextInfo Create()
        {
            return new RichTextInfo
            {
                TextList = new List<TextItem>(),
                Title = "多行文本",
                BackColor = Color.Black,
                Transparent = false
            };
        }

        public int GetItemCount()
        {
            return TextList.Count;
        }

        public TextItem GetItemByIndex(int index)
        {
            if (index < 0 || index >= TextList.Count)
            {
                throw new Exception("Index is out of range");
            }

            return TextList[index];
        }

        public TextItem AddTextItem(string title, string rtf)
        {
            TextItem item = TextItem.Create(title, rtf);
            TextList.Add(item);
            return item;
        }

        public void RemoveTextItem(int index)
        {
            TextList.RemoveAt(index);
        }

        /// <summary>
        /// Swaps with the previous page; callers must pass 1 or more.
        /// </summary>
        public void MoveTextItemUp(int index)
        {
            int tempIndex = index - 1;

            TextItem item = TextList[index];
            TextList[index] = TextList[tempIndex];
            TextList[tempIndex] = item;
        }

        /// <summary>
        /// Swaps with the next page; callers must pass at most Count - 2.
        /// </summary>
        public void MoveTextItemDown(int index)
        {
            int tempIndex = index + 1;

            TextItem item = TextList[index];
            TextList[index] = TextList[tempIndex];
            TextList[tempIndex] = item;
        }

        public class TextItem
        {
            public string Title;
            public string Rtf;

            public string EnterEffect;
            public float EnterTime;
            public float StayTime;

            public static TextItem Create(string title, string rtf)
            {
                // Same starting times as a table page: 0.3 for entry and 1.0 for staying.
                return new TextItem
                {
                    Title = title,
                    Rtf = rtf,
                    EnterEffect = "随机",
                    EnterTime = 0.3f,
                    StayTime = 1.0f
                };
            }
        }
    }
}
