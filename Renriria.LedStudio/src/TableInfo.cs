/*
 * Models a table window: window settings plus an ordered list of table items, each a grid of
 * styled cells with row heights, column widths, a title and enter timing. The overloads that take
 * an item find its position with IndexOf, which compares references because TableItem does not
 * override Equals, and then pass that index to the index overloads.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    public class TableInfo : WindowInfo
    {
        public Color BackColor;

        public bool Transparent;

        public List<TableItem> TableList;

        public static TableInfo Create()
        {
            return new TableInfo
            {
                TableList = new List<TableItem>(),
                Title = "表格窗",
                BackColor = Color.Black,
                Transparent = false
            };
        }

        public int GetItemCount()
        {
            return TableList.Count; 
        }

        public TableItem GetItemByIndex(int index)
        {
            // Checks the range itself and throws a plain Exception, while the other index methods
            // leave the check to List and throw ArgumentOutOfRangeException.
            if (index < 0 || index >= TableList.Count)
            {
                throw new Exception("Index is out of range");
            }

            return TableList[index];
        }

        public TableItem AddTableItem(string title, int rowCount, int columnCount)
        {
            // The title argument is passed as the item's Name; the new item's Title starts empty.
            TableItem item = TableItem.Create(title, rowCount, columnCount);
            TableList.Add(item);
            return item;
        }

        public int GetTableItemIndex(TableItem item)
        {
            return TableList.IndexOf(item);
        }

        public void RemoveTableItem(TableItem item)
        {
            // An item that is not in the list yields -1, which RemoveAt rejects with
            // ArgumentOutOfRangeException.
            int index = TableList.IndexOf(item);
            RemoveTableItem(index);
        }

        public void RemoveTableItem(int index)
        {
            TableList.RemoveAt(index);
        }

        public void MoveTableItemUp(TableItem item)
        {
            int index = TableList.IndexOf(item);
            MoveTableItemUp(index);
        }

        public void MoveTableItemUp(int index)
        {
            // Swaps the entry with the one before it, so index must be at least 1: for [A, B, C],
            // index 2 gives [A, C, B], and index 0 throws from the list indexer.
            int tempIndex = index - 1;

            TableItem item = TableList[index];
            TableList[index] = TableList[tempIndex];
            TableList[tempIndex] = item;
        }

        public void MoveTableItemDown(TableItem item)
        {
            int index = TableList.IndexOf(item);
            MoveTableItemDown(index);
        }

        public void MoveTableItemDown(int index)
        {
            // Swaps the entry with the one after it, so index must be below Count - 1; the last
            // item cannot move down.
            int tempIndex = index + 1;

            TableItem item = TableList[index];
            TableList[index] = TableList[tempIndex];
            TableList[tempIndex] = item;
        }

        public   class TableItem
        {
            public string Name;

            public string Title;
            public Font TitleFont;
            public Color TitleColor;

            public List<Cell> CellList;

            public string EnterEffect;
            public float EnterTime;
            public float StayTime;

            public List<int> RowHeight;

            public List<int> ColumnWidth;
            public Color GridColor;

            /// <summary>
            /// Each of these defaults is a single shared instance, so every new item references the
            /// same Font object.
            /// </summary>
            public static readonly Font DefaultTitleFont = SystemFonts.DefaultFont;
            public static readonly Color DefaultTitleColor = Color.White;
            public static readonly Color DefaultGridColor = Color.White;
            public static readonly int DefaultRowHeight = 24;
            public static readonly int DefaultColumnWidth = 48;

            public static TableItem Create(string name, int rowCount, int columnCount)
            {
                TableItem item = new TableItem();

                item.Name = name;

                item.Title = "";
                item.TitleFont = DefaultTitleFont;
                item.TitleColor = DefaultTitleColor;
                item.GridColor = DefaultGridColor;

                // One height per row and one width per column, each starting at its default; a
                // negative count acts like zero and leaves the list empty.
                item.RowHeight = new List<int>();
                for (int i = 0; i < rowCount; ++i)
                {
                    item.RowHeight.Add(DefaultRowHeight);
                }

                item.ColumnWidth = new List<int>();
                for (int i = 0; i < columnCount; ++i)
                {
                    item.ColumnWidth.Add(DefaultColumnWidth);
                }

                item.CellList = new List<Cell>();
                // Cells are stored row by row, so cell (x, y) sits at index y * columnCount + x;
                // with 2 rows and 3 columns, cell (2, 1) is at index 5.
                for (int y = 0; y < rowCount; ++y)
                {
                    for (int x = 0; x < columnCount; ++x)
                    {
                        item.CellList.Add(Cell.Create(x, y));
                    }
                }

                item.EnterEffect = "随机";
                item.EnterTime = 0.3f;
                item.StayTime = 1.0f;

                return item;
            }

            /// <summary>
            /// Copies everything except Name; the lists and fonts are assigned by reference, so
            /// afterwards both items share the same RowHeight, ColumnWidth and CellList, and edits
            /// through one item show in the other.
            /// </summary>
            public void CopyFrom(TableItem item)
            {
                this.Title = item.Title;
                this.TitleFont = item.TitleFont;
                this.TitleColor = item.TitleColor;
                this.GridColor = item.GridColor;
                this.RowHeight = item.RowHeight;
                this.ColumnWidth = item.ColumnWidth;
                this.CellList = item.CellList;
                this.EnterEffect = item.EnterEffect;
                this.EnterTime = item.EnterTime;
                this.StayTime = item.StayTime;
            }
        }

        public class Cell
        {
            /// <summary>
            /// X is the column index and Y is the row index, matching the loops in
            /// TableItem.Create.
            /// </summary>
            public int X;
            public int Y;
            public string Text;
            public Font Font;
            public Color BackColor;
            public Color ForeColor;
            public DataGridViewContentAlignment Alignment;
            public int ColumnSpan;   //横向合并单元格个数
            public int RowSpan;   //纵向合并单元格个数

            public static readonly Color DefaultBackColor = Color.Black;
            public static readonly Color DefaultForeColor = Color.White;
            public static readonly DataGridViewContentAlignment DefaultAlignment = DataGridViewContentAlignment.MiddleLeft;
            public static readonly Font DefaultFont = SystemFonts.DefaultFont;

            /// <summary>
            /// Starts with empty text, the default colours, font and alignment, and spans of one,
            /// so the cell covers only its own grid position.
            /// </summary>
            public static Cell Create(int x, int y)
            {
                return new Cell
                {
                    Text = "",
                    BackColor = DefaultBackColor,
                    ForeColor = DefaultForeColor,
                    Font = DefaultFont,
                    X = x,
                    Y = y,
                    Alignment = DefaultAlignment,
                    ColumnSpan = 1,
                    RowSpan = 1
                };
            }
        }
    }
}
