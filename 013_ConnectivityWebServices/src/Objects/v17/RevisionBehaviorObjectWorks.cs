/*
 * Defines the XML-serializable web counterparts of server objects used by the behavior services:
 * workgroups, rule sets and their property conditions, property constraints, constraint and
 * equivalence failures, and entity-class-to-behavior assignments. Each type pairs a parameterless
 * constructor for the serializer with a constructor that copies fields from the matching server
 * object, casting enums by numeric value. Each type also has a static ToArray that converts a
 * server collection. RuleSet, Condition and PropertyConstraint also convert back to server
 * objects. The array helpers differ on empty input: some return null and others return a
 * zero-length array.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Connectivity.Web.Services.Objects.v17;


namespace Connectivity.Web.Services.Objects.v17
{
    /// <summary>
    /// Unlike most types here, the workgroup fields are written as child elements rather than
    /// attributes.
    /// </summary>
    [XmlType("Wkgrp")]
    public class Workgroup
    {
        [XmlElement(ElementName = "Id")]
        public long m_WorkgroupID;
        [XmlElement(ElementName = "DbServer")]
        public string m_SqlServer;
        [XmlElement(ElementName = "Descr")]
        public string m_Description;
        [XmlElement(ElementName = "ReplState")]
        public ReplicationState m_ReplicationState;
        [XmlElement(ElementName = "Label")]
        public string m_Label;


        public Workgroup()
        {
        }

        /// <summary>
        /// A null server workgroup throws ArgumentNullException, not the XmlSerializeException used
        /// by the other converters in this file.
        /// </summary>
        public Workgroup(Connectivity.Core.Objects.Workgroup workgroup)
        {
            if (workgroup == null)
            {
                throw new ArgumentNullException("workgroup");
            }

            m_WorkgroupID = workgroup.WorkgroupId;
            m_SqlServer = workgroup.SqlServer;
            m_Description = workgroup.Description;
            // The replication state is cast by underlying value, so the server and web enums must
            // keep matching numbers.
            m_ReplicationState = (ReplicationState)workgroup.ReplicationState;
            m_Label = workgroup.Label;
        }

        /// <summary>
        /// Throws ArgumentNullException for a null sequence and returns an empty array for an empty
        /// one. Unlike the index-preserving helpers elsewhere, a null element reaches the
        /// constructor and throws there.
        /// </summary>
        public static Workgroup[] ToArray(IEnumerable<Connectivity.Core.Objects.Workgroup> workgroups)
        {
            if (workgroups == null)
            {
                throw new ArgumentNullException("workgroups");
            }

            List<Workgroup> results = new List<Workgroup>();
            foreach (Connectivity.Core.Objects.Workgroup workgroup in workgroups)
            {
                results.Add(new Workgroup(workgroup));
            }
            
            return results.ToArray();
        }
    }

    [XmlType("RuleSet")]
    public class RuleSet
    {
        /// <summary>
        /// Conditions are nested as a CondArray element with one Cond child each, while the scalar
        /// fields are attributes.
        /// </summary>
        [XmlArray(ElementName = "CondArray")]
        [XmlArrayItem(ElementName = "Cond")]
        public Condition[] m_Conditions;

        [XmlAttribute(AttributeName = "DispName")]
        public string m_DisplayName;

        /// <summary>
        /// Private, so XmlSerializer skips it; the name is lost on a trip through XML and is not
        /// used when converting back.
        /// </summary>
        private string m_Name;

        [XmlAttribute(AttributeName = "Desc")]
        public string m_Description;

        [XmlAttribute(AttributeName = "Id")]
        public Int64 m_ID;

        /// <summary>
        /// The list must be non-null. An empty list gives a zero-length array, null slots stay
        /// null, and each other element must be a server RuleSet or the cast throws.
        /// </summary>
        public static RuleSet[] ToArray(System.Collections.ArrayList rulesets)
        {
            RuleSet[] reArray = new RuleSet[rulesets.Count];
            for (int i = 0; i < rulesets.Count; i++)
            {
                if (rulesets[i] != null)
                {
                    reArray[i] = new RuleSet((Core.Behaviors.Objects.RuleSet)rulesets[i]);
                }
                else
                {
                    reArray[i] = null;
                }
            }

            return reArray;
        }

        public RuleSet()
        {
        }

        /// <summary>
        /// Conditions go through Condition.ToArray, which needs set.Conditions to be non-null.
        /// </summary>
        public RuleSet(Connectivity.Core.Behaviors.Objects.RuleSet set)
        {
            if (set == null)
                throw new XmlSerializeException(typeof(Connectivity.Core.Behaviors.Objects.RuleSet));

            m_ID = set.Id;
            m_Description = set.Description;
            m_Name = set.Name;
            m_DisplayName = set.DisplayName;
            m_Conditions = Condition.ToArray(set.Conditions);
        }

        /// <summary>
        /// Rebuilds the server rule set from the serialized fields. m_DisplayName fills both the
        /// second and third constructor arguments, and m_Name is not passed. A null m_Conditions
        /// becomes an empty list, and each present condition is converted in order.
        /// </summary>
        public Connectivity.Core.Behaviors.Objects.RuleSet ToSrvObject()
        {
            System.Collections.ArrayList criteries = new System.Collections.ArrayList();

            if (m_Conditions != null)
            {
                for (int i = 0; i < m_Conditions.Length; i++)
                {
                    criteries.Add(m_Conditions[i].ToSrvObject());
                }
            }

            return new Connectivity.Core.Behaviors.Objects.RuleSet(this.m_ID, m_DisplayName, m_DisplayName, m_Description, criteries);
        }
    }

    /// <summary>
    /// A single comparison against a property definition: definition id, operator and value, all as
    /// attributes.
    /// </summary>
    [XmlType("PropDefCond")]
    public class Condition
    {
        [XmlAttribute(AttributeName = "PropDefId")]
        public Int64 m_PropDefId;
        [XmlAttribute(AttributeName = "Oper")]
        public ConditionOperators m_Operator;
        [XmlAttribute(AttributeName = "Val")]
        public string m_Value;

        /// <summary>
        /// Same contract as RuleSet.ToArray: the list must be non-null, empty input gives an empty
        /// array, and null elements stay null at the same index.
        /// </summary>
        public static Condition[] ToArray(System.Collections.ArrayList criterias)
        {
            Condition[] reArray = new Condition[criterias.Count];
            for (int i = 0; i < criterias.Count; i++)
            {
                if (criterias[i] != null)
                {
                    reArray[i] = new Condition((Core.Behaviors.Objects.Condition)criterias[i]);
                }
                else
                {
                    reArray[i] = null;
                }
            }

            return reArray;
        }

        public Condition()
        {
        }

        /// <summary>
        /// No null check, so c must be non-null. The operator is cast by numeric value.
        /// </summary>
        public Condition(Connectivity.Core.Behaviors.Objects.Condition c)
        {
            m_PropDefId = c.PropertyDefId;
            m_Operator = (ConditionOperators)c.Operator;
            m_Value = c.Value;
        }

        /// <summary>
        /// Converts web input back to server conditions. A null array yields null, and null entries
        /// leave null at the same index: [c1, null] becomes [s1, null].
        /// </summary>
        public static Connectivity.Core.Behaviors.Objects.Condition[] FromArray(Condition[] webCriterias)
        {
            if (webCriterias == null)
            {
                return null;
            }

            Connectivity.Core.Behaviors.Objects.Condition[] retCriterias = new Connectivity.Core.Behaviors.Objects.Condition[webCriterias.Length];

            for (int i = 0; i < webCriterias.Length; i++)
            {
                if (webCriterias[i] != null)
                {
                    retCriterias[i] = webCriterias[i].ToSrvObject();
                }
            }

            return retCriterias;
        }

        /// <summary>
        /// Casts the operator back by numeric value, mirroring the cast in the constructor from a
        /// server condition.
        /// </summary>
        public Connectivity.Core.Behaviors.Objects.Condition ToSrvObject()
        {
            return new Connectivity.Core.Behaviors.Objects.Condition(m_PropDefId, (Core.Behaviors.Objects.ConditionOperators)m_Operator, m_Value, 0);
        }
    }

    [XmlType("PropConstr")]
    public class PropertyConstraint
    {
        [XmlAttribute(AttributeName = "Id")]
        public long m_id;
        [XmlAttribute(AttributeName = "PropDefId")]
        public long m_propertyDefId;
        [XmlAttribute(AttributeName = "CatId")]
        public long m_categoryId;
        [XmlAttribute(AttributeName = "PropConstrTyp")]
        public PropertyConstraintType m_constraintType;
        [XmlAttribute(AttributeName = "Val")]
        public string m_constraintExpression;

        public PropertyConstraint()
        {
        }

        /// <summary>
        /// Reads every field directly, so svrConstraint must be non-null. The constraint type is
        /// cast by numeric value.
        /// </summary>
        public PropertyConstraint(Connectivity.Core.Objects.PropertyConstraint svrConstraint)
        {
            m_id = svrConstraint.Id;
            m_propertyDefId = svrConstraint.PropertyDefId;
            m_categoryId = svrConstraint.CategoryId;
            m_constraintType = (PropertyConstraintType)svrConstraint.ConstraintType;
            m_constraintExpression = svrConstraint.ConstraintExpression;
        }

        /// <summary>
        /// Copies the non-generic list into a typed array first, so the list must be non-null and
        /// every element must be a server PropertyConstraint or ToArray throws
        /// InvalidCastException. It then defers to the array overload.
        /// </summary>
        public static PropertyConstraint[] ToArray(System.Collections.ArrayList svrConstraints)
        {
            Connectivity.Core.Objects.PropertyConstraint[] constraintArray = (Connectivity.Core.Objects.PropertyConstraint[])(svrConstraints.ToArray(typeof(Connectivity.Core.Objects.PropertyConstraint)));
            return ToArray(constraintArray);
        }

        /// <summary>
        /// Returns null, not an empty array, for null or empty input. Every element must be
        /// non-null because the constructor reads its fields.
        /// </summary>
        public static PropertyConstraint[] ToArray(Connectivity.Core.Objects.PropertyConstraint[] svrConstraints)
        {
            PropertyConstraint[] reArray = null;

            if (svrConstraints != null && svrConstraints.Length > 0)
            {
                reArray = new PropertyConstraint[svrConstraints.Length];
                for (int i = 0; i < svrConstraints.Length; i++)
                {
                    reArray[i] = new PropertyConstraint(svrConstraints[i]);
                }
            }

            return reArray;
        }

        /// <summary>
        /// Same mapping for a generic list: null or empty gives null, and one web constraint is
        /// made per element in order.
        /// </summary>
        public static PropertyConstraint[] ToArray(List<Connectivity.Core.Objects.PropertyConstraint> svrConstraints)
        {
            PropertyConstraint[] reArray = null;

            if (svrConstraints != null && svrConstraints.Count > 0)
            {
                reArray = new PropertyConstraint[svrConstraints.Count];
                for (int i = 0; i < svrConstraints.Count; i++)
                {
                    reArray[i] = new PropertyConstraint(svrConstraints[i]);
                }
            }

            return reArray;
        }

        /// <summary>
        /// Always returns a list, empty for null input, so callers don't receive null. Each element
        /// must be non-null. The constraint type is cast back by numeric value.
        /// </summary>
        public static List<Connectivity.Core.Objects.PropertyConstraint> ToSrvObjList(PropertyConstraint[] webConstraints)
        {
            List<Connectivity.Core.Objects.PropertyConstraint> propConstraints = new List<Connectivity.Core.Objects.PropertyConstraint>();
            if (webConstraints != null)
            {
                for (int i = 0; i < webConstraints.Length; ++i)
                {
                    propConstraints.Add(new Connectivity.Core.Objects.PropertyConstraint(webConstraints[i].m_id, webConstraints[i].m_propertyDefId, webConstraints[i].m_categoryId, (Core.Objects.PropertyConstraintType)webConstraints[i].m_constraintType, webConstraints[i].m_constraintExpression));
                }
            }

            return propConstraints;
        }

    }

    [XmlType("PropConstrFail")]
    public class PropConstraintFailure
    {
        [XmlAttribute(AttributeName = "PropConstrFailTyp")]
        public PropertyConstraintType m_constraintFailureType;
        [XmlAttribute(AttributeName = "Val")]
        public string m_constraintExpression = String.Empty;

        public PropConstraintFailure()
        {
        }

        public PropConstraintFailure(Connectivity.Core.Objects.PropertyConstraintFailureDetail srvSideConstraintFailure)
        {
            Set(srvSideConstraintFailure);
        }

        /// <summary>
        /// Shared by the converting constructor and usable to refill an existing instance. A null
        /// detail throws before any field is assigned, so the previous values remain.
        /// </summary>
        public void Set(Connectivity.Core.Objects.PropertyConstraintFailureDetail srvSideConstraintFailure)
        {
            if (null == srvSideConstraintFailure)
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.PropertyConstraintFailureDetail));

            this.m_constraintFailureType = (PropertyConstraintType)srvSideConstraintFailure.ConstraintType;
            this.m_constraintExpression = srvSideConstraintFailure.ConstraintValue;
        }

        /// <summary>
        /// A null or empty list gives null. Otherwise there is one failure per detail in list
        /// order, and a null detail throws through Set.
        /// </summary>
        public static PropConstraintFailure[] ToArray(List<Connectivity.Core.Objects.PropertyConstraintFailureDetail> propConstraintFailureList)
        {
            if (null == propConstraintFailureList || 0 == propConstraintFailureList.Count)
                return null;

            PropConstraintFailure[] propConstraintFailureArray = new PropConstraintFailure[propConstraintFailureList.Count];
            for(int i = 0; i < propConstraintFailureList.Count; ++i)
            {
                propConstraintFailureArray[i] = new PropConstraintFailure(propConstraintFailureList[i]);
            }
            return propConstraintFailureArray;
        }

    }

    [XmlType("PropEquivFail")]
    public class PropEquivFailure
    {
        /// <summary>
        /// Instances made by the serializer or the parameterless constructor start as
        /// VauleNotEqual.
        /// </summary>
        [XmlAttribute(AttributeName = "PropEquivFailTyp")]
        public PropEquivFailureType m_equivFailureType = PropEquivFailureType.VauleNotEqual;
        [XmlAttribute(AttributeName = "DispName")]
        public string m_displayName = String.Empty;
        [XmlAttribute(AttributeName = "Moniker")]
        public string m_moniker = String.Empty;
        [XmlAttribute(AttributeName = "MapDirection")]
        public MappingDir m_mappingDir;
        /// <summary>
        /// Typed as object and written as a Val element. Its data type travels separately in the
        /// ValTyp attribute.
        /// </summary>
        [XmlElement(ElementName = "Val")]
        public object m_value;
        [XmlAttribute(AttributeName = "ValTyp")]        
        public DataType m_valueType;

        public PropEquivFailure()
        {
        }

        public PropEquivFailure(Connectivity.Core.Objects.PropertyEquivalenceFailure srvSideEquivFailure)
        {
            Set(srvSideEquivFailure);
        }

        /// <summary>
        /// Throws on null before touching any field, then copies each field with the three enums
        /// cast by numeric value.
        /// </summary>
        public void Set(Connectivity.Core.Objects.PropertyEquivalenceFailure srvSideEquivFailure)
        {
            if (null == srvSideEquivFailure)
                throw new XmlSerializeException(typeof(Connectivity.Core.Objects.PropertyEquivalenceFailure));

            this.m_equivFailureType = (PropEquivFailureType)srvSideEquivFailure.PropEquivFailureType;
            this.m_displayName = srvSideEquivFailure.DisplayName;
            this.m_moniker = srvSideEquivFailure.Moniker;
            this.m_mappingDir = (MappingDir)srvSideEquivFailure.MappingDir;
            this.m_value = srvSideEquivFailure.Value;
            this.m_valueType = (DataType)srvSideEquivFailure.DataType;
        }

        /// <summary>
        /// A null or empty list gives null. Otherwise each failure is converted in order, and a
        /// null element throws through Set.
        /// </summary>
        public static PropEquivFailure[] ToArray(List<Connectivity.Core.Objects.PropertyEquivalenceFailure> propEquivFailureList)
        {
            if (null == propEquivFailureList || 0 == propEquivFailureList.Count)
                return null;

            PropEquivFailure[] propEquivFailureArray = new PropEquivFailure[propEquivFailureList.Count];
            for (int i = 0; i < propEquivFailureList.Count; ++i)
            {
                propEquivFailureArray[i] = new PropEquivFailure(propEquivFailureList[i]);
            }

            return propEquivFailureArray;
        }

    }
    [XmlType("EntClassBehAssoc")]
    public class EntityClassAssocToBehaviorInstance
    {
        [XmlAttribute(AttributeName = "EntClassId")]
        public string m_entClassBaseId = string.Empty;
        [XmlAttribute(AttributeName = "BehAssignTyp")]
        public BehaviorAssignmentType m_assignType = BehaviorAssignmentType.Disabled;

        public EntityClassAssocToBehaviorInstance()
        {
        }

        /// <summary>
        /// A null server object throws XmlSerializeException. The assignment type is cast by
        /// numeric value.
        /// </summary>
        public EntityClassAssocToBehaviorInstance(Connectivity.Core.Behaviors.Objects.EntityClassAssocToBehaviorInstance srvObj)
        {
            m_entClassBaseId = string.Empty;
            m_assignType = BehaviorAssignmentType.Disabled;
            if (null == srvObj)
                throw new XmlSerializeException(typeof(Connectivity.Core.Behaviors.Objects.EntityClassAssocToBehaviorInstance));

            m_entClassBaseId = srvObj.EntityClassBaseId;
            m_assignType = (BehaviorAssignmentType)srvObj.AssignmentType;
        }

        /// <summary>
        /// A null or empty list gives null. The running index i fills the array in enumeration
        /// order.
        /// </summary>
        public static EntityClassAssocToBehaviorInstance[] ToArray(List<Connectivity.Core.Behaviors.Objects.EntityClassAssocToBehaviorInstance> srvEClassBehs)
        {
            if (null == srvEClassBehs || 0 == srvEClassBehs.Count)
                return null;

            int i = 0;
            EntityClassAssocToBehaviorInstance[] webEClassBehs = new EntityClassAssocToBehaviorInstance[srvEClassBehs.Count];
            foreach (Connectivity.Core.Behaviors.Objects.EntityClassAssocToBehaviorInstance item in srvEClassBehs)
            {
                webEClassBehs[i++] = new EntityClassAssocToBehaviorInstance(item);
            }
            return webEClassBehs;
        }
    }
}
