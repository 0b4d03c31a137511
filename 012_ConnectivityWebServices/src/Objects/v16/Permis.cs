using Connectivity.Core.Objects;
using System.Collections;
using System.ServiceModel;
using System.Xml;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    /// <summary>
    /// Represents a single Permission
    /// </summary>
    [XmlType("Permis")]
    public class Permis
    {
        #region Public member variables

        /// <summary>
        /// Serialized as the "Id" attribute; the attribute names form the wire contract with
        /// clients.
        /// </summary>
        [XmlAttribute(AttributeName = "Id")]
        public long m_id;

        [XmlAttribute(AttributeName = "Descr")]
        public string m_description;

        #endregion Public member variables

        #region Constructors

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances while
        /// deserializing.
        /// </summary>
        public Permis()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Permis"/> class.
        /// </summary>
        /// <param name="permission">The permission.</param>
        /// <exception cref="XmlSerializeException">In case SOAP validated objects transformation detects a null value for a required parameter</exception>
        public Permis(Connectivity.Core.Objects.Permission permission)
        {
            if (permission == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.Permission));
            }

            m_id = permission.Id;
            m_description = permission.Description;
        }

        #endregion Constructors

        #region Public methods

        /// <summary>
        /// Toes the array.
        /// </summary>
        /// <param name="permissions">A collection of permission objects</param>
        /// <returns>An array of Permis objects</returns>
        public static Permis[] ToArray(ArrayList permissions)
        {
            // An empty list yields null, not an empty array, so callers must handle null. A null
            // list throws NullReferenceException here, unlike SharePointFolder.ToArray.
            if (permissions.Count == 0)
            {
                return null;
            }

            Permis[] toReturn = new Permis[permissions.Count];

            for (int i = 0; i < permissions.Count; i++)
            {
                // Each item must be a Core Permission; any other type throws InvalidCastException,
                // and a null item makes the constructor throw XmlSerializeException.
                toReturn[i] = new Permis((Connectivity.Core.Objects.Permission)permissions[i]);
            }

            return toReturn;
        }

        #endregion Public methods
    }
}
