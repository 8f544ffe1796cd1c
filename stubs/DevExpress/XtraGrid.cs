// Stand-in for DevExpress.XtraGrid and XtraVerticalGrid: part of a small working replacement of the DevExpress
// WinForms controls used by LorleDex, built on plain WinForms. GridControl is a DataGridView showing its
// DataSource's rows in the main GridView's visible columns (bound by FieldName; bool fields as check boxes, whose
// clicks are written to the row object at once). PropertyGridControl is a PropertyGrid: SelectedObject's public
// properties, labelled by [DisplayName], edited through their setters.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : DataGridView
    {
        BaseView mainView;

        public GridControl()
        {
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            AutoGenerateColumns = false;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            CurrentCellDirtyStateChanged += (s, e) =>
            {
                if (CurrentCell is DataGridViewCheckBoxCell) CommitEdit(DataGridViewDataErrorContexts.Commit);
            };
        }

        public BaseView MainView
        {
            get { return mainView; }
            // Any view that is not a GridView throws InvalidCastException here, unlike DevExpress,
            // whose MainView also accepts other views such as a CardView.
            set { mainView = value; ((GridView)value).GridControl = this; }
        }

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        /// <summary>Setting it builds the grid's columns from the main view's columns.</summary>
        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                ((GridView)mainView).CreateColumns(value);
                base.DataSource = value;
            }
        }

        /// <summary>Shows the data source's current contents (a plain list tells nothing of its changes).</summary>
        public void RefreshDataSource()
        {
            ((CurrencyManager)BindingContext[base.DataSource]).Refresh();
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumnOptions
    {
        public bool AllowEdit { get; set; } = true;
    }

    public class GridColumn
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; } = 75;
        public GridColumnOptions OptionsColumn { get; } = new GridColumnOptions();
    }

    public class GridColumnCollection : DXCollection<GridColumn>
    {
        public GridColumn this[string fieldName] { get { return this.FirstOrDefault(c => c.FieldName == fieldName); } }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        /// <summary>
        /// Both do nothing in this stub, unlike DevExpress, where a view holds back its updates
        /// between BeginInit and EndInit.
        /// </summary>
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None }
    public enum DetailMode { Classic }

    public class GridViewOptions
    {
        public bool AllowFilter { get; set; }
        public bool AllowGroup { get; set; }
        public DetailMode DetailMode { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; }
        public bool MultiSelect { get; set; }
        public bool ShowGroupPanel { get; set; }
    }

    /// <summary>Rows are addressed by handle = row index in the grid (there is no grouping).</summary>
    public class GridView : BaseView
    {
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public GridControl GridControl { get; set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public GridViewOptions OptionsCustomization { get; } = new GridViewOptions();
        public GridViewOptions OptionsDetail { get; } = new GridViewOptions();
        public GridViewOptions OptionsSelection { get; } = new GridViewOptions();
        public GridViewOptions OptionsView { get; } = new GridViewOptions();
        public int RowCount { get { return GridControl.Rows.Count; } }
        /// <summary>
        /// With no current cell this gives -1, where DevExpress gives GridControl.InvalidRowHandle;
        /// GetRow returns null for either.
        /// </summary>
        public int FocusedRowHandle { get { return GridControl.CurrentCellAddress.Y; } }

        public object GetRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < RowCount ? GridControl.Rows[rowHandle].DataBoundItem : null;
        }

        public object GetFocusedRow() { return GetRow(FocusedRowHandle); }

        /// <summary>Commits the value being edited to its row object.</summary>
        public void CloseEditor() { GridControl.EndEdit(); }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            object row = GetRow(rowHandle);
            TypeDescriptor.GetProperties(row)[column.FieldName].SetValue(row, value);
            GridControl.InvalidateRow(rowHandle);
        }

        internal void CreateColumns(object dataSource)
        {
            PropertyDescriptorCollection props = ListBindingHelper.GetListItemProperties(dataSource);
            GridControl.Columns.Clear();
            foreach (GridColumn c in Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                PropertyDescriptor p = props[c.FieldName];
                DataGridViewColumn column = p != null && p.PropertyType == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                column.Name = c.Name;
                column.DataPropertyName = c.FieldName;
                column.HeaderText = c.Caption;
                column.FillWeight = c.Width;
                column.ReadOnly = !c.OptionsColumn.AllowEdit || p == null || p.IsReadOnly;
                GridControl.Columns.Add(column);
            }
        }
    }
}

namespace DevExpress.XtraVerticalGrid
{
    public class PropertyGridOptionsView
    {
        public bool ShowRootCategories { get; set; }
    }

    public class PropertyGridControl : PropertyGrid, ISupportInitialize
    {
        public PropertyGridOptionsView OptionsView { get; } = new PropertyGridOptionsView();
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
