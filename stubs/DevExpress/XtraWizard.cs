// Stand-in for DevExpress.XtraWizard: part of a small working replacement of the DevExpress WinForms controls used
// by LorleDex, built on plain WinForms. The wizard shows one page at a time under a caption (the page's Text and
// DescriptionText), with Back, Next (Finish on the last page) and Cancel buttons. A page change raises
// SelectedPageChanging (which may cancel it or pick another page), then the left page's PageCommit when going
// forward, the new page's PageInit and SelectedPageChanged. Finish and Cancel close the form unless their handler
// sets e.Cancel.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraWizard
{
    public enum Direction { Forward, Backward }

    public class BaseWizardPage : Panel
    {
        public event EventHandler PageInit;
        public event EventHandler PageCommit;
        internal void RaisePageInit() { PageInit?.Invoke(this, EventArgs.Empty); }
        internal void RaisePageCommit() { PageCommit?.Invoke(this, EventArgs.Empty); }
    }

    public class WizardPage : BaseWizardPage
    {
        public string DescriptionText { get; set; }
    }

    public class WelcomeWizardPage : BaseWizardPage { }

    public class CompletionWizardPage : BaseWizardPage { }

    public class WizardPageChangingEventArgs : CancelEventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction)
        {
            PrevPage = prevPage;
            Page = page;
            Direction = direction;
        }
        public BaseWizardPage PrevPage { get; }
        public BaseWizardPage Page { get; set; }
        public Direction Direction { get; }
    }

    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

    public class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction)
        {
            PrevPage = prevPage;
            Page = page;
            Direction = direction;
        }
        public BaseWizardPage PrevPage { get; }
        public BaseWizardPage Page { get; }
        public Direction Direction { get; }
    }

    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);

    public class WizardCommandButtonClickEventArgs : EventArgs
    {
        public WizardCommandButtonClickEventArgs(BaseWizardPage page) { Page = page; }
        public BaseWizardPage Page { get; }
        public bool Handled { get; set; }
    }

    public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);

    public class WizardControl : Control, ISupportInitialize
    {
        readonly Label caption = new Label { Dock = DockStyle.Top, Height = 52, Padding = new Padding(12, 8, 12, 0) };
        readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(6) };
        readonly Button back = new Button(), next = new Button(), cancel = new Button();
        BaseWizardPage selected;

        public WizardControl()
        {
            Dock = DockStyle.Fill;
            caption.Font = new Font(Font.FontFamily, 11, FontStyle.Bold);
            back.Text = "< &Back";
            cancel.Text = "&Cancel";
            buttons.Controls.AddRange(new Control[] { cancel, next, back });
            Controls.Add(buttons);
            Controls.Add(caption);
            back.Click += (s, e) => OnCommand(PrevClick, SetPreviousPage);
            next.Click += (s, e) => OnCommand(NextClick, () =>
            {
                if (Pages.IndexOf(selected) < Pages.Count - 1) SetNextPage();
                else Close(FinishClick);
            });
            cancel.Click += (s, e) => Close(CancelClick);
            Pages.Added = page =>
            {
                if (page.Parent != this) Controls.Add(page);
                page.Dock = DockStyle.Fill;
                page.BringToFront();
                if (selected == null) selected = page;
                page.Visible = page == selected;
                UpdateView();
            };
        }

        public DXCollection<BaseWizardPage> Pages { get; } = new DXCollection<BaseWizardPage>();
        public string PreviousText { get { return back.Text; } set { back.Text = value; } }
        public string CancelText { get { return cancel.Text; } set { cancel.Text = value; } }
        public string NextText { get; set; } = "&Next >";
        public string FinishText { get; set; } = "&Finish";
        public event WizardPageChangingEventHandler SelectedPageChanging;
        public event WizardPageChangedEventHandler SelectedPageChanged;
        public event WizardCommandButtonClickEventHandler NextClick;
        public event WizardCommandButtonClickEventHandler PrevClick;
        public event CancelEventHandler FinishClick;
        public event CancelEventHandler CancelClick;

        public BaseWizardPage SelectedPage
        {
            get { return selected; }
            set { ChangePage(value, Pages.IndexOf(value) < Pages.IndexOf(selected) ? Direction.Backward : Direction.Forward); }
        }

        public void SetNextPage()
        {
            int i = Pages.IndexOf(selected);
            if (i + 1 < Pages.Count) ChangePage(Pages[i + 1], Direction.Forward);
        }

        public void SetPreviousPage()
        {
            int i = Pages.IndexOf(selected);
            if (i > 0) ChangePage(Pages[i - 1], Direction.Backward);
        }

        void ChangePage(BaseWizardPage page, Direction direction)
        {
            WizardPageChangingEventArgs e = new WizardPageChangingEventArgs(selected, page, direction);
            SelectedPageChanging?.Invoke(this, e);
            if (e.Cancel || e.Page == null) return;
            BaseWizardPage prev = selected;
            if (direction == Direction.Forward) prev.RaisePageCommit();
            selected = e.Page;
            foreach (BaseWizardPage p in Pages) p.Visible = p == selected;
            selected.RaisePageInit();
            UpdateView();
            SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(prev, selected, direction));
        }

        void OnCommand(WizardCommandButtonClickEventHandler handler, Action action)
        {
            WizardCommandButtonClickEventArgs e = new WizardCommandButtonClickEventArgs(selected);
            handler?.Invoke(this, e);
            if (!e.Handled) action();
        }

        void Close(CancelEventHandler handler)
        {
            CancelEventArgs e = new CancelEventArgs();
            handler?.Invoke(this, e);
            if (!e.Cancel) FindForm()?.Close();
        }

        void UpdateView()
        {
            WizardPage page = selected as WizardPage;
            caption.Text = selected.Text + (page != null && !string.IsNullOrEmpty(page.DescriptionText) ? Environment.NewLine + page.DescriptionText : "");
            back.Enabled = Pages.IndexOf(selected) > 0;
            next.Text = Pages.IndexOf(selected) == Pages.Count - 1 ? FinishText : NextText;
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { if (selected != null) UpdateView(); }
    }
}
