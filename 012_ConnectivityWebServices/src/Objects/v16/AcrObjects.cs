using System;
using System.Xml;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    /// <summary>
    /// Represents all ACR URL Query Parameters together
    /// </summary>
    [XmlType("ADM")]
    public class Acr
    {
        #region public member variables

        /// <summary>
        /// Represents the Server parameter
        /// </summary>
        [XmlElement(ElementName = "Server")]
        public string m_server;

        /// <summary>
        /// Represents the Vault parameter
        /// </summary>
        [XmlElement(ElementName = "Vault")]
        public string m_vault;

        /// <summary>
        /// Represents the Operations element
        /// </summary>
        [XmlElement(ElementName = "Operations")]
        public AcrOperations m_operations;

        #endregion public member variables

        #region constructors

        /// <summary>
        /// Parameterless constructor for XML serialization
        /// </summary>
        public Acr()
        {
        }

        /// <summary>
        /// Constructor with all ACR parameters
        /// </summary>
        /// <param name="server">The Name of the Vault Server</param>
        /// <param name="vault">The Name of the Vault</param>
        /// <param name="objectType">The Type of the Object</param>
        /// <param name="objectId">The Id of the Object</param>
        /// <param name="command">The Command to be issued</param>
        public Acr(String server, String vault, String objectType, String objectId, String command)
        {
            this.m_server = server;
            this.m_vault = vault;
            this.m_operations = new AcrOperations(objectType, objectId, command);
        }

        /// <summary>
        /// Constructor without a concrete command
        /// </summary>
        /// <param name="server">The Name of the Vault Server</param>
        /// <param name="vault">The Name of the Vault</param>
        /// <param name="objectType">The Type of the Object</param>
        /// <param name="objectId">The Id of the Object</param>
        public Acr(String server, String vault, String objectType, String objectId)
        {
            this.m_server = server;
            this.m_vault = vault;
            // With this overload the command stays null, so GetQueryString omits the Command
            // parameter.
            this.m_operations = new AcrOperations(objectType, objectId);
        }

        #endregion constructors

        #region Public methods

        /// <summary>
        /// Builds only from the first operation; the constructors always create exactly one. The
        /// server is not part of the string. Example: vault "My Vault", id "42", type "File", no
        /// command gives "Vault=My%20Vault&amp;ObjectID=42&amp;ObjectType=File".
        /// </summary>
        public string GetQueryString()
        {
            AcrOperation operation0 = m_operations.m_operations[0];
            // Uri.EscapeDataString throws ArgumentNullException on null, so vault, object id and
            // object type must all be set. A deserialized Acr without operations fails earlier, at
            // the indexing above.
            string acrParams = "Vault=" + Uri.EscapeDataString(m_vault);
            acrParams += "&ObjectID=" + Uri.EscapeDataString(operation0.m_objectId);
            acrParams += "&ObjectType=" + Uri.EscapeDataString(operation0.m_objectType);
            // Command is optional; when it is null the parameter is left out entirely instead of
            // being sent empty.
            if (operation0.m_command != null)
            {
                acrParams += "&Command=" + Uri.EscapeDataString(operation0.m_command);
            }
            return acrParams;
        }

        #endregion Public methods

    }

    /// <summary>
    /// Represents all ACR opertaions
    /// </summary>
    [XmlType("Operations")]
    public class AcrOperations
    {
        /// <summary>
        /// Contains a single AcrOperation
        /// </summary>
        [XmlElement(ElementName = "Operation")]
        public AcrOperation[] m_operations;

        /// <summary>
        /// Parameterless constructor for XML serialization
        /// </summary>
        public AcrOperations()
        {
        }

        /// <summary>
        /// The operation with all data
        /// </summary>
        public AcrOperations(String objectType, String objectId, String command)
        {
            // Always holds a single operation, which GetQueryString reads at index 0.
            this.m_operations = new AcrOperation[]
            {
                new AcrOperation(objectType, objectId, command),
            };
        }

        /// <summary>
        /// The operation without a concrete command
        /// </summary>
        public AcrOperations(String objectType, String objectId)
        {
            this.m_operations = new AcrOperation[]
            {
                new AcrOperation(objectType, objectId),
            };
        }
    }

    /// <summary>
    /// Represents a single Operation element
    /// </summary>
    [XmlType("Operation")]
    public class AcrOperation
    {
        /// <summary>
        /// Represents the type of an object
        /// </summary>
        [XmlAttribute(AttributeName = "ObjectType")]
        public String m_objectType;

        /// <summary>
        /// Represents the Id of an object
        /// </summary>
        [XmlElement(ElementName = "ObjectID")]
        public String m_objectId;

        /// <summary>
        /// Represents a command
        /// </summary>
        [XmlElement(ElementName = "Command")]
        public String m_command;

        /// <summary>
        /// Parameterless constructor for XML serialization
        /// </summary>
        public AcrOperation()
        {
        }

        /// <summary>
        /// The AcrOperation with all data
        /// </summary>
        public AcrOperation(String objectType, String objectId, String command)
        {
            this.m_objectType = objectType;
            this.m_objectId = objectId;
            this.m_command = command;
        }

        /// <summary>
        /// The AcrOperation without a concrete command
        /// </summary>
        public AcrOperation(String objectType, String objectId)
        {
            this.m_objectType = objectType;
            // m_command is left at its default of null; that is what marks "no command" for
            // GetQueryString.
            this.m_objectId = objectId;
        }
    }
}
