/*
 * Lets the user pick modules to import. Modules whose index is in existedList are shown unchecked
 * and prefixed "（*）". Each ModuleItem is wrapped in an Item that the grid binds to by property
 * name. OK collects the checked modules into SelectedItems.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LorleDex
{
    public partial class SelectModuleForm : DevExpress.XtraEditors.XtraForm
    {
        public SelectModuleForm(List<ModuleItem> moduleList, List<int> existedList)
        {
            Icon = System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            InitializeComponent();
            // With no existing modules, the hint label is hidden and the form shrinks by its
            // height, so no blank strip remains.
            if (existedList.Count <= 0)
            {
                int h = lblHint.Size.Height;
                Height -= h;
                lblHint.Visible = false;
            }
            dataItems = new List<Item>();
            for (int i = 0; i < moduleList.Count; i++)
            {
                ModuleItem item = moduleList[i];
                // An index listed in existedList starts unchecked and marked, so its name gets the
                // prefix.
                bool selected = (existedList.IndexOf(i) < 0);
                bool marked = !selected;
                Item dataItem = new Item(item, selected, marked);
                dataItems.Add(dataItem);
            }
            // Unchecked items sort first, then by vendor and module name ignoring case. Since only
            // existing items start unchecked, they all share the prefix, so it never changes their
            // order. Example: with indices 0 and 2 existing, those two lead the list.
            dataItems.Sort(delegate(Item a, Item b)
                           {
                               if (a.IsSelected && !b.IsSelected) return 1;
                               if (!a.IsSelected && b.IsSelected) return -1;
                               int r = string.Compare(a.VendorName, b.VendorName, true);
                               if (r != 0) return r;
                               return string.Compare(a.ModuleName, b.ModuleName, true);
                           });
            gridModule.DataSource = dataItems;
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // Commits a checkbox edit in progress before the flags are overwritten.
            // RefreshDataSource then redraws the grid, since the plain list raises no change
            // notices.
            gridView1.CloseEditor();
            foreach (Item item in dataItems)
            {
                item.IsSelected = true;
            }
            gridModule.RefreshDataSource();
        }

        private void btnSelectNone_Click(object sender, EventArgs e)
        {
            gridView1.CloseEditor();
            foreach (Item item in dataItems)
            {
                item.IsSelected = false;
            }
            gridModule.RefreshDataSource();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            gridView1.CloseEditor();
            // Filled in the grid's sorted order, not moduleList's order. It stays null if the
            // dialog is cancelled.
            SelectedItems = new List<ModuleItem>();
            foreach (Item item in dataItems)
            {
                if (item.IsSelected)
                {
                    SelectedItems.Add(item.ModuleItem);
                }
            }
            DialogResult = DialogResult.OK;
        }

        internal class Item
        {
            public ModuleItem ModuleItem;
            private bool marked;
            public string VendorName
            {
                get { return ModuleItem.VendorName; }
            }

            public string ModuleName
            {
                get
                {
                    if (marked) return "（*）" + ModuleItem.ModuleName;
                    return ModuleItem.ModuleName;
                }
            }

            public bool IsSelected { get; set; }

            public Item(ModuleItem moduleItem, bool isSelected, bool isMarked)
            {
                ModuleItem = moduleItem;
                IsSelected = isSelected;
                marked = isMarked;
            }
        }
    }
}
