/*
 * Runs the category service for v16, v17 and v18 against the shared host: it adds file and folder
 * categories, lists them and their colors, ties a revision scheme to one, writes a rule set, then
 * deletes one and probes for faults. Every call carries the ticket from SecurityTests.SignIn, and
 * category names come from AdminApi.Unique. The revision scheme is always made through v17,
 * whatever version is under test.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Server.Tests.Admin
{
    /// <summary>CategoryService: categories of an entity class, their behaviors and their rules.</summary>
    [Collection("host")]
    public class CategoryTests
    {
        /// <summary>
        /// The collection fixture, shared by every test class in the "host" collection.
        /// </summary>
        readonly Host host;

        public CategoryTests(Host host) { this.host = host; }

        /// <summary>
        /// Parameters go as flat name, value pairs; v16 takes no systemName, later versions get
        /// name as both systemName and displayName. The first Id element of the answer is read as a
        /// long.
        /// </summary>
        long AddCategory(Svc s, string t, string entityClass, string name, int color)
        {
            object[] p = s.Version == "v16"
                ? new object[] { "entityClassId", entityClass, "displayName", name, "color", color, "description", "d", "assignmentType", "Default" }
                : new object[] { "entityClassId", entityClass, "systemName", name, "displayName", name, "color", color, "description", "d", "assignmentType", "Default" };
            return (long)host.Op(s, "AddCategory", t, p).All("Id")[0];
        }

        [Theory]
        [InlineData("v16")]
        [InlineData("v17")]
        [InlineData("v18")]
        public void CategoriesTheirBehaviorsAndRulesPerEntityClass(string version)
        {
            Svc s = Svc.Of(version, "CategoryService", "Category");
            string t = SecurityTests.SignIn(host);
            string drawing = AdminApi.Unique("Drawing"), part = AdminApi.Unique("Part"), folder = AdminApi.Unique("Project");
            // Colors 0xff, 0xff00 and 0xff0000 keep the three apart; the third category belongs to
            // the folder class.
            long drawingId = AddCategory(s, t, "FILE", drawing, 0xff);
            long partId = AddCategory(s, t, "FILE", part, 0xff00);
            AddCategory(s, t, "FLDR", folder, 0xff0000);
            // An empty displayName is refused with fault 501 in every version.
            Assert.Equal(501, host.Fault(s, "AddCategory", t, s.Version == "v16"
                ? new object[] { "entityClassId", "FILE", "displayName", "", "color", 1, "description", "", "assignmentType", "Default" }
                : new object[] { "entityClassId", "FILE", "systemName", "x", "displayName", "", "color", 1, "description", "", "assignmentType", "Default" }));

            string[] fileCategories = host.Op(s, "GetCategoriesByEntityClassId", t, "entityClassId", "FILE", "getAssignableOnly", true).All("Name").Select(n => n.Value).ToArray();
            Assert.Contains(drawing, fileCategories);
            Assert.Contains(part, fileCategories);
            Assert.DoesNotContain(folder, fileCategories);
            // 0xff00, the part category's color, comes back as the decimal text 65280.
            Assert.Contains("65280", host.Op(s, "GetAllCategoryColors", t).All("int").Select(i => i.Value));

            // A revision scheme assigned to the drawing category shows in its configuration, which then needs one.
            Svc revisions = Svc.Of("v17", "RevisionService", "Revision");
            // Labels A, B, C from index 0, with the delimiter sent as the character code of '.'.
            long schemeId = (long)host.Op(revisions, "AddRevisionDefinitionAndSequence", t, "defName", AdminApi.Unique("Std"), "defDescription", "",
                "delimiter", (int)'.', "seqName", AdminApi.Unique("Letters"), "labels", revisions.Items("string", "A", "B", "C"), "startIndex", 0)
                .All("RevDef")[0].Attribute("Id");
            // allowNoBehavior No is what AllowNone reads back as false below.
            host.Op(s, "UpdateCategoryBehaviorAssignmentTypes", t, "categoryId", drawingId, "behaviorClassName", "RevisionScheme", "allowNoBehavior", "No",
                "behaviorIds", s.Longs(schemeId), "behaviorAssignTypes", s.Items("BehaviorAssignmentType", "Default"), "disableAllThenApply", true);
            XElement cfg = host.Op(s, "GetCategoryConfigurationById", t, "categoryId", drawingId, "behClassNames", s.Items("string", "RevisionScheme"));
            Assert.Equal(schemeId.ToString(), cfg.All("Bhv").Single().Element(s.N("Id")).Value);
            Assert.Equal("false", cfg.All("AllowNone").Single().Value);

            // The rule that gives new files the part category, read back.
            XNamespace n = s.Ns;
            // One active rule set for the part category with one rule: property definition 1
            // Contains "prt".
            XElement rules = new XElement(n + "CatRuleSet", new XAttribute("CatId", partId), new XAttribute("IsAct", true),
                new XElement(n + "RuleSet", new XAttribute("DispName", "parts"), new XAttribute("Desc", ""), new XAttribute("Id", 0),
                    new XElement(n + "CondArray", new XElement(n + "Cond", new XAttribute("PropDefId", 1), new XAttribute("Oper", "Contains"), new XAttribute("Val", "prt")))));
            host.Op(s, "UpdateCategoryRuleSetConfiguration", t, "entityClassId", "FILE", "ruleSetCfg", new object[] { new XAttribute("ApplyToNew", true), new XElement(n + "RuleSetArray", rules) });
            XElement read = host.Op(s, "GetCategoryRuleSetConfiguration", t, "entityClassId", "FILE");
            Assert.Equal(partId.ToString(), read.All("CatRuleSet").Single().Attr("CatId"));
            Assert.Equal("prt", read.All("Cond").Single().Attr("Val"));

            // The drawing category shows no delete restrictions even with a revision scheme
            // assigned, so the delete goes through.
            Assert.Empty(host.Op(s, "GetCategoryDeleteRestrictionsById", t, "categoryId", drawingId).All("BhvDelRestric"));
            host.Op(s, "DeleteCategory", t, "categoryId", drawingId);
            // Once deleted, reading the category faults with 510; an entity class that does not
            // exist faults with 101.
            Assert.Equal(510, host.Fault(s, "GetCategoryById", t, "categoryId", drawingId));
            Assert.Equal(101, host.Fault(s, "GetCategoriesByEntityClassId", t, "entityClassId", "NOSUCH", "getAssignableOnly", false));
        }
    }
}
