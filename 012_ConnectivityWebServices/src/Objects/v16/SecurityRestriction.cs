/*
 * Turns core security restrictions into wire objects that hold a restriction code and a parameter
 * array, and converts a core restriction list into an array of them in the same order.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using CoreObject = Connectivity.Core.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
    [XmlType("SecRestric")]
    public class SecurityRestriction
    {
        #region Fields

        [XmlAttribute(AttributeName = "Code")]
        public SecurityRestrictionCodes m_code;

        [XmlElement(ElementName = "ParamArray")]
        public object[] m_parameters;

        #endregion // Fields


        #region Constructors

        //
        // Default Constructor
        //
        public SecurityRestriction()
        {
        } // constructor


        //
        // Create from a Core security restriction object
        //
        public SecurityRestriction(CoreObject.SecurityRestriction restriction)
        {
            // Reads the restriction with no null check, so it needs a non-null argument. The code
            // is a numeric enum cast and is kept even when no service member matches.
            m_code = (SecurityRestrictionCodes)restriction.Code;
            // Shares the core parameter array by reference.
            m_parameters = restriction.Parameters;
        } // Constructor

        #endregion // Constructors


        #region Statics

        /// <summary>
        /// A null or empty list returns null. Each element is cast to SecurityRestriction, which
        /// throws if an element has another type.
        /// </summary>
        public static SecurityRestriction[] ToClientSideArray(CoreObject.SecurityRestrictions list)
        {
            if(list == null || list.Count == 0)
            {
                return null;
            }
            SecurityRestriction[] retVal = new SecurityRestriction[list.Count];
            for( int i = 0; i < list.Count; i++ )
            {
                retVal[i] = new SecurityRestriction( (CoreObject.SecurityRestriction)list[i] );
            }
            return retVal;
        }  // ToClientSideArray

        #endregion
    }
}
