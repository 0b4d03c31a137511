/*
 * Wraps a server-side custom entity definition as an XML-serializable object holding its id, name
 * and singular and plural display names.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v17
{
    [XmlTypeAttribute("CustEntDef")]
    public class CustomEntityDef
    {
        [XmlAttributeAttribute(AttributeName = "Name")]
        public string m_name;

        [XmlAttributeAttribute(AttributeName = "DispName")]
        public string m_displayName;

        [XmlAttributeAttribute(AttributeName = "DispNamePlural")]
        public string m_dispNamePlural;

        /// <summary>
        /// Keeps -1 when the object is built by the parameterless constructor or from a null server
        /// object.
        /// </summary>
        [XmlAttributeAttribute(AttributeName = "Id")]
        public long m_id = -1;

        public CustomEntityDef() { }

        public CustomEntityDef(Core.Objects.CustomEntityDef def)
        {
            if (def != null)
            {
                this.m_id = def.CustomEntityDefId;
                this.m_name = def.Name;
                this.m_displayName = def.DisplayName;
                this.m_dispNamePlural = def.DisplayNamePlural;
            }
        }

        /// <summary>
        /// Returns null only for a null list. An empty list gives an empty array, and a null
        /// element gives an entry with id -1 and null strings rather than a null slot.
        /// </summary>
        public static CustomEntityDef[] ToArray(List<Core.Objects.CustomEntityDef> svcobjs)
        {
            if (svcobjs == null) return null;

            var cust = new CustomEntityDef[svcobjs.Count];

            int i = 0;
            foreach (var d in svcobjs)
            {
                cust[i++] = new CustomEntityDef(d);
            }

            return cust;
        }
    }
}
