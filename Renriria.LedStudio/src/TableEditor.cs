/*
 * Edits a table in a grid whose cells can span several rows and columns: a cell with OwnerCell set
 * lies inside a merged block, and the owner holds the ColumnSpan and RowSpan. Setting TableContent
 * rebuilds the grid through SetupTable and DataToCell, and reading it builds a new TableItem
 * through GetDataFromGridView and CellToData. Toolbar handlers style the cells from
 * GetSelectedCells, which widens each merged cell to its whole block, and then raise
 * DataGridChanged. Right-click menu actions insert or remove rows and columns and shift spans to
 * match. The updatingToolStrip and syncingSize flags keep handlers quiet while the code itself
 * changes the toolbar or sizes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using SpannedDataGridView;

namespace Renriria.LedStudio {
    public partial class TableEditor : Form, ITableEditor {
        /// <summary>
        /// The menu callbacks act on dataGridView1.CurrentCell, which dataGridView1_CellMouseDown
        /// moves to the right-clicked cell before it shows the menu, so they always work on the
        /// clicked cell.
        /// </summary>
        public TableEditor() {
            InitializeComponent();

            menu = new TableMenu();

            // editButton_Click ignores its sender and arguments, so passing nulls here is enough
            // to reuse it.
            menu.OnConfigTable += () => { editButton_Click(null, null); };
            menu.OnAddRow      += () => { AddRow(dataGridView1.CurrentCell.RowIndex); };       
            menu.OnAddColumn   += () => { AddColumn(dataGridView1.CurrentCell.ColumnIndex); };     
            menu.OnRemoveRow   += () => { RemoveRow(dataGridView1.CurrentCell.RowIndex); };   
            menu.OnRemoveColumn+= () => { RemoveColumn(dataGridView1.CurrentCell.ColumnIndex); };

            foreach (FontFamily ff in FontFamily.Families) {
                fontComboBox.Items.Add(ff.Name);
            }

            // Fills the size list with the whole numbers 5 through 42, since the loop stops before
            // 43.
            for (int i = 5; i < 43; i++) {
                fontSizeComboBox.Items.Add(i);
            }
        }

        TableMenu menu;

        /// <summary>
        /// Each read builds a new TableItem from the grid, so changing the returned object does not
        /// change the grid. Each write clears the grid and rebuilds it.
        /// </summary>
        public TableInfo.TableItem TableContent {
            get {
                return GetDataFromGridView();
            }
            set {
                SetupTable(value);
            }
        }

        /// <summary>
        /// Backing delegate for DataGridChanged, which is declared with explicit add and remove so
        /// it can also meet the ITableEditor contract.
        /// </summary>
        event Action fb;
        public event Action DataGridChanged {
            add { fb += value; }
            remove { fb -= value; }
        }
        /// <summary>
        /// Raised after each user edit (style, text, size, merge, structure) so the owner can
        /// redraw or save.
        /// </summary>
        void OnDataGridChanged() {
            if (fb != null) {
                fb();
            }
        }

        /// <summary>
        /// Numbers rows from 1 and letters columns from 'A'. For example, row index 0 gets "1" and
        /// column index 2 gets 'A' + 2, which is "C". Called after every insert or remove so the
        /// headers match the new positions.
        /// </summary>
        private void RefreshHeader() {
            for (int i = 0; i < dataGridView1.Rows.Count; i++) {
                dataGridView1.Rows[i].HeaderCell.Value = String.Format("{0}", i + 1);
            }
            for (int i = 0; i < dataGridView1.Columns.Count; i++) {
                dataGridView1.Columns[i].HeaderCell.Value = String.Format("{0}", (char)('A' + i));
            }
        }

        /// <summary>
        /// Seeds the colour dialog with the shared back colour of the selection. For example, red
        /// and red gives red, but red and blue falls back to the grid default. With nothing
        /// selected the seed stays an empty Color. Cancelling leaves the cells alone and raises no
        /// event.
        /// </summary>
        private void backColorButton_Click(object sender, EventArgs e) {
            bool flag = true;
            Color color = new Color();
            foreach (var item in GetSelectedCells()) {
                if (flag) {
                    flag = false;
                    color = item.Style.BackColor;
                } else {
                    if (color != item.Style.BackColor) {
                        color = dataGridView1.DefaultCellStyle.BackColor;
                        break;
                    }
                }
            }

            if (!ShowColorDialog(ref color)) return;

            foreach (var item in GetSelectedCells()) {
                item.Style.BackColor = color;
            }

            OnDataGridChanged();
        }
        /// <summary>
        /// Same approach as the back colour handler, but for the text colour of the selected cells.
        /// </summary>
        private void fontColorButton_Click(object sender, EventArgs e) {
            bool flag = true;
            Color color = new Color();
            foreach (var item in GetSelectedCells()) {
                if (flag) {
                    flag = false;
                    color = item.Style.ForeColor;
                } else {
                    if (color != item.Style.ForeColor) {
                        color = dataGridView1.DefaultCellStyle.ForeColor;
                        break;
                    }
                }
            }

            if (!ShowColorDialog(ref color)) return;

            foreach (var item in GetSelectedCells()) {
                item.Style.ForeColor = color;
            }

            OnDataGridChanged();
        }
        /// <summary>
        /// Flips the button first and then makes every selected cell match the new button state by
        /// setting or clearing only the Bold bit. Mixed selections therefore become uniform, and
        /// the other style bits are kept. A new Font is built because a Font's style cannot be
        /// changed in place.
        /// </summary>
        private void boldButton_Click(object sender, EventArgs e) {
            boldButton.Checked = !boldButton.Checked;

            FontStyle style;
            foreach (var item in GetSelectedCells()) {
                style = item.Style.Font.Style;
                if (boldButton.Checked) {
                    style |= FontStyle.Bold;
                } else {
                    style &= ~FontStyle.Bold;
                }
                item.Style.Font = new Font(item.Style.Font, style);
            }
            OnDataGridChanged();
        }
        /// <summary>
        /// Same toggle pattern as bold, applied to the Italic bit.
        /// </summary>
        private void italicButton_Click(object sender, EventArgs e) {
            italicButton.Checked = !italicButton.Checked;

            FontStyle style;
            foreach (var item in GetSelectedCells()) {
                style = item.Style.Font.Style;
                if (italicButton.Checked) {
                    style |= FontStyle.Italic;
                } else {
                    style &= ~FontStyle.Italic;
                }
                item.Style.Font = new Font(item.Style.Font, style);
            }
            OnDataGridChanged();
        }
        /// <summary>
        /// Same toggle pattern as bold, applied to the Underline bit.
        /// </summary>
        private void underLineButton_Click(object sender, EventArgs e) {
            underLineButton.Checked = !underLineButton.Checked;
            FontStyle style;
            foreach (var item in GetSelectedCells()) {
                style = item.Style.Font.Style;
                if (underLineButton.Checked) {
                    style |= FontStyle.Underline;
                } else {
                    style &= ~FontStyle.Underline;
                }
                item.Style.Font = new Font(item.Style.Font, style);
            }

            OnDataGridChanged();
        }
        /// <summary>
        /// The three alignment buttons act like radio buttons, with exactly one checked after any
        /// of them is clicked.
        /// </summary>
        private void leftButton_Click(object sender, EventArgs e) {
            leftButton.Checked = true;
            centerButton.Checked = false;
            rightButton.Checked = false;

            foreach (var item in GetSelectedCells()) {
                item.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            }
            OnDataGridChanged();
        }
        private void centerButton_Click(object sender, EventArgs e) {
            leftButton.Checked = false;
            centerButton.Checked = true;
            rightButton.Checked = false;

            foreach (var item in GetSelectedCells()) {
                item.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            OnDataGridChanged();
        }
        private void rightButton_Click(object sender, EventArgs e) {
            leftButton.Checked = false;
            centerButton.Checked = false;
            rightButton.Checked = true;

            foreach (var item in GetSelectedCells()) {
                item.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            OnDataGridChanged();
        }
        /// <summary>
        /// Skipped while UpdateTooltrip writes the box text, so showing the selection's font does
        /// not reapply it to the cells. Keeps each cell's size and style and changes only the
        /// family.
        /// </summary>
        private void fontComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            if (updatingToolStrip) return;

            string name = fontComboBox.Text;

            foreach (var item in GetSelectedCells()) {
                item.Style.Font = new Font(name, item.Style.Font.Size, item.Style.Font.Style);
            }
            OnDataGridChanged();
        }
        private void fontSizeComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            if (updatingToolStrip) return;

            // The size comes from the box text, so text that does not parse as a number makes
            // float.Parse throw.
            float size = float.Parse(fontSizeComboBox.Text);

            foreach (var item in GetSelectedCells()) {
                item.Style.Font = new Font(item.Style.Font.Name, size, item.Style.Font.Style);
            }
            OnDataGridChanged();
        }

        /// <summary>
        /// The merge or split decision is made in mergerTable. The event is raised even when
        /// neither one happens.
        /// </summary>
        private void mergerButton_Click(object sender, EventArgs e) {
            mergerTable();
            OnDataGridChanged();
        }

        /// <summary>
        /// The title text, colour and font live in this form's fields and reach the grid only
        /// through GetDataFromGridView. They, and the grid line colour, are written back only when
        /// the dialog returns OK.
        /// </summary>
        private void editButton_Click(object sender, EventArgs e) {
            TableConfigDialog frm = new TableConfigDialog();
            frm.Title = title;
            frm.TitleColor = titleColor;
            frm.TitleFont = titleFont;
            frm.GridColor = dataGridView1.GridColor;

            if (frm.ShowDialog() != DialogResult.OK) return;

            title = frm.Title;
            titleColor = frm.TitleColor;
            titleFont = frm.TitleFont;
            dataGridView1.GridColor = frm.GridColor;

            OnDataGridChanged();
        }

        /// <summary>
        /// Set only while UpdateTooltrip runs, so the font combo handlers do not treat its Text
        /// writes as user choices.
        /// </summary>
        bool updatingToolStrip = false;
        /// <summary>
        /// For each property, takes the first selected cell's value and falls back as soon as a
        /// later cell differs. Bold, italic and underline fall back to false, the name to "", the
        /// size to 9, and alignment to MiddleLeft. For example, sizes 12, 12, 14 show 9. With no
        /// selected cells the size box shows "0" and the left button ends up checked. An alignment
        /// other than the three Middle values leaves every alignment button unchecked.
        /// </summary>
        private void UpdateTooltrip() {
            updatingToolStrip = true;

            bool flag = true;
            bool isBold = false, isItalic = false, isUnderLine = false;
            string fontName = "";
            float fontSize = 0;
            DataGridViewContentAlignment align = DataGridViewContentAlignment.MiddleLeft;
            flag = true;
            foreach (var item in GetSelectedCells()) {
                if (flag) {
                    flag = false;
                    isBold = item.Style.Font.Bold;
                } else {
                    if (isBold != item.Style.Font.Bold) {
                        isBold = false;
                        break;
                    }
                }
            }

            flag = true;
            foreach (var item in GetSelectedCells()) {
                if (flag) {
                    flag = false;
                    isItalic = item.Style.Font.Italic;
                } else {
                    if (isItalic != item.Style.Font.Italic) {
                        isItalic = false;
                        break;
                    }
                }
            }

            flag = true;
            foreach (var item in GetSelectedCells()) {
                if (flag) {
                    flag = false;
                    isUnderLine = item.Style.Font.Underline;
                } else {
                    if (isUnderLine != item.Style.Font.Underline) {
                        isUnderLine = false;
                        break;
                    }
                }
            }

            flag = true;
            foreach (var item in GetSelectedCells()) {
                if (flag) {
                    flag = false;
                    fontName = item.Style.Font.Name;
                } else {
                    if (fontName != item.Style.Font.Name) {
                        fontName = "";
                        break;
                    }
                }
            }

            flag = true;
            foreach (var item in GetSelectedCells()) {
                if (flag) {
                    flag = false;
                    fontSize = item.Style.Font.Size;
                } else {
                    if (fontSize != item.Style.Font.Size) {
                        fontSize = 9;
                        break;
                    }
                }
            }

            flag = true;
            foreach (var item in GetSelectedCells()) {
                if (flag) {
                    flag = false;
                    align = item.Style.Alignment;
                } else {
                    if (align != item.Style.Alignment) {
                        align = DataGridViewContentAlignment.MiddleLeft;
                        break;
                    }
                }
            }

            boldButton.Checked = isBold;
            italicButton.Checked = isItalic;
            underLineButton.Checked = isUnderLine;
            fontComboBox.Text = fontName;
            fontSizeComboBox.Text = fontSize + "";

            leftButton.Checked = false;
            rightButton.Checked = false;
            centerButton.Checked = false;

            if (align == DataGridViewContentAlignment.MiddleLeft) {
                leftButton.Checked = true;
            } else if (align == DataGridViewContentAlignment.MiddleCenter) {
                centerButton.Checked = true;
            } else if (align == DataGridViewContentAlignment.MiddleRight) {
                rightButton.Checked = true;
            }

            updatingToolStrip = false;
        }

        /// <summary>
        /// Keeps each selected cell that is not covered by a block. A covered cell is replaced by
        /// every cell of its owner's block. For example, an owner at column 1, row 2 spanning 2×2
        /// yields (1,2), (1,3), (2,2) and (2,3). A block appears once for each of its covered cells
        /// that is selected. The style setters give the same result when repeated, so duplicates
        /// only repeat work.
        /// </summary>
        List<DataGridViewTextBoxCellEx> GetSelectedCells() {
            List<DataGridViewTextBoxCellEx> list = new List<DataGridViewTextBoxCellEx>();

            foreach (DataGridViewTextBoxCellEx item in dataGridView1.SelectedCells) {
                if (item.OwnerCell == null) {
                    list.Add(item);
                } else {
                    DataGridViewTextBoxCellEx cell = (DataGridViewTextBoxCellEx)item.OwnerCell;
                    for (int i = 0; i < cell.ColumnSpan; i++) {
                        for (int j = 0; j < cell.RowSpan; j++) {
                            list.Add((DataGridViewTextBoxCellEx)dataGridView1[cell.ColumnIndex + i, cell.RowIndex + j]);
                        }
                    }
                }
            }

            return list;
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e) {
            UpdateTooltrip();
        }
        /// <summary>
        /// Ignores clicks on the row or column headers, where an index is -1. The cursor's screen
        /// position is converted to form coordinates for the menu.
        /// </summary>
        private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
                DataGridViewCell cell = dataGridView1[e.ColumnIndex, e.RowIndex];
                dataGridView1.CurrentCell = cell;
                menu.Show(this, PointToClient(Cursor.Position));
            }
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            OnDataGridChanged();
        }

        /// <summary>
        /// Set by SyncSize so that programmatic resizes do not raise DataGridChanged.
        /// </summary>
        bool syncingSize = false;
        private void dataGridView1_RowHeightChanged(object sender, DataGridViewRowEventArgs e) {
            if (syncingSize) return;
            OnDataGridChanged();
        }
        private void dataGridView1_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e) {
            if (syncingSize) return;
            OnDataGridChanged();
        }

        /// <summary>
        /// Returns true and overwrites color only when the user picks OK. Otherwise color keeps its
        /// value. The dialog is disposed when the using block ends.
        /// </summary>
        private bool ShowColorDialog(ref Color color) {
            bool result;
            using (ColorDialog dlg = new ColorDialog()) {
                dlg.FullOpen = true;
                dlg.Color = color;
                if (dlg.ShowDialog(this) == DialogResult.OK) {
                    result = true;
                    color = dlg.Color;
                } else {
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Index may equal ColumnCount, which appends a column. After the insert, any cell to the
        /// left whose span reaches past index is widened by one so the block takes in the new
        /// column. For example, a cell at column 1 with span 3 (columns 1–3) becomes span 4 when
        /// inserting at 2. Inserting at 4 leaves it unchanged, because 1 + 3 is not greater than 4.
        /// </summary>
        private void AddColumn(int index) {
            if (index < 0 || index > dataGridView1.ColumnCount) return;
            DataGridViewTextBoxColumnEx col = new DataGridViewTextBoxColumnEx();
            col.Width = TableInfo.TableItem.DefaultColumnWidth;
            dataGridView1.Columns.Insert(index, col);

            for (int i = 0; i < dataGridView1.RowCount; i++) {
                for (int j = 0; j < index; j++) {
                    DataGridViewTextBoxCellEx cell = (DataGridViewTextBoxCellEx)dataGridView1[j, i];
                    if (j + cell.ColumnSpan > index) {
                        cell.ColumnSpan += 1;
                    }
                }
            }

            // New cells that report an OwnerCell copy that owner's style so they match the block.
            // All others start blank with the TableInfo.Cell defaults.
            for (int i = 0; i < dataGridView1.RowCount; i++) {
                DataGridViewTextBoxCellEx cell = dataGridView1[index, i] as DataGridViewTextBoxCellEx;
                if (cell.OwnerCell != null) {
                    cell.Style = cell.OwnerCell.Style.Clone();
                } else {
                    cell.Value = "";
                    cell.Style.Font = TableInfo.Cell.DefaultFont.Clone() as Font;
                    cell.Style.ForeColor = TableInfo.Cell.DefaultForeColor;
                    cell.Style.BackColor = TableInfo.Cell.DefaultBackColor;
                    cell.Style.Alignment = TableInfo.Cell.DefaultAlignment;
                }
            }

            RefreshHeader();
            OnDataGridChanged();
        }
        /// <summary>
        /// Spans are worked out before the column is removed, because the indices shift afterwards.
        /// Cells to the left whose span covers index are collected and shrunk by one after removal.
        /// For example, a span of 3 at column 0 becomes 2 when column 1 is removed.
        /// </summary>
        private void RemoveColumn(int index) {
            if (index < 0 || index >= dataGridView1.ColumnCount) return;

            List<DataGridViewTextBoxCellEx> modifyCell = new List<DataGridViewTextBoxCellEx>();

            for (int i = 0; i < dataGridView1.RowCount; i++) {
                for (int j = 0; j <= index; j++) {
                    DataGridViewTextBoxCellEx cell = (DataGridViewTextBoxCellEx)dataGridView1[j, i];

                    // An owner sitting in the removed column hands its block to the next column's
                    // cell, which takes one less column span, the same row span, the value and a
                    // copy of the style. The old owner is reset to 1×1 first.
                    if (j == index) {
                        if (cell.ColumnSpan > 1) {
                            DataGridViewTextBoxCellEx nextCell = (DataGridViewTextBoxCellEx)dataGridView1[j + 1, i];
                            int columnSpan = cell.ColumnSpan;
                            int rownSpan = cell.RowSpan;
                            cell.ColumnSpan = cell.RowSpan = 1;
                            nextCell.ColumnSpan = columnSpan - 1;
                            nextCell.RowSpan = rownSpan;
                            nextCell.Value = cell.Value;
                            nextCell.Style = cell.Style.Clone();
                        }
                    } else if (j + cell.ColumnSpan > index) {
                        modifyCell.Add(cell);
                    }
                }
            }

            // Removing the column shifts the collected cells' spans to match, so they are cut down
            // only now.
            dataGridView1.Columns.RemoveAt(index);

            foreach (DataGridViewTextBoxCellEx item in modifyCell) {
                item.ColumnSpan -= 1;
            }

            RefreshHeader();
            OnDataGridChanged();
        }

        /// <summary>
        /// Mirrors AddColumn for rows. Index may equal RowCount, which appends a row, and any block
        /// above that reaches past index grows by one row.
        /// </summary>
        public void AddRow(int index) {
            if (index < 0 || index > dataGridView1.RowCount) return;
            dataGridView1.Rows.Insert(index, 1);

            for (int j = 0; j < index; j++) {
                for (int i = 0; i < dataGridView1.ColumnCount; i++) {
                    DataGridViewTextBoxCellEx cell = (DataGridViewTextBoxCellEx)dataGridView1[i, j];
                    if (j + cell.RowSpan > index) {
                        cell.RowSpan += 1;
                    }
                }
            }

            for (int i = 0; i < dataGridView1.ColumnCount; i++) {
                DataGridViewTextBoxCellEx cell = dataGridView1[i, index] as DataGridViewTextBoxCellEx;
                if (cell.OwnerCell != null) {
                    cell.Style = cell.OwnerCell.Style.Clone();
                } else {
                    cell.Value = "";
                    cell.Style.Font = TableInfo.Cell.DefaultFont.Clone() as Font;
                    cell.Style.ForeColor = TableInfo.Cell.DefaultForeColor;
                    cell.Style.BackColor = TableInfo.Cell.DefaultBackColor;
                    cell.Style.Alignment = TableInfo.Cell.DefaultAlignment;
                }
            }
            // The new row gets the default height, whatever height it took from the row template.
            dataGridView1.Rows[index].Height = TableInfo.TableItem.DefaultRowHeight;

            RefreshHeader();
            OnDataGridChanged();
        }
        /// <summary>
        /// Mirrors RemoveColumn for rows. Blocks above that cover the removed row are collected and
        /// shrunk after removal. An owner in the removed row passes its block to the cell directly
        /// below it, with one less row span.
        /// </summary>
        public void RemoveRow(int index) {
            if (index < 0 || index >= dataGridView1.RowCount) return;

            List<DataGridViewTextBoxCellEx> modifyCell = new List<DataGridViewTextBoxCellEx>();

            for (int j = 0; j <= index; j++) {
                for (int i = 0; i < dataGridView1.ColumnCount; i++) {
                    DataGridViewTextBoxCellEx cell = (DataGridViewTextBoxCellEx)dataGridView1[i, j];

                    if (j == index) {
                        if (cell.RowSpan > 1) {
                            DataGridViewTextBoxCellEx nextCell = (DataGridViewTextBoxCellEx)dataGridView1[i, j + 1];
                            int columnSpan = cell.ColumnSpan;
                            int rownSpan = cell.RowSpan;
                            cell.ColumnSpan = cell.RowSpan = 1;
                            nextCell.ColumnSpan = columnSpan;
                            nextCell.RowSpan = rownSpan - 1;
                            nextCell.Value = cell.Value;
                            nextCell.Style = cell.Style.Clone();
                        }
                    } else if (j + cell.RowSpan > index) {
                        modifyCell.Add(cell);
                    }
                }
            }

            dataGridView1.Rows.RemoveAt(index);

            foreach (DataGridViewTextBoxCellEx item in modifyCell) {
                item.RowSpan -= 1;
            }

            RefreshHeader();
            OnDataGridChanged();
        }

        /// <summary>
        /// Copies sizes only for indices present in both the grid and item, so extra rows or
        /// columns on either side are left alone. syncingSize suppresses the size-changed events
        /// during the copy.
        /// </summary>
        public void SyncSize(TableInfo.TableItem item) {
            syncingSize = true;
            for (int i = 0; i < dataGridView1.Rows.Count && i < item.RowHeight.Count; i++) {
                dataGridView1.Rows[i].Height = item.RowHeight[i];
            }

            for (int i = 0; i < dataGridView1.Columns.Count && i < item.ColumnWidth.Count; i++) {
                dataGridView1.Columns[i].Width = item.ColumnWidth[i];
            }
            syncingSize = false;
        }

        /// <summary>
        /// Finds the bounding box of the selection. Cells are merged only if none is already in or
        /// owns a block and the selection fills that box. For example, four cells in a 2×2 box
        /// merge, while an L of three cells fails because 3 ≠ 4. A single plain cell merges into
        /// 1×1, which changes nothing.
        /// </summary>
        void mergerTable() {
            if (dataGridView1.SelectedCells.Count == 0) return;

            int minRow = dataGridView1.Rows.Count, minCol = dataGridView1.Columns.Count, maxRow = -1, maxCol = -1;
            bool canMerge = true;
            foreach (DataGridViewTextBoxCellEx item in dataGridView1.SelectedCells) {
                if (minRow > item.RowIndex) minRow = item.RowIndex;
                if (maxRow < item.RowIndex) maxRow = item.RowIndex;

                if (minCol > item.ColumnIndex) minCol = item.ColumnIndex;
                if (maxCol < item.ColumnIndex) maxCol = item.ColumnIndex;

                if (item.OwnerCell != null || item.RowSpan > 1 || item.ColumnSpan > 1) {
                    canMerge = false;
                }
            }

            int columnCount = maxCol - minCol + 1, rowCount = maxRow - minRow + 1;
            if (canMerge && (dataGridView1.SelectedCells.Count == columnCount * rowCount)) {
                MergeCells(minCol, minRow, columnCount, rowCount);
                return;
            }

            // Splits only if every selected cell maps to the same owner, counting an uncovered
            // cell as its own owner. Selecting just a block's owner, or any of its cells,
            // therefore splits it. The L shape above maps to three owners and does nothing.
            bool canSplit = true;
            DataGridViewTextBoxCellEx ownerCell = null;

            DataGridViewTextBoxCellEx oCell;
            foreach (DataGridViewTextBoxCellEx item in dataGridView1.SelectedCells) {
                if (item.OwnerCell == null) {
                    oCell = item;
                } else {
                    oCell = (DataGridViewTextBoxCellEx)item.OwnerCell;
                }

                if (ownerCell == null) {
                    ownerCell = oCell;
                } else {
                    if (ownerCell != oCell) {
                        canSplit = false;
                        break;
                    }
                }
            }

            if (canSplit && ownerCell != null) {
                SplitCells(ownerCell);
                return;
            }
        }

        /// <summary>
        /// Covered cells are cleared and given a copy of the owner's style before the spans are
        /// set, so they already match the owner when a later split uncovers them. The toolbar is
        /// then refreshed for the new selection state.
        /// </summary>
        void MergeCells(int col, int row, int colSpan, int rowSpan) {
            DataGridViewTextBoxCellEx cell = (DataGridViewTextBoxCellEx)dataGridView1[col, row];

            for (int i = 0; i < colSpan; i++) {
                for (int j = 0; j < rowSpan; j++) {
                    if (i == 0 && j == 0) {
                        continue;
                    }
                    DataGridViewTextBoxCellEx newCell = (DataGridViewTextBoxCellEx)dataGridView1[col + i, row + j];
                    newCell.Value = "";
                    newCell.Style = cell.Style.Clone();
                }
            }

            cell.ColumnSpan = colSpan;
            cell.RowSpan = rowSpan;

            UpdateTooltrip();
        }

        /// <summary>
        /// Only the owner's spans are reset. The formerly covered cells keep the empty value and
        /// copied style that MergeCells gave them.
        /// </summary>
        void SplitCells(DataGridViewTextBoxCellEx cell) {
            cell.ColumnSpan = 1;
            cell.RowSpan = 1;
        }

        /// <summary>
        /// Walks the grid row by row and records only cells with no OwnerCell, meaning plain cells
        /// and block owners. Covered cells are left out, and X is the column and Y the row. Text is
        /// null when a cell's value is not a string. Fonts are cloned so the returned data does not
        /// share Font objects with the grid.
        /// </summary>
        List<TableInfo.Cell> CellToData() {
            List<TableInfo.Cell> list = new List<TableInfo.Cell>();
            for (int i = 0; i < dataGridView1.RowCount; i++) {
                for (int j = 0; j < dataGridView1.ColumnCount; j++) {
                    DataGridViewTextBoxCellEx cell = (DataGridViewTextBoxCellEx)dataGridView1[j, i];
                    if (cell.OwnerCell == null) {
                        TableInfo.Cell newCell = new TableInfo.Cell();
                        newCell.Text = cell.Value as string;
                        newCell.Font      = cell.Style.Font.Clone() as Font;
                        newCell.BackColor = cell.Style.BackColor        ;
                        newCell.ForeColor = cell.Style.ForeColor        ;     
                        newCell.X         = j;                          
                        newCell.Y         = i;                          
                        newCell.Alignment = cell.Style.Alignment        ;        
                        newCell.ColumnSpan = cell.ColumnSpan;
                        newCell.RowSpan = cell.RowSpan;
                        list.Add(newCell);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Needs the grid already sized to hold every X and Y, which SetupTable does first. The
        /// stored Font object is assigned directly. Cells with a 1×1 span also go through
        /// MergeCells, which then only sets their spans to 1 and refreshes the toolbar.
        /// </summary>
        void DataToCell(TableInfo.TableItem item) {
            int x,y;
            foreach (TableInfo.Cell cell in item.CellList) {
                x = cell.X;
                y = cell.Y;
                dataGridView1[x, y].Value           = cell.Text;
                dataGridView1[x, y].Style.Font      = cell.Font;
                dataGridView1[x, y].Style.ForeColor = cell.ForeColor;
                dataGridView1[x, y].Style.BackColor = cell.BackColor;
                dataGridView1[x, y].Style.Alignment = cell.Alignment;
                if (cell.ColumnSpan >= 1 || cell.RowSpan >= 1) {
                    MergeCells(x, y, cell.ColumnSpan, cell.RowSpan);
                }
            }
        }

        /// <summary>
        /// Table settings the grid does not display. They are taken from the loaded item and copied
        /// back on every read. Only the title fields can be edited here, through editButton_Click.
        /// </summary>
        string name;
        string title;
        Font titleFont;
        Color titleColor;

        string enterEffect;
        float enterTime;
        float stayTime;

        /// <summary>
        /// Columns are rebuilt before rows so new rows get one cell per new column. Setting
        /// RowCount to 0 first discards the old rows so no old values or spans carry over.
        /// DataToCell runs last because it writes into cells that must already exist.
        /// </summary>
        void SetupTable(TableInfo.TableItem item) {
            name  = item.Name;
            title = item.Title;
            titleFont = item.TitleFont;
            titleColor = item.TitleColor;

            enterEffect = item.EnterEffect;
            enterTime = item.EnterTime;
            stayTime = item.StayTime;

            dataGridView1.GridColor = item.GridColor;

            dataGridView1.Columns.Clear();
            for (int i = 0; i < item.ColumnWidth.Count; i++) {
                dataGridView1.Columns.Add(new DataGridViewTextBoxColumnEx());
            }

            dataGridView1.RowCount = 0;
            dataGridView1.RowCount = item.RowHeight.Count;
            RefreshHeader();

            // Fixed defaults for cells that have no style of their own: black background, white
            // text and a 9-point regular font. The font boxes are set to match.
            dataGridView1.DefaultCellStyle.BackColor = Color.Black;
            dataGridView1.DefaultCellStyle.ForeColor = Color.White;
            Font ft = new Font("宋体", 9, FontStyle.Regular);
            dataGridView1.DefaultCellStyle.Font = ft;
            fontSizeComboBox.Text = ft.Size.ToString();
            fontComboBox.Text = ft.FontFamily.Name;

            for (int i = 0; i < item.RowHeight.Count; i++) {
                dataGridView1.Rows[i].Height = item.RowHeight[i];
            }

            for (int i = 0; i < item.ColumnWidth.Count; i++) {
                dataGridView1.Columns[i].Width = item.ColumnWidth[i];
            }

            DataToCell(item);
        }

        /// <summary>
        /// The first TableItem is used only to pass its Title to Create and is then replaced. The
        /// Title passed to Create is overwritten below. The size loops index grid rows and columns
        /// by list position, so they rely on Create sizing the lists to the grid's counts.
        /// titleFont is cloned here, so it must have been set by SetupTable or the config dialog
        /// before TableContent is read.
        /// </summary>
        TableInfo.TableItem GetDataFromGridView() {
            TableInfo.TableItem item = new TableInfo.TableItem();
            item = TableInfo.TableItem.Create(item.Title, dataGridView1.RowCount, dataGridView1.ColumnCount);

            item.Name  = name;
            item.Title = title;
            item.TitleFont = titleFont.Clone() as Font;
            item.TitleColor = titleColor;

            item.EnterEffect = enterEffect;
            item.EnterTime   = enterTime;
            item.StayTime    = stayTime;

            item.GridColor = dataGridView1.GridColor;
            item.CellList = CellToData();
            for (int i = 0; i < item.RowHeight.Count; i++) {
                item.RowHeight[i] = dataGridView1.Rows[i].Height;
            }

            for (int i = 0; i < item.ColumnWidth.Count; i++) {
                item.ColumnWidth[i] = dataGridView1.Columns[i].Width;
            }

            return item;
        }

        /// <summary>
        /// Stops only user resizing. SyncSize and the size loops in SetupTable can still change the
        /// sizes.
        /// </summary>
        public void LockRowAndColumnnSize() {
            dataGridView1.AllowUserToResizeRows    = false;
            dataGridView1.AllowUserToResizeColumns = false;
        }
    }
}
