// Stands in for the client's common helpers (Connectivity.Common): fonts, string resources,
// objects that persist themselves to a file, and the request runtime that runs requests.
using System;
using System.Drawing;
using System.Reflection;
using System.Resources;

namespace Connectivity.Common
{
    public static class SystemFonts
    {
        /// <summary>The font of icon titles (the dialogs' base font).</summary>
        public static Font IconTitleFont { get { return System.Drawing.SystemFonts.IconTitleFont ?? System.Windows.Forms.Control.DefaultFont; } }
    }

    public static class FontUtils
    {
        public static Font CreateDerivativeFont(Font font, FontStyle style)
        {
            return new Font(font, style);
        }

        public static Font CreateDerivativeFont(Font font, float sizeInPoints, FontStyle style)
        {
            return new Font(font.FontFamily, sizeInPoints, style, GraphicsUnit.Point);
        }
    }

    /// <summary>Reads strings of an assembly's "&lt;assembly name&gt;.Resource" resources.</summary>
    public class ResourceUtil
    {
        readonly ResourceManager m_resources;

        public ResourceUtil(Assembly assembly)
        {
            m_resources = new ResourceManager(assembly.GetName().Name + ".Resource", assembly);
        }

        /// <summary>The string, or the name itself when the resources lack it.</summary>
        public string GetString(string name)
        {
            try
            {
                return m_resources.GetString(name) ?? name;
            }
            catch (MissingManifestResourceException)
            {
                return name;
            }
        }
    }

    /// <summary>An object kept in a file of its own (user settings...).</summary>
    public interface IPersistentObject
    {
        void Save(string fileName);
        void Load(string fileName);
        void Remove(string identifier);
    }
}
