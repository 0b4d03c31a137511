/*
 * Keeps per-grid filter selections, current page and sort column in cookies through GenericUtil,
 * so this state survives between requests. The constructor fills {ID} in the three name templates,
 * e.g. "Files" gives "PSE#Files#", "PSE#Files#Page" and "PSE#Files#Sort", and GenericUtil then
 * adds the server and vault prefix.
 */
namespace Connectivity.WebClient.Framework
{
	using System;
	using System.Web;

	public class GridState
	{
		public enum ItemFilter
		{
			TimeFrame,
			Type,
			LifeCycle
		}
		public delegate void SetFilterIndexDelegate(ItemFilter filter, int selectedIndex);
		public delegate int GetFilterIndexDelegate(ItemFilter filter);
		public delegate void SetPageIndexDelegate(int page);
		public delegate int GetPageIndexDelegate();
		public delegate string GetSortColumnDelegate();
		public delegate void SetSortColumnDelegate(string sort);

		private const string COOKIE_DEFAULT = "0";
		private const string COOKIE_LIFECYCLE_DEFAULT = "-1";

		private string COOKIE_FILTER = "PSE#{ID}#";
		private string COOKIE_PAGE = "PSE#{ID}#Page";
		private string COOKIE_SORT = "PSE#{ID}#Sort";

		private GenericUtil m_genericUtil = new GenericUtil();

		public GridState(string gridIdentifier)
		{
			COOKIE_FILTER = COOKIE_FILTER.Replace("{ID}", gridIdentifier);
			COOKIE_PAGE = COOKIE_PAGE.Replace("{ID}", gridIdentifier);
			COOKIE_SORT = COOKIE_SORT.Replace("{ID}", gridIdentifier);
		}

		/// <summary>
		/// Filter cookies are named template plus enum name, e.g. "PSE#Files#LifeCycle". A missing
		/// cookie gives -1 for LifeCycle and 0 otherwise, and non-numeric content makes
		/// Convert.ToInt32 throw FormatException.
		/// </summary>
		public int GetFilterIndex(ItemFilter filter)
		{
			if (filter == ItemFilter.LifeCycle)
			{
				return Convert.ToInt32(m_genericUtil.GetCookie(COOKIE_FILTER + filter.ToString(), COOKIE_LIFECYCLE_DEFAULT));
			}
			return Convert.ToInt32(m_genericUtil.GetCookie(COOKIE_FILTER + filter.ToString(), COOKIE_DEFAULT));
		}

		public void SetFilterIndex(ItemFilter filter, int index)
		{
			m_genericUtil.SetCookie(COOKIE_FILTER + filter.ToString(), index.ToString(), DateTime.Now.AddYears(1)); //Persist for 1 year
		}

		/// <summary>
		/// A missing page cookie means page 1. Page and sort cookies get no expiry, unlike filters,
		/// so they last only for the browser session.
		/// </summary>
		public int GetPageIndex()
		{
			return Convert.ToInt32(m_genericUtil.GetCookie(COOKIE_PAGE, "1"));
		}

		public void SetPageIndex(int page)
		{
			m_genericUtil.SetCookie(COOKIE_PAGE, page.ToString());
		}

		public string GetSortColumn()
		{
			return m_genericUtil.GetCookie(COOKIE_SORT, string.Empty);
		}

		public void SetSortColumn(string column)
		{
			m_genericUtil.SetCookie(COOKIE_SORT, column);
		}
	}
}
