/*
 * Creates one ResourceUtil for the executing assembly when the class is first used and returns
 * that same instance from a static property.
 */
using Connectivity.Common;
using System.Reflection;

namespace Connectivity.Explorer.Package.ImportExport.Util
{
    public class GeneralUtil
    {
        private static ResourceUtil s_resourceUtil = new ResourceUtil(Assembly.GetExecutingAssembly());

        public GeneralUtil()
        {
        }

        public static ResourceUtil ResourceUtil
        {
            get
            {
                return s_resourceUtil;
            }
        }
    }
}
