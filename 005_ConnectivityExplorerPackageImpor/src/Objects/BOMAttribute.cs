/*
 * Fixed negative numeric identifiers for BOM attributes, used elsewhere in the package.
 */
namespace Connectivity.Explorer.Package.ImportExport.Objects
{
	public enum BOMAttribute
	{
		BOMIndicator = -1000,
		BOMStructure = -1001,
		Quantity = -530,
		DetailID = -540,
		UoM = -64,
	}
}
