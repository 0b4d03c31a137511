/*
 * Carries one numeric restriction code that explains why a behavior cannot be deleted. It converts
 * core restriction objects, one at a time or as a list, into this XML-serializable form. The
 * converting constructor throws on null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Exceptions;

namespace Connectivity.Web.Services.Objects.v16 
{
    [XmlType("BhvDelRestric")]
    public class BehaviorDeleteRestriction
    {
        [XmlElement(ElementName = "Code")]
        public int m_code;

        public BehaviorDeleteRestriction()
        {
        }

        public BehaviorDeleteRestriction(Int32 code)
        {
            this.m_code = code;
        }

        /// <summary>
        /// This throws XmlSerializeException for null, so ToArray checks each item before calling
        /// it.
        /// </summary>
        public BehaviorDeleteRestriction(Connectivity.Core.Behaviors.Objects.BehaviorDeleteRestriction srvSideObj)
        {
            if (srvSideObj == null)
            {
                throw new XmlSerializeException( typeof ( Connectivity.Core.Behaviors.Objects.BehaviorDeleteRestriction ) );
            }

            this.m_code = srvSideObj.Code;
        }

        /// <summary>
        /// A null or empty list returns null. A null element becomes a null array slot instead of
        /// throwing, so indexes stay aligned with the input; for example, [r1, null] becomes [w1,
        /// null].
        /// </summary>
        public static BehaviorDeleteRestriction[] ToArray(List<Core.Behaviors.Objects.BehaviorDeleteRestriction> daObjs)
        {
            if (daObjs == null || daObjs.Count < 1)
                return null;

            BehaviorDeleteRestriction[] webObjs = new BehaviorDeleteRestriction[daObjs.Count];

            for (int i = 0; i < daObjs.Count; ++i)
            {
                if (daObjs[i] == null)
                {
                    webObjs[i] = null;
                    continue;
                }

                webObjs[i] = new BehaviorDeleteRestriction(daObjs[i]);
            }

            return webObjs;
        }
    }
}
