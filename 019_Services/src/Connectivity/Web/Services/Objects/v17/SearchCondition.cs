// v17 SearchCondition: 019's DocumentService, 013's CustomEntityService and 015/016/017's services take it and no
// version holds one (the v16 and v18 callers point at this one). It carries the members of
// Connectivity.Core.Objects.SearchCondition (the client proxies of 005 send the same four plus the rule).
// SortCondition: the v17 callers take 012's v16 one.
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v17
{
    [XmlType("PropSrchTyp")]
    public enum PropertySearchType
    {
        SingleProperty = 0,
        AllProperties = 1,
    }

    [XmlType("SrchRuleTyp")]
    public enum SearchRuleType
    {
        Must = 0,
        May = 1,
        MustNot = 2,
    }

    [XmlType(TypeName = "SrchCond")]
    public class SearchCondition
    {
        [XmlAttribute(AttributeName = "PropDefId")]
        public long m_propertyDefinitionId;

        [XmlAttribute(AttributeName = "PropTyp")]
        public PropertySearchType m_propertySearchType;

        [XmlAttribute(AttributeName = "SrchOper")]
        public long m_searchOperator;

        [XmlAttribute(AttributeName = "SrchTxt")]
        public string m_searchText;

        [XmlAttribute(AttributeName = "SrchRule")]
        public SearchRuleType m_searchRule;

        public static Connectivity.Core.Objects.SearchCondition[] FromArray(SearchCondition[] webObjs)
        {
            int length = (null != webObjs) ? webObjs.Length : 0;
            Connectivity.Core.Objects.SearchCondition[] array = new Connectivity.Core.Objects.SearchCondition[length];

            for (int i = 0; i < length; i++)
            {
                SearchCondition c = webObjs[i];
                if (null != c)
                    array[i] = new Connectivity.Core.Objects.SearchCondition(c.m_propertyDefinitionId,
                        (Connectivity.Core.Objects.PropertySearchType)c.m_propertySearchType, c.m_searchOperator, c.m_searchText,
                        (Connectivity.Core.Objects.SearchRuleType)c.m_searchRule);
            }
            return array;
        }
    }
}
