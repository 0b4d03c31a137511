using System;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v18
{
	// Enumeration of the types of information that can be requested by
	// a call to GetPropDefInfosByEntityClasses or GetPropDefInfosByIds.
	/// <summary>
	/// Types of information that can be requested by
	/// a call to GetPropDefInfosByEntityClasses or GetPropDefInfosByIds.
	/// </summary>
	[XmlType("PropDefInfoData")]
	[Flags]
	public enum PropDefInfoDataEnum
	{
		/// <summary>
		/// requests PropDef information
		/// </summary>
		PropDef     = 1,
		/// <summary>
		/// requests ContentSourceMapping information
		/// </summary>
		CtntSrcMaps = 2,
		/// <summary>
		/// requests Constraint information
		/// </summary>
		PropConstrs = 4,
		/// <summary>
		/// requests ValueList information
		/// </summary>
		ListVals = 8,
		/// <summary>
		/// requests all PropDefInfo information
		/// </summary>
		All = PropDef | CtntSrcMaps | PropConstrs | ListVals
	}
}
