/*
 * Converts server-side property definition migration map pairs into a web-service type that
 * XML-serializes each pair as a "TripleSysNamePair" element with "Triple" and "SysName"
 * attributes. The converting constructor copies a single pair through Set. The SetArray overloads
 * and the ToArray helpers build arrays by running that constructor on each element, and leave the
 * result null when the source has no elements.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml;

using ex = Connectivity.Core.Exceptions;

namespace Connectivity.Web.Services.Objects.v16
{
    [System.Xml.Serialization.XmlType("TripleSysNamePair")]
    public class PropertyDefMigrationMapPair
    {
        [System.Xml.Serialization.XmlAttribute(AttributeName="Triple")]
        public string m_oldTriplicate;

        [System.Xml.Serialization.XmlAttribute(AttributeName = "SysName")]
        public string m_newSystemName;

        public PropertyDefMigrationMapPair(string oldTriplicate, string newSystemName)
        {
            m_oldTriplicate = oldTriplicate;
            m_newSystemName = newSystemName;
        }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances during
        /// deserialization.
        /// </summary>
        public PropertyDefMigrationMapPair() 
        {
        }

        public PropertyDefMigrationMapPair(Core.Objects.PropertyDefMigrationMapPair srvSidePropDefMgrtMapPair)
        {
            this.Set(srvSidePropDefMgrtMapPair);
        }

        public void Set(Core.Objects.PropertyDefMigrationMapPair srvSidePropDefMgrtMapPair)
        {
            // Casting to object keeps this a plain reference test, even if the server type
            // overloads ==. A null source throws instead of leaving the fields unset.
            if ((object)srvSidePropDefMgrtMapPair == null)
                throw new XmlSerializeException(typeof(Core.Objects.PropertyDefMigrationMapPair));

            m_oldTriplicate = srvSidePropDefMgrtMapPair.OldTriplicate;
            m_newSystemName = srvSidePropDefMgrtMapPair.NewSystemName;
        }

        public static void SetArray(out PropertyDefMigrationMapPair[] wspropDefMgrtMapArr, ArrayList srvPropDefMgrtMapArr)
        {
            // An empty source leaves this null, so callers get null rather than a zero-length
            // array.
            wspropDefMgrtMapArr = null;

            // Any element that is not the server pair type makes this cast fail. A null element
            // gets through here but throws in Set.
            Core.Objects.PropertyDefMigrationMapPair[] propDefMgrtMapArr =
                    (Core.Objects.PropertyDefMigrationMapPair[])
                            srvPropDefMgrtMapArr.ToArray(typeof(Core.Objects.PropertyDefMigrationMapPair));

            if (propDefMgrtMapArr.Length > 0)
            {
                wspropDefMgrtMapArr = new PropertyDefMigrationMapPair[propDefMgrtMapArr.Length];

                for (int i = 0; i < propDefMgrtMapArr.Length; i++)
                {
                    wspropDefMgrtMapArr[i] = new PropertyDefMigrationMapPair(propDefMgrtMapArr[i]);
                }
            }
        }

        public static void SetArray(out PropertyDefMigrationMapPair[] wsPropDefMgrtMapArr, List<Core.Objects.PropertyDefMigrationMapPair> srvPropDefMgrtMapArr)
        {
            wsPropDefMgrtMapArr = null;

            Core.Objects.PropertyDefMigrationMapPair[] propDefMgrtMapArr =
                    srvPropDefMgrtMapArr.ToArray();

            if (propDefMgrtMapArr.Length > 0)
            {
                wsPropDefMgrtMapArr = new PropertyDefMigrationMapPair[propDefMgrtMapArr.Length];

                for (int i = 0; i < propDefMgrtMapArr.Length; i++)
                {
                    wsPropDefMgrtMapArr[i] = new PropertyDefMigrationMapPair(propDefMgrtMapArr[i]);
                }
            }            
        }

        /// <summary>
        /// A list of two pairs gives an array of two, and an empty list gives null. A null list
        /// fails inside SetArray.
        /// </summary>
        public static PropertyDefMigrationMapPair[] ToArray(List<Core.Objects.PropertyDefMigrationMapPair> srvPropDefMgrtMapList)
        {
            PropertyDefMigrationMapPair[] propDefMgrtMapArray = null;

            PropertyDefMigrationMapPair.SetArray(out propDefMgrtMapArray, srvPropDefMgrtMapList);

            return propDefMgrtMapArray;
        }

        /// <summary>
        /// Unlike ToArray, a null list skips conversion and returns null.
        /// </summary>
        public static PropertyDefMigrationMapPair[] ToArrayAllowNull(List<Core.Objects.PropertyDefMigrationMapPair> srvPropDefMgrtMapList)
        {
            PropertyDefMigrationMapPair[] propDefMgrtMapArray = null;

            if (srvPropDefMgrtMapList != null)
                PropertyDefMigrationMapPair.SetArray(out propDefMgrtMapArray, srvPropDefMgrtMapList);

            return propDefMgrtMapArray;
        }
    }
}
