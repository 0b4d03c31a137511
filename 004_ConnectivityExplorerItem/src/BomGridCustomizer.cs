/*
 * Customizes item BOM grids, using the item property provider cache when the base class left no
 * provider, and raises CustomizerApplied after each apply.
 */
using System;
using System.Windows.Forms;
using Connectivity.Explorer.Framework;
using static Connectivity.Explorer.Framework.GridState;
using Connectivity.Explorer.Document;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using Connectivity.Explorer.Item;

namespace Connectivity.Explorer.Item
{
	public class BomGridCustomizer : GridDevExpressCustomizer
	{
		public event EventHandler CustomizerApplied;

		public BomGridCustomizer(GridControl gridControl, string contextName)
			: base(gridControl, contextName)
		{
			if (null == m_propertyProvider)
			{
				m_propertyProvider = ExplorerApp.PropertyManager.GetProviderCache(typeof(ItemUIObject));
			}
		}

		protected override void DoApply(Connectivity.Explorer.Framework.UpdateType updateType)
		{
			// The event is raised only once base.DoApply has returned.
			base.DoApply(updateType);
			if (null != CustomizerApplied)
			{
				CustomizerApplied(this, new EventArgs());
			}
		}
	}
}
