// Stand-in for DevExpress.XtraBars.Docking and Docking2010: part of a small working replacement of the DevExpress
// WinForms controls used by LorleDex, built on plain WinForms. A DockPanel is a panel docked to one side of the
// form, with its caption on top; controls put into it go into its ControlContainer and fill it. The document manager
// leaves its client control where the form docks it. Docking options are kept and do nothing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Docking
{
    // Same order as DockStyle (Float = None).
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }

    public class DockManager : Component, ISupportInitialize
    {
        public DockManager(IContainer container) { container.Add(this); }
        public ContainerControl Form { get; set; }
        public List<DockPanel> RootPanels { get; } = new List<DockPanel>();
        public List<string> TopZIndexControls { get; } = new List<string>();
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class DockPanelOptions
    {
        public bool AllowDockAsTabbedDocument { get; set; }
        public bool AllowDockBottom { get; set; }
        public bool AllowDockFill { get; set; }
        public bool AllowDockLeft { get; set; }
        public bool AllowDockRight { get; set; }
        public bool AllowDockTop { get; set; }
        public Helpers.ResizeDirection ResizeDirection { get; set; }
        public bool ShowAutoHideButton { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowMaximizeButton { get; set; }
    }

    public class ControlContainer : Panel { }

    public class DockPanel : Panel
    {
        const int CaptionHeight = 20;
        public DockPanel() { Padding = new Padding(0, CaptionHeight, 0, 0); }
        /// <summary>
        /// DockingStyle.Float becomes DockStyle.None, so a floating panel stays inside its parent,
        /// undocked at its own bounds. DevExpress instead moves a floating panel into a floating
        /// window of its own.
        /// </summary>
        public new DockingStyle Dock { get { return (DockingStyle)base.Dock; } set { base.Dock = (DockStyle)value; } }
        public Size FloatSize { get; set; }
        public Size OriginalSize { get; set; }
        public Guid ID { get; set; }
        public DockPanelOptions Options { get; } = new DockPanelOptions();

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is ControlContainer)
            {
                e.Control.Dock = DockStyle.Fill;
                return;
            }
            foreach (Control c in Controls)
            {
                if (c is ControlContainer)
                {
                    c.Controls.Add(e.Control);
                    break;
                }
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(4, 0, Width - 4, CaptionHeight), ForeColor, TextFormatFlags.VerticalCenter);
        }
    }
}

namespace DevExpress.XtraBars.Docking.Helpers
{
    public enum ResizeDirection { None }
}

namespace DevExpress.XtraBars.Docking2010
{
    public class DocumentManager : Component, ISupportInitialize
    {
        public DocumentManager(IContainer container) { container.Add(this); }
        public Control ClientControl { get; set; }
        public Views.BaseView View { get; set; }
        public List<Views.BaseView> ViewCollection { get; } = new List<Views.BaseView>();
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views
{
    public class BaseView : Component, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.NoDocuments
{
    public class NoDocumentsView : BaseView
    {
        public NoDocumentsView(IContainer container) { container.Add(this); }
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    public class DockingContainer
    {
        public object Element { get; set; }
    }

    public class TabbedView : BaseView
    {
        public TabbedView(IContainer container) { container.Add(this); }
        public DockingContainer RootContainer { get; } = new DockingContainer();
    }
}
