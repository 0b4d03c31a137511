// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors.Controls, .XtraEditors.Mask):
// editor buttons, combo box items, the editors' event arguments and enumerations.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// Only three button kinds exist in this stub; the real ButtonPredefines also has kinds such as
    /// Glyph, Close, OK, Search and the arrow buttons.
    /// </summary>
    public enum ButtonPredefines { Ellipsis, Combo, Delete }

    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    /// <summary>
    /// Only two values exist here; the real BorderStyles also has NoBorder, Simple, Flat, HotFlat,
    /// UltraFlat and Office2003.
    /// </summary>
    public enum BorderStyles { Default, Style3D }

    public enum ExceptionMode { DisplayError, ThrowException, NoAction, Ignore }

    /// <summary>A button at the side of a button editor.</summary>
    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }

        public ButtonPredefines Kind { get; set; }
    }

    public class EditorButtonCollection : CollectionBase
    {
        public EditorButton this[int index] { get { return (EditorButton)List[index]; } }
        public int Add(EditorButton button) { return List.Add(button); }
        public void AddRange(EditorButton[] buttons) { foreach (EditorButton b in buttons) List.Add(b); }
    }

    /// <summary>The items of a combo box editor; BeginUpdate/EndUpdate group changes into one notice.</summary>
    public class ComboBoxItemCollection : CollectionBase
    {
        int m_lock;
        internal event EventHandler CollectionChanged;

        public object this[int index] { get { return List[index]; } set { List[index] = value; } }
        public int Add(object item) { return List.Add(item); }
        public void AddRange(ICollection items) { BeginUpdate(); foreach (object o in items) List.Add(o); EndUpdate(); }
        public void AddRange(object[] items) { AddRange((ICollection)items); }
        public bool Contains(object item) { return List.Contains(item); }
        public int IndexOf(object item) { return List.IndexOf(item); }
        public void Insert(int index, object item) { List.Insert(index, item); }
        public void Remove(object item) { List.Remove(item); }
        public void BeginUpdate() { m_lock++; }
        public void EndUpdate() { if (--m_lock <= 0) { m_lock = 0; OnChanged(); } }

        void OnChanged() { if (m_lock == 0) CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnClearComplete() { OnChanged(); }
        protected override void OnInsertComplete(int index, object value) { OnChanged(); }
        protected override void OnRemoveComplete(int index, object value) { OnChanged(); }
        protected override void OnSetComplete(int index, object oldValue, object newValue) { OnChanged(); }
    }

    /// <summary>An entry of an image combo box: the text shown and the value it stands for.</summary>
    public class ImageComboBoxItem
    {
        public ImageComboBoxItem() { }
        public ImageComboBoxItem(object value) : this(value == null ? string.Empty : value.ToString(), value) { }
        public ImageComboBoxItem(string description, object value) : this(description, value, -1) { }
        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description; Value = value; ImageIndex = imageIndex;
        }

        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }

        public override string ToString() { return Description; }
    }

    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        public new ImageComboBoxItem this[int index] { get { return (ImageComboBoxItem)base[index]; } }
        public int Add(ImageComboBoxItem item) { return base.Add(item); }

        internal ImageComboBoxItem GetItem(object value)
        {
            foreach (ImageComboBoxItem item in this)
                if (Equals(item.Value, value)) return item;
            return null;
        }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; private set; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ConvertEditValueEventArgs : EventArgs
    {
        public ConvertEditValueEventArgs(object value) { Value = value; }
        public object Value { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);

    public class CloseUpEventArgs : EventArgs
    {
        public CloseUpEventArgs(object value) { Value = value; }
        public object Value { get; set; }
    }
    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);

    public class ClosedEventArgs : EventArgs
    {
    }
    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

    /// <summary>Raised before an edited value is taken; clear Valid to refuse it.</summary>
    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value) { Value = value; Valid = true; }
        public object Value { get; set; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }
    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

    /// <summary>Raised when an edited value was refused; ExceptionMode says what happens next.</summary>
    public class InvalidValueExceptionEventArgs : EventArgs
    {
        public InvalidValueExceptionEventArgs(string errorText, object value)
        {
            ErrorText = errorText; Value = value; ExceptionMode = ExceptionMode.DisplayError;
        }
        public string ErrorText { get; set; }
        public object Value { get; private set; }
        public ExceptionMode ExceptionMode { get; set; }
    }
    public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);
}

namespace DevExpress.XtraEditors.Mask
{
    /// <summary>
    /// Only two mask kinds exist here; the real MaskType also has kinds such as Numeric, RegEx,
    /// Regular and Simple.
    /// </summary>
    public enum MaskType { None, DateTime }

    /// <summary>Mask settings of a text editor (kept, not enforced).</summary>
    public class MaskProperties
    {
        public string EditMask { get; set; }
        public MaskType MaskType { get; set; }
        public bool IgnoreMaskBlank { get; set; } = true;
        public bool SaveLiteral { get; set; } = true;
    }
}
