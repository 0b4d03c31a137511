// Stands in for the explorer framework's view styles (Connectivity.Explorer.Framework.ViewStyleManager):
// named grid layouts ("contexts") grouped by the type of object a view shows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Connectivity.Explorer.Framework
{
    public class ViewStyleManager
    {
        public class ViewStyleDefinition
        {
            public string ContextName { get; set; }
            public string DisplayName { get; set; }
            public override string ToString() { return DisplayName ?? ContextName; }
        }

        public class ViewStyleGroup
        {
            public ViewStyleGroup(string typeName) { TypeName = typeName; }
            public string TypeName { get; private set; }
            public readonly List<ViewStyleDefinition> StockStyles = new List<ViewStyleDefinition>();
            /// <summary>The styles users defined for the group.</summary>
            public readonly List<ViewStyleDefinition> Styles = new List<ViewStyleDefinition>();
            public ViewStyleDefinition DefaultStyle { get; set; }
        }

        readonly Dictionary<string, ViewStyleGroup> m_groups = new Dictionary<string, ViewStyleGroup>();

        public ViewStyleGroup ActiveGroup { get; set; }

        /// <summary>The group of view styles for objects of a type; made when asked to and missing.</summary>
        public ViewStyleGroup GetGroup(Type type, bool create)
        {
            ViewStyleGroup group;
            if (!m_groups.TryGetValue(type.FullName, out group) && create)
                m_groups[type.FullName] = group = new ViewStyleGroup(type.FullName);
            return group;
        }

        public bool RemoveGroup(Type type)
        {
            return m_groups.Remove(type.FullName);
        }

        /// <summary>The style the user chose for a location (a URI); this shell lets no location choose one, so null.</summary>
        public ViewStyleDefinition GetLocationStyle(string uri)
        {
            return null;
        }
    }

    /// <summary>
    /// Lets the user add, rename and delete custom views (named copies of the current layout) of
    /// a customizer's object type; says which styles changed and how.
    /// </summary>
    public class ManageCustomViewsForm : Form
    {
        readonly ListBox m_styles = new ListBox { Dock = DockStyle.Fill };
        readonly TextBox m_name = new TextBox { Dock = DockStyle.Top };
        ICustomizer m_customizer;
        ViewStyleManager.ViewStyleGroup m_group;

        public ManageCustomViewsForm()
        {
            Text = "Manage Custom Views";
            ClientSize = new Size(360, 300);
            StartPosition = FormStartPosition.CenterParent;
            ChangedViewStyles = new Hashtable();
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.LeftToRight, Height = 34 };
            Button add = new Button { Text = "New" };
            Button rename = new Button { Text = "Rename" };
            Button delete = new Button { Text = "Delete" };
            Button close = new Button { Text = "Close", DialogResult = DialogResult.OK };
            add.Click += delegate { AddStyle(m_name.Text); };
            rename.Click += delegate { RenameStyle(m_styles.SelectedItem as ViewStyleManager.ViewStyleDefinition, m_name.Text); };
            delete.Click += delegate { DeleteStyle(m_styles.SelectedItem as ViewStyleManager.ViewStyleDefinition); };
            buttons.Controls.AddRange(new Control[] { add, rename, delete, close });
            Controls.Add(m_styles);
            Controls.Add(m_name);
            Controls.Add(buttons);
            CancelButton = close;
        }

        /// <summary>The customizer whose layout the views keep.</summary>
        public ICustomizer Customizer
        {
            get { return m_customizer; }
            set
            {
                m_customizer = value;
                m_group = value == null || value.PropertyProvider == null ? null
                    : ExplorerApp.ViewStyleManager.GetGroup(value.PropertyProvider.GetType(), true);
                m_styles.Items.Clear();
                if (m_group != null)
                    m_styles.Items.AddRange(m_group.Styles.ToArray());
            }
        }

        public Hashtable ChangedViewStyles { get; private set; }
        public ViewStyleManager.ViewStyleDefinition LastNewStyle { get; private set; }
        public bool Dirty { get; private set; }

        public void AddStyle(string name)
        {
            if (m_group == null || string.IsNullOrEmpty(name) || m_group.Styles.Any(s => s.DisplayName == name))
                return;
            ViewStyleManager.ViewStyleDefinition style = new ViewStyleManager.ViewStyleDefinition { ContextName = m_customizer.Context, DisplayName = name };
            m_group.Styles.Add(style);
            m_styles.Items.Add(style);
            ChangedViewStyles[style] = ChangeViewType.Add;
            LastNewStyle = style;
            Dirty = true;
        }

        public void RenameStyle(ViewStyleManager.ViewStyleDefinition style, string name)
        {
            if (style == null || string.IsNullOrEmpty(name))
                return;
            style.DisplayName = name;
            m_styles.Items[m_styles.Items.IndexOf(style)] = style;
            if (!ChangedViewStyles.ContainsKey(style))
                ChangedViewStyles[style] = ChangeViewType.Rename;
            Dirty = true;
        }

        public void DeleteStyle(ViewStyleManager.ViewStyleDefinition style)
        {
            if (style == null)
                return;
            m_group.Styles.Remove(style);
            m_styles.Items.Remove(style);
            ChangedViewStyles[style] = ChangeViewType.Delete;
            if (LastNewStyle == style)
                LastNewStyle = null;
            Dirty = true;
        }
    }
}
