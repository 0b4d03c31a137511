// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors.Repository): the settings and events of an
// editor kind, shared by a stand-alone editor and by the editors a grid, tree list or bar creates from it.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings and events of an editor kind. Editors raise the events with themselves as sender,
    /// so one handler serves every editor made from this item.
    /// </summary>
    public abstract class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public BorderStyles BorderStyle { get; set; }
        public bool ReadOnly { get; set; }
        public bool Enabled { get; set; } = true;
        public bool AllowFocused { get; set; } = true;
        public ContextMenu ContextMenu { get; set; }
        public string NullText { get; set; } = string.Empty;

        public event EventHandler EditValueChanged;
        public event EventHandler Enter;
        public event EventHandler Leave;
        public event KeyEventHandler KeyDown;
        public event KeyPressEventHandler KeyPress;
        public event MouseEventHandler MouseUp;

        /// <summary>Creates a new editor of this kind that uses this item's settings and events.</summary>
        internal abstract BaseEdit CreateEditor();

        /// <summary>
        /// These are empty in this stub, so property assignments take effect one by one; in the
        /// real RepositoryItem, BeginInit and EndInit let designer code set all properties before
        /// the item applies them.
        /// </summary>
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        /// <summary>
        /// These do nothing here, so every change reaches the editors at once; the real BeginUpdate
        /// and EndUpdate hold back refreshing the editors made from the item until the matching
        /// EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }

        internal void RaiseEditValueChanged(BaseEdit editor) { EditValueChanged?.Invoke(editor, EventArgs.Empty); }
        internal void RaiseEnter(BaseEdit editor) { Enter?.Invoke(editor, EventArgs.Empty); }
        internal void RaiseLeave(BaseEdit editor) { Leave?.Invoke(editor, EventArgs.Empty); }
        internal void RaiseKeyDown(BaseEdit editor, KeyEventArgs e) { KeyDown?.Invoke(editor, e); }
        internal void RaiseKeyPress(BaseEdit editor, KeyPressEventArgs e) { KeyPress?.Invoke(editor, e); }
        internal void RaiseMouseUp(BaseEdit editor, MouseEventArgs e) { MouseUp?.Invoke(editor, e); }

        /// <summary>The text shown for a value when it is not being edited.</summary>
        public virtual string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value) return NullText ?? string.Empty;
            return value.ToString();
        }
    }

    public class RepositoryItemCollection : CollectionBase
    {
        public RepositoryItem this[int index] { get { return (RepositoryItem)List[index]; } }
        public int Add(RepositoryItem item) { return List.Add(item); }
        public void AddRange(RepositoryItem[] items) { foreach (RepositoryItem i in items) List.Add(i); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public int MaxLength { get; set; }
        public char PasswordChar { get; set; }
        public MaskProperties Mask { get; } = new MaskProperties();

        /// <summary>Turns a typed text into the value the editor holds; handlers may change it.</summary>
        public event ConvertEditValueEventHandler ParseEditValue;

        internal override BaseEdit CreateEditor() { return new TextEdit(this); }

        internal object RaiseParseEditValue(BaseEdit editor, object value)
        {
            if (ParseEditValue == null) return value;
            var e = new ConvertEditValueEventArgs(value);
            ParseEditValue(editor, e);
            return e.Value;
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        internal override BaseEdit CreateEditor() { return new MemoEdit(this); }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit() { Buttons.Add(new EditorButton()); }

        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }

        public event ButtonPressedEventHandler ButtonClick;

        internal override BaseEdit CreateEditor() { return new ButtonEdit(this); }

        internal void RaiseButtonClick(BaseEdit editor, EditorButton button)
        {
            ButtonClick?.Invoke(editor, new ButtonPressedEventArgs(button));
        }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox() { Buttons.Clear(); Buttons.Add(new EditorButton(ButtonPredefines.Combo)); }

        public virtual ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        public event CloseUpEventHandler CloseUp;

        internal override BaseEdit CreateEditor() { return new ComboBoxEdit(this); }

        internal void RaiseSelectedIndexChanged(BaseEdit editor)
        {
            SelectedIndexChanged?.Invoke(editor, EventArgs.Empty);
            SelectedValueChanged?.Invoke(editor, EventArgs.Empty);
        }

        internal void RaiseCloseUp(BaseEdit editor, object value)
        {
            CloseUp?.Invoke(editor, new CloseUpEventArgs(value));
        }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        readonly ImageComboBoxItemCollection m_items = new ImageComboBoxItemCollection();

        public override ComboBoxItemCollection Items { get { return m_items; } }
        public ImageList SmallImages { get; set; }
        public ImageList LargeImages { get; set; }

        internal override BaseEdit CreateEditor() { return new ImageComboBoxEdit(this); }

        public override string GetDisplayText(object value)
        {
            ImageComboBoxItem item = m_items.GetItem(value);
            return item != null ? item.Description : base.GetDisplayText(value);
        }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemDateEdit() { Buttons.Clear(); Buttons.Add(new EditorButton(ButtonPredefines.Combo)); }

        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        public RepositoryItemTimeEdit VistaTimeProperties { get; } = new RepositoryItemTimeEdit();

        public event ClosedEventHandler Closed;

        internal override BaseEdit CreateEditor() { return new DateEdit(this); }

        internal void RaiseClosed(BaseEdit editor) { Closed?.Invoke(editor, new ClosedEventArgs()); }

        public override string GetDisplayText(object value)
        {
            return value is DateTime ? ((DateTime)value).ToShortDateString() : base.GetDisplayText(value);
        }
    }

    /// <summary>The time part of a date editor (kept, not shown).</summary>
    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public bool AllowGrayed { get; set; }
        internal override BaseEdit CreateEditor() { return new CheckEdit(this); }
    }

    public class RepositoryItemColorEdit : RepositoryItemButtonEdit
    {
        public HorzAlignment ColorAlignment { get; set; }
        internal override BaseEdit CreateEditor() { return new ColorEdit(this); }

        public override string GetDisplayText(object value)
        {
            return value is Color ? ((Color)value).Name : base.GetDisplayText(value);
        }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public PictureBoxSizeMode SizeMode { get; set; } = PictureBoxSizeMode.Zoom;
        internal override BaseEdit CreateEditor() { return new PictureEdit(this); }
    }
}
