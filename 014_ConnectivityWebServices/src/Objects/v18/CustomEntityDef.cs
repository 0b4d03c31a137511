/*
 * Converts core custom entity definitions into XML-serializable objects whose public fields map to
 * short attribute names. ToArray wraps each list element through the copying constructor and keeps
 * the list order.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v18
{
    [XmlType("CustEntDef")]
    public class CustomEntityDef
    {
        [XmlAttribute(AttributeName = "Name")]
        public string m_name;
        [XmlAttribute(AttributeName = "DispName")]
        public string m_displayName;
        [XmlAttribute(AttributeName = "DispNamePlural")]
        public string m_dispNamePlural;
        [XmlAttribute(AttributeName = "Id")]
        public long m_id = -1;

        public CustomEntityDef()
        {
        }
        public CustomEntityDef(Connectivity.Core.Objects.CustomEntityDef def)
        {
            if (def != null)
            {
                m_id = def.CustomEntityDefId;
                m_name = def.Name;
                m_displayName = def.DisplayName;
                m_dispNamePlural = def.DisplayNamePlural;
            }
        }

        public static CustomEntityDef[] ToArray(List<Connectivity.Core.Objects.CustomEntityDef> svcobjs)
        {
            // A null list yields null, while an empty list yields an empty array.
            if (svcobjs == null) return null;
            CustomEntityDef[] so = new CustomEntityDef[svcobjs.Count];
            int i = 0;
            foreach (Connectivity.Core.Objects.CustomEntityDef p in svcobjs)
            {
                so[i++] = new CustomEntityDef(p);
            }

            return so;
        }
    }
}
