using System;
using Connectivity.Explorer.Framework;

namespace Connectivity.Explorer.Item
{
	/// <summary>
	/// Saved layout of the mechanical BOM tree: the BOM grid columns, with the row icon first.
	/// </summary>
	public class ItemRevBomMechanicalTreeState : ItemBOMGridState
	{
		public override void Reset()
		{
			base.Reset();
			this.Columns.Insert(0, "EntityIcon");
		}
	}

	/// <summary>
	/// Saved layout of the mechanical BOM grid: the BOM grid columns, with the row icon first and
	/// the BOM order before the number.
	/// </summary>
	public class ItemRevBomMechanicalGridState : ItemBOMGridState
	{
		public override void Reset()
		{
			base.Reset();
			this.Columns.Insert(0, "EntityIcon");
			this.Columns.Insert(1, "ItemBomOrder{Internal}");
		}
	}

	/// <summary>
	/// Saved layout of the electrical BOM tree: as the reference-designator grid, without the
	/// groupings a tree cannot show.
	/// </summary>
	public class ItemRevBomElectricalTreeState : ItemRevBOMShowRefDesGridState
	{
		public override void Reset()
		{
			base.Reset();
			this.Groupings.Clear();
			this.GroupByBox = false;
		}
	}

	/// <summary>Saved layout of the electrical BOM grid: the reference-designator grid.</summary>
	public class ItemRevBomElectricalGridState : ItemRevBOMShowRefDesGridState
	{
	}

	/// <summary>Saved layout of the BOM tree that shows reference designators.</summary>
	public class ItemRevBOMShowRefDesTreeState : ItemRevBomElectricalTreeState
	{
	}

	/// <summary>
	/// Saved layout of the BOM tree shown when items are added from a change order: the BOM grid
	/// columns with the change-order state of each row.
	/// </summary>
	public class ItemRevBomSelectFromCOTreeState : ItemBOMGridState
	{
		public override void Reset()
		{
			base.Reset();
			this.Columns.Insert(0, "EntityIcon");
			this.Columns.Add("ControlledByChangeOrder");
		}
	}

	/// <summary>Saved layout of the BOM grid shown when items are added from a change order.</summary>
	public class ItemRevBomSelectFromCOGridState : ItemRevBomSelectFromCOTreeState
	{
	}
}
