/*
 * Looks up message text by name in the executing assembly's embedded resources, used for installer
 * error messages.
 */
using System.Text;

namespace Autodesk.CustomActions
{
    public class Resources
    {
        static System.Resources.ResourceManager m_resourceman = new System.Resources.ResourceManager("ConfigEditor.Resource", System.Reflection.Assembly.GetExecutingAssembly());
        public static string GetString(string resourcename)
        {
            return m_resourceman.GetString(resourcename);
        }
    }
}
