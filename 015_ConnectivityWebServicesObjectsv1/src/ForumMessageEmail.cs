using System;
using System.Xml.Serialization;

using Connectivity.Process.Objects;
using Connectivity.Core.Objects;

namespace Connectivity.Web.Services.Objects.v16
{
	/// <summary>
	/// Header info for a forum message
	/// </summary>
	[XmlType("Email")]
	public class ForumMessageEmail
	{
        #region Public Fields
        /// <summary>
        /// XmlSerializer writes a string array as a single attribute whose items are separated by
        /// spaces, so a recipient that itself contains whitespace comes back split into several
        /// entries.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute(AttributeName = "ToArray")]
		public string[] m_recipients;
		[System.Xml.Serialization.XmlAttribute(AttributeName = "Subject")]
		public string m_subject;
		[System.Xml.Serialization.XmlAttribute(AttributeName = "Body")]
		public string m_body;
		#endregion Public Fields

		#region Constructors

		/// <summary>
		///  Default Constructor.
		/// </summary>
		public ForumMessageEmail() {}

        /// <summary>
        ///  Constructor
        ///</summary>
        ///<param name="svrObj">The DAL object</param>
		public ForumMessageEmail(Connectivity.Process.Objects.ForumMessageEmail svrObj)
		{
			// A null source is reported as an XmlSerializeException naming the DAL type, not as a
			// NullReferenceException.
			if (svrObj == null)
			{
				throw new XmlSerializeException(typeof(Connectivity.Process.Objects.ForumMessageEmail));
			}

			m_recipients = svrObj.RecipientArr;
			m_subject = svrObj.Subject;
			m_body = svrObj.Body;
		}
		

		#endregion Constructors

		#region Conversion functions
        /// <summary>
        ///  Convert an array of DAL objects to a XML Compatible array
        ///</summary>
        ///<param name="emails">The DAL objects</param>
		public static ForumMessageEmail[] ToArray(Connectivity.Process.Objects.ForumMessageEmail[] emails)
		{
			// Output keeps the length and order of the input. An empty input gives an empty array.
			ForumMessageEmail[] emailArray = new ForumMessageEmail[emails.Length];
			for (int i = 0; i < emails.Length; i++)
			{
				emailArray[i] = new ForumMessageEmail(emails[i]);
				
			}
			return emailArray;
		}
        
		/// <summary>
		/// Converts an XML compatible array back into an array of DAL objects.
		/// </summary>
		/// <param name="emailArray">ForumMessageEmail array</param>
		/// <returns>The DAL objects</returns>
		public static Connectivity.Process.Objects.ForumMessageEmail[] FromArray(ForumMessageEmail[] emailArray)
		{
			// Null in gives null out, so an absent array stays absent instead of becoming empty.
			if(emailArray == null)
				return null;

			Connectivity.Process.Objects.ForumMessageEmail[] fmes = new Connectivity.Process.Objects.ForumMessageEmail[emailArray.Length];
			for(int i = 0; i < emailArray.Length; i++) 
			{
				// A null element in the array throws here.
				fmes[i] = new Connectivity.Process.Objects.ForumMessageEmail(emailArray[i].m_recipients, emailArray[i].m_subject, emailArray[i].m_body);
			}
			return fmes;
		}
		#endregion
	}
}
