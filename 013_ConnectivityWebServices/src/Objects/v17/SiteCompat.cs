using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v17
{
    /// <summary>
    /// Wire form of a site's compatibility result; the arrays are filled only when the status is
    /// not EqualToSystem.
    /// </summary>
    [XmlType("SiteCompat")]
    public class SiteCompat
    {
        /// <summary>
        /// The numeric values are fixed, so they must not be renumbered while clients still send or
        /// read them.
        /// </summary>
        public enum CompatStatus
        {
            LessThanSystem = -1,
            EqualToSystem = 0,
            GreaterThanSystem = 1
        };

        /// <summary>
        /// Default constructor required by XML Serializer.
        /// </summary>
        public SiteCompat()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SiteCompat class.
        /// </summary>
        /// <param name="compData"></param>
        public SiteCompat(Connectivity.Core.Util.CompatibilityData compData)
        {
            if (compData == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Util.CompatibilityData));
            }

            this.m_Status = (CompatStatus)compData.Status;
            // An equal status leaves both arrays null, so nothing incompatible gets serialized.
            if (this.m_Status == CompatStatus.EqualToSystem)
            {
                return;
            }

            // Products and facilities are read only when the site differs from the system.
            System.Collections.ArrayList productList = compData.IncompatibleProductsArrayList;
            this.m_products = Product.ToArray(productList);

            System.Collections.ArrayList facilityList = compData.IncompatibleFacilitiesArrayList;
            this.m_facilites = Facility.ToArray(facilityList);
        }

        /// <summary>
        /// Compatibility status
        /// </summary>
        [XmlAttribute(AttributeName = "Status")]
        public CompatStatus m_Status;

        /// <summary>
        /// list of incompatible products.
        /// </summary>
        [XmlArray(ElementName = "ProdArray")]
        [XmlArrayItem(ElementName = "Product")]
        public Product[] m_products;

        /// <summary>
        /// list of incompatible facilities.
        /// </summary>
        [XmlArray(ElementName = "FacilityArray")]
        [XmlArrayItem(ElementName = "Facility")]
        public Facility[] m_facilites;
    }
}
