// Stands in for the explorer framework's view styles (Connectivity.Explorer.Framework.ViewStyleManager):
// named grid layouts ("contexts") grouped by the type of object a view shows.
using System;
using System.Collections.Generic;

namespace Connectivity.Explorer.Framework
{
    public class ViewStyleManager
    {
        public class ViewStyleDefinition
        {
            public string ContextName { get; set; }
            public string DisplayName { get; set; }
            public override string ToString() { return DisplayName ?? ContextName; }
        }

        public class ViewStyleGroup
        {
            public ViewStyleGroup(string typeName) { TypeName = typeName; }
            public string TypeName { get; private set; }
            public readonly List<ViewStyleDefinition> StockStyles = new List<ViewStyleDefinition>();
            public ViewStyleDefinition DefaultStyle { get; set; }
        }

        readonly Dictionary<string, ViewStyleGroup> m_groups = new Dictionary<string, ViewStyleGroup>();
        readonly Dictionary<string, ViewStyleDefinition> m_locationStyles = new Dictionary<string, ViewStyleDefinition>();

        public ViewStyleGroup ActiveGroup { get; set; }

        /// <summary>The group of view styles for objects of a type; made when asked to and missing.</summary>
        public ViewStyleGroup GetGroup(Type type, bool create)
        {
            ViewStyleGroup group;
            if (!m_groups.TryGetValue(type.FullName, out group) && create)
                m_groups[type.FullName] = group = new ViewStyleGroup(type.FullName);
            return group;
        }

        public bool RemoveGroup(Type type)
        {
            return m_groups.Remove(type.FullName);
        }

        /// <summary>The style the user chose for a location (a URI), or null.</summary>
        public ViewStyleDefinition GetLocationStyle(string uri)
        {
            ViewStyleDefinition style;
            return uri != null && m_locationStyles.TryGetValue(uri, out style) ? style : null;
        }

        public void SetLocationStyle(string uri, ViewStyleDefinition style)
        {
            m_locationStyles[uri] = style;
        }
    }
}
