// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars): a bar manager whose bars show as ToolStrips
// in the form's dock controls, bar items (buttons, editors) and popup menus shown as ContextMenuStrips.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarDockStyle { None, Left, Top, Right, Bottom }

    public class BarShortcut
    {
        public BarShortcut(Keys key) { Key = key; }
        public Keys Key { get; private set; }
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>A command of a bar or popup menu; each place it is shown in is a link.</summary>
    public class BarItem : Component
    {
        string m_caption;
        bool m_enabled = true;
        internal readonly List<BarItemLink> m_links = new List<BarItemLink>();

        public int Id { get; set; }
        public string Name { get; set; }
        public BarShortcut ItemShortcut { get; set; }
        public BarManager Manager { get; set; }

        public event ItemClickEventHandler ItemClick;

        public string Caption { get { return m_caption; } set { m_caption = value; Update(); } }
        public bool Enabled { get { return m_enabled; } set { m_enabled = value; Update(); } }

        internal virtual void OnClick(BarItemLink link) { ItemClick?.Invoke(this, new ItemClickEventArgs(this, link)); }

        internal void Update() { foreach (BarItemLink link in m_links) link.Update(); }

        /// <summary>The ToolStrip item that shows this item at one link.</summary>
        internal virtual ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            ToolStripItem item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
            item.Click += (s, e) => OnClick(link);
            if (inMenu && ItemShortcut != null) ((ToolStripMenuItem)item).ShortcutKeys = ItemShortcut.Key;
            return item;
        }

        internal virtual void UpdateToolStripItem(ToolStripItem item, BarItemLink link)
        {
            item.Text = link.Caption;
            item.Enabled = m_enabled;
            ImageList images = Manager == null ? null : Manager.Images as ImageList;
            item.Image = link.ImageIndex >= 0 && images != null && link.ImageIndex < images.Images.Count ? images.Images[link.ImageIndex] : null;
        }
    }

    public class BarButtonItem : BarItem
    {
        bool m_down;

        /// <summary>Whether the button is shown pressed.</summary>
        public bool Down { get { return m_down; } set { m_down = value; Update(); } }

        internal override void UpdateToolStripItem(ToolStripItem item, BarItemLink link)
        {
            base.UpdateToolStripItem(item, link);
            // Down shows as checked on any button and in menus; in DevExpress, Down takes effect
            // only when the item's ButtonStyle is Check.
            if (item is ToolStripButton) ((ToolStripButton)item).Checked = m_down;
            else ((ToolStripMenuItem)item).Checked = m_down;
        }
    }

    /// <summary>A bar item holding an editor made from Edit; EditValue is the editor's value.</summary>
    public class BarEditItem : BarItem
    {
        object m_editValue;
        readonly List<BaseEdit> m_editors = new List<BaseEdit>();

        public RepositoryItem Edit { get; set; }
        public int Width { get; set; } = 100;

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return m_editValue; }
            set
            {
                if (Equals(m_editValue, value)) return;
                m_editValue = value;
                foreach (BaseEdit editor in m_editors) editor.EditValue = value;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
        {
            if (Edit == null) return base.CreateToolStripItem(link, inMenu);
            BaseEdit editor = Edit.CreateEditor();
            editor.Name = Name;
            editor.Width = Width;
            editor.EditValue = m_editValue;
            editor.ValueTaken += (s, e) => EditValue = editor.EditValue;
            m_editors.Add(editor);
            return new ToolStripControlHost(editor);
        }
    }

    /// <summary>One place a bar item is shown in; its caption and image may differ from the item's.</summary>
    public class BarItemLink
    {
        string m_caption;
        int m_imageIndex = -1;
        readonly List<ToolStripItem> m_shown = new List<ToolStripItem>();

        internal BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; item.m_links.Add(this); }

        public BarItem Item { get; private set; }
        public bool BeginGroup { get; set; }
        public object Data { get; set; }
        public BarManager Manager { get { return Item.Manager; } }

        public string Caption { get { return m_caption ?? Item.Caption; } set { m_caption = value; Update(); } }
        public int ImageIndex { get { return m_imageIndex; } set { m_imageIndex = value; Update(); } }

        internal ToolStripItem Show(bool inMenu)
        {
            ToolStripItem item = Item.CreateToolStripItem(this, inMenu);
            if (!(item is ToolStripControlHost)) Item.UpdateToolStripItem(item, this);
            m_shown.Add(item);
            item.Disposed += (s, e) => m_shown.Remove(item);
            return item;
        }

        internal void Update()
        {
            // Editor hosts are skipped, so Enabled changes never reach a BarEditItem's editor in
            // this stub, whereas DevExpress disables the editor together with its item.
            foreach (ToolStripItem item in m_shown) if (!(item is ToolStripControlHost)) Item.UpdateToolStripItem(item, this);
        }
    }

    public class BarItemLinkCollection : IEnumerable
    {
        readonly List<BarItemLink> m_links = new List<BarItemLink>();
        internal event EventHandler Changed;

        public int Count { get { return m_links.Count; } }
        public BarItemLink this[int index] { get { return m_links[index]; } }
        public IEnumerator GetEnumerator() { return m_links.GetEnumerator(); }

        public BarItemLink Add(BarItem item) { return Add(item, false); }

        /// <summary>Adds a link; beginGroup puts a separator before it.</summary>
        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarItemLink link = new BarItemLink(item, beginGroup);
            m_links.Add(link);
            Changed?.Invoke(this, EventArgs.Empty);
            return link;
        }

        public void Clear()
        {
            foreach (BarItemLink link in m_links) link.Item.m_links.Remove(link);
            m_links.Clear();
            Changed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Adds the links' ToolStrip items to a strip.</summary>
        internal void ShowIn(ToolStripItemCollection items, bool inMenu)
        {
            foreach (BarItemLink link in m_links)
            {
                if (link.BeginGroup && items.Count > 0) items.Add(new ToolStripSeparator());
                items.Add(link.Show(inMenu));
            }
        }
    }

    /// <summary>A designer's record of a link to an item.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public BarItem Item { get; private set; }
    }

    /// <summary>Designer links; adding them adds links to the owner's ItemLinks.</summary>
    public class LinksInfo : CollectionBase
    {
        readonly BarItemLinkCollection m_links;
        internal LinksInfo(BarItemLinkCollection links) { m_links = links; }

        public void AddRange(LinkPersistInfo[] infos) { foreach (LinkPersistInfo i in infos) List.Add(i); }

        protected override void OnInsertComplete(int index, object value)
        {
            LinkPersistInfo info = (LinkPersistInfo)value;
            m_links.Add(info.Item);
        }
    }

    /// <summary>
    /// Every option here is only stored and nothing reads it, while DevExpress uses them for bar
    /// layout and customization, for instance UseWholeRow stretching the bar across its dock row.
    /// </summary>
    public class OptionsBar
    {
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; } = true;
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
    }

    /// <summary>A toolbar or the main menu of a bar manager, shown as a ToolStrip in its dock control.</summary>
    public class Bar
    {
        ToolStrip m_strip;

        public Bar()
        {
            ItemLinks.Changed += (s, e) => Rebuild();
            LinksPersistInfo = new LinksInfo(ItemLinks);
        }

        public string BarName { get; set; }
        public string Text { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public OptionsBar OptionsBar { get; } = new OptionsBar();
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public LinksInfo LinksPersistInfo { get; private set; }
        public BarManager Manager { get; internal set; }
        /// <summary>
        /// Setting Visible does not lay the bars out again, so a change shows only at the next
        /// LayoutBars, unlike DevExpress, which hides or shows the bar at once.
        /// </summary>
        public bool Visible { get; set; } = true;

        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }

        internal bool IsMainMenu { get { return Manager != null && Manager.MainMenu == this; } }

        internal ToolStrip Strip
        {
            get
            {
                if (m_strip == null)
                {
                    m_strip = IsMainMenu ? new MenuStrip() : new ToolStrip();
                    m_strip.Dock = System.Windows.Forms.DockStyle.Top;
                    m_strip.GripStyle = ToolStripGripStyle.Hidden;
                    m_strip.Text = Text ?? BarName;
                    Rebuild();
                }
                return m_strip;
            }
        }

        void Rebuild()
        {
            if (m_strip == null) return;
            while (m_strip.Items.Count > 0) m_strip.Items[0].Dispose();
            ItemLinks.ShowIn(m_strip.Items, false);
            if (Manager != null) Manager.LayoutBars();
        }
    }

    public class Bars : CollectionBase
    {
        readonly BarManager m_manager;
        internal Bars(BarManager manager) { m_manager = manager; }

        public Bar this[int index] { get { return (Bar)List[index]; } }
        public Bar this[string barName] { get { foreach (Bar b in List) if (b.BarName == barName) return b; return null; } }
        public int Add(Bar bar) { return List.Add(bar); }
        public void AddRange(Bar[] bars) { foreach (Bar b in bars) List.Add(b); }

        protected override void OnInsertComplete(int index, object value)
        {
            ((Bar)value).Manager = m_manager;
            m_manager.LayoutBars();
        }
    }

    public class BarManagerItems : CollectionBase
    {
        readonly BarManager m_manager;
        internal BarManagerItems(BarManager manager) { m_manager = manager; }

        public BarItem this[int index] { get { return (BarItem)List[index]; } }
        public int Add(BarItem item) { return List.Add(item); }
        public void AddRange(BarItem[] items) { foreach (BarItem i in items) List.Add(i); }

        protected override void OnInsertComplete(int index, object value) { ((BarItem)value).Manager = m_manager; }
    }

    public class BarDockControls : CollectionBase
    {
        readonly BarManager m_manager;
        internal BarDockControls(BarManager manager) { m_manager = manager; }

        public BarDockControl this[int index] { get { return (BarDockControl)List[index]; } }

        /// <summary>Adds a dock control; the first four added are the top, bottom, left and right ones.</summary>
        public int Add(BarDockControl control)
        {
            control.Manager = m_manager;
            control.DockStyle = Count == 0 ? BarDockStyle.Top : Count == 1 ? BarDockStyle.Bottom : Count == 2 ? BarDockStyle.Left : BarDockStyle.Right;
            return List.Add(control);
        }
    }

    /// <summary>The strip along one side of the form that holds the bars docked there.</summary>
    public class BarDockControl : Panel
    {
        BarDockStyle m_dockStyle;

        public BarDockControl() { Size = Size.Empty; }

        public BarManager Manager { get; internal set; }

        public BarDockStyle DockStyle
        {
            get { return m_dockStyle; }
            set
            {
                m_dockStyle = value;
                Dock = value == BarDockStyle.Top ? System.Windows.Forms.DockStyle.Top
                    : value == BarDockStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom
                    : value == BarDockStyle.Left ? System.Windows.Forms.DockStyle.Left : System.Windows.Forms.DockStyle.Right;
            }
        }

        /// <summary>Shows the given bars, first row at the top.</summary>
        internal void ShowBars(List<Bar> bars)
        {
            SuspendLayout();
            Controls.Clear();
            int size = 0;
            // Each bar gets its own strip docked at the top, so bars sharing a DockRow stack in
            // separate rows, and left or right dock controls stack them the same way; DevExpress
            // places bars of one row side by side in DockCol order.
            for (int i = bars.Count - 1; i >= 0; i--)
            {
                ToolStrip strip = bars[i].Strip;
                Controls.Add(strip);
                size += strip.Height;
            }
            if (m_dockStyle == BarDockStyle.Top || m_dockStyle == BarDockStyle.Bottom) Height = size;
            else Width = bars.Count == 0 ? 0 : Width;
            ResumeLayout();
        }
    }

    /// <summary>Owns a form's bars, bar items and popup menus.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        bool m_initializing;

        public BarManager() { Bars = new Bars(this); Items = new BarManagerItems(this); DockControls = new BarDockControls(this); }
        public BarManager(IContainer container) : this() { container.Add(this); }

        public Bars Bars { get; private set; }
        public BarManagerItems Items { get; private set; }
        public BarDockControls DockControls { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public Control Form { get; set; }
        public Bar MainMenu { get; set; }
        public object Images { get; set; }
        public int MaxItemId { get; set; }
        /// <summary>
        /// Both customization flags are only stored in this stub; DevExpress uses them to allow or
        /// forbid the user's customization of bars.
        /// </summary>
        public bool AllowCustomization { get; set; } = true;
        public bool AllowQuickCustomization { get; set; } = true;

        public void BeginInit() { m_initializing = true; }
        public void EndInit() { m_initializing = false; LayoutBars(); }

        /// <summary>Puts each visible bar into the dock control of its side, by DockRow then DockCol.</summary>
        internal void LayoutBars()
        {
            if (m_initializing) return;
            foreach (BarDockControl dock in DockControls)
            {
                var bars = new List<Bar>();
                foreach (Bar bar in Bars) if (bar.Visible && bar.DockStyle == dock.DockStyle) bars.Add(bar);
                bars.Sort((a, b) => a.DockRow != b.DockRow ? a.DockRow.CompareTo(b.DockRow) : a.DockCol.CompareTo(b.DockCol));
                dock.ShowBars(bars);
            }
        }
    }

    /// <summary>A popup menu of bar item links, shown as a ContextMenuStrip.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        public PopupMenu() { LinksPersistInfo = new LinksInfo(ItemLinks); }
        public PopupMenu(IContainer container) : this() { container.Add(this); }

        public string Name { get; set; }
        public BarManager Manager { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public LinksInfo LinksPersistInfo { get; private set; }

        public BarItemLink AddItem(BarItem item) { return ItemLinks.Add(item); }

        /// <summary>Raised when the shown menu closes.</summary>
        public event EventHandler CloseUp;

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Shows the menu at a point on the screen.</summary>
        public void ShowPopup(Point screenPoint)
        {
            var strip = new ContextMenuStrip();
            ItemLinks.ShowIn(strip.Items, true);
            strip.Closed += (s, e) =>
            {
                CloseUp?.Invoke(this, EventArgs.Empty);
                strip.BeginInvoke((MethodInvoker)strip.Dispose);
            };
            strip.Show(screenPoint);
        }
    }
}
