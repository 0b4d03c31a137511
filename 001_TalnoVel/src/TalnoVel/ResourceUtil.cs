using System;
using System.Resources;
using System.Reflection;

namespace TalnoVel
{
    /// <summary>
    /// Utility for loading resource string.
    /// </summary>
    public class ResourceUtil
    {
        /// <summary>
        /// The resource manger loaded once at the first instance creation by
        /// this class.
        /// </summary>
        private ResourceManager m_resources = null;

        /// <summary>
        /// Create a new instacne of resource utility.
        /// </summary>
        /// <param name="resourceFileName"></param>
        /// <param name="assembly"></param>
        public ResourceUtil(string resourceFileName, Assembly assembly)
        {
            m_resources = new ResourceManager(resourceFileName, assembly);
        }

        /// <summary>
        /// Given a resource name, find the string associtaed with it.
        /// </summary>
        /// <param name="resourceName">the name of the resource string</param>
        /// <returns>a resource string not formatted</returns>
        public string GetString(string resourceName)
        {
            // When a name is missing, the name is returned followed by placeholders {0} to {9}.
            // Format then still shows the name and up to ten arguments instead of throwing.
            string errorMessage = resourceName + ":{0} {1} {2} {3} {4} {5} {6} {7} {8} {9}";
            try
            {
                string resourceString = m_resources.GetString(resourceName);
                if (resourceString != null)
                 {
                   errorMessage = resourceString;
                }
            }

            catch (Exception) { }

            return errorMessage;
        }

      /// <summary>
      /// Given a resource name, find the string associtaed with it.
      /// </summary>
      /// <param name="resourceName">the name of the resource string</param>
      /// <param name="overrideassert">unused; null is returned if not found</param>
      /// <returns>a resource string not formatted</returns>
      public string GetString(string resourceName, bool overrideassert)
      {
         // Returns null for a missing name, and exceptions from the manager are not caught here.
         return m_resources.GetString(resourceName);
      }


        public string SingleQuote(object source)
        {
            return string.Format("\'{0}\'", source);
        }

        public string DoubleQuote(object source)
        {
            return string.Format("\"{0}\"", source);
        }

        /// <summary>
        /// Given a template name, where {0} {1} {2} are in the strings, fill the values in to get out 
        /// a formatted string. Same as the C# string.Format() function.
        /// </summary>
        /// <param name="templateName">the template name</param>
        /// <param name="values">the list of values to be filled in.</param>
        /// <returns>a formatted string</returns>
        public string Format(string templateName, params object[] values)
        {
            string returnResult = GetString(templateName);
            // string.Format throws when the template uses more placeholders than the values
            // supplied.
            return string.Format(returnResult, values);
        }

        /// <summary>
        /// Given a string of the resource name, get the resource object.
        /// </summary>
        /// <param name="resourceName">resourc name</param>
        /// <returns>actual resource object</returns>
        public object GetResource(string resourceName)
        {
            return m_resources.GetObject(resourceName);
        }
    }
}
