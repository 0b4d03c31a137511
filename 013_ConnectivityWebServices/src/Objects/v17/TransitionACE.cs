/*
 * Converts core transition access-control entries and entity lifecycle info into XML-serializable
 * objects. TransitionACE accepts null input and keeps its defaults, while EntityLifeCycleInfo
 * rejects null with XmlSerializeException.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using Connectivity.Core.Behaviors.Objects;

namespace Connectivity.Web.Services.Objects.v17
{
    [XmlType("TransACE")]
    public class TransitionACE
    {
        public TransitionACE() { }

        public TransitionACE(Connectivity.Core.Behaviors.Objects.TransitionACE transACE)
        {
            // A null source leaves the field defaults: not allowed, user ID 0 and a null name.
            if (transACE != null)
            {
                m_isAllowed = transACE.IsAllowed;
                m_userId = transACE.UserId;
                m_userName = transACE.UserName;
            }
        }

        /// <summary>
        /// Returns null rather than an empty array for a null list, and an empty array for an empty
        /// list. Null entries become default-valued ACEs instead of throwing.
        /// </summary>
        public static TransitionACE[] ToArray(List<Connectivity.Core.Behaviors.Objects.TransitionACE> transACEs)
        {
            TransitionACE[] webACEs = null;

            if (transACEs != null)
            {
                webACEs = new TransitionACE[transACEs.Count];

                for (int i = 0; i < transACEs.Count; i++)
                {
                    webACEs[i] = new TransitionACE(transACEs[i]);
                }
            }

            return webACEs;
        }

        #region Data Members

        [XmlAttribute("Allowed")]
        public bool m_isAllowed;

        [XmlAttribute("UserGrpId")]
        public long m_userId;

        [XmlAttribute("UserGrpName")]
        public string m_userName;

        #endregion

    }

    [XmlType("EntLfCyc")]
    public class EntityLifeCycleInfo
    {
        public EntityLifeCycleInfo()
        {

        }

        public EntityLifeCycleInfo(Connectivity.Core.Behaviors.Objects.EntityLifeCycleInfo srvSideLCInfo)
        {
            Set(srvSideLCInfo);
        }

        /// <summary>
        /// Public, so an existing instance can be refilled. On null it throws before changing any
        /// field, so the earlier values stay in place.
        /// </summary>
        public void Set(Connectivity.Core.Behaviors.Objects.EntityLifeCycleInfo srvSideLCInfo)
        {
            if (srvSideLCInfo == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Behaviors.Objects.EntityLifeCycleInfo));
            }

            m_lifeCycleStateId = srvSideLCInfo.LifeCycleStateId;
            m_lifeCycleDefId = srvSideLCInfo.LifeCycleDefId;
            m_consumable = srvSideLCInfo.Consumable;
        }

        #region Data Members

        [XmlAttribute("LfCycDefId")]
        public long m_lifeCycleDefId;

        /// <summary>
        /// -1 remains only on objects made with the parameterless constructor and never passed to
        /// Set, or on objects deserialized without an LfCycStateId attribute.
        /// </summary>
        [XmlAttribute("LfCycStateId")]
        public long m_lifeCycleStateId = -1;

        [XmlAttribute("Consume")]
        public bool m_consumable;

        #endregion
    }
}
