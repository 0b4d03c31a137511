/*
 * Carries a name and value string between the server's Currency.NameValuePair and XML, where they
 * appear as the Name and Val attributes. Conversion goes element by element: FromServiceArray
 * builds client pairs through the server-object constructor, and ToServiceArray maps them back
 * through ToServiceObject.
 */
using System;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v18
{
	/// <summary>
	/// NameValue pair string
	/// </summary>
    [XmlType("NameValuePair")]
	public class NameValuePair
	{
		#region Private Members

		private string m_name;
		private string m_value;

		#endregion
        #region Public Methods
        
		/// <summary>
		/// Name/Description
		/// </summary>
        [XmlAttribute(AttributeName = "Name")]
		
		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		/// <summary>
		/// Value
		/// </summary>
        [XmlAttribute(AttributeName = "Val")]
		public string Value
		{
			get { return m_value; }
			set { m_value = value; }
		}
		#endregion

        #region Constructors

        public NameValuePair()
		{
		}

		/// <summary>
		/// A null source leaves both Name and Value null rather than throwing.
		/// </summary>
		public NameValuePair(Connectivity.Server.Common.Currency.NameValuePair obj)
		{
			if (obj != null)
			{
				m_name  = obj.Name;
				m_value = obj.Val;
			}
		}

		/// <summary>
		/// Convert server-side array to client-side serializable array.
		/// </summary>
        public static NameValuePair[] FromServiceArray(Connectivity.Server.Common.Currency.NameValuePair[] objs)
		{
			// A null array yields null, while an empty array yields an empty array.
			if (objs != null)
			{
				NameValuePair[] retObjs = new NameValuePair[objs.Length];

				for (int i=0; i < objs.Length; i++)
				{
					// A null element still becomes a pair object with null Name and Value, so the
					// result never holds null entries.
					retObjs[i] = new NameValuePair(objs[i]);
				}

				return retObjs;
			}

			return null;
		}


		/// <summary>
		/// Convert to server-side object
		/// </summary>
        public static Connectivity.Server.Common.Currency.NameValuePair ToServiceObject(NameValuePair obj)
		{
			if (obj != null)
			{
                return new Connectivity.Server.Common.Currency.NameValuePair(obj.Name, obj.Value);
			}
			return null;
		}

		/// <summary>
		/// Convert client-side array to server-side array.
		/// </summary>
        public static Connectivity.Server.Common.Currency.NameValuePair[] ToServiceArray(NameValuePair[] objs)
		{
			if (objs != null)
			{
                Connectivity.Server.Common.Currency.NameValuePair[] retObjs = new Connectivity.Server.Common.Currency.NameValuePair[objs.Length];

				for (int i=0; i < objs.Length; i++)
				{
					// Unlike FromServiceArray, a null element stays null here because
					// ToServiceObject returns null for it.
					retObjs[i] = ToServiceObject(objs[i]);
				}

				return retObjs;
			}

			return null;
		}
        #endregion
    }
}
