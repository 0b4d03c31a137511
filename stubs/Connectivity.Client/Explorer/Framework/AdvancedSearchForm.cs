// Stands in for the explorer's search dialog (Connectivity.Explorer.Framework.AdvancedSearchForm):
// finds objects of one type through that type's search provider (text in any property) and lets the
// user pick from the results.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Connectivity.Request.Foundation.Currency;

namespace Connectivity.Explorer.Framework
{
    public class AdvancedSearchForm : ExplorerDialog
    {
        public delegate void SearchResultDblClickHandler(object sender, IExplorerObject explorerObject);

        readonly TextBox m_searchText = new TextBox { Name = "m_searchText", Dock = DockStyle.Fill };
        readonly ListView m_results = new ListView { Name = "m_results", Dock = DockStyle.Fill, View = System.Windows.Forms.View.List, FullRowSelect = true, HideSelection = false };
        readonly ExplorerSelectionContainer m_selectionSet = new ExplorerSelectionContainer();
        readonly List<IExplorerObject> m_found = new List<IExplorerObject>();
        PropertyProvider m_provider;

        /// <summary>A search dialog; selectMode shows the OK button that hands back the selection.</summary>
        public AdvancedSearchForm(bool selectMode, bool multiSelect)
        {
            Text = "Find";
            ClientSize = new Size(480, 360);
            StartPosition = FormStartPosition.CenterParent;
            MultiSelect = multiSelect;
            TableLayoutPanel top = new TableLayoutPanel { Dock = DockStyle.Top, Height = 30, ColumnCount = 2 };
            top.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            top.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90));
            Button find = new Button { Text = "Find Now", Dock = DockStyle.Fill };
            find.Click += delegate { Find(); };
            top.Controls.Add(m_searchText, 0, 0);
            top.Controls.Add(find, 1, 0);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Visible = selectMode };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(m_results);
            Controls.Add(top);
            Controls.Add(buttons);
            CancelButton = cancel;
            m_results.SelectedIndexChanged += delegate
            {
                m_selectionSet.ProcessChanges(m_results.SelectedIndices.Cast<int>().Select(i => m_found[i]).ToList());
            };
            m_results.DoubleClick += delegate
            {
                IExplorerObject hit = m_results.SelectedIndices.Count == 0 ? null : m_found[m_results.SelectedIndices[0]];
                if (hit == null)
                    return;
                if (SearchResultDblClicked != null)
                    SearchResultDblClicked(this, hit);
                else if (CloseOnDoubleClick)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            };
        }

        /// <summary>The commands of the search results' context menu (add-ins register their handlers here).</summary>
        public static readonly CommandConfiguration CommandConfiguration = new CommandConfiguration();

        public event SearchResultDblClickHandler SearchResultDblClicked;

        public bool MultiSelect
        {
            get { return m_results.MultiSelect; }
            set { m_results.MultiSelect = value; }
        }

        public bool CloseOnDoubleClick { get; set; }

        /// <summary>The picked results.</summary>
        public ExplorerSelectionSet SelectionSet { get { return m_selectionSet; } }

        /// <summary>The type of object searched for (by its property provider).</summary>
        public void SetInitialSearchProvider(PropertyProvider provider)
        {
            m_provider = provider;
            if (provider != null && provider.SearchProvider != null)
                Text = "Find " + provider.SearchProvider.SearchTypeName;
        }

        /// <summary>Searches the provider's type for the text (everything for no text) in its default locations.</summary>
        public void Find()
        {
            m_found.Clear();
            m_results.Items.Clear();
            if (m_provider == null || m_provider.SearchProvider == null)
                return;
            SearchParameters parameters = new SearchParameters { PropertyProvider = m_provider };
            foreach (IExplorerTreenode location in m_provider.SearchProvider.GetDefaultSearchLocations())
                parameters.Locations.Add(new LocationContext(location));
            parameters.Add(new SearchCondition(null, SearchType.Contains, m_searchText.Text ?? string.Empty));
            string bookmark;
            int total, restricted;
            IndexingStatus status;
            IList<IExplorerObject> found = m_provider.SearchProvider.Search(new SearchData(parameters, null),
                new GridPageController.PageContext { Bookmark = string.Empty, PropertyProvider = m_provider },
                out bookmark, out total, out status, out restricted);
            foreach (IExplorerObject o in found ?? new List<IExplorerObject>())
            {
                m_found.Add(o);
                m_results.Items.Add(o.Name);
            }
        }
    }
}
