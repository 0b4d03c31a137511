/*
 * Holds the XML-serialized form of a content source property definition used by the v16 web
 * services, and converts it to and from two other shapes: the server-side Currency definition and
 * the Filestore proxy's CtntSrcPropDef. Constructors build one instance from either source, while
 * the static helpers convert whole collections in each direction. Enum values cross between the
 * shapes by numeric casts, except the Filestore definition type, which is mapped case by case.
 * Every collection helper returns null, not an empty result, when given null or an empty input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Connectivity.ContentSourceProperties.Currency;
using Connectivity.Core.Objects;
using PropertyDataTypeEnum = Connectivity.ContentSourceProperties.Currency.PropertyDataTypeEnum;
using PropertyDefTypeEnum = Connectivity.ContentSourceProperties.Currency.PropertyDefTypeEnum;
using ReadWriteEnum = Connectivity.ContentSourceProperties.Currency.ReadWriteEnum;
using ClassificationEnum = Connectivity.ContentSourceProperties.Currency.ClassificationEnum;
using ServerContentSourcePropertyDefinition = Connectivity.ContentSourceProperties.Currency.ContentSourcePropertyDefinition;
using CSPDefTypes = Connectivity.Server.Proxies.FilestoreService.CSPDefTypes;


namespace Connectivity.Web.Services.Objects.v16
{
    /// <summary>
    /// The short XML type and attribute names below form the wire format, so renaming them changes
    /// what clients must send and read.
    /// </summary>
    [XmlType("CtntSrcPropDef")]
    public class ContentSourcePropertyDefinition
    {
        #region Field Members

        /// <summary>
        /// Fields are public so XmlSerializer can write them as attributes; the two strings start
        /// empty rather than null.
        /// </summary>
        [XmlAttribute(AttributeName = "CtntSrcId")]
        public Int64 m_ctntSrcId;
        [XmlAttribute(AttributeName = "DispName")]
        public String m_displayName = String.Empty;
        [XmlAttribute(AttributeName = "Moniker")]
        public String m_moniker = String.Empty;
        [XmlAttribute(AttributeName = "MapDirection")]
        public SupportedMappingDirection m_supportedMappingDir;
        [XmlAttribute(AttributeName = "CanCreateNew")]
        public Boolean m_canCreateNew;
        [XmlAttribute(AttributeName = "Classification")]
        public Classification m_classification;
        [XmlAttribute(AttributeName = "Typ")]
        public Objects.v16.DataType m_datatype;
        [XmlAttribute(AttributeName = "CtntSrcDefTyp")]
        public CtntSrcPropDefTypesEnum m_cspdefType;

        #endregion

        #region Constructors

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild instances while
        /// deserializing.
        /// </summary>
        public ContentSourcePropertyDefinition() { }

        /// <summary>
        /// Each enum argument is cast to its local counterpart by underlying numeric value, not by
        /// name, so the two enum sets must keep matching values.
        /// </summary>
        public ContentSourcePropertyDefinition(Int64 contentSourceId, String definitionDisplayName, String moniker, PropertyDataTypeEnum dataType, PropertyDefTypeEnum cspdefType, ReadWriteEnum supportedMapDir, Boolean canCreateNew, ClassificationEnum classification)
        {
            m_ctntSrcId = contentSourceId;
            m_displayName = definitionDisplayName;
            m_moniker = moniker;
            m_supportedMappingDir = (SupportedMappingDirection)supportedMapDir;
            m_canCreateNew = canCreateNew;
            m_classification = (Classification)classification;
            m_datatype = (Objects.v16.DataType)dataType;
            m_cspdefType = (CtntSrcPropDefTypesEnum)cspdefType;
        }

        public ContentSourcePropertyDefinition(ServerContentSourcePropertyDefinition srvCtntSrcPropDef)
        {
            if (srvCtntSrcPropDef == null)
            {
                // A null source throws rather than producing an empty definition.
                throw new XmlSerializeException(typeof(ServerContentSourcePropertyDefinition));
            }

            // Copies the server definition field by field, using the same value-preserving enum
            // casts as the constructor above.
            m_ctntSrcId = srvCtntSrcPropDef.ContentSourceId();
            m_displayName = srvCtntSrcPropDef.DisplayName;
            m_moniker = srvCtntSrcPropDef.Moniker;
            m_supportedMappingDir = (SupportedMappingDirection)srvCtntSrcPropDef.SupportedMapDir;
            m_canCreateNew = srvCtntSrcPropDef.CanCreateNew;
            m_classification = (Classification)srvCtntSrcPropDef.Classification;
            m_datatype = (Objects.v16.DataType)srvCtntSrcPropDef.DataType;
            m_cspdefType = (CtntSrcPropDefTypesEnum)srvCtntSrcPropDef.Type;
        }

        public ContentSourcePropertyDefinition(Connectivity.Server.Proxies.FilestoreService.CtntSrcPropDef fsCtntSrcPropDef)
        {
            if (fsCtntSrcPropDef == null)
            {
                // A null Filestore source is also rejected, with the exception naming the server
                // definition type.
                throw new XmlSerializeException(typeof(ServerContentSourcePropertyDefinition));
            }

            m_ctntSrcId = fsCtntSrcPropDef.CtntSrcId;
            m_displayName = fsCtntSrcPropDef.DispName;
            m_moniker = fsCtntSrcPropDef.Moniker;
            m_supportedMappingDir = (SupportedMappingDirection)fsCtntSrcPropDef.MapDirection;
            m_canCreateNew = fsCtntSrcPropDef.CanCreateNew;
            m_classification = (Classification)fsCtntSrcPropDef.Classification;
            m_datatype = (Objects.v16.DataType)fsCtntSrcPropDef.Typ;
            // The definition type is mapped by name rather than cast, so a Filestore value with no
            // listed case never slips through as an unchecked number.
            switch (fsCtntSrcPropDef.CtntSrcDefTyp)
            {
                case CSPDefTypes.None:
                    m_cspdefType = CtntSrcPropDefTypesEnum.None;
                    break;
                case CSPDefTypes.File:
                    m_cspdefType = CtntSrcPropDefTypesEnum.File;
                    break;
                case CSPDefTypes.Component:
                    m_cspdefType = CtntSrcPropDefTypesEnum.Component;
                    break;
                case CSPDefTypes.RefDes:
                    m_cspdefType = CtntSrcPropDefTypesEnum.RefDes;
                    break;
                case CSPDefTypes.All:
                    m_cspdefType = CtntSrcPropDefTypesEnum.All;
                    break;
                // Any value not named above stops construction with an ApplicationException.
                default:
                    throw new ApplicationException("Unknown value");
            }
        }

        #endregion

        #region Utils

        /// <summary>
        /// Null or an empty collection returns null; for example three server definitions give an
        /// array of length 3 filled in enumeration order.
        /// </summary>
        public static ContentSourcePropertyDefinition[] ToArray(ICollection<ServerContentSourcePropertyDefinition> srvCtntSrcPropDefs)
        {
            if (srvCtntSrcPropDefs == null || srvCtntSrcPropDefs.Count == 0)
            {
                return null;
            }

            int index = 0;
            // The array is sized from Count before enumerating, and index advances once per item,
            // so both must agree for the fill to be complete.
            ContentSourcePropertyDefinition[] ctntSrcPropDefs = new ContentSourcePropertyDefinition[srvCtntSrcPropDefs.Count];
            foreach (ServerContentSourcePropertyDefinition prop in srvCtntSrcPropDefs)
            {
                ctntSrcPropDefs[index++] = new ContentSourcePropertyDefinition(prop);
            }

            return ctntSrcPropDefs;
        }

        /// <summary>
        /// Same null-for-empty rule as the collection overload; the LINQ projection keeps the input
        /// order.
        /// </summary>
        public static ContentSourcePropertyDefinition[] ToArray(Connectivity.Server.Proxies.FilestoreService.CtntSrcPropDef[] fsCtntSrcPropDefs)
        {
            if (fsCtntSrcPropDefs == null || fsCtntSrcPropDefs.Length == 0)
            {
                return null;
            }

            // Each element goes through the Filestore constructor, so one unknown definition type
            // throws and no partial array is returned.
            return fsCtntSrcPropDefs.Select(prop => new ContentSourcePropertyDefinition(prop)).ToArray();
        }

        /// <summary>
        /// Converts back to server definitions one for one by index, returning null for null or
        /// empty input.
        /// </summary>
        public static ServerContentSourcePropertyDefinition[] ToServerObjects(ContentSourcePropertyDefinition[] ctntSrcPropDefs)
        {
            if (ctntSrcPropDefs == null || ctntSrcPropDefs.Length == 0)
            {
                return null;
            }

            ServerContentSourcePropertyDefinition[] srvCtntSrcPropDefs = new ServerContentSourcePropertyDefinition[ctntSrcPropDefs.Length];
            for (int index = 0; index < ctntSrcPropDefs.Length; index++)
            {
                ContentSourcePropertyDefinition prop = ctntSrcPropDefs[index];

                // The display name fills both of the first two constructor arguments, an empty
                // string fills the eighth, and the enum fields are cast back by numeric value, so
                // a definition read in and then written out keeps its enum numbers.
                srvCtntSrcPropDefs[index] = new ServerContentSourcePropertyDefinition(prop.m_displayName,
                                                                                      prop.m_displayName,
                                                                                      prop.m_moniker,
                                                                                      (PropertyDataTypeEnum)prop.m_datatype,
                                                                                      (ReadWriteEnum)prop.m_supportedMappingDir,
                                                                                      prop.m_canCreateNew,
                                                                                      (ClassificationEnum)prop.m_classification,
                                                                                      String.Empty,
                                                                                      (PropertyDefTypeEnum)prop.m_cspdefType,
                                                                                      prop.m_ctntSrcId);
            }
            return srvCtntSrcPropDefs;
        }

        /// <summary>
        /// Same conversion as ToServerObjects, but it returns a List; it too returns null, not an
        /// empty list, for null or empty input.
        /// </summary>
        public static List<ServerContentSourcePropertyDefinition> ToServerList(ContentSourcePropertyDefinition[] ctntSrcPropDefs)
        {
            if (ctntSrcPropDefs == null || ctntSrcPropDefs.Length == 0)
            {
                return null;
            }

            List<ServerContentSourcePropertyDefinition> srvCtntSrcPropDefs = new List<ServerContentSourcePropertyDefinition>();
            for (int index = 0; index < ctntSrcPropDefs.Length; index++)
            {
                ContentSourcePropertyDefinition prop = ctntSrcPropDefs[index];

                srvCtntSrcPropDefs.Add(new ServerContentSourcePropertyDefinition(prop.m_displayName,
                                                                                      prop.m_displayName,
                                                                                      prop.m_moniker,
                                                                                      (PropertyDataTypeEnum)prop.m_datatype,
                                                                                      (ReadWriteEnum)prop.m_supportedMappingDir,
                                                                                      prop.m_canCreateNew,
                                                                                      (ClassificationEnum)prop.m_classification,
                                                                                      String.Empty,
                                                                                      (PropertyDefTypeEnum)prop.m_cspdefType,
                                                                                      prop.m_ctntSrcId));
            }
            return srvCtntSrcPropDefs;
        }

        #endregion
    }
}
