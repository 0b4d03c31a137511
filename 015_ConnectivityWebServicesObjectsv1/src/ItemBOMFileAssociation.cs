/*
 * Turns a server pack-and-go record into a web object that holds an association type and a file
 * iteration id as XML attributes.
 */
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// Represents the web representation of an ItemBOM File Association
	/// </summary>
	[XmlType("ItemBOMFileAssoc")]
	public class ItemBOMFileAssociation
	{
		#region Attributes

		[XmlAttribute("AssocType")]
		public ItemBOMFileAssocicationType m_associationType;

		[XmlAttribute("FileId")]
		public long m_fileIterationId;

		#endregion

		#region Constructors

		public ItemBOMFileAssociation()
		{
		}

		public ItemBOMFileAssociation(Connectivity.Product.Objects.ItemPackAndGoInfo info)
		{
			// The explicit enum cast keeps only the numeric value, so the web and server
			// association types must number their members alike.
			this.m_associationType = (ItemBOMFileAssocicationType)info.AssociationType;
			this.m_fileIterationId = info.FileIterationId;
		}

		#endregion
	}
}
