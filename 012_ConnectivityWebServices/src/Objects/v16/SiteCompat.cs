/*
 * Reports how a site's compatibility data compares with the system and, when the two differ, lists
 * which products and facilities are incompatible.
 */
using System.Collections;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
[XmlType("SiteCompat")]
public class SiteCompat
{   
    /// <summary>
    /// Values must match the core status numbers, because the constructor casts between them.
    /// </summary>
    public enum CompatStatus
    {
        LessThanSystem = -1,
        EqualToSystem = 0,
        GreaterThanSystem = 1,
    }

    [XmlAttribute(AttributeName="Status")]
    public CompatStatus m_Status;
    [XmlArray( ElementName = "ProdArray"  )]
    [XmlArrayItem( ElementName = "Product" )]
    public Product [] m_products;
    [XmlArray( ElementName = "FacilityArray"  )]
    [XmlArrayItem( ElementName = "Facility" )]
    public Facility [] m_facilites;

    public SiteCompat() {}
    public SiteCompat( Core.Util.CompatibilityData compData )
    {
        if ( compData == null ) { throw new XmlSerializeException(typeof(Core.Util.CompatibilityData)); }
        this.m_Status = (CompatStatus) compData.Status;
        // An equal status returns early and leaves both arrays null; a core status of 1, for
        // example, maps to GreaterThanSystem and goes on to fill them.
        if ( this.m_Status == CompatStatus.EqualToSystem )
        {
            return;
        }

        ArrayList incomingProducts = compData.IncompatibleProductsArrayList;
        this.m_products = Product.ToArray( incomingProducts );

        ArrayList incomingFacilities = compData.IncompatibleFacilitiesArrayList;
        this.m_facilites = Facility.ToArray( incomingFacilities );
    }
}
}
