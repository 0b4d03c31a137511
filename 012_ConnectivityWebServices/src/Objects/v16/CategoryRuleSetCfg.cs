/*
 * Converts category rule set configuration in both directions. Set copies the apply-to-new flag
 * and the rule sets from a server object. ToSrvObject rebuilds a server object from the fields,
 * for example after XML deserialization has filled them. Each rule set is converted through
 * CategoryRuleSet's own ToArray and ToSrvObject.
 */
using Connectivity.Core.Behaviors;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    [XmlType("CatRuleSetCfg")]
    public class CategoryRuleSetCfg
    {
        #region "PUBLIC MEMBERS"
        /// <summary>
        /// Written as the ApplyToNew attribute rather than as a child element.
        /// </summary>
        [XmlAttribute(AttributeName = "ApplyToNew")]
        public bool m_applyToNewEntity;

        [XmlArray(ElementName = "RuleSetArray")]
        [XmlArrayItem(ElementName = "CatRuleSet")]
        public CategoryRuleSet[] m_catRuleSets;
        #endregion

        #region "CTORS"
        public CategoryRuleSetCfg()
        {
            
        }

        public CategoryRuleSetCfg(Connectivity.Core.Behaviors.Objects.CategoryRuleSetCfg srvSideObj)
        {
            Set(srvSideObj);
        }
        #endregion

        public void Set(Connectivity.Core.Behaviors.Objects.CategoryRuleSetCfg srvSideObj)
        {
            if (null == srvSideObj)
            {
                throw new XmlSerializeException(typeof(Core.Behaviors.Objects.CategoryRuleSetCfg));
            }

            this.m_applyToNewEntity = srvSideObj.ApplyToNewEntity;
            this.m_catRuleSets = CategoryRuleSet.ToArray(srvSideObj.CategoryRuleSets(false));
        }

        public Connectivity.Core.Behaviors.Objects.CategoryRuleSetCfg ToSrvObject()
        {
            List<Core.Behaviors.Objects.CategoryRuleSet> ruleSets = new List<Core.Behaviors.Objects.CategoryRuleSet>();
            // A null array, for instance when the input XML has no RuleSetArray element, gives an
            // empty list. The server constructor therefore always receives a non-null list.
            if (null != this.m_catRuleSets)
            {
                for (int i = 0; i < this.m_catRuleSets.Length; ++i)
                {
                    // Rule sets are converted one at a time, and the server list keeps the array
                    // order.
                    ruleSets.Add(this.m_catRuleSets[i].ToSrvObject());
                }
            }

            return new Connectivity.Core.Behaviors.Objects.CategoryRuleSetCfg(ruleSets,
                                                                        this.m_applyToNewEntity);
        }


    }
}
