// Stand-in for DevExpress.XtraTab: part of a small working replacement of the DevExpress WinForms controls used by
// LorleDex, built on plain WinForms. XtraTabControl is a TabControl that raises SelectedPageChanged with the
// page left and the page shown.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage { }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        XtraTabPage shown, selectAtEndInit;

        /// <summary>A page chosen before the pages are added is selected at EndInit. As in the original, choosing a
        /// page raises SelectedPageChanged before the control has a handle too.</summary>
        public XtraTabPage SelectedTabPage
        {
            get { return (XtraTabPage)SelectedTab; }
            set { selectAtEndInit = value; SelectedTab = value; if (!IsHandleCreated) OnSelectedIndexChanged(EventArgs.Empty); }
        }

        public event TabPageChangedEventHandler SelectedPageChanged;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            XtraTabPage prev = shown;
            shown = SelectedTabPage;
            if (prev != shown) SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(prev, shown));
        }

        public void BeginInit() { }

        public void EndInit()
        {
            if (selectAtEndInit != null) SelectedTabPage = selectAtEndInit;
        }
    }
}
