// Stands in for the DevExpress WinForms suite (DevExpress.XtraEditors, .XtraEditors.ViewInfo): value editors built on the standard
// WinForms controls (TextBox, ComboBox, CheckBox, PictureBox, MonthCalendar), each holding an EditValue.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// An editor: a control around one standard WinForms control that holds an EditValue. Its
    /// events are those of its Properties (the repository item), raised with the editor as sender.
    /// </summary>
    public abstract class BaseEdit : Control
    {
        readonly RepositoryItem m_properties;
        object m_editValue;
        bool m_showing;
        protected Control m_inner;

        protected BaseEdit(RepositoryItem properties)
        {
            m_properties = properties;
        }

        public RepositoryItem Properties { get { return m_properties; } }
        /// <summary>
        /// StyleController is only stored here and ApplyProperties never reads it, whereas
        /// DevExpress editors take their appearance from the controller assigned to them.
        /// </summary>
        public StyleController StyleController { get; set; }

        public event EventHandler EditValueChanged
        {
            add { m_properties.EditValueChanged += value; }
            remove { m_properties.EditValueChanged -= value; }
        }

        public virtual object EditValue
        {
            get { return m_editValue; }
            set
            {
                if (Equals(m_editValue, value)) return;
                m_editValue = value;
                m_showing = true;
                try { ShowValue(value); } finally { m_showing = false; }
                m_properties.RaiseEditValueChanged(this);
            }
        }

        protected override Size DefaultSize { get { return new Size(100, 20); } }

        /// <summary>Puts a value into the inner control.</summary>
        protected abstract void ShowValue(object value);

        /// <summary>Takes a value the user entered in the inner control.</summary>
        protected void TakeValue(object value)
        {
            if (m_showing || Equals(m_editValue, value)) return;
            m_editValue = value;
            ValueTaken?.Invoke(this, EventArgs.Empty);
            m_properties.RaiseEditValueChanged(this);
        }

        /// <summary>Raised when the user changed the value (tells a grid's CellValueChanging).</summary>
        internal event EventHandler ValueTaken;

        /// <summary>Puts the inner control into this editor and passes its keys and mouse on.</summary>
        protected void Host(Control inner)
        {
            m_inner = inner;
            inner.Dock = DockStyle.Fill;
            inner.KeyDown += (s, e) => { OnKeyDown(e); m_properties.RaiseKeyDown(this, e); };
            inner.KeyPress += (s, e) => { OnKeyPress(e); m_properties.RaiseKeyPress(this, e); };
            inner.MouseUp += (s, e) => { OnMouseUp(e); m_properties.RaiseMouseUp(this, e); };
            inner.MouseDown += (s, e) => OnMouseDown(e);
            inner.DoubleClick += (s, e) => OnDoubleClick(e);
            Controls.Add(inner);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // The settings in ApplyProperties are applied once, when the handle is created, so
            // later changes to Properties do not reach the inner control; DevExpress editors
            // update as soon as their Properties change.
            ApplyProperties();
        }

        /// <summary>Applies the Properties' settings to the inner control.</summary>
        protected virtual void ApplyProperties()
        {
            if (m_inner == null) return;
            m_inner.ContextMenu = m_properties.ContextMenu;
            m_inner.Enabled = m_properties.Enabled;
            if (m_properties.Appearance.Options.UseFont) m_inner.Font = m_properties.Appearance.Font;
            if (m_properties.Appearance.Options.UseForeColor) m_inner.ForeColor = m_properties.Appearance.ForeColor;
            if (m_properties.Appearance.Options.UseBackColor) m_inner.BackColor = m_properties.Appearance.BackColor;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (m_inner != null && m_inner.CanFocus) m_inner.Focus();
        }

        protected override void OnEnter(EventArgs e) { base.OnEnter(e); m_properties.RaiseEnter(this); }
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); m_properties.RaiseLeave(this); }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            if (m_inner != null) m_inner.ForeColor = ForeColor;
        }
    }

    /// <summary>A text editor (TextBox); its EditValue is the text, after ParseEditValue.</summary>
    public class TextEdit : BaseEdit
    {
        public TextEdit() : this(new RepositoryItemTextEdit()) { }

        internal TextEdit(RepositoryItemTextEdit properties) : base(properties)
        {
            Host(CreateInner());
            m_inner.TextChanged += (s, e) => OnInnerTextChanged();
        }

        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }

        protected virtual Control CreateInner() { return new TextBox(); }

        protected virtual void OnInnerTextChanged()
        {
            string text = m_inner.Text;
            TakeValue(Properties.RaiseParseEditValue(this, text));
            OnTextChanged(EventArgs.Empty);
        }

        public override string Text
        {
            get { return m_inner == null ? base.Text : m_inner.Text; }
            set { if (m_inner == null) base.Text = value; else m_inner.Text = value; }
        }

        protected override void ShowValue(object value)
        {
            m_inner.Text = Properties.GetDisplayText(value);
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            TextBox box = m_inner as TextBox;
            if (box == null) return;
            // A MaxLength of 0 leaves the TextBox limited to 32767 characters in this stub, while
            // in DevExpress 0 means no limit.
            box.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
            box.PasswordChar = Properties.PasswordChar;
            RepositoryItemButtonEdit buttons = Properties as RepositoryItemButtonEdit;
            box.ReadOnly = Properties.ReadOnly || (buttons != null && buttons.TextEditStyle != TextEditStyles.Standard);
        }

        public int SelectionStart
        {
            get { return m_inner is ComboBox ? ((ComboBox)m_inner).SelectionStart : ((TextBoxBase)m_inner).SelectionStart; }
            set { if (m_inner is ComboBox) ((ComboBox)m_inner).SelectionStart = value; else ((TextBoxBase)m_inner).SelectionStart = value; }
        }

        public int SelectionLength
        {
            get { return m_inner is ComboBox ? ((ComboBox)m_inner).SelectionLength : ((TextBoxBase)m_inner).SelectionLength; }
            set { if (m_inner is ComboBox) ((ComboBox)m_inner).SelectionLength = value; else ((TextBoxBase)m_inner).SelectionLength = value; }
        }

        public string SelectedText
        {
            get { return m_inner is ComboBox ? ((ComboBox)m_inner).SelectedText : ((TextBoxBase)m_inner).SelectedText; }
        }
    }

    /// <summary>A multi-line text editor.</summary>
    public class MemoEdit : TextEdit
    {
        public MemoEdit() : this(new RepositoryItemMemoEdit()) { }
        internal MemoEdit(RepositoryItemMemoEdit properties) : base(properties) { }

        protected override Control CreateInner() { return new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical }; }
    }

    /// <summary>A text editor with buttons at its right side; a click raises ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        public ButtonEdit() : this(new RepositoryItemButtonEdit()) { }

        internal ButtonEdit(RepositoryItemButtonEdit properties) : base(properties) { }

        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        bool m_buttonsShown;

        protected override void OnHandleCreated(EventArgs e)
        {
            if (!(m_inner is ComboBox) && !m_buttonsShown)
            {
                m_buttonsShown = true;
                // Buttons are made once, when the handle is created, so later changes to
                // Properties.Buttons are not shown; DevExpress keeps the shown buttons in step
                // with the collection.
                for (int i = Properties.Buttons.Count - 1; i >= 0; i--)
                {
                    EditorButton button = Properties.Buttons[i];
                    var b = new Button
                    {
                        Dock = DockStyle.Right, Width = 20,
                        Text = button.Kind == ButtonPredefines.Combo ? "v" : button.Kind == ButtonPredefines.Delete ? "x" : "...",
                    };
                    b.Click += (s, a) => OnButtonClick(button);
                    Controls.Add(b);
                }
            }
            base.OnHandleCreated(e);
        }

        protected virtual void OnButtonClick(EditorButton button)
        {
            Properties.RaiseButtonClick(this, button);
        }
    }

    /// <summary>A combo box editor (ComboBox) listing Properties.Items.</summary>
    public class ComboBoxEdit : ButtonEdit
    {
        public ComboBoxEdit() : this(new RepositoryItemComboBox()) { }

        internal ComboBoxEdit(RepositoryItemComboBox properties) : base(properties)
        {
            ComboBox box = (ComboBox)m_inner;
            properties.Items.CollectionChanged += (s, e) => FillItems();
            box.SelectedIndexChanged += (s, e) => OnInnerSelectedIndexChanged();
            box.DropDownClosed += (s, e) => Properties.RaiseCloseUp(this, box.SelectedItem);
            FillItems();
        }

        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

        public event EventHandler SelectedIndexChanged
        {
            add { Properties.SelectedIndexChanged += value; }
            remove { Properties.SelectedIndexChanged -= value; }
        }

        protected override Control CreateInner() { return new ComboBox(); }

        ComboBox Box { get { return (ComboBox)m_inner; } }

        void FillItems()
        {
            object value = EditValue;
            Box.BeginUpdate();
            Box.Items.Clear();
            foreach (object item in Properties.Items) Box.Items.Add(item);
            Box.EndUpdate();
            ShowValue(value);
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            Box.DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard && !Properties.ReadOnly
                ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
        }

        protected virtual void OnInnerSelectedIndexChanged()
        {
            TakeValue(ValueOf(Box.SelectedItem));
            Properties.RaiseSelectedIndexChanged(this);
        }

        protected override void OnInnerTextChanged()
        {
            if (Box.SelectedIndex < 0 && Box.DropDownStyle == ComboBoxStyle.DropDown)
                TakeValue(Properties.RaiseParseEditValue(this, Box.Text));
            OnTextChanged(EventArgs.Empty);
        }

        protected virtual object ValueOf(object item) { return item; }

        protected override void ShowValue(object value)
        {
            int index = -1;
            for (int i = 0; i < Box.Items.Count; i++)
                if (Equals(ValueOf(Box.Items[i]), value)) { index = i; break; }
            Box.SelectedIndex = index;
            if (index < 0 && Box.DropDownStyle == ComboBoxStyle.DropDown) Box.Text = Properties.GetDisplayText(value);
        }

        public int SelectedIndex
        {
            get { return Box.SelectedIndex; }
            set { Box.SelectedIndex = value; }
        }

        public object SelectedItem
        {
            get { return Box.SelectedItem; }
            set { Box.SelectedIndex = Box.Items.IndexOf(value); }
        }
    }

    /// <summary>A combo box of ImageComboBoxItems whose EditValue is the chosen item's Value.</summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public ImageComboBoxEdit() : this(new RepositoryItemImageComboBox()) { }
        internal ImageComboBoxEdit(RepositoryItemImageComboBox properties) : base(properties) { }

        public new RepositoryItemImageComboBox Properties { get { return (RepositoryItemImageComboBox)base.Properties; } }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            ((ComboBox)m_inner).DropDownStyle = ComboBoxStyle.DropDownList;
        }

        protected override object ValueOf(object item)
        {
            ImageComboBoxItem i = item as ImageComboBoxItem;
            return i == null ? item : i.Value;
        }
    }

    /// <summary>A date editor: a text box whose button drops a calendar down.</summary>
    public class DateEdit : ButtonEdit
    {
        public DateEdit() : this(new RepositoryItemDateEdit()) { }
        internal DateEdit(RepositoryItemDateEdit properties) : base(properties) { }

        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }

        public event ClosedEventHandler Closed
        {
            add { Properties.Closed += value; }
            remove { Properties.Closed -= value; }
        }

        /// <summary>The date held, or DateTime.MinValue when the text is no date.</summary>
        public DateTime DateTime
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override void OnInnerTextChanged()
        {
            string text = m_inner.Text;
            DateTime date;
            if (text.Length == 0) TakeValue(null);
            else if (DateTime.TryParse(text, out date)) TakeValue(date);
            else TakeValue(text);
            OnTextChanged(EventArgs.Empty);
        }

        protected override void OnButtonClick(EditorButton button)
        {
            base.OnButtonClick(button);
            var calendar = new MonthCalendar { MaxSelectionCount = 1 };
            if (EditValue is DateTime) calendar.SetDate((DateTime)EditValue);
            var host = new ToolStripControlHost(calendar) { Margin = Padding.Empty, Padding = Padding.Empty };
            var drop = new ToolStripDropDown { Padding = Padding.Empty };
            drop.Items.Add(host);
            calendar.DateSelected += (s, e) => { EditValue = e.Start.Date; drop.Close(); };
            drop.Closed += (s, e) => { Properties.RaiseClosed(this); drop.Dispose(); };
            drop.Show(this, new Point(0, Height));
        }
    }

    /// <summary>A colour editor: shows the colour's name, its button opens a ColorDialog.</summary>
    public class ColorEdit : ButtonEdit
    {
        public ColorEdit() : this(new RepositoryItemColorEdit()) { }
        internal ColorEdit(RepositoryItemColorEdit properties) : base(properties) { }

        public new RepositoryItemColorEdit Properties { get { return (RepositoryItemColorEdit)base.Properties; } }

        public Color Color
        {
            get { return EditValue is Color ? (Color)EditValue : Color.Empty; }
            set { EditValue = value; }
        }

        protected override void ShowValue(object value)
        {
            base.ShowValue(value);
            m_inner.BackColor = value is Color ? (Color)value : SystemColors.Window;
        }

        protected override void OnInnerTextChanged() { OnTextChanged(EventArgs.Empty); }

        protected override void OnButtonClick(EditorButton button)
        {
            base.OnButtonClick(button);
            // The button opens the standard WinForms ColorDialog, whereas DevExpress drops down a
            // colour palette below the editor.
            using (var dialog = new ColorDialog { Color = Color })
                if (dialog.ShowDialog(this) == DialogResult.OK) Color = dialog.Color;
        }
    }

    /// <summary>A check box editor; EditValue is a bool.</summary>
    public class CheckEdit : BaseEdit
    {
        public CheckEdit() : this(new RepositoryItemCheckEdit()) { }

        internal CheckEdit(RepositoryItemCheckEdit properties) : base(properties)
        {
            var box = new CheckBox();
            Host(box);
            box.CheckStateChanged += (s, e) => TakeValue(box.CheckState == CheckState.Indeterminate ? null : (object)box.Checked);
        }

        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }

        protected override void ShowValue(object value)
        {
            ((CheckBox)m_inner).ThreeState = Properties.AllowGrayed;
            ((CheckBox)m_inner).CheckState = value is bool ? ((bool)value ? CheckState.Checked : CheckState.Unchecked)
                : Properties.AllowGrayed ? CheckState.Indeterminate : CheckState.Unchecked;
        }
    }

    /// <summary>A picture editor (PictureBox); EditValue is the Image.</summary>
    public class PictureEdit : BaseEdit
    {
        public PictureEdit() : this(new RepositoryItemPictureEdit()) { }

        internal PictureEdit(RepositoryItemPictureEdit properties) : base(properties)
        {
            Host(new PictureBox());
        }

        public new RepositoryItemPictureEdit Properties { get { return (RepositoryItemPictureEdit)base.Properties; } }

        public Image Image
        {
            get { return EditValue as Image; }
            set { EditValue = value; }
        }

        protected override void ShowValue(object value)
        {
            ((PictureBox)m_inner).Image = value as Image;
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            ((PictureBox)m_inner).SizeMode = Properties.SizeMode;
        }
    }

    /// <summary>Shared appearance for editors.</summary>
    public class StyleController : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        public StyleController() { }
        public StyleController(IContainer container) { container.Add(this); }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>How an editor's cell is laid out for painting: its bounds and error icon (kept, not drawn).</summary>
    public class BaseEditViewInfo
    {
        public Rectangle Bounds { get; private set; }
        public string ErrorIconText { get; set; }
        public bool ShowErrorIcon { get; set; }

        public void ReCalcViewInfo(Graphics g, MouseButtons buttons, Point mousePosition, Rectangle bounds)
        {
            // Only the bounds are stored and nothing is measured, while DevExpress calculates the
            // layout of the editor's parts in this call.
            Bounds = bounds;
        }
    }
}
