/*
 * Converts category rule sets in both directions between the server-side behavior object and an
 * XML-serializable form with short element and attribute names. The constructor and Set copy the
 * category id, the enabled flag and a wrapped RuleSet from the server object. ToArray does the
 * same for a whole list, and ToSrvObject builds a new server object from the fields.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Connectivity.Core.DataAccess;
using Connectivity.Core.Services;
using Connectivity.Core.Exceptions;

namespace Connectivity.Web.Services.Objects.v17
{
    [XmlType("CatRuleSet")]
    public class CategoryRuleSet
    {
        [XmlAttribute(AttributeName = "CatId")]
        public Int64 m_categoryId;

        [XmlElement(ElementName = "RuleSet")]
        public RuleSet m_ruleSet;

        [XmlAttribute(AttributeName = "IsAct")]
        public bool m_ruleSetEnabled = true;

        /// <summary>
        /// Parameterless constructor for the XML serializer; it leaves the category id at 0 and the
        /// rule set null.
        /// </summary>
        public CategoryRuleSet()
        { }

        public CategoryRuleSet(Connectivity.Core.Behaviors.Objects.CategoryRuleSet srvSideObj)
        {
            Set(srvSideObj);
        }

        public void Set(Connectivity.Core.Behaviors.Objects.CategoryRuleSet srvSideObj)
        {
            if (srvSideObj == null)
            {
                throw new XmlSerializeException(typeof(Connectivity.Core.Behaviors.Objects.CategoryRuleSet));
            }

            m_categoryId = srvSideObj.CategoryId;
            m_ruleSetEnabled = srvSideObj.RuleSetEnabled;

            m_ruleSet = new RuleSet(srvSideObj.RuleSet);
        }

        public static Connectivity.Web.Services.Objects.v17.CategoryRuleSet[] ToArray(
            List<Connectivity.Core.Behaviors.Objects.CategoryRuleSet> inCatRuleSets)
        {
            // A null list and an empty list both give null rather than an empty array; a null
            // element inside the list makes Set throw.
            if (inCatRuleSets == null || inCatRuleSets.Count < 1)
            {
                return null;
            }

            Connectivity.Web.Services.Objects.v17.CategoryRuleSet[] catRuleSetArray
                = new Connectivity.Web.Services.Objects.v17.CategoryRuleSet[inCatRuleSets.Count];

            for (int i = 0; i < inCatRuleSets.Count; ++i)
            {
                catRuleSetArray[i] = new Connectivity.Web.Services.Objects.v17.CategoryRuleSet(inCatRuleSets[i]);
            }

            return catRuleSetArray;
        }

        public Connectivity.Core.Behaviors.Objects.CategoryRuleSet ToSrvObject()
        {
            Connectivity.Core.Behaviors.Objects.RuleSet r = null;

            // A missing rule set is passed on as null instead of being converted.
            if (m_ruleSet != null)
            {
                r = m_ruleSet.ToSrvObject();
            }

            return new Connectivity.Core.Behaviors.Objects.CategoryRuleSet(m_categoryId, r, m_ruleSetEnabled);
        }
    }
}
