using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    /// <summary>
    /// Represents a Rule Set
    /// </summary>
    [XmlType("RuleSet")]
    public class RuleSet
    {
        #region Public member variables

        /// <summary>
        /// Represents a collection of <c>Condition</c> objects
        /// </summary>
        [XmlArrayItem(ElementName = "Cond")]
        [XmlArray(ElementName = "CondArray")]
        public Condition[] m_Conditions;

        /// <summary>
        /// Represents the name of a Rule Set object
        /// </summary>
        private string m_Name;

        /// <summary>
        /// Represents the user display name of a Rule Set object
        /// </summary>
        [XmlAttribute(AttributeName = "DispName")]
        public string m_DisplayName;

        /// <summary>
        /// Represents the description of a Rule Set object
        /// </summary>
        [XmlAttribute(AttributeName = "Desc")]
        public string m_Description;

        /// <summary>
        /// Represents the Id of a Rule Set object
        /// </summary>
        [XmlAttribute(AttributeName = "Id")]
        public Int64 m_ID;

        #endregion Public member variables

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RuleSet"/> class.
        /// </summary>
        public RuleSet()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RuleSet"/> class.
        /// </summary>
        /// <param name="set">Rule Set object</param>
        /// <exception cref="XmlSerializeException">In case SOAP validated objects transformation detects a null value for a required parameter</exception>
        public RuleSet(Connectivity.Core.Behaviors.Objects.RuleSet set)
        {
            // A null source throws XmlSerializeException instead of producing an empty rule set.
            if (set == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Behaviors.Objects.RuleSet));
            }

            this.m_ID = set.Id;
            this.m_Description = set.Description;
            this.m_Name = set.Name;
            this.m_DisplayName = set.DisplayName;
            // Condition.ToArray dereferences its list, so a rule set with null Conditions throws
            // here.
            this.m_Conditions = Condition.ToArray(set.Conditions);
        }

        #endregion Constructors

        #region Public methods

        /// <summary>
        /// Toes the array.
        /// </summary>
        /// <param name="rulesets">A collection of <c>RuleSet</c> objects</param>
        /// <returns>An array of <c>RuleSet</c> objects</returns>
        public static RuleSet[] ToArray(ArrayList rulesets)
        {
            // Unlike the other ToArray helpers, empty input gives an empty array rather than null,
            // and null items are kept as null entries at the same index. A null list throws.
            RuleSet[] toreturn = new RuleSet[rulesets.Count];
            for (int i = 0; i < rulesets.Count; i++)
            {
                if (rulesets[i] != null)
                    toreturn[i] = new RuleSet((Connectivity.Core.Behaviors.Objects.RuleSet)rulesets[i]);
                else
                    toreturn[i] = null;
            }
            return toreturn;
        }

        public Connectivity.Core.Behaviors.Objects.RuleSet ToSrvObject()
        {
            ArrayList conds = new ArrayList();
            if (this.m_Conditions != null)
            {
                for (int i = 0; i < this.m_Conditions.Length; i++)
                {
                    // A null entry in m_Conditions throws NullReferenceException here; FromArray
                    // skips null entries instead.
                    conds.Add(this.m_Conditions[i].ToSrvObject());
                }
            }
            // m_DisplayName is passed for both name arguments, and m_Name is not serialized, so a
            // name set by the copying constructor does not survive the round trip.
            return new Connectivity.Core.Behaviors.Objects.RuleSet(this.m_ID, this.m_DisplayName, this.m_DisplayName, this.m_Description, conds);
        }

        #endregion Public methods


    }

    /// <summary>
    /// Represents a rule set condition
    /// </summary>
    [XmlType("PropDefCond")]
    public class Condition
    {
        #region Public member variables

        /// <summary>
        /// Represents a Property Definition Id for this condition
        /// </summary>
        [XmlAttribute(AttributeName="PropDefId")]
        public Int64 m_PropDefId;

        /// <summary>
        /// Represents the Operator for this condition
        /// </summary>
        [XmlAttribute(AttributeName = "Oper")]
        public ConditionOperators m_Operator;

        /// <summary>
        /// Represents the Value of a Property Value for this condition
        /// </summary>
        [XmlAttribute(AttributeName = "Val")]
        public string m_Value;

        #endregion Public member variables

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Condition"/> class.
        /// </summary>
        public Condition()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Condition"/> class.
        /// </summary>
        /// <param name="c">Connectivity condition</param>
        public Condition(Connectivity.Core.Behaviors.Objects.Condition c)
        {
            // There is no null check, so a null condition throws NullReferenceException.
            this.m_PropDefId = c.PropertyDefId;
            this.m_Operator = (ConditionOperators)c.Operator;
            this.m_Value = c.Value;
        }

        #endregion Constructors

        #region Public methods

        /// <summary>
        /// Convert a <c>Condition</c> array from one system to another
        /// </summary>
        /// <param name="criterias">A collection of <c>Criteria</c> objects</param>
        /// <returns>An array of <c>Criteria</c> objects</returns>
        public static  Condition[] ToArray(System.Collections.ArrayList criterias)
        {
            // Output keeps input length and order; null items stay null in the same slot.
            Condition[] toreturn = new Condition[criterias.Count];
            for(int i = 0; i < criterias.Count; i++)
            {
                if(criterias[i] != null)
                    toreturn[i] = new Condition((Connectivity.Core.Behaviors.Objects.Condition)criterias[i]);
                else
                    toreturn[i] = null;
            }
            return toreturn;
        }

        public static Connectivity.Core.Behaviors.Objects.Condition[] FromArray(Condition[] webCriterias)
        {
            // A null input returns null; null entries are left as null at their index.
            if (webCriterias == null)
                return null;

            Connectivity.Core.Behaviors.Objects.Condition[] condArr = new Connectivity.Core.Behaviors.Objects.Condition[webCriterias.Length];

            for (int i = 0; i < webCriterias.Length; i++)
            {
                if (webCriterias[i] != null)
                    condArr[i] = webCriterias[i].ToSrvObject();
            }

            return condArr;
        }

        public Connectivity.Core.Behaviors.Objects.Condition ToSrvObject()
        {
            // The last constructor argument is always 0 on the way back to the server.
            return new Connectivity.Core.Behaviors.Objects.Condition(this.m_PropDefId, (Core.Behaviors.Objects.ConditionOperators)this.m_Operator, this.m_Value, 0);
        }

        #endregion Public methods
    }
}
