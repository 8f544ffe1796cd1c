/*
 * Extension methods that read a grid's header visibility and border style. Each returns true only
 * when the matching header is hidden and either every advanced border side is Single or the cell
 * border style is the matching single-line style.
 */
using System.Windows.Forms;

namespace SpannedDataGridView
{
    static class DataGridViewHelper
    {
        /// <summary>
        /// With column headers shown this is false whatever the border settings are.
        /// SingleHorizontal is the only CellBorderStyle value that counts here.
        /// </summary>
        public static bool SingleHorizontalBorderAdded(this DataGridView dataGridView)
        {
            return !dataGridView.ColumnHeadersVisible
                   &&
                   (dataGridView.AdvancedCellBorderStyle.All == DataGridViewAdvancedCellBorderStyle.Single ||
                    dataGridView.CellBorderStyle == DataGridViewCellBorderStyle.SingleHorizontal);
        }

        /// <summary>
        /// This mirrors the horizontal check, using row headers and SingleVertical instead.
        /// </summary>
        public static bool SingleVerticalBorderAdded(this DataGridView dataGridView)
        {
            return !dataGridView.RowHeadersVisible
                   &&
                   (dataGridView.AdvancedCellBorderStyle.All == DataGridViewAdvancedCellBorderStyle.Single ||
                    dataGridView.CellBorderStyle == DataGridViewCellBorderStyle.SingleVertical);
        }
    }
}
