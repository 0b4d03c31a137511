/*
 * Keeps a process-wide registry mapping each CLR type of explorer object to the
 * IWebExplorerObjectType that describes it. Descriptors are added once through Register, looked up
 * by type through the indexer, enumerated, and queried by GetTypeContainers, which uses each
 * descriptor's treenode provider to find which types can hold another.
 */
namespace Connectivity.WebClient.Framework
{
    using System;
    using System.Web;

    using System.Collections;

    using Microsoft.Web.Services3;


    using Connectivity.Request.Foundation.Currency;

    /// <summary>
    /// Subclasses supply the described Type; the treenode provider defaults to null, and
    /// GetTypeContainers skips such descriptors.
    /// </summary>
    [Serializable()]
    public abstract class IWebExplorerObjectType
    {
        // what type does this supports?
        public abstract Type Type { get; }

        // get the treenode provider...
        public virtual ITreenodeProvider TreenodeProvider { get { return null; } }
        
        // get the object resolver...
        public virtual IObjectResolver ObjectResolver { get { return null; } }

        // load default property definition list from application settings
        private ArrayList LoadDefaultPropDefList()
        {            
            return null;
        }
    }

    /// <summary>
    /// Handles predefined types available for use.
    /// </summary>
    public class ExplorerObjectTypeManager: IEnumerable
    {

        /// <summary>
        /// Created by the static initializer, so Instance never returns null.
        /// </summary>
        private static ExplorerObjectTypeManager m_instance = new ExplorerObjectTypeManager();

        public static ExplorerObjectTypeManager Instance
        {
            get
            {
                return m_instance;
            }
        }

        /// <summary>
        /// Keyed by each descriptor's Type; the values are the descriptors themselves.
        /// </summary>
        private Hashtable m_objectTypes = new Hashtable();

        private ExplorerObjectTypeManager() {}

        /// <summary>
        /// Gets the types that contain the given type
        /// </summary>
        /// <param name="contained">The object type to query</param>
        /// <returns>An arraylist of object types.</returns>
        public ArrayList GetTypeContainers(IWebExplorerObjectType contained)
        {
            ArrayList types = new ArrayList();

            foreach (DictionaryEntry entry in m_objectTypes)
            {
                IWebExplorerObjectType type = entry.Value as IWebExplorerObjectType;
                if (type != null && type.TreenodeProvider != null &&
                    type.TreenodeProvider.GetContainedType() != null)
                {
                    IWebExplorerObjectType containedType = type.TreenodeProvider.GetContainedType();
                    // Matches when the queried descriptor's runtime class derives from the
                    // contained descriptor's class, or when both are the same instance; two
                    // distinct instances of one class do not match.
                    if (contained.GetType().IsSubclassOf(containedType.GetType())
                        ||
                        contained == containedType)
                    {
                        types.Add(type);
                    }
                }
            }
            return types;
        }

        public void Register(IWebExplorerObjectType explorertype)
        {
            // Rejects descriptors whose Type is not assignable to IWebExplorerObject; a second
            // registration for the same Type throws with the type name as message.
            if (!typeof(IWebExplorerObject).IsAssignableFrom(explorertype.Type))
                throw new ApplicationException("Invalid type registration");

            if (m_objectTypes.Contains(explorertype.Type))
                throw new ApplicationException(explorertype.Type.ToString());

            m_objectTypes.Add(explorertype.Type, explorertype);
        }


        public IWebExplorerObjectType this[Type objecttype]
        {
            get
            {
                // Returns null for an unregistered type, since Hashtable indexing gives null for a
                // missing key.
                return m_objectTypes[objecttype] as IWebExplorerObjectType;
            }
        }

        public IEnumerator GetEnumerator()
        {
            // Yields the descriptors in Hashtable order, which is unspecified.
            return (m_objectTypes.Values.GetEnumerator());
        }
    }
}
