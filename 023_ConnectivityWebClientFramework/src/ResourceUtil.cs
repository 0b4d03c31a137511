namespace Connectivity.WebClient.Framework
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// Reads the strings of one of this assembly's resource files (e.g. "Resource" for
    /// Connectivity.WebClient.Framework.Resource.resources), in the current UI culture.
    /// </summary>
    public class ResourceUtil
    {
        private ResourceManager m_resources;

        public ResourceUtil(string resourceName)
        {
            m_resources = new ResourceManager(typeof(ResourceUtil).Namespace + "." + resourceName, typeof(ResourceUtil).Assembly);
        }

        /// <summary>
        /// The string of that name; an empty string when the resources lack it.
        /// </summary>
        public string GetString(string name)
        {
            try
            {
                return m_resources.GetString(name, CultureInfo.CurrentUICulture) ?? string.Empty;
            }
            catch (MissingManifestResourceException)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The string of that name with the arguments filled in ({0}, {1}...). A name the resources
        /// lack is taken as the format itself.
        /// </summary>
        public string Format(string name, params object[] args)
        {
            string format = GetString(name);
            if (format.Length == 0)
                format = name;
            return string.Format(format, args);
        }
    }
}
