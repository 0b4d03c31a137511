/*
 * Exercises the v17 content service inside a library that the test creates. Every content call
 * goes through the op delegate, which sends the library's name in a header, so the library must
 * exist before the first such call. The test builds a domain, a two-level category tree and a
 * parameter. It then adds a family whose aspects place it in a category and carry a table, and
 * checks lookups, search, the table of contents and revisioned changes, along with the fault code
 * of each refused call.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace Server.Tests.Admin
{
    /// <summary>010's ContentService: the content of a library (category domains, categories and
    /// their parameters, families and their aspects, the table of contents, search).</summary>
    [Collection("host")]
    public class ContentTests
    {
        readonly Host host;

        public ContentTests(Host host) { this.host = host; }

        [Fact]
        public void FamiliesInCategoriesOfALibrary()
        {
            Svc s = Svc.Of("v17", "ContentService", "ContentService"), libraries = Svc.Of("v17", "KnowledgeLibraryService", "KnowledgeLibrary");
            // The random suffix keeps repeated runs against the same host from clashing on the
            // library name.
            string t = SecurityTests.SignIn(host), lib = AdminApi.Unique("Parts");
            host.Op(libraries, "AddKnowledgeLibrary", t, "libraryName", lib, "libraryGuid", Guid.NewGuid(), "partitionId", null);
            // Binding the library and ticket here lets each later call pass only the operation
            // name and its name/value parameter pairs.
            Func<string, object[], XElement> op = (name, p) => host.LibraryOp(s, lib, name, t, p);
            XNamespace n = s.Ns;

            string domain = "Standard";
            op("AddCategoryDomain", new object[] { "domainName", domain, "hidden", false });
            // Adding a second domain with the same name gives fault 500.
            Assert.Equal(500, Assert.Throws<SoapFault>(() => op("AddCategoryDomain", new object[] { "domainName", domain, "hidden", false })).Code);
            Guid fasteners = Guid.NewGuid(), bolts = Guid.NewGuid(), diameter = Guid.NewGuid();
            // Guid.Empty as the parent makes Fasteners a top category, and Bolts is then added
            // under it.
            op("AddCategory", new object[] { "domainName", domain, "wsCat", new object[] { new XAttribute("Id", fasteners), new XAttribute("Name", "Fasteners"),
                new XElement(n + "DispNameArray", new XElement(n + "DispName", new XAttribute("Lang", "en"), new XAttribute("Name", "Fasteners"))) }, "parentCatName", Guid.Empty });
            op("AddCategory", new object[] { "domainName", domain, "wsCat", new object[] { new XAttribute("Id", bolts), new XAttribute("Name", "Bolts") }, "parentCatName", fasteners });
            // A parent guid that names no category gives fault 1507.
            Assert.Equal(1507, Assert.Throws<SoapFault>(() => op("AddCategory", new object[] { "domainName", domain,
                "wsCat", new XAttribute("Name", "Orphan"), "parentCatName", Guid.NewGuid() })).Code);
            op("AddCategoryParameter", new object[] { "domainName", domain, "internalName", bolts, "param", new object[] { new XAttribute("Id", diameter), new XAttribute("Name", "Diameter") } });

            // A family in the bolts category with a table of two rows.
            Guid m8 = Guid.NewGuid();
            // The two rows give Diameter the values 8 and 10, which the row query below reads back
            // in that order.
            string table = "<Table><Row Id=\"r1\"><Cell Param=\"" + diameter + "\">8</Cell></Row><Row Id=\"r2\"><Cell Param=\"" + diameter + "\">10</Cell></Row></Table>";
            // Blobs pair with aspects by position: the Category aspect's text is the bolts guid,
            // which files the family under Bolts, and the Table aspect carries the XML above.
            object[] aspects = { "aspects", new[] { new XElement(n + "FamAspect", new XAttribute("Name", "Category"), new XAttribute("Format", "text")),
                new XElement(n + "FamAspect", new XAttribute("Name", "Table"), new XAttribute("Format", "xml")) },
                "aspectBlobs", new[] { Encoding.UTF8.GetBytes(bolts.ToString()), Encoding.UTF8.GetBytes(table) }.Select(b => new XElement(n + "base64Binary", Convert.ToBase64String(b))) };
            XElement family = op("AddFamily", new object[] { "lang", "en", "moniker", m8, "srcLibraryId", 0, "srcMoniker", Guid.Empty, "srcRevisionId", Guid.Empty, "srcActive", false }
                .Concat(aspects).ToArray()).All("AddFamilyResult")[0];
            Assert.Equal(new[] { "Category", "Table" }, family.All("Aspect").Select(a => a.Attr("Name")));
            // The same two aspects sent with no blobs give fault 1500.
            Assert.Equal(1500, Assert.Throws<SoapFault>(() => op("AddFamily", new object[] { "lang", "en", "moniker", Guid.NewGuid(), "srcLibraryId", 0,
                "srcMoniker", Guid.Empty, "srcRevisionId", Guid.Empty, "srcActive", false, "aspects", aspects[1], "aspectBlobs", new XElement[0] })).Code);

            Assert.Equal(m8.ToString(), op("GetFamiliesByCategory", new object[] { "categoryGuid", bolts, "filter", null }).All("guid").Single().Value);
            // The category path is built from the root down, so the family filed under Bolts
            // reports Fasteners/Bolts.
            Assert.Equal("Fasteners/Bolts", op("GetCategoryTreeByFamily", new object[] { "familyGuid", m8, "catType", 0, "lang", "en" }).Value);
            Assert.Equal(new[] { "8", "10" }, op("GetFamilyRowCatParamVals", new object[] { "familyMonikers", s.Items("guid", m8), "rowIds", null,
                "paramMonikers", s.Items("guid", diameter), "language", "en" }).All("CatParamVal").Select(v => v.Attr("Val")));
            // With recursion, the search under Fasteners reaches the family through Bolts; without
            // it nothing matches, because the family sits only in the child category.
            Assert.Equal(m8.ToString(), op("Search", new object[] { "query", new XAttribute("CatId", fasteners), "recurse", true }).All("Family").Single().Attr("Moniker"));
            Assert.Empty(op("Search", new object[] { "query", new XAttribute("CatId", fasteners), "recurse", false }).All("Family"));
            XElement toc = op("GetTableOfContents2", new object[] { "lang", "en" });
            Assert.Equal("1", toc.All("Entry").Single(e => e.Attr("CatId") == bolts.ToString()).Attr("FamCount"));

            // A change needs the current revision, and gives a new one.
            string revision = family.Attr("RevId");
            // A revision id that is not the current one gives 1503, while the current one succeeds
            // and returns a different RevId.
            Assert.Equal(1503, Assert.Throws<SoapFault>(() => op("DeleteFamilyAspect", new object[] { "internalName", m8, "revisionId", Guid.NewGuid(), "aspectName", "Table", "index", "" })).Code);
            Assert.NotEqual(revision, op("DeleteFamilyAspect", new object[] { "internalName", m8, "revisionId", revision, "aspectName", "Table", "index", "" }).All("DeleteFamilyAspectResult")[0].Attr("RevId"));
            op("DeleteFamily", new object[] { "moniker", m8 });
            // Once the family is deleted, looking up its moniker gives 1501.
            Assert.Equal(1501, Assert.Throws<SoapFault>(() => op("GetFamilyByMoniker", new object[] { "moniker", m8 })).Code);
            // A library name that was never created gives 550.
            Assert.Equal(550, Assert.Throws<SoapFault>(() => host.LibraryOp(s, "nolibrary", "GetLibraryInfo", t)).Code);
        }
    }
}
