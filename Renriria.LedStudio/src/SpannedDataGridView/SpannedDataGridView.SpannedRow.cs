using System.Security.Permissions;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel.Design;

namespace SpannedDataGridView   {
    /// <summary>
    /// Provides functionality enabling a cell to have a cell span.
    /// </summary>       
    internal interface ISpannedCell   {      
        /// <summary>
        /// Returns the amount of columns to span.
        /// </summary>
        int ColumnSpan { get; }
        /// <summary>
        /// Returns the amount of rows to span.
        /// </summary> 
        int RowSpan { get; }

        /// <summary>
        /// Gets the owning cell.
        /// </summary>
        DataGridViewCell OwnerCell { get; }

    }

}
