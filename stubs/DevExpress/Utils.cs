// Stands in for the DevExpress WinForms suite (DevExpress.Utils, .Utils.Menu, .Utils.Drawing, .LookAndFeel, .Data):
// appearances, tooltips, mouse arguments and popup menus used by the grid, tree list and editors.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Imitates DevExpress appearances, tooltips, mouse arguments and popup menus with plain
    /// WinForms parts: a change to any appearance raises its collection's Changed, the tooltip
    /// controller asks its GetActiveObjectInfo handlers on each mouse move, and a popup menu is
    /// rebuilt as a new ContextMenuStrip each time it is shown.
    /// </summary>
    public enum DefaultBoolean { True, False, Default }

    /// <summary>
    /// Holds only Default and Center, while DevExpress's HorzAlignment also has Near and Far.
    /// </summary>
    public enum HorzAlignment { Default, Center }

    /// <summary>Which values of an appearance are in force.</summary>
    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseImage { get; set; }
    }

    /// <summary>Colours and font of one visual element; setting a value turns its Use flag on.</summary>
    public class AppearanceObject
    {
        Color m_backColor = Color.Empty, m_foreColor = Color.Empty;
        Font m_font;

        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public event EventHandler Changed;

        public Color BackColor { get { return m_backColor; } set { m_backColor = value; Options.UseBackColor = !value.IsEmpty; OnChanged(); } }
        public Color ForeColor { get { return m_foreColor; } set { m_foreColor = value; Options.UseForeColor = !value.IsEmpty; OnChanged(); } }
        /// <summary>Second colour of a gradient background (kept, not painted).</summary>
        public Color BackColor2 { get; set; }
        public Font Font { get { return m_font ?? Control.DefaultFont; } set { m_font = value; Options.UseFont = value != null; OnChanged(); } }

        public Color GetBackColor() { return m_backColor.IsEmpty ? SystemColors.Window : m_backColor; }

        /// <summary>
        /// Copies only the back colour, fore colour, font and their Use flags; DevExpress's Assign
        /// also copies the other appearance settings, such as BackColor2, which this stub leaves as
        /// it was.
        /// </summary>
        public void Assign(AppearanceObject source)
        {
            m_backColor = source.m_backColor; m_foreColor = source.m_foreColor; m_font = source.m_font;
            Options.UseBackColor = source.Options.UseBackColor; Options.UseForeColor = source.Options.UseForeColor;
            Options.UseFont = source.Options.UseFont;
            OnChanged();
        }

        void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }
    }

    /// <summary>The appearances of a grid or tree list; the control repaints when one changes.</summary>
    public class BaseAppearanceCollection
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public event EventHandler Changed;

        public BaseAppearanceCollection()
        {
            foreach (AppearanceObject a in new[] { Row, FocusedRow, FocusedCell, SelectedRow, HideSelectionRow, Empty })
                a.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Mouse arguments of the grid and tree list; Handled stops the control's own handling.</summary>
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta)
            : base(button, clicks, x, y, delta) { }

        public bool Handled { get; set; }

        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
        {
            return e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }
    }

    /// <summary>What a tooltip shows for an object under the mouse.</summary>
    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
        public object Object { get; set; }
        public string Text { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point position)
        {
            SelectedControl = control; ControlMousePosition = position;
        }
        public Control SelectedControl { get; private set; }
        public Point ControlMousePosition { get; private set; }
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>
    /// Shows tooltips over the controls it is given: on each mouse move it asks GetActiveObjectInfo
    /// what lies under the mouse and shows that text through a WinForms ToolTip.
    /// </summary>
    public class ToolTipController : Component
    {
        readonly ToolTip m_tip = new ToolTip();
        readonly Hashtable m_shown = new Hashtable();

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        public bool Active { get { return m_tip.Active; } set { m_tip.Active = value; } }
        public int AutoPopDelay { get { return m_tip.AutoPopDelay; } set { m_tip.AutoPopDelay = value; } }
        public int InitialDelay { get { return m_tip.InitialDelay; } set { m_tip.InitialDelay = value; } }
        public int ReshowDelay { get { return m_tip.ReshowDelay; } set { m_tip.ReshowDelay = value; } }

        /// <summary>Called by a control when this controller is assigned to it.</summary>
        public void Attach(Control control)
        {
            control.MouseMove += OnMouseMove;
        }

        public void Detach(Control control)
        {
            control.MouseMove -= OnMouseMove;
            m_tip.SetToolTip(control, null);
        }

        void OnMouseMove(object sender, MouseEventArgs e)
        {
            Control control = (Control)sender;
            var args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, e.Location);
            GetActiveObjectInfo?.Invoke(this, args);
            string text = args.Info == null ? null : args.Info.Text;
            if (!Equals(m_shown[control], text))
            {
                m_shown[control] = text;
                m_tip.SetToolTip(control, text);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_tip.Dispose();
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>One entry of a popup menu.</summary>
    public class DXMenuItem
    {
        public DXMenuItem() { }
        public DXMenuItem(string caption) { Caption = caption; }
        public DXMenuItem(string caption, EventHandler click) { Caption = caption; Click += click; }

        public string Caption { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public event EventHandler Click;

        public void PerformClick() { Click?.Invoke(this, EventArgs.Empty); }
    }

    public class DXMenuItemCollection : CollectionBase
    {
        public DXMenuItem this[int index] { get { return (DXMenuItem)List[index]; } }
        public int Add(DXMenuItem item) { return List.Add(item); }
        public void Remove(DXMenuItem item) { List.Remove(item); }
    }

    /// <summary>A menu entry holding other entries.</summary>
    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem() { }
        public DXSubMenuItem(string caption) : base(caption) { }
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();
    }

    /// <summary>A popup menu, shown as a ContextMenuStrip.</summary>
    public class DXPopupMenu : DXSubMenuItem
    {
        public void ShowPopup(Control control, Point position)
        {
            var strip = new ContextMenuStrip();
            AddItems(strip.Items, Items);
            strip.Closed += (s, e) => control.BeginInvoke((MethodInvoker)strip.Dispose);
            strip.Show(control, position);
        }

        static void AddItems(ToolStripItemCollection target, DXMenuItemCollection items)
        {
            foreach (DXMenuItem item in items)
            {
                if (!item.Visible) continue;
                var entry = new ToolStripMenuItem(item.Caption) { Enabled = item.Enabled };
                DXMenuItem source = item;
                if (item is DXSubMenuItem sub && !(item is DXPopupMenu)) AddItems(entry.DropDownItems, sub.Items);
                else entry.Click += (s, e) => source.PerformClick();
                target.Add(entry);
            }
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>Painting state of an element.</summary>
    public enum ObjectState { Normal }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>
    /// Holds only Style3D, while DevExpress's LookAndFeelStyle also has Flat, UltraFlat, Office2003
    /// and Skin.
    /// </summary>
    public enum LookAndFeelStyle { Style3D }

    public class UserLookAndFeel
    {
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Style3D;
        public bool UseWindowsXPTheme { get; set; }
    }
}

namespace DevExpress.Data
{
    public class SelectionChangedEventArgs : EventArgs
    {
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}
