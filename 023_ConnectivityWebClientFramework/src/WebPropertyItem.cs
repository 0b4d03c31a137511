namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// The propertyItem class
    /// </summary>
    public class WebPropertyItem
    {
        /// <summary>
        /// Immutable identity: object id and definition id are set once in the constructor.
        /// </summary>
        private long m_objectId;
        private long m_pdId;
        /// <summary>
        /// Value may be any object and can be replaced later; grid code turns it into text with
        /// ToString.
        /// </summary>
        private object m_value;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="objId">The object id</param>
        /// <param name="pdId">The property defination id</param>
        /// <param name="val">The property value</param>
        public WebPropertyItem(long objId, long pdId, object val)
        {
            m_objectId = objId;
            m_pdId = pdId;
            m_value = val;
        }

        /// <summary>
        /// Gets the related object id
        /// </summary>
        public long ObjectId
        {
            get
            {
                return m_objectId;
            }
        }

        /// <summary>
        /// Gets the related PropertyDefinition Id
        /// </summary>
        public long PropertyDefinitionId
        {
            get
            {
                return m_pdId;
            }
        }

        /// <summary>
        /// Gets or sets the value of the property.
        /// </summary>
        public object Value
        {
            get
            {
                return m_value;
            }
            set
            {
                m_value = value;
            }
        }
    }
}
