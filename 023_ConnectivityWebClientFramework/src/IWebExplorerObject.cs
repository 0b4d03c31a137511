using System;

namespace Connectivity.WebClient.Framework
{
    /// <summary>
    /// Interface to support web component and Explorer Object are mapped to each other.
    /// For each web component we make Explorer Object mapped to it.
    /// </summary>
    public interface IWebExplorerObject
    {

        /// <summary>
        /// Gets the name of the object.
        /// </summary>
        /// <value>The name of the object.</value>
        String Name
        {
            get;
        }

        /// <summary>
        /// Gets the id of the object.
        /// </summary>
        /// <value>The object id.</value>
        long Id
        {
            // Used as the object id; each grid row holds one object's property items.
            get;
        }

        /// <summary>
        /// Gets the master id of the object.
        /// </summary>
        long MasterId
        {
            // Shared by all versions of the same object, unlike Id.
            get;
        }

        /// <summary>
        /// Get the image url for the specifed image type.
        /// </summary>
        /// <param name="typeEnum">The image type.</param>
        /// <returns>The url of the image.</returns>
        string GetImageUrl(ImageType typeEnum);
    }
}
