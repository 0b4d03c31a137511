using System.Xml.Serialization;
using Connectivity.Web.Framework.v16;

namespace Connectivity.Web.Services.Objects.v16
{
    /// <summary>
    /// Describes permission on client
    /// </summary>
    [XmlType("Permission")]
    public class Permission
    {
        #region Fields

        /// <summary>
        /// Permission identifier
        /// </summary>
        [XmlElement(ElementName = "Id")]
        public long m_id;

        /// <summary>
        /// Permission description
        /// </summary>
        [XmlElement(ElementName = "Description")]
        public string m_description;

        #endregion Fields
        /// <summary>
        /// Initializes a new instance of the Permission class 
        /// </summary>
        public Permission()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Permission class 
        /// </summary>
        /// <param name="permission"> Platform layer permission object</param>
        public Permission(Connectivity.Core.Objects.Permission permission)
        {
            // Conversion fails with a serialization exception instead of emitting a Permission
            // with default id and no description.
            if (permission == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.Permission));
            }
            this.m_id = permission.Id;
            this.m_description = permission.Description;
        }

        /// <summary>
        /// Converts platform layer permissions to a client side array
        /// </summary>
        /// <param name="permissions">Platform layer permission objects</param>
        public static Permission[] ToArray(System.Collections.ArrayList permissions)
        {
            // An empty list yields null rather than a zero-length array, so the client sees no
            // Permission elements at all; a null list throws here instead.
            if (permissions.Count == 0)
            {
                return null;
            }

            Permission[] resultValue = new Permission[permissions.Count];
            for (int i = 0; i < permissions.Count; i++)
            {
                // Every item must be a platform layer Permission; any other type makes the cast
                // throw InvalidCastException.
                resultValue[i] = new Permission((Connectivity.Core.Objects.Permission)permissions[i]);
            }
            return resultValue;
        }
    }
}
