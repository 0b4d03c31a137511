/*
 * Carries a BOM scheme's settings across the XML web-service boundary and converts them to and
 * from the currency-side BOMScheme. The converting constructor and Set copy the id, root component
 * id and three flags, and map the scheme type by name, falling back to Structured. The two ToArray
 * overloads convert arrays in each direction and return null for null or empty input.
 * XmlSerializer writes the public m_ fields as attributes of a BOMSchm element.
 */
using System.Xml.Serialization;

using Ex = Connectivity.Web.Services.Objects.XmlSerializeException;
using CSObj = Connectivity.ContentSourceProperties.Currency.BOMScheme;

namespace Connectivity.Web.Services.Objects.v18
{
    [XmlType("BOMSchm")]
    public class BOMScheme
    {
        #region Enums

        /// <summary>
        /// Structured is 0, so a parameterless instance starts as Structured, which is also the
        /// value used for any unmapped type.
        /// </summary>
        public enum SchemeTypeEnum
        {
            Structured = 0,
            PartsOnly
        }
        #endregion

        /// <summary>
        /// Parameterless constructor.
        /// </summary>
        public BOMScheme() { }

        /// <summary>
        /// Constructor to set all properities correctly.
        /// </summary>
        /// <param name="schemeId">Database ID of scheme</param>
        /// <param name="schemeType">Scheme type</param>
        /// <param name="rootCompId">Database ID of root BOM component</param>
        /// <param name="inseperableAsPart">Treat inseparable components as parts.</param>
        /// <param name="inseperablePromotesPurchased">Promote inseparable purchased properties to BOM.</param>
        /// <param name="purchasedAsPart">Treat purchased components as parts.</param>
        public BOMScheme(int schemeId,
                            SchemeTypeEnum schemeType,
                            long rootCompId,
                            bool inseperableAsPart,
                            bool inseperablePromotesPurchased,
                            bool purchasedAsPart)
        {
            // The int scheme id widens into the long field; none of the values is checked.
            m_id = schemeId;
            m_schemeType = schemeType;
            m_rootCompId = rootCompId;
            m_inseperableAsPart = inseperableAsPart;
            m_inseperablePromotesPurchased = inseperablePromotesPurchased;
            m_purchasedAsPart = purchasedAsPart;
        }

        public BOMScheme(CSObj srvobj)
        {
            // Goes through Set, so a null service object throws before any field is written.
            Set(srvobj);
        }

        public void Set(CSObj srvobj)
        {
            // The check runs first, so a throw on an existing instance leaves its fields as they
            // were; otherwise every field is overwritten.
            if (srvobj == null)
            {
                throw new Ex(typeof(CSObj));
            }
            m_id = srvobj.SchemeId;
            m_rootCompId = srvobj.RootCompId;
            m_inseperableAsPart = srvobj.InseperableAsPart;
            m_inseperablePromotesPurchased = srvobj.InseperablePromotesPurchased;
            m_purchasedAsPart = srvobj.PurchasedAsPart;

            // Matching by name keeps the two enums independent of each other's numbering; an
            // unknown value becomes Structured.
            switch (srvobj.SchemeType)
            {
                case CSObj.SchemeTypeEnum.PartsOnly:
                    m_schemeType = SchemeTypeEnum.PartsOnly;
                    break;
                case CSObj.SchemeTypeEnum.Structured:
                    m_schemeType = SchemeTypeEnum.Structured;
                    break;
                default:
                    m_schemeType = SchemeTypeEnum.Structured;
                    break;
            }
        }

        /// <summary>
        /// Null or empty input yields null. Each element goes through the converting constructor,
        /// so a null element throws and no array is returned.
        /// </summary>
        public static BOMScheme[] ToArray(CSObj[] srvobjs)
        {
            BOMScheme[] objs = null;
            if (srvobjs != null && srvobjs.Length > 0)
            {
                int len = srvobjs.Length;
                objs = new BOMScheme[len];
                for (int i = 0; i < len; i++)
                {
                    objs[i] = new BOMScheme(srvobjs[i]);
                }
            }
            return objs;
        }

        /// <summary>
        /// Reverse conversion: null or empty input gives null, and a null element leaves null at
        /// its index instead of throwing.
        /// </summary>
        public static CSObj[] ToArray(BOMScheme[] webobjs)
        {
            CSObj[] objs = null;
            if (webobjs != null && webobjs.Length > 0)
            {
                int len = webobjs.Length;
                objs = new CSObj[len];
                for (int i = 0; i < len; i++)
                {
                    if (webobjs[i] != null)
                    {
                        // Starts at Structured, so a type outside the two named members is sent as
                        // Structured.
                        CSObj.SchemeTypeEnum tmpSchemeType = CSObj.SchemeTypeEnum.Structured;
                        switch (webobjs[i].SchemeType)
                        {
                            case SchemeTypeEnum.Structured:
                                tmpSchemeType = CSObj.SchemeTypeEnum.Structured;
                                break;
                            case SchemeTypeEnum.PartsOnly:
                                tmpSchemeType = CSObj.SchemeTypeEnum.PartsOnly;
                                break;
                        }

                        // Builds the service object from the Id property, which holds the widened
                        // scheme id, plus the mapped type, root id and three flags.
                        objs[i] = new CSObj(webobjs[i].Id,
                                            tmpSchemeType,
                                            webobjs[i].RootCompId,
                                            webobjs[i].InseperableAsPart,
                                            webobjs[i].InseperablePromotesPurchased,
                                            webobjs[i].PurchasedAsPart);
                    }
                }
            }
            return objs;
        }

        /// <summary>
        /// Each public field becomes an attribute of BOMSchm under the short name shown. Both ids
        /// start at -1 on a parameterless instance.
        /// </summary>
        [XmlAttribute(AttributeName = "Id")]
        public long m_id = -1;
        [XmlAttribute(AttributeName = "SchmTyp")]
        public SchemeTypeEnum m_schemeType;
        [XmlAttribute(AttributeName = "RootCompId")]
        public long m_rootCompId = -1;
        [XmlAttribute(AttributeName = "InsepAsPrt")]
        public bool m_inseperableAsPart;
        [XmlAttribute(AttributeName = "InsepPrmtsPrch")]
        public bool m_inseperablePromotesPurchased;
        [XmlAttribute(AttributeName = "PrchAsPrt")]
        public bool m_purchasedAsPart;

        /// <summary>
        /// These properties are get-only, so XmlSerializer ignores them; the reverse ToArray reads
        /// the fields through them.
        /// </summary>
        public long Id { get { return m_id; } }
        public SchemeTypeEnum SchemeType { get { return m_schemeType; } }
        public long RootCompId { get { return m_rootCompId; } }
        public bool InseperableAsPart { get { return m_inseperableAsPart; } }
        public bool InseperablePromotesPurchased { get { return m_inseperablePromotesPurchased; } }
        public bool PurchasedAsPart { get { return m_purchasedAsPart; } }
    }
}
