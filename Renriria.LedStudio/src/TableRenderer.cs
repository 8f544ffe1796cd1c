/*
 * Renders a table window as bitmaps and plays them on the window's panel. Each table item is drawn
 * into one or more page bitmaps the size of the panel: the title is measured, GetPageRows splits
 * the rows into pages that fit the remaining height, and DrawTableCells paints every cell that
 * falls on a page. A TablePlayer receives those pages along with the item's enter effect and
 * times. Its Over event advances PlayNextItem to the next item, which either wraps for the simple
 * preview or reports play over after the last item. OnCommand handles editor requests to redraw
 * one item as a still image or to preview it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Renriria.LedStudio
{
    // 参考: http://msdn.microsoft.com/zh-cn/library/system.drawing.stringformat(v=vs.80).aspx
    public class TableRenderer : WindowRenderer
    {

        #region implement WindowRenderer class

        /// <summary>
        /// Border thickness in pixels; the drawing code also hard-codes this 1 as the line between
        /// rows and columns.
        /// </summary>
        private const int GridSize = 1;
        private bool playing;
        private bool paused;
        private int currentIndex;
        private TableInfo windowInfo;
        /// <summary>
        /// The single active page player; each path that replaces or clears it stops and destroys
        /// the old one first.
        /// </summary>
        private ITablePlayer tablePlayer;

        public override bool IsPlaying
        {
            get { return playing; }
        }

        public override bool IsPaused
        {
            get { return paused; }
        }

        /// <summary>
        /// ControlProgramPlayer.Play starts a window that is not infinite with an unfinished flag,
        /// so a table window has to report its end before such a program can finish.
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
            public string Name;
            public Object Param;
        }

        public override void OnCommand(Object o)
        {
            // o must be a Command; anything else leaves cmd null, and reading its Name throws.
            // Unknown names are ignored. The Simple variant first resizes the item's cells to the
            // panel, which changes the item's stored sizes.
            var cmd = o as Command;
            switch( cmd.Name )
            {
                case "SimpleUpdateTable":
                    StopPreview();
                    UpdateTable(cmd.Param as TableInfo.TableItem, true);
                    break;

                case "UpdateTable":
                    StopPreview();
                    UpdateTable(cmd.Param as TableInfo.TableItem, false);
                    break;

                case "Preview":
                    Preview(cmd.Param as TableInfo.TableItem);
                    break;

                case "StopPreview":
                    StopPreview();
                    break;
            }
        }

        public override void Play()
        {
            // With no items nothing starts, and the playing flag keeps its old value.
            if (windowInfo.GetItemCount() <= 0)
            {
                return;
            }

            // Stop clears any running page player and the panel image. currentIndex -1 makes
            // PlayNextItem's increment land on item 0, and loop false makes the window report play
            // over after the last item instead of wrapping.
            Stop();
            playing = true;
            paused = false;

            currentIndex = -1;
            PlayNextItem( false /* 循环 */);
        }

        public override void Stop()
        {
            playing = false;
            paused = false;
            if(tablePlayer != null)
            {
                tablePlayer.Stop();
                tablePlayer.Destroy();
                tablePlayer = null;
            }
            // Stop, Clean, Destroy and StopPreview all blank the panel image; only Stop also
            // resets the playing and paused flags.
            this.window.Panel.SetImage(null);
        }

        public override void Pause()
        {
            paused = true;
            if (tablePlayer != null)
            {
                tablePlayer.Pause();
            }
        }

        public override void Resume()
        {
            paused = false;
            if (tablePlayer != null)
            {
                tablePlayer.Resume();
            }
        }

        public override void Init()
        {
        }

        public override void Clean()
        {
            if (tablePlayer != null)
            {
                tablePlayer.Stop();
                tablePlayer.Destroy();
                tablePlayer = null;
            }
            this.window.Panel.SetImage(null);
        }

        public override void Destroy()
        {
            if(tablePlayer != null)
            {
                tablePlayer.Stop();
                tablePlayer.Destroy();
                tablePlayer = null;
            }
            this.window.Panel.SetImage(null);
        }

        public override void LoadInfo(WindowInfo info)
        {
            windowInfo = info as TableInfo;
            UpdateInfo();
        }

        public override void UpdateInfo()
        {
            if (windowInfo.Transparent)
            {
                window.Panel.BackColor = window.TransparentColor;
            }
            else
            {
                window.Panel.BackColor = window.GetSafeColor(windowInfo.BackColor);;
            }
        }

        private void Preview(TableInfo.TableItem item)
        {
            StopPreview();
            tablePlayer = CreateTablePlayer(item);
            tablePlayer.Play();
        }

        private void StopPreview()
        {
            if (tablePlayer != null)
            {
                tablePlayer.Stop();
                tablePlayer.Destroy();
                tablePlayer = null;
            }
            this.window.Panel.SetImage(null);
        }

        public override void SimplePreview()
        {
            SimplePlay();
        }

        public override void SimplePlay()
        {
            if (windowInfo.GetItemCount() <= 0)
            {
                return;
            }

            // Every item's cells are resized to fill the panel before playing, so SimpleResize can
            // refit them by restarting.
            for( int i = 0; i < windowInfo.GetItemCount(); ++i)
            {
                AdjustTable(windowInfo.GetItemByIndex(i));
            }

            Stop();
            playing = true;
            paused = false;
            currentIndex = -1;
            PlayNextItem( true /* 循环 */);
        }

        // 调整table的单元格默认大小，铺满整个窗口
        private void AdjustTable(TableInfo.TableItem item)
        {
            // Cells get equal sizes that fill the panel with one-pixel lines between them. For a
            // 200-pixel panel with 4 columns: (200 - 1) / 4 - 1 = 48, and 4 * (48 + 1) + 1 = 197
            // pixels are used. Math.Max guards against zero columns or rows, and a panel that is
            // too small leaves each size at the 1-pixel minimum.
            int width = window.Panel.Width;
            int height = window.Panel.Height;
            int titleHeight = GetTitleHeight(item);

            // 1px表示1个像素的边框大小
            int onePageWidth = (width - GridSize) / Math.Max(item.ColumnWidth.Count, 1) - GridSize;
            int onePageHeight = (height - titleHeight - GridSize) / Math.Max(item.RowHeight.Count, 1) - GridSize;

            if (onePageWidth < GridSize)
            {
                onePageWidth = GridSize;
            }

            if (onePageHeight < GridSize)
            {
                onePageHeight = GridSize;
            }

            for (int i = 0; i < item.ColumnWidth.Count; ++i)
            {
                item.ColumnWidth[i] = onePageWidth;
            }

            for (int i = 0; i < item.RowHeight.Count; ++i)
            {
                item.RowHeight[i] = onePageHeight;
            }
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
            // if the playing, 3 steps should do
            // 1 stop
            // 2 reset
            // 3 start again
            if (!playing)
            {
                return;
            }
            // Restarting through SimplePreview reruns SimplePlay, which refits every item to the
            // new panel size; when not playing, the method returns and the fitting waits for the
            // next SimplePlay.
            SimpleStop();
            SimplePreview();
        }


        #endregion


        #region IRealtimePlayer implement


        private void PlayNextItem(bool loop)
        {
            // Past the last item the index wraps to 0 when looping. Otherwise OnPlayOver is handed
            // to Util.ScheduleAction instead of being called inside the finishing player's Over
            // handler, and no new player is made.
            currentIndex ++;
            if (currentIndex >= windowInfo.GetItemCount())
            {
                if (loop)
                {
                    currentIndex = 0;
                }
                else
                {
                    Util.ScheduleAction(1, () =>
                    {
                        OnPlayOver();
                    });
                    return;
                }
            }

            // The old player is stopped and destroyed before the next one replaces it, so only one
            // player draws on the panel.
            if(tablePlayer != null)
            {
                tablePlayer.Stop();
                tablePlayer.Destroy();
            }


            var item = windowInfo.GetItemByIndex(currentIndex);
            tablePlayer = CreateTablePlayer(item);
            // The handler captures loop, so the chain keeps the looping mode chosen by Play or
            // SimplePlay.
            tablePlayer.Over += () =>
            {
                PlayNextItem(loop);
            };

            tablePlayer.Play();
        }

        private ITablePlayer CreateTablePlayer(TableInfo.TableItem item)
        {
            int width = window.Panel.Width;
            int height = window.Panel.Height;
            var color = windowInfo.BackColor;
            // In transparent mode the page background is the window's transparent key colour, not
            // the stored BackColor.
            if( windowInfo.Transparent )
            {
                color = window.TransparentColor;
            }
            var images = TableToBitmap(item, width, height, color);
            ITablePlayer player = new TablePlayer();
            player.Initialize(window.Panel, images, item.EnterEffect, item.EnterTime, item.StayTime);
            return player;
        }


        #endregion IRealtimePlayer implement


        #region UpdateTable

        private void UpdateTable(TableInfo.TableItem item, bool resize)
        {
            int width = this.window.Panel.Width;
            int height = this.window.Panel.Height;
            var color = this.windowInfo.BackColor;
            if(this.windowInfo.Transparent)
            {
                color = this.window.TransparentColor;
            }

            // Resizing rewrites the item's ColumnWidth and RowHeight lists, not just this drawing.
            if(resize)
            {
                AdjustTable(item);
            }
            var bitmaps = TableToBitmap(item, width, height, color);
            // Only the first page is shown as a still image; the other pages are rendered and
            // disposed along with it.
            Util.MakeBitmapTransparent(bitmaps[0], window.TransparentColor);
            window.Panel.SetImageLayout("拉伸");
            window.Panel.SetImage(bitmaps[0]);
            foreach(var bmp in bitmaps)
            {
                bmp.Dispose();
            }
        }


        // pageHeight是每一页的高度
        List<Bitmap> TableToBitmap(TableInfo.TableItem item, int width, int pageHeight, Color color)
        {
            var list = new List<Bitmap>();

            // Every page has the full panel height and repeats the title; only the rows below the
            // title are split across pages.
            int titleHeight = GetTitleHeight(item);
            int contentHeight = pageHeight - titleHeight;
            var rowNumsEachPage = GetPageRows(contentHeight, item.RowHeight);

            int rowStart = 0;

            foreach (int rowNum in rowNumsEachPage)
            {
                // 画每一页
                var image = DrawTableCells(item, width, pageHeight, titleHeight, rowStart, rowNum);
                list.Add(image);
                rowStart += rowNum;
            }

            return list;
        }

        private int GetTitleHeight(TableInfo.TableItem item)
        {
            if (item.Title == "")
            {
                return 0;
            }

            int result = 0;
            Bitmap image = new Bitmap(100, 100);
            using (Graphics g = Graphics.FromImage(image))
            {
                result = (int)g.MeasureString(item.Title, item.TitleFont).Height;
            }

            return result;
        }

        // 返回每页显示的行数
        private List<int> GetPageRows(int contentHeight, List<int> rowHeights)
        {
            var list = new List<int>();
            // No rows still yields one page with zero rows, so the title and background get drawn.
            if (rowHeights.Count == 0)
            {
                list.Add(0);
                return list;
            }

            // Each row costs its height plus one line, and one more line closes the page, hence
            // the leading subtraction. With contentHeight 100 and four 30-pixel rows, the limit is
            // 99 and the rows add up to 31, 62 and 93; a fourth would reach 124, so the pages hold
            // 3 rows and then 1. A page always takes at least one row, even if that row is taller
            // than the space.
            contentHeight -= 1;

            int i = 0;
            while (i < rowHeights.Count)
            {
                int count = 1;
                int height = rowHeights[i] + 1;
                i++;
                while (i < rowHeights.Count && height + rowHeights[i] + 1 <= contentHeight)
                {
                    height += rowHeights[i] + 1;
                    i++;
                    count += 1;
                }
                list.Add(count);
            }

            return list;
        }

        private Bitmap DrawTableCells(TableInfo.TableItem item, int width, int height, int titleHeight, int rowStart, int rowNum)
        {
            Bitmap image = new Bitmap(width, height);

            //
            // 计算列数
            //
            int colNum = 0;
            // Counts the columns whose left edge, starting after the one-pixel border, lies inside
            // the bitmap; cells in later columns are skipped.
            for (int x = 1, i = 0; i < item.ColumnWidth.Count && x < width; x += item.ColumnWidth[i], ++i)
            {
                colNum++;
            }

            // 
            // 画格子
            //
            using (Graphics g = Graphics.FromImage(image))
            {
                if (this.windowInfo.Transparent)
                {
                    g.Clear(window.TransparentColor);
                }
                else
                {
                    g.Clear(this.windowInfo.BackColor);
                }

                // 画title
                if (titleHeight > 0)
                {
                    var format = new StringFormat(StringFormatFlags.NoWrap);
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Center;

                    using (SolidBrush foreBrush = new SolidBrush(item.TitleColor))
                    {
                        g.DrawString(item.Title, item.TitleFont, foreBrush, new Rectangle(0, 0, width, titleHeight), format);
                    }
                }

                // 稍施小计，直接循环每一个cell来绘制，不需要一行一行的绘制。说不定还方便每个cell之间的合并
                foreach (var cell in item.CellList)
                {
                    // A cell is drawn if its column is visible and its row span overlaps this
                    // page's rows, so a cell spanning a page break appears on each page it
                    // touches, clipped to that page.
                    if (cell.X < colNum && cell.Y < rowStart + rowNum && cell.Y + cell.RowSpan > rowStart)
                    {
                        DrawCell(g, item, cell, titleHeight, rowStart, rowNum);
                    }
                }
            }

            return image;
        }

        void DrawCell(Graphics g, TableInfo.TableItem item, TableInfo.Cell cell, int titleHeight, int rowStart, int rowNum)
        {
            // Position and size come from summing column widths and row heights plus one line
            // each; width and height start at 1 for the closing line. With column widths 48, 48
            // and a cell at column 1 spanning one column, x = 49 and width = 50.
            int x = 0;
            for (int i = 0; i < cell.X; ++i)
            {
                x += item.ColumnWidth[i] + 1;
            }

            int width = 1;
            for (int i = cell.X; i < cell.X + cell.ColumnSpan; ++i)
            {
                width += item.ColumnWidth[i] + 1;
            }

            int y = titleHeight;
            // Rows are counted from this page's first row, so a cell that began on an earlier page
            // starts at the bottom of the title.
            for (int i = rowStart; i < cell.Y; ++i)
            {
                y += item.RowHeight[i] + 1;
            }

            int height = 1;
            // The height is clipped to the rows shared by the cell's span and this page.
            int start = cell.Y > rowStart ? cell.Y : rowStart;
            int end = cell.Y + cell.RowSpan < (rowStart + rowNum) ? cell.Y + cell.RowSpan : rowStart + rowNum;
            for (int i = start; i < end; ++i)
            {
                height += item.RowHeight[i] + 1;
            }

            using (Pen gridPen = new Pen(item.GridColor, 1.0f))
            {
                // Drawing width - 1 by height - 1 makes neighbouring cells share one border line:
                // the example cell's border runs from 49 to 98, where the next column starts.
                g.DrawRectangle(gridPen, x, y, width - 1, height - 1);
            }
            // Fill and text are inset by one pixel on each side so they stay inside the border.
            x += 1;
            y += 1;
            width -= 2;
            height -= 2;

            // back color
            if (cell.BackColor != TableInfo.Cell.DefaultBackColor)
            {
                // Cells left at the default back colour are not filled, so the page background or
                // the transparent key shows through.
                using (SolidBrush backBrush = new SolidBrush(cell.BackColor))
                {
                    g.FillRectangle(backBrush, new Rectangle(x, y, width, height));
                }
            }

            // 
            // 文字
            //

            {
                StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
                // MiddleLeft maps to near and MiddleCenter to centre, and every other alignment
                // goes flush to the far edge; text is always vertically centred and not wrapped.
                if (cell.Alignment == DataGridViewContentAlignment.MiddleLeft)
                {
                    format.Alignment = StringAlignment.Near;
                }
                else if (cell.Alignment == DataGridViewContentAlignment.MiddleCenter)
                {
                    format.Alignment = StringAlignment.Center;
                }
                else
                {
                    format.Alignment = StringAlignment.Far;
                }
                format.LineAlignment = StringAlignment.Center;

                using (SolidBrush foreBrush = new SolidBrush(cell.ForeColor))
                {
                    g.DrawString(cell.Text, cell.Font, foreBrush, new Rectangle(x, y, width, height), format);
                }
            }

        }
        #endregion UpdateTable
    }

}
