/*
 * Turns core property restrictions into wire objects that carry a restriction code, the offending
 * property definition id and a parameter array. It also converts a whole core restriction list
 * into an array in the same order.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using CoreObject = Connectivity.Core.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
    [XmlType("PropRestric")]
    public class PropertyRestriction
    {
        #region Fields

        [XmlAttribute(AttributeName = "Code")]
        public PropertyRestrictionCodes m_code;

        [XmlAttribute(AttributeName = "PropDefId")]
        public long m_propertyDefId;

        [XmlElement(ElementName = "ParamArray")]
        public object[] m_parameters;

        #endregion // Fields


        #region Constructors

        //
        // Default Constructor
        //
        public PropertyRestriction()
        {
        } // constructor


        //
        // Create from a Core property restriction object
        //
        public PropertyRestriction(CoreObject.PropertyRestriction restriction)
        {
            // Reads the restriction with no null check, so it needs a non-null argument. The code
            // is a numeric enum cast and is kept even if no service member has that value.
            m_code = (PropertyRestrictionCodes)restriction.Code;
            m_propertyDefId = restriction.OffendingMasterId;
            // The core parameter array is shared by reference, not copied.
            m_parameters = restriction.Parameters;
        } // Constructor

        #endregion // Constructors


        #region Statics

        /// <summary>
        /// A null or empty list gives null rather than an empty array; otherwise the result has one
        /// entry per list element at the same index.
        /// </summary>
        public static PropertyRestriction[] ToClientSideArray(CoreObject.PropertyRestrictions list)
        {
            if( list == null || list.Count == 0 )
            {
                return null;
            }
            PropertyRestriction[] retVal = new PropertyRestriction[list.Count];
            for( int i = 0; i < list.Count; i++ )
            {
                retVal[i] = new PropertyRestriction( list[i] );
            }
            return retVal;
        }  // ToClientSideArray

        #endregion Statics
    }

}
