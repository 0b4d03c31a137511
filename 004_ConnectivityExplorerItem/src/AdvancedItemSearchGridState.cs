using System;

namespace Connectivity.Explorer.Item
{
	/// <summary>
	/// Saved layout of the item results of the advanced search: the item master grid's columns,
	/// kept apart so the search's column changes do not reach the item master.
	/// </summary>
	public class AdvancedItemSearchGridState : ItemMasterGridState
	{
	}
}
