using System;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v18
{
	/// <summary>
	/// Types of property constraints applicable to a property definition
	/// </summary>
	/// <remarks>
	/// Non-standard Max and Min Length constraints only apply to string typed properties.  Non-standard Max 
	/// and Min Value constraints only apply to numeric typed properties. Non-standard Max and Min Date constraints
	/// only apply to DateTime typed properties. To apply MinLength and MaxLength constraints, use the ONLY the
	/// standard overloads of the constraint methods that take a length as an argument.  <para/>
	/// All property definitions, except for those with the class equal to 
	/// <see cref="PropertyDefinitionInfo.Classification">SequenceValue</see> receive the standard Case and RequiresValue
	/// constraints.
	/// </remarks>
	[XmlType("PropConstrTyp")]
	public enum PropertyConstraintType
	{
		///<summary>
		/// The Minimum Length non-standard constraint.
		/// </summary>
		MinimumLength = 1,
		///<summary>
		/// The Maxiumum Length non-standard constraint.
		/// </summary>
		MaximumLength,
		///<summary>
		/// Case sensitive, matching standard constraint. 
		/// Case of entry results in compatible values or not.
		/// </summary>
		Case,
		///<summary>
		/// Minimum value non-standard constraint
		/// </summary>
		MinimumValue = 6,
		///<summary>
		/// Maximum value non-standard constraint
		/// </summary>
		MaximumValue,
		///<summary>
		/// Minimum date/time non-standard constraint
		/// </summary>
		MinimumDate,
		///<summary>
		/// Maximum date/time non-standard constraint
		/// </summary>
		MaximumDate,
		///<summary>
		/// Requires Value, pseudo constraint
		/// </summary>
		RequiresValue = 12,
		///<summary>
		/// Enforce list of values standard constraint.
		/// </summary>
		EnforceListOfValues
	}
}
