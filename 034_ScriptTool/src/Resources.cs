namespace ScriptTool
{
    /// <summary>
    /// The strings of this program, embedded as "ScriptTool.Resource"; a missing name yields null.
    /// </summary>
    public class Resources
    {
        static System.Resources.ResourceManager m_resourceman = new System.Resources.ResourceManager("ScriptTool.Resource", System.Reflection.Assembly.GetExecutingAssembly());
        public static string GetString(string resourcename)
        {
            return m_resourceman.GetString(resourcename);
        }
    }
}
