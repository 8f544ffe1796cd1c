// Stand-in for DevExpress.XtraEditors.Repository, .Controls, .Mask, .Registrator, .Drawing and .ViewInfo: part of a
// small working replacement of the DevExpress WinForms controls used by LorleDex, built on plain WinForms. A
// repository item holds an editor's settings ("Properties") and passes the ones that matter on to the WinForms
// control of its editor; the look-only ones are kept and do nothing.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        AppearanceObject appearance;
        bool readOnly;
        internal Control Owner;
        public string Name { get; set; }
        public bool AllowFocused { get; set; } = true;
        public bool AutoHeight { get; set; } = true;
        public AppearanceObject Appearance { get { return appearance ?? (appearance = new AppearanceObject(Owner)); } }
        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                if (Owner is TextBoxBase t) t.ReadOnly = value;
                if (Owner is UpDownBase u) u.ReadOnly = value;
            }
        }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public MaskProperties Mask { get; } = new MaskProperties();
        public DefaultBoolean AllowNullInput { get; set; }
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public bool ShowNullValuePromptWhenFocused { get; set; }
        /// <summary>
        /// PasswordChar, like ScrollBars and Caption below, reads and writes the owning control
        /// directly. The item therefore holds no value of its own and needs an Owner of the right
        /// type, whereas a DevExpress repository item keeps these settings itself.
        /// </summary>
        public char PasswordChar { get { return ((TextBox)Owner).PasswordChar; } set { ((TextBox)Owner).PasswordChar = value; } }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public DXCollection<EditorButton> Buttons { get; } = new DXCollection<EditorButton>();
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public ScrollBars ScrollBars { get { return ((TextBox)Owner).ScrollBars; } set { ((TextBox)Owner).ScrollBars = value; } }
    }

    public class RepositoryItemSearchControl : RepositoryItemButtonEdit
    {
        public DXCollection<object> Items { get; } = new DXCollection<object>();
    }

    /// <summary>The items are the combo box's own; DisableTextEditor makes it a drop-down list.</summary>
    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        TextEditStyles style;
        public ComboBox.ObjectCollection Items { get { return ((ComboBox)Owner).Items; } }
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
        public TextEditStyles TextEditStyle
        {
            get { return style; }
            set
            {
                style = value;
                ((ComboBox)Owner).DropDownStyle = value == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            }
        }
    }

    /// <summary>MinValue and MaxValue both 0 (the default) mean no limit, as in the original.</summary>
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        decimal min, max;
        public bool IsFloatValue { get; set; } = true;
        public decimal MinValue { get { return min; } set { min = value; ApplyRange(); } }
        public decimal MaxValue { get { return max; } set { max = value; ApplyRange(); } }
        public decimal Increment { get { return Spin.Increment; } set { Spin.Increment = value; } }
        NumericUpDown Spin { get { return (NumericUpDown)Owner; } }

        internal void ApplyRange()
        {
            bool none = min == 0 && max == 0;
            Spin.Maximum = decimal.MaxValue;
            Spin.Minimum = none ? decimal.MinValue : min;
            Spin.Maximum = none ? decimal.MaxValue : max;
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public string Caption { get { return Owner.Text; } set { Owner.Text = value; } }
    }

    /// <summary>The switch shows OnText or OffText beside its box.</summary>
    public class RepositoryItemToggleSwitch : RepositoryItemCheckEdit
    {
        string onText = "On", offText = "Off";
        public string OnText { get { return onText; } set { onText = value; UpdateText(); } }
        public string OffText { get { return offText; } set { offText = value; UpdateText(); } }
        public bool AutoWidth { get; set; }
        public bool FullFocusRect { get; set; }
        public bool AllowThumbAnimation { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }

        internal void UpdateText()
        {
            if (Owner != null) Owner.Text = ((CheckBox)Owner).Checked ? onText : offText;
        }
    }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        public AppearanceObject LabelAppearance { get; } = new AppearanceObject();
        public bool ShowValueToolTip { get; set; }
        public bool AllowMouseWheel { get; set; } = true;
        public int Maximum { get { return Bar.Maximum; } set { Bar.Maximum = value; } }
        public TickStyle TickStyle { get { return Bar.TickStyle; } set { Bar.TickStyle = value; } }
        TrackBar Bar { get { return (TrackBar)Owner; } }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public bool ShowTitle { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public DXCollection<RadioGroupItem> Items { get; } = new DXCollection<RadioGroupItem>();
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Ellipsis, Combo, Down }
    public enum TextEditStyles { Standard, DisableTextEditor }
    public enum BorderStyles { Default, NoBorder, UltraFlat }

    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
    }

    public enum StringId { XtraMessageBoxOkButtonText, XtraMessageBoxCancelButtonText, XtraMessageBoxYesButtonText, XtraMessageBoxNoButtonText }

    /// <summary>Texts of the message box buttons; Active may be replaced by a subclass that translates them.</summary>
    public class Localizer
    {
        public static Localizer Active { get; set; } = new Localizer();
        public virtual string GetLocalizedString(StringId id)
        {
            return new[] { "&OK", "&Cancel", "&Yes", "&No" }[(int)id];
        }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric }

    /// <summary>A Numeric mask lets a text editor take digits and a minus sign only.</summary>
    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; }
        public bool BeepOnError { get; set; }
        public bool ShowPlaceHolders { get; set; } = true;
    }
}

namespace DevExpress.XtraEditors.Registrator
{
    /// <summary>Which repository item an editor gets, by its EditorTypeName (see ToggleSwitch).</summary>
    public class EditorClassInfo
    {
        /// <summary>
        /// Only the name and the repository type are kept. The editor type, view info type, painter
        /// and design-time flag are dropped, whereas DevExpress keeps them to create and draw the
        /// registered editor.
        /// </summary>
        public EditorClassInfo(string name, Type editorType, Type repositoryType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible)
        {
            Name = name;
            RepositoryType = repositoryType;
        }
        public string Name { get; }
        public Type RepositoryType { get; }
    }

    public class EditorRegistrationInfo
    {
        public static readonly EditorRegistrationInfo Default = new EditorRegistrationInfo();
        public DXCollection<EditorClassInfo> Editors { get; } = new DXCollection<EditorClassInfo>();
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseCheckEditViewInfo
    {
        public DevExpress.Utils.Drawing.CheckObjectInfoArgs CheckInfo { get; set; }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    public class ControlGraphicsInfoArgs
    {
        public object ViewInfo { get; set; }
    }

    /// <summary>Painters are accepted for registration; the stand-in's editors are drawn by WinForms.</summary>
    public class BaseEditPainter
    {
        protected virtual void DrawContent(ControlGraphicsInfoArgs info) { }
    }

    public class ToggleSwitchPainter : BaseEditPainter { }
}
