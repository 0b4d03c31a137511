/*
 * Turns a core association between an entity class and a behavior into an XML-serializable record
 * holding the entity class base id and the assignment type, and converts whole lists of them
 * through ToArray.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    [XmlType("EntClassBehAssoc")]
    public class EntityClassAssocToBehaviorInstance
    {
        #region Public member variables
        [System.Xml.Serialization.XmlAttribute(AttributeName = "EntClassId")]
        public string m_entClassBaseId = string.Empty;

        [System.Xml.Serialization.XmlAttribute(AttributeName = "BehAssignTyp")]
        public BehaviorAssignmentType m_assignType = BehaviorAssignmentType.Disabled;
        #endregion

        #region Constructors

        /// <summary>
        /// Parameterless for XmlSerializer; the defaults are an empty id and Disabled.
        /// </summary>
        public EntityClassAssocToBehaviorInstance()
        {
        }

        /// <summary>
        /// Instantiates a new instance of <c>EntityClassAssocToBehaviorInstance</c>
        /// </summary>
        /// <exception cref="XmlSerializeException">In case SOAP validated objects transformation detects a null value for a required parameter</exception>
        public EntityClassAssocToBehaviorInstance(Connectivity.Core.Behaviors.Objects.EntityClassAssocToBehaviorInstance srvObj)
        {
            m_entClassBaseId = string.Empty;
            m_assignType = BehaviorAssignmentType.Disabled;
            // Fields are reset to their defaults first, and a null source throws instead of
            // yielding an object with those defaults.
            if (srvObj == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Behaviors.Objects.EntityClassAssocToBehaviorInstance));
            }

            m_entClassBaseId = srvObj.EntityClassBaseId;
            // The assignment type is cast by its underlying number, so both enums must keep
            // matching values.
            m_assignType = (BehaviorAssignmentType)srvObj.AssignmentType;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Toes the array.
        /// </summary>
        /// <param name="srvEClassBehs">The <c>EntClassBehAssoc</c> objects.</param>
        public static EntityClassAssocToBehaviorInstance[] ToArray(System.Collections.Generic.List<Connectivity.Core.Behaviors.Objects.EntityClassAssocToBehaviorInstance> srvEClassBehs)
        {
            if (srvEClassBehs == null || srvEClassBehs.Count == 0)
            {
                // Null and empty lists both give null, not an empty array.
                return null;
            }

            int i = 0;
            EntityClassAssocToBehaviorInstance[] toreturn = new EntityClassAssocToBehaviorInstance[srvEClassBehs.Count];
            foreach (Connectivity.Core.Behaviors.Objects.EntityClassAssocToBehaviorInstance eCBObj in srvEClassBehs)
            {
                // The index advances with each element, filling the array in list order; a null
                // element throws from the constructor.
                toreturn[i++] = new EntityClassAssocToBehaviorInstance(eCBObj);
            }
            return toreturn;
        }
        #endregion Public methods

    }
}
