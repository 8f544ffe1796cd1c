using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SpannedDataGridView
{
    /// <summary>
    /// A text cell that can be merged with the cells to its right and below it. The top-left cell
    /// of a merged block (the owner) holds ColumnSpan and RowSpan; every other cell of the block
    /// is covered and points to the owner through OwnerCell. The owner's value and style are
    /// painted across the whole block.
    /// </summary>
    public class DataGridViewTextBoxCellEx : DataGridViewTextBoxCell, ISpannedCell
    {
        private int columnSpan = 1;
        private int rowSpan = 1;
        private DataGridViewTextBoxCellEx ownerCell;

        /// <summary>
        /// Number of columns the block covers, starting at this cell. Covered cells and cells
        /// outside a grid keep 1 and ignore the setter; a span reaching past the last column
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public int ColumnSpan
        {
            get { return columnSpan; }
            set
            {
                if (DataGridView == null || ownerCell != null)
                {
                    return;
                }
                if (value < 1 || ColumnIndex + value - 1 >= DataGridView.ColumnCount)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                if (columnSpan != value)
                {
                    SetSpan(value, rowSpan);
                }
            }
        }

        /// <summary>
        /// Number of rows the block covers, starting at this cell; same rules as ColumnSpan.
        /// </summary>
        public int RowSpan
        {
            get { return rowSpan; }
            set
            {
                if (DataGridView == null || ownerCell != null)
                {
                    return;
                }
                if (value < 1 || RowIndex + value - 1 >= DataGridView.RowCount)
                {
                    throw new ArgumentOutOfRangeException("value");
                }
                if (rowSpan != value)
                {
                    SetSpan(columnSpan, value);
                }
            }
        }

        /// <summary>
        /// The owner of the block that covers this cell, or null when the cell is not covered.
        /// </summary>
        public DataGridViewCell OwnerCell
        {
            get { return ownerCell; }
        }

        /// <summary>
        /// Frees the cells of the old block, then covers the cells of the new one. Only cells
        /// still pointing to this owner are freed, because rows or columns inserted or removed
        /// since the last call may have moved other cells into the old rectangle.
        /// </summary>
        private void SetSpan(int newColumnSpan, int newRowSpan)
        {
            foreach (DataGridViewTextBoxCellEx cell in GetBlockCells(columnSpan, rowSpan))
            {
                if (cell.ownerCell == this)
                {
                    cell.ownerCell = null;
                }
                DataGridView.InvalidateCell(cell);
            }

            columnSpan = newColumnSpan;
            rowSpan = newRowSpan;

            foreach (DataGridViewTextBoxCellEx cell in GetBlockCells(columnSpan, rowSpan))
            {
                if (cell != this)
                {
                    cell.ownerCell = this;
                }
                DataGridView.InvalidateCell(cell);
            }
        }

        private System.Collections.Generic.List<DataGridViewTextBoxCellEx> GetBlockCells(int columns, int rows)
        {
            var list = new System.Collections.Generic.List<DataGridViewTextBoxCellEx>();
            for (int r = RowIndex; r < RowIndex + rows && r < DataGridView.RowCount; r++)
            {
                for (int c = ColumnIndex; c < ColumnIndex + columns && c < DataGridView.ColumnCount; c++)
                {
                    var cell = DataGridView[c, r] as DataGridViewTextBoxCellEx;
                    if (cell != null)
                    {
                        list.Add(cell);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Bounds of this owner's whole block, worked out from the bounds of one of its cells.
        /// Hidden rows and columns take no room.
        /// </summary>
        private Rectangle GetSpannedBounds(Rectangle cellBounds, DataGridViewCell cell)
        {
            Rectangle bounds = cellBounds;
            bounds.Width = 0;
            bounds.Height = 0;
            for (int c = ColumnIndex; c < ColumnIndex + columnSpan; c++)
            {
                int width = DataGridView.Columns[c].Visible ? DataGridView.Columns[c].Width : 0;
                if (c < cell.ColumnIndex)
                {
                    bounds.X -= width;
                }
                bounds.Width += width;
            }
            for (int r = RowIndex; r < RowIndex + rowSpan; r++)
            {
                bool visible = (DataGridView.Rows.GetRowState(r) & DataGridViewElementStates.Visible) != 0;
                int height = visible ? DataGridView.Rows.SharedRow(r).Height : 0;
                if (r < cell.RowIndex)
                {
                    bounds.Y -= height;
                }
                bounds.Height += height;
            }
            return bounds;
        }

        /// <summary>
        /// Each cell of a block paints the owner over the whole block, clipped to its own bounds,
        /// so the cells together show one merged cell and no grid lines inside it.
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            DataGridViewTextBoxCellEx owner = ownerCell;
            if (DataGridView == null || (owner == null && columnSpan == 1 && rowSpan == 1))
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue,
                    errorText, cellStyle, advancedBorderStyle, paintParts);
                return;
            }
            if (owner == null)
            {
                owner = this;
            }

            Rectangle spannedBounds = owner.GetSpannedBounds(cellBounds, this);
            GraphicsState state = graphics.Save();
            graphics.SetClip(Rectangle.Intersect(clipBounds, cellBounds));
            owner.PaintBlock(graphics, spannedBounds, cellState, advancedBorderStyle, paintParts);
            graphics.Restore(state);
        }

        private void PaintBlock(Graphics graphics, Rectangle spannedBounds, DataGridViewElementStates cellState,
            DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            int row = RowIndex;
            DataGridViewCellStyle style = GetInheritedStyle(null, row, true);
            object value = GetValue(row);
            object formattedValue = GetFormattedValue(value, row, ref style, null, null,
                DataGridViewDataErrorContexts.Formatting | DataGridViewDataErrorContexts.Display);
            base.Paint(graphics, spannedBounds, spannedBounds, row, cellState, value, formattedValue,
                ErrorText, style, advancedBorderStyle, paintParts);
        }

        /// <summary>
        /// The rest of a block shows the owner's value, so a new value repaints the whole block.
        /// </summary>
        protected override bool SetValue(int rowIndex, object value)
        {
            bool result = base.SetValue(rowIndex, value);
            if (DataGridView != null && (columnSpan > 1 || rowSpan > 1))
            {
                foreach (DataGridViewTextBoxCellEx cell in GetBlockCells(columnSpan, rowSpan))
                {
                    DataGridView.InvalidateCell(cell);
                }
            }
            return result;
        }

        /// <summary>
        /// The editing box of an owner covers its whole block.
        /// </summary>
        public override Rectangle PositionEditingPanel(Rectangle cellBounds, Rectangle cellClip,
            DataGridViewCellStyle cellStyle, bool singleVerticalBorderAdded, bool singleHorizontalBorderAdded,
            bool isFirstDisplayedColumn, bool isFirstDisplayedRow)
        {
            if (DataGridView != null && (columnSpan > 1 || rowSpan > 1))
            {
                cellBounds = GetSpannedBounds(cellBounds, this);
                cellClip = cellBounds;
            }
            return base.PositionEditingPanel(cellBounds, cellClip, cellStyle, singleVerticalBorderAdded,
                singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);
        }
    }
}
