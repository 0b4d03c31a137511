using System.Collections.Generic;
using System.Drawing;

namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// Interface for ExplorerWebPropertyProvider;
    /// </summary>
    public interface IWebPropertyProvider
    {
        /// <summary>
        /// Get name of property provider
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Load the PropertyDefinition list from Vault server or cache
        /// The key of the Dictionary is the ID of WebPropertyDefinition ID
        /// </summary>
        /// <returns>PropertyDefinition list</returns>
        Dictionary<long, WebPropertyDefinition> LoadPropertyList();

        /// <summary>
        /// Gets the dictionary of the WebProperyDefinition objects.
        /// </summary>
        /// <value>The PropertyDefinition list</value>
        Dictionary<long, WebPropertyDefinition> PropertyList { get; }

        /// <summary>
        /// Get property itens for explorer objects
        /// </summary>
        /// <param name="explorerObjects">Explorer objects</param>
        /// <param name="properties">specified properties</param>
        /// <returns>properties item</returns>
        List<WebPropertyItem> GetExplorerObjectProperties(System.Collections.ArrayList explorerObjects,
            List<WebPropertyDefinition> properties);

        /// <summary>
        /// Get web propertyitem by itter.
        /// </summary>
        /// <param name="itemIterationIDs">item iteration ids.</param>
        /// <param name="propertyDefIDs">property definition ids</param>
        /// <returns>WebPropertyItem list</returns>
        List<WebPropertyItem> GetPropertyItems(List<long> itemIterationIDs, List<long> propertyDefIDs);

        /// <summary>
        /// Get the display image for the specified property.
        /// </summary>
        /// <param name="explorerObject">The Explorer Object, Normally is IWebFileObject</param>
        /// <param name="propDef">The property definition</param>
        /// <param name="text">The text</param>
        /// <returns>The image</returns>
        Image GetPropertyDisplayImage(IWebExplorerObject explorerObject, WebPropertyDefinition propDef,
            string text);
        
        /// <summary>
        /// Get the display image for property columns' header.
        /// </summary>
        /// <param name="propDef">The property definition</param>
        /// <returns>The image for the header</returns>
        Image GetPropertyHeaderImage(WebPropertyDefinition propDef);
    }
}
