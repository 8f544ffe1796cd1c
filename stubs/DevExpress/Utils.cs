// Stand-in for DevExpress.Utils, LookAndFeel, Skins and UserSkins: part of a small working replacement of the
// DevExpress WinForms controls used by LorleDex, built on plain WinForms. Appearance objects pass font and
// colours to the control that owns them; tool tips are shown with a WinForms ToolTip; skins are accepted and do
// nothing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top }
    public enum FormatType { None, Custom }
    public enum ToolTipLocation { Default, RightTop }

    /// <summary>The collections of the stand-in: AddRange, and hooks that let the owner show what is added or
    /// removed.</summary>
    public class DXCollection<T> : System.Collections.ObjectModel.Collection<T>
    {
        internal Action<T> Added, Removed;
        public void AddRange(IEnumerable<T> items)
        {
            foreach (T item in items) Add(item);
        }
        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            Added?.Invoke(item);
        }
        protected override void RemoveItem(int index)
        {
            T item = this[index];
            base.RemoveItem(index);
            Removed?.Invoke(item);
        }
    }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
    }

    /// <summary>Font and colours given here are passed on to the owning control, when there is one.</summary>
    public class AppearanceObject
    {
        readonly Control owner;
        Font font;
        Color foreColor, backColor;
        public AppearanceObject(Control owner = null) { this.owner = owner; }
        /// <summary>
        /// The Use flags are kept but never read: a font or colour that is given goes to the owner
        /// at once. DevExpress applies an appearance value only where its Use flag is on.
        /// </summary>
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public Font Font { get { return font ?? owner?.Font; } set { font = value; if (owner != null) owner.Font = value; } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; if (owner != null) owner.ForeColor = value; } }
        public Color BackColor { get { return backColor; } set { backColor = value; if (owner != null) owner.BackColor = value; } }
    }

    public class ToolTipItem
    {
        public string Text { get; set; }
    }

    public class SuperToolTip
    {
        public List<ToolTipItem> Items { get; } = new List<ToolTipItem>();
        internal string Text { get { return string.Join(Environment.NewLine, Items.ConvertAll(i => i.Text)); } }
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
        public object Object { get; set; }
        public string Text { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(object selectedObject, ToolTipControlInfo info)
        {
            SelectedObject = selectedObject;
            Info = info;
        }
        public object SelectedObject { get; }
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>Shows tool tips through one WinForms ToolTip. GetActiveObjectInfo lets the form change or drop
    /// the text of a bar item's tip (Info = null shows none).</summary>
    public class ToolTipController
    {
        public static readonly ToolTipController Default = new ToolTipController();
        readonly ToolTip tip = new ToolTip();
        public int AutoPopDelay { get { return tip.AutoPopDelay; } set { tip.AutoPopDelay = value; } }
        public ToolTipLocation ToolTipLocation { get; set; }
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        public void SetToolTip(Control control, string text) { tip.SetToolTip(control, text); }

        internal string GetText(object obj, string text)
        {
            var e = new ToolTipControllerGetActiveObjectInfoEventArgs(obj, new ToolTipControlInfo(obj, text));
            GetActiveObjectInfo?.Invoke(this, e);
            return e.Info?.Text;
        }
    }

    public class DefaultToolTipController : Component
    {
        public DefaultToolTipController() { }
        public DefaultToolTipController(IContainer container) { container.Add(this); }
        public ToolTipController DefaultController { get { return ToolTipController.Default; } }
        /// <summary>
        /// Both arguments are ignored. DevExpress lets HTML-like tags in the control's tips be
        /// drawn as formatting, while the WinForms ToolTip here shows any text as it is.
        /// </summary>
        public void SetAllowHtmlText(Control control, DefaultBoolean allow) { }
        public void SetToolTip(Control control, string text) { DefaultController.SetToolTip(control, text); }
    }
}

namespace DevExpress.Utils.Drawing
{
    public class CheckObjectInfoArgs
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public Rectangle CaptionRect { get; set; }
    }

    public class ToggleObjectInfoArgs : CheckObjectInfoArgs
    {
        public Rectangle GlyphRect { get; set; }
        public Rectangle SwitchRect { get; set; }
    }
}

// Namespaces the project's files import without using anything from them.
namespace DevExpress.Utils.Menu { internal class NamespaceMarker { } }
namespace DevExpress.Utils.Animation { internal class NamespaceMarker { } }
namespace DevExpress.Accessibility { internal class NamespaceMarker { } }
namespace DevExpress.XtraEditors.DXErrorProvider { internal class NamespaceMarker { } }
namespace DevExpress.XtraBars.Ribbon.Drawing { internal class NamespaceMarker { } }

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public string SkinName { get; set; }
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel(IContainer container) { container.Add(this); }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        /// <summary>
        /// Does nothing here; in DevExpress it lets skins paint the forms' title bars and borders.
        /// </summary>
        public static void EnableFormSkins() { }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        /// <summary>
        /// Registers nothing, unlike DevExpress, which makes the bonus skins available by name.
        /// </summary>
        public static void Register() { }
    }
}
