/*
 * Checks that a project with a rich-text and a disc window survives a round trip through its JSON
 * string, that rich-text pages reorder and remove by index, and that DataGridViewTextBoxCellEx
 * spans set and clear the owner link of the cells they cover. The last test drives TableEditor end
 * to end. It loads a TableItem whose merged block keeps only its owner cell, reads the item back,
 * and samples the painted grid for the grid colour. Each test builds its own objects, so no state
 * passes between them.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Renriria.LedStudio;
using SpannedDataGridView;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The rich-text and disc window models saved in a project, the rich-text page moves, and the
    /// merged cells of the table editor.
    /// </summary>
    public class LedStudioModelTests
    {
        [Fact]
        public void ProjectWithRichTextAndDiscWindowsSavesAndLoadsBackEqual()
        {
            ProjectInfo project = ProjectInfo.Create();
            // The project's canvas at index 0 receives the program, so both windows below are
            // saved inside it.
            NormalProgram program = project.GetCanvasByIndex(0).AddNormalProgram("节目1");
            RichTextInfo text = RichTextInfo.Create();
            text.BackColor = Color.Navy;
            text.Transparent = true;
            // The RTF text is compared verbatim after reloading, non-ASCII characters included.
            RichTextInfo.TextItem item = text.AddTextItem("文本1", @"{\rtf1\ansi 你好\par}");
            item.EnterEffect = "无";
            item.StayTime = 10;
            program.AddWindow(text);
            VcdDvdInfo disc = VcdDvdInfo.Create();
            disc.Disk = @"D:\";
            program.AddWindow(disc);

            string json = project.SaveToString();
            ProjectInfo loaded = ProjectInfo.LoadFromString(json);

            ProgramInfo back = loaded.GetCanvasByIndex(0).GetProgramByIndex(0);
            RichTextInfo textBack = Assert.IsType<RichTextInfo>(back.GetWindowByIndex(0));
            // Colours are compared through ToArgb because a named Color such as Color.Navy is not
            // Equal to one rebuilt from its numbers, even when the ARGB values match.
            Assert.Equal(Color.Navy.ToArgb(), textBack.BackColor.ToArgb());
            Assert.True(textBack.Transparent);
            Assert.Equal(@"{\rtf1\ansi 你好\par}", textBack.GetItemByIndex(0).Rtf);
            Assert.Equal("无", textBack.GetItemByIndex(0).EnterEffect);
            // Windows come back in the order they were added: the text window at 0, the disc
            // window at 1.
            Assert.Equal(@"D:\", Assert.IsType<VcdDvdInfo>(back.GetWindowByIndex(1)).Disk);
            // A second save of the loaded project must match the first string exactly, which fails
            // if loading loses or reorders any field that saving writes.
            Assert.Equal(json, loaded.SaveToString());
        }

        [Fact]
        public void RichTextPagesMoveByIndex()
        {
            RichTextInfo info = RichTextInfo.Create();
            foreach (string title in new[] { "A", "B", "C" })
            {
                info.AddTextItem(title, "");
            }
            // Starting from A,B,C: moving 0 down gives B,A,C, moving 2 up gives B,C,A, and
            // removing 0 leaves C,A.
            info.MoveTextItemDown(0);
            info.MoveTextItemUp(2);
            info.RemoveTextItem(0);
            Assert.Equal(new[] { "C", "A" }, Enumerable.Range(0, info.GetItemCount()).Select(i => info.GetItemByIndex(i).Title));
            // Index 0 has nothing above it, so moving it up must throw rather than wrap or do
            // nothing.
            Assert.Throws<ArgumentOutOfRangeException>(() => info.MoveTextItemUp(0));
        }

        static DataGridViewTextBoxCellEx Cell(DataGridView grid, int x, int y)
        {
            // The cast holds only because every column added is a DataGridViewTextBoxColumnEx.
            return (DataGridViewTextBoxCellEx)grid[x, y];
        }

        [Fact]
        public void MergedCellCoversItsBlockUntilShrunk()
        {
            var grid = new DataGridView();
            for (int i = 0; i < 3; i++)
            {
                grid.Columns.Add(new DataGridViewTextBoxColumnEx());
            }
            grid.RowCount = 3;
            DataGridViewTextBoxCellEx owner = Cell(grid, 0, 0);
            owner.ColumnSpan = 2;
            owner.RowSpan = 2;

            // A 2x2 span from (0,0) covers columns 0-1 and rows 0-1, so (1,1) and (0,1) point to
            // the owner, while (2,0) lies outside and has none.
            Assert.Same(owner, Cell(grid, 1, 1).OwnerCell);
            Assert.Same(owner, Cell(grid, 0, 1).OwnerCell);
            Assert.Null(Cell(grid, 2, 0).OwnerCell);
            // A covered cell keeps span 1, and a span may not pass the last column.
            Cell(grid, 1, 1).ColumnSpan = 2;
            Assert.Equal(1, Cell(grid, 1, 1).ColumnSpan);
            Assert.Throws<ArgumentOutOfRangeException>(() => owner.ColumnSpan = 4);

            // Cutting the row span to 1 releases row 1 but keeps (1,0), which is still inside the
            // 2-column span.
            owner.RowSpan = 1;
            Assert.Null(Cell(grid, 1, 1).OwnerCell);
            Assert.Same(owner, Cell(grid, 1, 0).OwnerCell);

            // As TableEditor.RemoveColumn does: a covered column goes, then the owner shrinks.
            grid.Columns.RemoveAt(1);
            owner.ColumnSpan = 1;
            // After the removal, the old column 2 sits at index 1 under the still 2-wide span, and
            // shrinking the span to 1 must release it.
            Assert.Null(Cell(grid, 1, 0).OwnerCell);
        }

        [Fact]
        public void TableEditorKeepsAMergedBlockAndPaintsNoGridInsideIt()
        {
            // A 3x3 table, nine cells before merging.
            TableInfo.TableItem item = TableInfo.TableItem.Create("表格", 3, 3);
            item.GridColor = Color.Red;
            TableInfo.Cell first = item.CellList[0];
            first.ColumnSpan = 2;
            first.RowSpan = 2;
            first.Text = "合并";
            // The owner's 2x2 block covers (1,0), (0,1) and (1,1); those three cells are removed,
            // leaving 6 cells with only the owner standing for the block.
            item.CellList.RemoveAll(c => c != first && c.X < 2 && c.Y < 2);

            using (var editor = new TableEditor())
            {
                editor.TableContent = item;
                editor.Show();
                // DoEvents lets the shown editor create its handles and lay out before it is read
                // back and painted.
                Application.DoEvents();
                TableInfo.TableItem back = editor.TableContent;
                // Reading TableContent must give the same 6 cells, so the editor neither recreates
                // the covered cells nor drops the owner.
                Assert.Equal(9 - 3, back.CellList.Count);
                TableInfo.Cell cell = back.CellList.Single(c => c.X == 0 && c.Y == 0);
                Assert.Equal(new[] { 2, 2 }, new[] { cell.ColumnSpan, cell.RowSpan });

                // The grid may sit on the editor or one level down, so each control and its
                // children are searched, and exactly one DataGridView must turn up.
                var grid = editor.Controls.OfType<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>()))
                    .OfType<DataGridView>().Single();
                // With cutOverflow false the full cell rectangle is returned: (0,0) lies in the
                // merged block and (2,2) is a plain cell.
                Rectangle inside = grid.GetCellDisplayRectangle(0, 0, false);
                Rectangle outside = grid.GetCellDisplayRectangle(2, 2, false);
                using (var bmp = new Bitmap(grid.Width, grid.Height))
                {
                    grid.DrawToBitmap(bmp, new Rectangle(0, 0, grid.Width, grid.Height));
                    int red = Color.Red.ToArgb();
                    // The grid line at the right edge of a plain cell is drawn; inside the block it is not.
                    Assert.Equal(red, bmp.GetPixel(outside.Right - 1, outside.Top + outside.Height / 2).ToArgb());
                    Assert.NotEqual(red, bmp.GetPixel(inside.Right - 1, inside.Top + inside.Height / 2).ToArgb());
                    // The bottom edge of (0,0) is also inside the block, since row 1 is covered by
                    // it.
                    Assert.NotEqual(red, bmp.GetPixel(inside.Left + inside.Width / 2, inside.Bottom - 1).ToArgb());
                }
            }
        }
    }
}
