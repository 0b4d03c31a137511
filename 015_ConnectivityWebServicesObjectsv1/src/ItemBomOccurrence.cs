using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// Represents the web representation of Item BOM Occurrence object
	/// </summary>
	[XmlType("ItemBOMOcc")]
	public class ItemBomOccurrence
	{
		#region Attributes

		/// <summary>
		/// Id of the root item iteration
		/// </summary>
		[XmlAttribute(AttributeName = "RootItemId")]
		public long m_rootItemIterationId;

		/// <summary>
		/// Id of this occurrence
		/// </summary>
		[XmlAttribute(AttributeName = "Id")]
		public long m_occurrenceId;

		/// <summary>
		/// Parent occurrence id
		/// </summary>
		[XmlAttribute(AttributeName = "ParOccId")]
		public long m_parentOccurrenceId;

		/// <summary>
		/// Id of the Child ItemMaster
		/// </summary>
		[XmlAttribute(AttributeName = "CldItemMasterId")]
		public long m_childItemMasterId;

		/// <summary>
		/// Position of the child in BOM
		/// </summary>
		[XmlAttribute(AttributeName = "Pos")]
		public int m_position;

		/// <summary>
		/// Value of this occurrence
		/// </summary>
		[XmlAttribute(AttributeName = "Val")]
		public string m_value;

		/// <summary>
		/// Path of this occurrence within the BOM
		/// </summary>
		[XmlAttribute(AttributeName = "Path")]
		public string m_path;

		#endregion

		#region Constructors

		/// <summary>
		/// Parameterless constructor required by XmlSerializer.
		/// </summary>
		public ItemBomOccurrence()
		{
		}

		public ItemBomOccurrence(
			Connectivity.Product.Objects.ItemBomOccurrence svrBomOccurrence)
		{
			// A null server occurrence throws XmlSerializeException instead of producing an empty
			// web object.
			if (svrBomOccurrence == null)
			{
				throw new XmlSerializeException(typeof (Connectivity.Product.Objects.ItemBomOccurrence));
			}
			this.m_rootItemIterationId = svrBomOccurrence.RootItemIterationId;
			this.m_occurrenceId = svrBomOccurrence.OccurrenceId;
			this.m_parentOccurrenceId = svrBomOccurrence.ParentOccurrenceId;
			this.m_childItemMasterId = svrBomOccurrence.ChildItemMasterId;
			this.m_position = svrBomOccurrence.Position;
			this.m_value = svrBomOccurrence.Value;
			this.m_path = svrBomOccurrence.Path;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Null or empty input returns null, not an empty array. Every element must be a server
		/// ItemBomOccurrence or the cast throws InvalidCastException, and a null element reaches
		/// the constructor and throws XmlSerializeException.
		/// </summary>
		public static ItemBomOccurrence[] ToArray(
			System.Collections.ArrayList svrBomOccurrences)
		{
			ItemBomOccurrence[] webBomOccurrences = null;
			if (svrBomOccurrences != null && svrBomOccurrences.Count > 0)
			{
				webBomOccurrences = new ItemBomOccurrence[svrBomOccurrences.Count];
				for (int i = 0; i < svrBomOccurrences.Count; i++)
				{
					webBomOccurrences[i] = new ItemBomOccurrence(
						(Connectivity.Product.Objects.ItemBomOccurrence)svrBomOccurrences[i]);
				}
			}

			return webBomOccurrences;
		}

		/// <summary>
		/// Array overload with the same rule: null or empty input gives null, and a null element
		/// throws.
		/// </summary>
		public static ItemBomOccurrence[] ToArray(
			Connectivity.Product.Objects.ItemBomOccurrence[] svrBomOccurrences)
		{
			ItemBomOccurrence[] webItemBomOccurrences = null;
			if (svrBomOccurrences != null && svrBomOccurrences.Length > 0)
			{
				webItemBomOccurrences = new ItemBomOccurrence[svrBomOccurrences.Length];
				for (int i = 0; i < svrBomOccurrences.Length; i++)
				{
					webItemBomOccurrences[i] = new ItemBomOccurrence(svrBomOccurrences[i]);
				}
			}

			return webItemBomOccurrences;
		}

		#endregion
	}
}
