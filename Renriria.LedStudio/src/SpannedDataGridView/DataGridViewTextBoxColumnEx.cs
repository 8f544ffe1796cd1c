using System.Windows.Forms;

namespace SpannedDataGridView
{
    /// <summary>
    /// A text column whose cells can be merged (see DataGridViewTextBoxCellEx).
    /// </summary>
    public class DataGridViewTextBoxColumnEx : DataGridViewColumn
    {
        public DataGridViewTextBoxColumnEx()
            : base(new DataGridViewTextBoxCellEx())
        {
        }
    }
}
