/*
 * Walks a custom entity definition through the v17 services: it is added with one access entry and
 * gets three entities, a CUSTENT category that entities may also go without, a string property set
 * on two entities and found by search, and a rename and delete of the first entity. Category,
 * behavior and property calls go to their own services with the same ticket. StringValue builds
 * the typed values that property updates take.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Server.Tests.Admin
{
    /// <summary>v17: BehaviorService, the behaviors an entity class takes, and CustomEntityService,
    /// custom entity definitions and their entities with categories, properties and searches.</summary>
    [Collection("host")]
    public class CustomEntityTests
    {
        /// <summary>
        /// Namespace of the xsi:type attribute on typed SOAP values.
        /// </summary>
        public const string Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        readonly Host host;

        public CustomEntityTests(Host host) { this.host = host; }

        /// <summary>An object value of a SOAP parameter: a string.</summary>
        public static XElement StringValue(Svc s, string item, string value)
        {
            // Declares the xsd prefix on the element itself so the "xsd:string" in its xsi:type
            // resolves; the element is named item in the service's namespace.
            return new XElement(s.N(item), new XAttribute(XNamespace.Xmlns + "xsd", "http://www.w3.org/2001/XMLSchema"),
                new XAttribute(XName.Get("type", Xsi), "xsd:string"), value);
        }

        [Fact]
        public void CustomEntitiesAreAddedCategorizedFoundAndDeleted()
        {
            Svc s = Svc.Of("v17", "CustomEntityService", "CustomEntity"), categories = Svc.Of("v17", "CategoryService", "Category"),
                behaviors = Svc.Of("v17", "BehaviorService", "Behavior"), properties = Svc.Of("v17", "PropertyService", "Property");
            string t = SecurityTests.SignIn(host), defName = AdminApi.Unique("Task");
            XNamespace n = s.Ns;
            // The access list grants user group 1; the new definition's Id attribute is read as a
            // long.
            long defId = (long)host.Op(s, "AddCustomEntityDefinition", t, "name", defName, "dispName", "Task", "dispNamePlural", "Tasks",
                "acl", new XElement(n + "ACE", new XAttribute("UserGrpId", 1))).All("AddCustomEntityDefinitionResult")[0].Attribute("Id");
            Assert.Contains(host.Op(s, "GetAllCustomEntityDefinitions", t).All("CustEntDef"), d => d.Attr("Name") == defName);
            Assert.Equal("1", host.Op(s, "GetACEsByCustomEntityDefinitionId", t, "custEntDefId", defId).All("ACE").Single().Attr("UserGrpId"));

            string[] names = { AdminApi.Unique("T"), AdminApi.Unique("T"), AdminApi.Unique("T") };
            // Three entities, added in order, so ids runs parallel to names.
            long[] ids = names.Select(name => (long)host.Op(s, "AddCustomEntity", t, "custEntDefId", defId, "name", name).All("AddCustomEntityResult")[0].Attribute("Id")).ToArray();
            // An empty name faults with 501, and a definition id the test never made faults with
            // 540.
            Assert.Equal(501, host.Fault(s, "AddCustomEntity", t, "custEntDefId", defId, "name", ""));
            Assert.Equal(540, host.Fault(s, "AddCustomEntity", t, "custEntDefId", 999999, "name", "x"));

            // Categories of custom entities are the behaviors of that class.
            long urgent = (long)host.Op(categories, "AddCategory", t, "entityClassId", "CUSTENT", "systemName", AdminApi.Unique("U"), "displayName", AdminApi.Unique("Urgent"),
                "color", 1, "description", "", "assignmentType", "Assignable").All("Id")[0];
            // The new category appears among the CUSTENT Category behaviors under its own id.
            Assert.Contains(host.Op(behaviors, "GetBehaviorConfigurationsByNames", t, "entityClassId", "CUSTENT", "behClassNames", behaviors.Items("string", "Category"))
                .All("Bhv"), b => b.Element(behaviors.N("Id")).Value == urgent.ToString());
            // Custom entities may then go without a category.
            host.Op(behaviors, "UpdateBehaviorAssignmentTypes", t, "entityClassId", "CUSTENT", "behaviorClassName", "Category", "allowNoBehavior", "Yes",
                "behaviorIds", behaviors.Longs(urgent), "behaviorAssignTypes", behaviors.Items("BehaviorAssignmentType", "Assignable"), "disableAllThenApply", false);
            // Read back after allowNoBehavior Yes was sent, AllowNone is true.
            Assert.Equal("true", host.Op(behaviors, "GetBehaviorConfigurationsByNames", t, "entityClassId", "CUSTENT", "behClassNames", behaviors.Items("string", "Category"))
                .All("AllowNone").Single().Value);
            // Only the first entity gets the category.
            XElement categorized = host.Op(s, "UpdateCustomEntityCategories", t, "customEntityIds", s.Longs(ids[0]), "categoryIds", s.Longs(urgent)).All("CustEnt").Single();
            Assert.Equal(urgent.ToString(), categorized.Attr("CatId"));
            // Asked for all three entities, the answer holds one id, the category's.
            Assert.Equal(urgent.ToString(), host.Op(categories, "GetCategoryIdsByEntityMasterIds", t, "entityClassId", "CUSTENT", "entityMasterIds", categories.Longs(ids)).All("long").Single().Value);

            // A property value, found by a search.
            long owner = (long)host.Op(properties, "AddPropertyDefinition", t, "systemName", AdminApi.Unique("Owner"), "displayName", AdminApi.Unique("Owner"),
                "dataType", "String", "isBasicSearchEnabled", true, "isActive", true, "mappedEntityClassIds", properties.Items("string", "CUSTENT")).All("PropDef")[0].Attribute("Id");
            // Entity ids, property ids and values are parallel: the second entity gets the first
            // value, the third entity the second.
            host.Op(s, "UpdateCustomEntityProperties", t, "customEntityIds", s.Longs(ids[1], ids[2]), "propDefIds", s.Longs(owner, owner),
                "values", new[] { StringValue(s, "anyType", "alice"), StringValue(s, "anyType", "bob") });
            // The search text is upper case while the stored value is lower case, and the third
            // entity is still found, so the match ignores case.
            XElement found = host.Op(s, "FindCustomEntitiesBySearchConditions", t, "searchConditions", new XElement(n + "SrchCond", new XAttribute("PropDefId", owner),
                new XAttribute("PropTyp", "SingleProperty"), new XAttribute("SrchOper", 3), new XAttribute("SrchTxt", "BOB"), new XAttribute("SrchRule", "Must")), "sortConditions", null, "bookmark", "");
            Assert.Equal(names[2], found.All("CustEnt").Single().Attr("Name"));
            // TotalHits counts one, so the second entity's value did not match.
            Assert.Equal("1", found.All("searchstatus").Single().Attr("TotalHits"));

            host.Op(s, "UpdateCustomEntity", t, "customEntityId", ids[0], "newName", names[0] + "b");
            // The renamed entity is found by its new name used as its number.
            Assert.Equal(ids[0].ToString(), host.Op(s, "FindCustomEntitiesByNumbers", t, "custEntNums", s.Items("string", names[0] + "b")).All("CustEnt").Single().Attr("Id"));
            host.Op(s, "DeleteCustomEntities", t, "customEntityIds", s.Longs(ids[0]));
            // After the delete, reading the id back faults with 540.
            Assert.Equal(540, host.Fault(s, "GetCustomEntitiesByIds", t, "custEntDefIds", s.Longs(ids[0])));
            // A definition in use stays.
            Assert.Equal(511, host.Fault(s, "DeleteCustomEntityDefinition", t, "customEntityDefId", defId));
        }
    }
}
