/*
 * Converts behavior values between the web-service layer and the core behavior objects so they can
 * be serialized. BehaviorClassAssignment turns an array of web assignment types into core
 * assignment types by casting each element. BehaviorDeleteRestriction holds one integer code,
 * copied from a core restriction and written as the "Code" element of "BhvDelRestric".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Web.Services.Objects.v17;

namespace Connectivity.Web.Services.Objects.v17
{
    public class BehaviorClassAssignment
    {
        /// <summary>
        /// Returns null for null input and otherwise an array of the same length, so an empty input
        /// gives an empty array. Element i of the result is the explicit cast of element i of the
        /// input.
        /// </summary>
        public static Connectivity.Core.Behaviors.Objects.BehaviorAssignmentType[] BehaviorAssignTypesToDaObjects(
            Objects.v17.BehaviorAssignmentType[] webObjs)
        {
            if (webObjs == null)
            {
                return null;
            }

            Connectivity.Core.Behaviors.Objects.BehaviorAssignmentType[] daObjs = new Connectivity.Core.Behaviors.Objects.BehaviorAssignmentType[webObjs.Length];
            for (int i = 0; i < webObjs.Length; ++i)
            {
                daObjs[i] = (Core.Behaviors.Objects.BehaviorAssignmentType)webObjs[i];
            }

            return daObjs;
        }
    }

    [XmlType("BhvDelRestric")]
    public class BehaviorDeleteRestriction
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor to rebuild the object from XML, after
        /// which m_code is set from the "Code" element.
        /// </summary>
        public BehaviorDeleteRestriction() { }

        public BehaviorDeleteRestriction(int code)
        {
            m_code = code;
        }

        public BehaviorDeleteRestriction(
            Connectivity.Core.Behaviors.Objects.BehaviorDeleteRestriction srvSideObj)
        {
            // A null core object raises XmlSerializeException instead of quietly producing a
            // restriction whose code is zero.
            if (srvSideObj == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Behaviors.Objects.BehaviorDeleteRestriction));
            }

            m_code = srvSideObj.Code;
        }

        public static BehaviorDeleteRestriction[] ToArray(
            List<Connectivity.Core.Behaviors.Objects.BehaviorDeleteRestriction> daObjs)
        {
            // Null and empty lists both return null rather than an empty array. Null entries stay
            // null at the same index, so a list [r1, null] becomes a two-slot array with a null
            // second slot.
            if (daObjs == null || daObjs.Count < 1)
            {
                return null;
            }

            BehaviorDeleteRestriction[] sobjs = new BehaviorDeleteRestriction[daObjs.Count];
            for (int i = 0; i < daObjs.Count; ++i)
            {
                if (daObjs[i] != null)
                {
                    sobjs[i] = new BehaviorDeleteRestriction(daObjs[i]);
                }
                else
                {
                    sobjs[i] = null;
                }
            }

            return sobjs;
        }

        [XmlElement(ElementName = "Code")]
        public int m_code;
    }

}
