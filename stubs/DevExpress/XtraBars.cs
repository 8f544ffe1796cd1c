// Stand-in for DevExpress.XtraBars and XtraBars.Ribbon: part of a small working replacement of the DevExpress
// WinForms controls used by LorleDex, built on plain WinForms. Bar items become ToolStrip items: a ribbon's
// quick-access links are shown as a menu strip (sub-items as drop-down menus), a BarManager's bars as tool strips in
// their dock controls. Clicking an item raises ItemClick; an item taken out of RibbonControl.Items is no longer
// shown, nor are the items under it. Look-only settings are kept and do nothing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never }
    public enum BarDockStyle { None, Top, Bottom, Left, Right }
    public enum BarCanDockStyle { Top }

    public class BarShortcut
    {
        public BarShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
    }

    public class BarItemLink
    {
        internal BarItemLink(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public class LinkPersistInfo : BarItemLink
    {
        public LinkPersistInfo(BarItem item) : base(item) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) : base(item) { BeginGroup = beginGroup; }
        public bool BeginGroup { get; }
    }

    public class BarItemLinkCollection : DXCollection<LinkPersistInfo>
    {
        public void Add(BarItem item) { Add(new LinkPersistInfo(item)); }
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItemAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
    }

    /// <summary>An item; every ToolStrip item showing it follows its caption, glyph, Enabled and Visibility.</summary>
    public class BarItem : Component
    {
        internal readonly List<ToolStripItem> Views = new List<ToolStripItem>();
        string caption;
        Image glyph;
        bool enabled = true;
        BarItemVisibility visibility;

        public int Id { get; set; }
        public string Name { get; set; }
        public string Hint { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public BarShortcut ItemShortcut { get; set; }
        public BarItemAppearances ItemAppearance { get; } = new BarItemAppearances();
        public string Caption { get { return caption; } set { caption = value; Sync(); } }
        public Image Glyph { get { return glyph; } set { glyph = value; Sync(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; Sync(); } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; Sync(); } }
        public event ItemClickEventHandler ItemClick;

        internal virtual void OnClick(BarItemLink link)
        {
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));
        }

        /// <summary>Adds the ToolStrip items showing this item; menu tells a menu from a tool bar.</summary>
        internal virtual void AddViews(ToolStripItemCollection target, bool menu, Predicate<BarItem> shown)
        {
            ToolStripItem view = menu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            BarItemLink link = new BarItemLink(this);
            view.Click += (s, e) => OnClick(link);
            AddView(target, view);
        }

        internal void AddView(ToolStripItemCollection target, ToolStripItem view)
        {
            view.AutoToolTip = false;
            view.ImageScaling = ToolStripItemImageScaling.None;
            Views.Add(view);
            Sync(view);
            target.Add(view);
        }

        /// <summary>The tip is the super tip or hint; the tool tip controller may change or drop it.</summary>
        internal virtual void Sync(ToolStripItem view)
        {
            view.Text = caption;
            view.Image = glyph;
            view.DisplayStyle = glyph != null && !(view is ToolStripMenuItem) ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
            view.Enabled = enabled;
            view.Visible = visibility != BarItemVisibility.Never;
            string tip = SuperTip != null ? SuperTip.Text : Hint;
            // The tip is worked out here, when the view is synced, so the controller's
            // GetActiveObjectInfo handlers run at that moment. They run again only on the next
            // change of Caption, Glyph, Enabled or Visibility, whereas DevExpress asks for the tip
            // when the pointer rests on the item.
            view.ToolTipText = string.IsNullOrEmpty(tip) ? null : ToolTipController.Default.GetText(new BarItemLink(this), tip);
        }

        internal void Sync()
        {
            foreach (ToolStripItem view in Views) Sync(view);
        }

        internal static void Fill(ToolStripItemCollection target, IEnumerable<LinkPersistInfo> links, bool menu, Predicate<BarItem> shown)
        {
            foreach (LinkPersistInfo link in links)
            {
                if (!shown(link.Item)) continue;
                if (link.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                link.Item.AddViews(target, menu, shown);
            }
        }
    }

    public class BarButtonItem : BarItem { }

    public class BarCheckItem : BarItem
    {
        bool isChecked;
        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (value == isChecked) return;
                isChecked = value;
                Sync();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }
        public bool BindableChecked { get { return Checked; } set { Checked = value; } }
        public event ItemClickEventHandler CheckedChanged;

        internal override void OnClick(BarItemLink link)
        {
            Checked = !Checked;
            base.OnClick(link);
        }

        internal override void Sync(ToolStripItem view)
        {
            base.Sync(view);
            if (view is ToolStripButton) ((ToolStripButton)view).Checked = isChecked;
            if (view is ToolStripMenuItem) ((ToolStripMenuItem)view).Checked = isChecked;
        }
    }

    public class BarStaticItem : BarItem
    {
        public StringAlignment TextAlignment { get; set; }

        internal override void AddViews(ToolStripItemCollection target, bool menu, Predicate<BarItem> shown)
        {
            AddView(target, new ToolStripLabel());
        }
    }

    /// <summary>A drop-down menu of its links.</summary>
    public class BarSubItem : BarItem
    {
        public BarItemLinkCollection LinksPersistInfo { get; } = new BarItemLinkCollection();
        public DefaultBoolean AllowDrawArrow { get; set; }

        internal override void AddViews(ToolStripItemCollection target, bool menu, Predicate<BarItem> shown)
        {
            ToolStripDropDownItem view = menu ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
            Fill(view.DropDownItems, LinksPersistInfo, true, shown);
            AddView(target, view);
        }
    }

    /// <summary>Its links shown side by side in its place.</summary>
    public class BarButtonGroup : BarItem
    {
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public Guid CategoryGuid { get; set; }

        internal override void AddViews(ToolStripItemCollection target, bool menu, Predicate<BarItem> shown)
        {
            Fill(target, ItemLinks, menu, shown);
        }
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool UseWholeRow { get; set; }
    }

    public class Bar
    {
        public string BarName { get; set; }
        public string Text { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public BarItemLinkCollection LinksPersistInfo { get; } = new BarItemLinkCollection();
        public BarOptions OptionsBar { get; } = new BarOptions();
    }

    public class BarDockControl : Panel { }

    /// <summary>At EndInit each bar becomes a tool strip in the dock control on its side, and the form's keys run the
    /// items' shortcuts.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        public List<Bar> Bars { get; } = new List<Bar>();
        public List<BarDockControl> DockControls { get; } = new List<BarDockControl>();
        public DXCollection<BarItem> Items { get; } = new DXCollection<BarItem>();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public Form Form { get; set; }
        public int MaxItemId { get; set; }

        public void BeginInit() { }

        public void EndInit()
        {
            foreach (Bar bar in Bars)
            {
                ToolStrip strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden };
                BarItem.Fill(strip.Items, bar.LinksPersistInfo, false, Items.Contains);
                // Each bar fills the dock control on its DockStyle side as one fixed strip.
                // DockCol, DockRow and OptionsBar are not used, and the bar cannot be dragged or
                // floated as a DevExpress bar can.
                DockControls.Find(d => d.Dock == (DockStyle)bar.DockStyle).Controls.Add(strip);
            }
            Form.KeyPreview = true;
            Form.KeyDown += (s, e) =>
            {
                foreach (BarItem item in Items)
                {
                    if (item.ItemShortcut != null && item.ItemShortcut.Key == e.KeyData && item.Enabled && item.Visibility != BarItemVisibility.Never)
                    {
                        item.OnClick(null);
                        e.Handled = true;
                    }
                }
            };
        }
    }

    public class PopupMenu : Component, ISupportInitialize
    {
        /// <summary>
        /// This popup menu holds no item links and has no ShowPopup, unlike the DevExpress one,
        /// which lists bar item links and is shown at a given point.
        /// </summary>
        public PopupMenu(IContainer container) { container.Add(this); }
        public string Name { get; set; }
        public Ribbon.RibbonControl Ribbon { get; set; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonCaptionAlignment { Default, Right }
    public enum RibbonControlStyle { Default, Office2013 }
    public enum ShowPageHeadersMode { Default, Hide }

    public class RibbonForm : DevExpress.XtraEditors.XtraForm
    {
        public RibbonControl Ribbon { get; set; }
        public DefaultBoolean AllowFormGlass { get; set; }
    }

    public class RibbonCustomizationMenuEventArgs : EventArgs
    {
        public PopupMenu CustomizationMenu { get; set; }
    }

    public delegate void RibbonCustomizationMenuEventHandler(object sender, RibbonCustomizationMenuEventArgs e);

    public class RibbonToolbar
    {
        public bool ShowCustomizeItem { get; set; }
    }

    /// <summary>A menu strip showing the quick toolbar's links. Only items in Items are shown: removing one rebuilds
    /// the strip without it and what lies under it.</summary>
    public class RibbonControl : MenuStrip, ISupportInitialize
    {
        /// <summary>
        /// Only the quick toolbar links are built. The pages, groups and application button of a
        /// DevExpress ribbon are not shown.
        /// </summary>
        public RibbonControl()
        {
            ShowItemToolTips = true;
            Items.Removed = item => Rebuild();
        }
        public new DXCollection<BarItem> Items { get; } = new DXCollection<BarItem>();
        public BarItemLinkCollection QuickToolbarItemLinks { get; } = new BarItemLinkCollection();
        public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem();
        public RibbonToolbar Toolbar { get; } = new RibbonToolbar();
        public bool AllowMinimizeRibbon { get; set; }
        public int MaxItemId { get; set; }
        public RibbonCaptionAlignment RibbonCaptionAlignment { get; set; }
        public RibbonControlStyle RibbonStyle { get; set; }
        public DefaultBoolean ShowApplicationButton { get; set; }
        public bool ShowCategoryInCaption { get; set; }
        public DefaultBoolean ShowDisplayOptionsMenuButton { get; set; }
        public DefaultBoolean ShowExpandCollapseButton { get; set; }
        public bool ShowItemCaptionsInQAT { get; set; }
        public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        /// <summary>
        /// This stub never raises ShowCustomizationMenu. DevExpress raises it when the user
        /// right-clicks the ribbon to open its customization menu.
        /// </summary>
        public event RibbonCustomizationMenuEventHandler ShowCustomizationMenu;

        public void BeginInit() { }

        public void EndInit() { Rebuild(); }

        void Rebuild()
        {
            foreach (BarItem item in Items) item.Views.Clear();
            base.Items.Clear();
            BarItem.Fill(base.Items, QuickToolbarItemLinks, true, Items.Contains);
        }
    }
}
