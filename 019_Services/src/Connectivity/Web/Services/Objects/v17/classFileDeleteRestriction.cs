/*
 * Turns lists of server delete restrictions into XML-serializable FileDelRestric elements, each
 * holding a numeric code and an info string. FileDeleteRestriction.ToArray converts one ArrayList.
 * FileDeleteRestrictionArray.SetArray converts a list of such lists into one wrapper per inner
 * list, kept in the same order.
 */
using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;

using Connectivity.Document.Util;

namespace Connectivity.Web.Services.Objects.v17
{
	/// <summary>
	/// File Delete Restriction.  Exposed by the Files object on the 
	/// web interface.
	/// </summary>
    [XmlType("FileDelRestric")]
    public class FileDeleteRestriction
	{
        [XmlAttribute(AttributeName = "Code")] public int m_code;
        [XmlAttribute(AttributeName = "Info")] public string m_param;

        public FileDeleteRestriction() { }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="de">Delete restriction object from the server.</param>
		public FileDeleteRestriction( DeleteRestriction de )
		{
			// The server's Param value is written under the XML attribute name Info.
			m_code = de.Code;
			m_param = de.Param;
		}

        public static FileDeleteRestriction[] ToArray(ArrayList restrictions)
        {
            // An empty list yields null, not an empty array. Every element must be a
            // DeleteRestriction, or the cast throws InvalidCastException.
            if (restrictions.Count == 0)
                return null;

            FileDeleteRestriction[] fdr = new FileDeleteRestriction[restrictions.Count];

            for (int i = 0; i < restrictions.Count; ++i)
                fdr[i] = new FileDeleteRestriction((DeleteRestriction)restrictions[i]);

            return fdr;
        }
	}

    /// <summary>
    /// File Delete Restriction Array.  Exposed by the Files object on the 
    /// web interface.
    /// </summary>
    [XmlType("FileDelRestricArray")]
    public class FileDeleteRestrictionArray
    {
        public FileDeleteRestriction[] FileDeleteRestrictions;

        public FileDeleteRestrictionArray() {}

        public FileDeleteRestrictionArray( FileDeleteRestriction[] restrictions )
        {
            this.FileDeleteRestrictions = restrictions;
        }

        public static void SetArray(out FileDeleteRestrictionArray[] restrictionArrayArr, ArrayList restrictionArrayArrList)
        {
            restrictionArrayArr = null;

            // Example: an outer list holding [r1, r2] and then an empty list gives two wrappers,
            // the first with two restrictions and the second with FileDeleteRestrictions null.
            restrictionArrayArr = new FileDeleteRestrictionArray[restrictionArrayArrList.Count];

            for (int i = 0; i < restrictionArrayArrList.Count; ++i)
            {
                FileDeleteRestriction[] restrictions = FileDeleteRestriction.ToArray((ArrayList)restrictionArrayArrList[i]);
                restrictionArrayArr[i] = new FileDeleteRestrictionArray(restrictions);
            }
        }
    }
}
