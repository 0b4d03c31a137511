// Stands in for the explorer framework's search and paging (Connectivity.Explorer.Framework):
// what a search asks for, where, and the pager that loads a grid page by page through a loader.
using System;
using System.Collections;
using System.Collections.Generic;
using Connectivity.Request.Foundation.Currency;

namespace Connectivity.Explorer.Framework
{
    public enum IndexingStatus { None, Indexing, Partial }

    public enum ESearchCapabilities { Generic, FullText, Location }

    /// <summary>An object type that can be searched.</summary>
    public interface ISearchProvider
    {
        IList<IExplorerObject> Search(SearchData searchData, GridPageController.PageContext context,
            out string resultBookmark, out int totalRowCount, out IndexingStatus indexingStatus, out int numRestrictedObjects);
        bool HasCapability(ESearchCapabilities capability);
        List<IExplorerTreenode> GetDefaultSearchLocations();
        string SearchTypeName { get; }
    }

    /// <summary>A place in the explorer (a tree node or an object), known by object or by URI.</summary>
    public class LocationContext
    {
        IExplorerObject m_object;

        public LocationContext() { }

        public LocationContext(IExplorerObject location)
        {
            m_object = location;
            URI = location == null ? null : ObjectUri(location);
        }

        public string URI { get; set; }

        /// <summary>The object of this location; resolved from the URI when it was given by URI.</summary>
        public IExplorerObject GetExplorerObject(bool resolve)
        {
            if (m_object == null && resolve && URI != null)
                m_object = ResolveUri(URI);
            return m_object;
        }

        static string ObjectUri(IExplorerObject obj)
        {
            IExplorerObjectType type = ExplorerApp.Application.ExplorerTypeManager[obj.GetType()];
            if (type != null && type.ObjectResolver != null)
                return type.ObjectResolver.GetObjectURI(obj, null);
            return obj.GetType().FullName + ":" + obj.Name;
        }

        static IExplorerObject ResolveUri(string uri)
        {
            foreach (IExplorerObjectType type in ExplorerApp.Application.ExplorerTypeManager)
            {
                IObjectResolver resolver = type.ObjectResolver;
                if (resolver == null)
                    continue;
                foreach (string scheme in resolver.URISchemes)
                    if (uri.StartsWith(scheme + ":", StringComparison.OrdinalIgnoreCase))
                        return resolver.ResolveObject(uri);
            }
            return null;
        }
    }

    public class SearchParameters
    {
        readonly List<SearchCondition> m_conditions = new List<SearchCondition>();

        public SearchParameters()
        {
            Locations = new List<LocationContext>();
            LatestOnly = true;
        }

        public SearchParameters(SearchParameters other) : this()
        {
            m_conditions.AddRange(other.m_conditions);
            Locations.AddRange(other.Locations);
            LatestOnly = other.LatestOnly;
            SearchSubfolders = other.SearchSubfolders;
            PropertyProvider = other.PropertyProvider;
        }

        public List<LocationContext> Locations { get; private set; }
        public bool LatestOnly { get; set; }
        public bool SearchSubfolders { get; set; }
        public PropertyProvider PropertyProvider { get; set; }

        public void Add(SearchCondition condition) { m_conditions.Add(condition); }

        public void AddConditions(IEnumerable<SearchCondition> conditions, bool replace)
        {
            if (replace)
                m_conditions.Clear();
            m_conditions.AddRange(conditions);
        }

        /// <summary>The conditions sent to the server.</summary>
        public List<SearchCondition> GetServerConditions()
        {
            return new List<SearchCondition>(m_conditions);
        }
    }

    /// <summary>Free-text search words and sort order registered for a search.</summary>
    public class SearchRegisterData
    {
        public string RegisterKeyWord;
        public List<Connectivity.Services.Item.PropertySort> PropertySorts = new List<Connectivity.Services.Item.PropertySort>();
    }

    public class SearchData
    {
        public SearchParameters m_searchParameters;
        public SearchRegisterData m_regsiterData;

        public SearchData(SearchParameters parameters, SearchRegisterData registerData)
        {
            m_searchParameters = parameters;
            m_regsiterData = registerData ?? new SearchRegisterData();
        }
    }

    /// <summary>Loads a grid page by page: asks a loader for a page and hands the objects to the grid driver.</summary>
    public class GridPageController
    {
        public interface IGridPageLoader
        {
            IList<IExplorerObject> LoadPage(PageContext context, out string resultBookmark, out int totalRowCount,
                out IndexingStatus indexingStatus, out int numRestrictedObjects);
        }

        public class PageContext
        {
            /// <summary>Where the page starts (empty for the first page).</summary>
            public string Bookmark { get; set; }
            public List<Connectivity.Services.Item.PropertySort> InitialGridSort { get; set; }
            public PropertyProvider PropertyProvider { get; set; }
        }

        public enum PageCancelledReason { UserCancelled, GridUpdateRequired }

        public class PageCancelledEventArgs : EventArgs
        {
            public PageCancelledReason Reason { get; set; }
            public Exception Exception { get; set; }
            public bool Handled { get; set; }
        }

        public class PageLoadedEventArgs : EventArgs
        {
        }

        GridDriver m_driver;
        IGridPageLoader m_loader;
        Connectivity.Common.PopupMessageBar m_messageBar;
        string m_nextBookmark;

        public event EventHandler<PageCancelledEventArgs> PageLoadCancelled;
        public event EventHandler<PageLoadedEventArgs> FirstPageLoaded;

        public int TotalRowCount { get; private set; }
        public bool HasMorePages { get { return !string.IsNullOrEmpty(m_nextBookmark); } }

        public void Initialize(GridDriver driver, IGridPageLoader loader, Connectivity.Common.PopupMessageBar messageBar)
        {
            m_driver = driver;
            m_loader = loader;
            m_messageBar = messageBar;
        }

        /// <summary>Clears the grid and fills it with the first page.</summary>
        public void LoadFirstPage(PropertyProvider provider, List<Connectivity.Services.Item.PropertySort> sort, bool clear)
        {
            if (provider != null)
                m_driver.SetContext(provider, null, false);
            if (clear)
                m_driver.ClearObjects();
            m_nextBookmark = null;
            LoadPage(new PageContext { Bookmark = string.Empty, InitialGridSort = sort, PropertyProvider = provider }, true);
        }

        public void LoadNextPage()
        {
            if (HasMorePages)
                LoadPage(new PageContext { Bookmark = m_nextBookmark }, false);
        }

        void LoadPage(PageContext context, bool first)
        {
            IList<IExplorerObject> page;
            try
            {
                string bookmark;
                int total, restricted;
                IndexingStatus status;
                page = m_loader.LoadPage(context, out bookmark, out total, out status, out restricted);
                m_nextBookmark = bookmark;
                TotalRowCount = total;
            }
            catch (Exception ex)
            {
                PageCancelledEventArgs e = new PageCancelledEventArgs { Reason = PageCancelledReason.GridUpdateRequired, Exception = ex };
                if (PageLoadCancelled != null)
                    PageLoadCancelled(this, e);
                if (!e.Handled)
                    throw;
                return;
            }
            m_driver.AddObjects(page);
            m_driver.Apply();
            if (first && FirstPageLoaded != null)
                FirstPageLoaded(this, new PageLoadedEventArgs());
        }
    }
}
