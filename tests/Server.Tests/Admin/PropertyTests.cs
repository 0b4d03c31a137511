/*
 * Runs the property service against three API versions. It adds two property definitions mapped to
 * custom entities: one held to a list of values, one capped at a maximum. It checks the faults for
 * a reused display name and an empty name, then widens one definition to files. Through the v17
 * custom entity service it writes values on two entities, one that keeps both constraints and one
 * that breaks both. It reads those values, compliance failures and usage counts back, and ends
 * with the refused delete of a definition still in use.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Server.Tests.Admin
{
    /// <summary>PropertyService: property definitions of entity classes, their constraints, list
    /// values and the values entities have.</summary>
    [Collection("host")]
    public class PropertyTests
    {
        readonly Host host;

        public PropertyTests(Host host) { this.host = host; }

        [Theory]
        [InlineData("v16")]
        [InlineData("v17")]
        [InlineData("v18")]
        public void DefinitionsConstraintsAndValuesOnEntities(string version)
        {
            // Custom entities are always made through v17, whatever version is under test, so the
            // entity ids it returns are then read through the tested version's property service.
            Svc s = Svc.Of(version, "PropertyService", "Property"), custom = Svc.Of("v17", "CustomEntityService", "CustomEntity");
            string t = SecurityTests.SignIn(host), material = AdminApi.Unique("Material"), weight = AdminApi.Unique("Weight");
            XNamespace n = s.Ns;
            // Sends AddPropertyDefinition mapped only to CUSTENT, with one base constraint and
            // each list value wrapped as an anyType string, and returns the first
            // AddPropertyDefinitionResult; the weight call passes no list values, so its list is
            // empty.
            XElement Add(string name, string type, XElement constraint, params string[] listValues) => host.Op(s, "AddPropertyDefinition", t, "systemName", name,
                "displayName", name, "dataType", type, "isBasicSearchEnabled", true, "isActive", true, "mappedEntityClassIds", s.Items("string", "CUSTENT"),
                "baseConstraints", constraint, "listValues", listValues.Select(v => CustomEntityTests.StringValue(s, "anyType", v))).All("AddPropertyDefinitionResult")[0];
            XElement added = Add(material, "String", new XElement(n + "PropConstr", new XAttribute("PropConstrTyp", "EnforceListOfValues"), new XAttribute("Val", "true")), "Steel", "Brass");
            // The id sits on the PropDef element inside the result; casting the XAttribute to long
            // throws if the attribute is missing.
            long materialId = (long)added.All("PropDef")[0].Attribute("Id");
            Assert.Equal(new[] { "Steel", "Brass" }, added.All("ListVal").Select(v => v.Value));
            long weightId = (long)Add(weight, "Numeric", new XElement(n + "PropConstr", new XAttribute("PropConstrTyp", "MaximumValue"), new XAttribute("Val", "100"))).All("PropDef")[0].Attribute("Id");
            // The display name repeats the material definition's while the system name differs by
            // its "x" prefix; no mapping or constraint is sent, and the server answers 500.
            Assert.Equal(500, host.Fault(s, "AddPropertyDefinition", t, "systemName", "x" + material, "displayName", material, "dataType", "String",
                "isBasicSearchEnabled", true, "isActive", true));
            Assert.Equal(501, host.Fault(s, "AddPropertyDefinition", t, "systemName", "", "displayName", "", "dataType", "String", "isBasicSearchEnabled", true, "isActive", true));

            host.Op(s, "UpdatePropertyDefinition", t, "propertyDefId", weightId, "displayName", weight + "kg", "isBasicSearchEnabled", false, "isActive", true,
                "mappedEntityClassIds", s.Items("string", "CUSTENT", "FILE"));
            Assert.Contains(host.Op(s, "GetPropertyDefinitionsByEntityClassId", t, "entityClassId", "FILE").All("PropDef"), d => d.Attr("DispName") == weight + "kg");
            // 999999 is no definition id the test made, so reading it for CUSTENT fails with 520.
            Assert.Equal(520, host.Fault(s, "GetPropertyDefinitionInfosByEntityClassId", t, "entityClassId", "CUSTENT", "propertyDefIds", s.Longs(999999)));

            // Values of a custom entity: one keeps the constraints, one breaks both.
            long defId = (long)host.Op(custom, "AddCustomEntityDefinition", t, "name", AdminApi.Unique("Part"), "dispName", "Part", "dispNamePlural", "Parts").All("AddCustomEntityDefinitionResult")[0].Attribute("Id");
            long good = (long)host.Op(custom, "AddCustomEntity", t, "custEntDefId", defId, "name", "good").All("AddCustomEntityResult")[0].Attribute("Id");
            long bad = (long)host.Op(custom, "AddCustomEntity", t, "custEntDefId", defId, "name", "bad").All("AddCustomEntityResult")[0].Attribute("Id");
            // The three arrays are parallel: good gets Steel and 12, bad gets Gold and 250. Gold
            // is outside the Steel/Brass list and 250 is above the maximum of 100, so bad breaks
            // both constraints.
            host.Op(custom, "UpdateCustomEntityProperties", t, "customEntityIds", custom.Longs(good, good, bad, bad), "propDefIds", custom.Longs(materialId, weightId, materialId, weightId),
                "values", new[] { "Steel", "12", "Gold", "250" }.Select(v => CustomEntityTests.StringValue(custom, "anyType", v)));
            XElement[] values = host.Op(s, "GetProperties", t, "entityClassId", "CUSTENT", "entityIds", s.Longs(good), "propertyDefIds", s.Longs(materialId)).All("PropInst");
            Assert.Equal("Steel", values.Single().Element(n + "Val").Value);
            // Good holds one value for material and one for weight, so reading all its properties
            // gives exactly 2.
            Assert.Equal(2, host.Op(s, "GetPropertiesByEntityIds", t, "entityClassId", "CUSTENT", "entityIds", s.Longs(good)).All("PropInst").Length);
            XElement[] failures = host.Op(s, "GetPropertyComplianceFailuresByEntityIds", t, "entityClassId", "CUSTENT", "entityIds", s.Longs(good, bad), "filterPending", false).All("PropCompFail");
            // Two failures, both on bad, one per broken constraint; good, which keeps both, gives
            // none.
            Assert.Equal(new[] { bad.ToString(), bad.ToString() }, failures.Select(f => f.Attr("MasterId")));
            // Both entities carry a weight value, so its usage count is "2".
            Assert.Equal("2", host.Op(s, "GetPropertyDefinitionsUsageCounts", t, "propertyDefinitionId", s.Longs(weightId)).All("long").Single().Value);

            // A definition entities use cannot be deleted.
            Assert.Equal("ReferencedByEntity", host.Op(s, "GetDeletePropertyDefinitionsRestrictions", t, "propertyDefIds", s.Longs(materialId)).All("PropRestric").Single().Attr("Code"));
            // Material is referenced by both entities, so the delete restriction seen above turns
            // into fault 6002.
            Assert.Equal(6002, host.Fault(s, "DeletePropertyDefinitions", t, "propertyDefIds", s.Longs(materialId)));
        }
    }
}
