/*
 * Static breadcrumb labels that pair a nesting level with a string id: level 1 for the two list
 * pages, level 2 for previews, search, search results and configuration, and level 3 for
 * configuration editing. BreadCrumbs.Acquire clears the trail for level 1 and, by default, pops
 * deeper crumbs before pushing.
 */
namespace Connectivity.WebClient.Framework
{
	public abstract class BreadCrumbLabels
	{
		protected BreadCrumbLabels()
		{
		}

		public class BreadCrumbLabel
		{
			public int Level;
			public string Id;

			public BreadCrumbLabel(int level, string id)
			{
				Level = level;
				Id = id;
			}
		}

		public static BreadCrumbLabel ItemList = new BreadCrumbLabel(1, "ITEM_LIST");
		public static BreadCrumbLabel FileList = new BreadCrumbLabel(1, "FILE_LIST");

		public static BreadCrumbLabel FilePreview = new BreadCrumbLabel(2, "FILE_PREVIEW");
		public static BreadCrumbLabel ItemPreview = new BreadCrumbLabel(2, "ITEM_PREVIEW");
		public static BreadCrumbLabel Search = new BreadCrumbLabel(2, "SEARCH");
		public static BreadCrumbLabel SearchResult = new BreadCrumbLabel(2, "SEARCH_RESULTS");
		public static BreadCrumbLabel Configuration = new BreadCrumbLabel(2, "CONFIGURATION");

		public static BreadCrumbLabel ConfigurationEdit = new BreadCrumbLabel(3, "CONFIGURATIONEDIT");
	}
}
