using System;
using System.Windows.Forms;
using Connectivity.Explorer.Framework;
using static Connectivity.Explorer.Framework.GridState;
using Connectivity.Explorer.Document;
using DevExpress.XtraTreeList;
using Connectivity.Explorer.Item;
using System.Collections;

namespace Connectivity.Explorer.Item
{
	/// <summary>
	/// Tree layout customizer for bill-of-materials views; it skips saved columns whose property is
	/// not defined in the current vault.
	/// </summary>
	public class BomTreeCustomizer : TreeDevExpressCustomizer
	{
		public event EventHandler CustomizerApplied;

		public BomTreeCustomizer(TreeList treeList, string contextName)
			: base(treeList, contextName)
		{
			if (null == m_propertyProvider)
			{
				m_propertyProvider = ExplorerApp.PropertyManager.GetProviderCache(typeof(ItemUIObject));
			}
		}

		/// <summary>
		/// The event fires after the base apply finishes, so handlers see the final columns.
		/// </summary>
		protected override void DoApply(Connectivity.Explorer.Framework.UpdateType updateType)
		{
			base.DoApply(updateType);
			if (null != CustomizerApplied)
			{
				CustomizerApplied(this, new EventArgs());
			}
		}

		/// <summary>
		/// This method is overrided to ensure that columns for non existent
		/// property definitions in a given vault won't be added to the Treelist.  If a column cannot
		/// be added to the treelist, then system must move onto the next one instead of breaking out
		/// </summary>
		protected override void ApplyIndividualColumn(GridColumnData colData, ArrayList addedColumns)
		{
			var propDefInfo = PropertyProvider.Definitions[colData.PropertyKey];

			// The cast to object forces a reference null check, bypassing any equality operator on
			// the definition type.
			if (null == (object)propDefInfo)
			{
				// Property Definition did not exist therfore cannot add column
				return; // continue
			}

			base.ApplyIndividualColumn(colData, addedColumns);
		}
	}
}
