/*
 * Checks the helpers that import and export rest on, without running a whole job: LookupTable's
 * name maps, PackageReferenceManager's ids and pending references, VaultRoot.Sanitize on package
 * files, and Support's readers and writers for ACLs, create data, associations, property values,
 * assignment types and entity classes. The Support readers take an XmlReader from Reader that
 * already stands on the element to parse. Messages go into a Context, and only appear on the
 * console, where Output captures them, after flushOutputBuffer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Connectivity.Core.Objects;
using VaultBCP.Serialization;
using Xunit;
using File = System.IO.File;

namespace BulkCopy.Tests
{
    /// <summary>The rules the jobs rest on: name lookups, package ids and references, the package XML's
    /// pieces (Support), and /S sanitizing.</summary>
    [Collection("vault")]
    public class RuleTests
    {
        static KeyValuePair<string, int> Pair(string key, int value) { return new KeyValuePair<string, int>(key, value); }

        [Fact]
        public void LookupTableMatchesNamesByCaseOnlyWhenAskedTo()
        {
            // In the case-insensitive table, Lookup ignores case. ReverseLookup returns "bob" in
            // lower case, so keys are held lower-cased. A missing name gives 0, the default for
            // int, and Update adds a key it does not find.
            var insensitive = new LookupTable<int>(new[] { Pair("Alice", 1), Pair("Bob", 2) }, true);
            Assert.Equal(1, insensitive.Lookup("ALICE"));
            Assert.Equal("bob", insensitive.ReverseLookup(v => v == 2));
            Assert.Equal(0, insensitive.Lookup("carol"));
            insensitive.Update("CAROL", 3);
            Assert.Equal(3, insensitive.Lookup("Carol"));
            // Two keys that differ only in case throw ArgumentException in a case-insensitive
            // table.
            Assert.Throws<ArgumentException>(() => new LookupTable<int>(new[] { Pair("A", 1), Pair("a", 2) }, true));

            // A case-sensitive table keeps both keys. ReverseLookup returns the key's own case,
            // and it returns null when no value matches.
            var sensitive = new LookupTable<int>(new[] { Pair("A", 1), Pair("a", 2) }, false);
            Assert.Equal(2, sensitive.Lookup("a"));
            Assert.Equal("A", sensitive.ReverseLookup(v => v == 1));
            Assert.Null(sensitive.ReverseLookup(v => v == 9));
        }

        [Fact]
        public void PackageIdsAreUniqueAcrossClassesAndResolveWithTheirClass()
        {
            using (var output = new Output())
            {
                var ctx = new Context();
                var manager = new PackageReferenceManager();
                // The third call reuses "_1", this time for the File class.
                manager.AddIdentity("_1", 10, EntityClass.Base.Folder, ctx);
                manager.AddIdentity("_2", 20, EntityClass.Base.File, ctx);
                manager.AddIdentity("_1", 99, EntityClass.Base.File, ctx);
                // The duplicate id is reported as a message, and the first definition stays in
                // force.
                ctx.flushOutputBuffer();
                Assert.Contains("package id '_1' has been incorrectly defined multiple times", output.Text);

                var reference = new PackageReference { ChildPackageId = "_1" };
                // Resolving fills the reference's entity id and class from the identity, here 10
                // and Folder from the first "_1".
                Assert.True(manager.ResolveReference(reference));
                Assert.Equal(10, reference.ChildEntityId);
                Assert.Equal(EntityClass.Base.Folder, reference.ChildEntityClass);
                Assert.False(manager.ResolveReference(new PackageReference { ChildPackageId = "_3" }));
                // XMLRepresentation lists the pairs of one class only; "_1" stayed a Folder, so
                // the File list holds "_2" alone.
                Assert.Equal("<Root><pair key=\"_2\" value=\"20\" /></Root>", manager.XMLRepresentation(EntityClass.Base.File));
            }
        }

        [Fact]
        public void ReferencesAreDequeuedOnceAllOfAnEntitysReferencesResolve()
        {
            var manager = new PackageReferenceManager();
            // Associations maps a parent entity id to the references that parent still waits on.
            var refs = manager.Associations;
            refs.Add(1, new List<PackageAssociation> { new PackageAssociation { ChildPackageId = "_a" }, new PackageAssociation { ChildPackageId = "_b" } });
            refs.Add(2, new List<PackageAssociation> { new PackageAssociation { ChildPackageId = "_a" } });
            // Only "_a" becomes known, so parent 1 still waits on "_b".
            manager.AddIdentity("_a", 100, EntityClass.Base.File, new Context());

            // DequeueResolved returns and removes only those parents whose references have all
            // resolved: parent 2 goes and parent 1 stays.
            Assert.Equal(new long[] { 2 }, refs.DequeueResolved().Select(p => p.Key).ToArray());
            Assert.Equal(1, refs.Count);
            // Unresolved references come out as pairs of a child package id and a parent id.
            Assert.Equal(new[] { Tuple.Create("_b", 1L) }, refs.GetUnresolvedIdentitiesWithParentIDs().ToArray());
            // A parent left in the queue still has its resolved references filled in.
            Assert.Equal(100, refs[1].First().ChildEntityId);

            // Removing the unresolved "_b" leaves parent 1 fully resolved, so the next dequeue
            // yields that one entry and the count drops to 0.
            refs.RemoveUnresolvedFileReferences();
            Assert.Equal(new[] { "_a" }, refs[1].Select(r => r.ChildPackageId).ToArray());
            Assert.Empty(refs.DequeueResolved().Skip(1));
            Assert.Equal(0, refs.Count);
        }

        [Fact]
        public void SanitizeTurnsControlCharacterReferencesIntoTextAndKeepsTheOriginal()
        {
            using (var output = new Output())
            {
                string dir = Temp.Folder();
                string changed = Path.Combine(dir, "Vault.xml"), clean = Path.Combine(dir, "UOMwrapper.xml");
                // The attribute and the text hold control-character references, which XML does not
                // allow; &#x41; is a permitted character and must be kept. A blank line sits
                // between the two elements.
                File.WriteAllText(changed, "<r><a b=\"x&#x1F;y\">&#x41;&#x0B;</a>\n\n<c/></r>\n");
                File.WriteAllText(clean, "<a>&#x20;</a>\n");
                var ctx = new Context();

                VaultRoot.Sanitize(changed, ctx);
                VaultRoot.Sanitize(clean, ctx);
                ctx.flushOutputBuffer();

                // Sanitize drops the "&" of each disallowed reference, turning it into plain text.
                // ReadAllLines gives two lines because the blank line is gone.
                Assert.Equal(new[] { "<r><a b=\"x#x1F;y\">&#x41;#x0B;</a>", "<c/></r>" }, File.ReadAllLines(changed));
                // The file as it was is kept byte for byte beside it with ".old" added.
                Assert.Equal("<r><a b=\"x&#x1F;y\">&#x41;&#x0B;</a>\n\n<c/></r>\n", File.ReadAllText(changed + ".old"));
                // A file with nothing to change is left alone and gets no ".old" copy.
                Assert.False(File.Exists(clean + ".old"));
                Assert.Contains("Invalid value &#x0B; found. Replacing with #x0B;.", output.Text);
                // The rewritten file must load as XML without throwing.
                new XmlDocument().Load(changed);
            }
        }

        static XmlReader Reader(string xml)
        {
            // Whitespace is ignored, so Read after MoveToContent lands on the first child element;
            // for "<x><ACL/></x>" the reader stands on ACL.
            XmlReader reader = XmlReader.Create(new StringReader(xml), new XmlReaderSettings { IgnoreWhitespace = true });
            reader.MoveToContent();
            reader.Read();
            return reader;
        }

        static Context WithAccounts()
        {
            var ctx = new Context();
            // Both tables are case-insensitive. The ACL and create-data readers and writers map
            // names to ids through them: user id 5, group id 7.
            ctx.Users = new LookupTable<User>(new[] { new KeyValuePair<string, User>("alice", new User { Id = 5, Name = "alice" }) }, true);
            ctx.Groups = new LookupTable<Group>(new[] { new KeyValuePair<string, Group>("designers", new Group { Id = 7, Name = "Designers" }) }, true);
            return ctx;
        }

        [Fact]
        public void AclsAreWrittenAndReadBackByUserOrGroupName()
        {
            using (var output = new Output())
            {
                var ctx = WithAccounts();
                var text = new StringWriter();
                using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
                {
                    writer.WriteStartElement("x");
                    // Two ACEs: one for user 5 with permissions 1 allowed and 3 denied, one for
                    // group 7 with permission 2 allowed.
                    Support.WriteACL(writer, ctx, new ACL(0, new List<ACE>
                    {
                        new ACE(5, new List<AccessPermission> { new AccessPermission(1, true), new AccessPermission(3, false) }),
                        new ACE(7, new List<AccessPermission> { new AccessPermission(2, true) })
                    }));
                    writer.WriteEndElement();
                }
                // The expected text writes permission 1 as Read, 2 as Write and 3 as Delete. A
                // group is also named in the User attribute, found by its id.
                Assert.Equal("<x><ACL><ACE User=\"alice\" Read=\"true\" Delete=\"false\" /><ACE User=\"Designers\" Write=\"true\" /></ACL></x>", text.ToString());

                var read = Support.ReadACL(Reader(text.ToString()), ctx).ToList();
                Assert.Equal(new long[] { 5, 7 }, read.Select(a => a.UserGroupId).ToArray());
                bool? r, w, d;
                // Flags gives null for a permission that the ACE leaves out, so here Write is
                // null.
                read[0].Flags(out r, out w, out d);
                Assert.Equal(new bool?[] { true, null, false }, new[] { r, w, d });

                // A reader that does not stand on ACL gives null, while an empty ACL gives an
                // empty list.
                Assert.Null(Support.ReadACL(Reader("<x><Created/></x>"), ctx));
                Assert.Empty(Support.ReadACL(Reader("<x><ACL/></x>"), ctx));
                var unknown = Support.ReadACL(Reader("<x><ACL><ACE User=\"mallory\" Read=\"true\"/></ACL></x>"), ctx);
                // An unknown name leaves a null entry in the result and logs an error.
                Assert.True(unknown.Anynull());
                ctx.flushOutputBuffer();
                Assert.Contains("ERROR: ACE user doesn't exist: mallory", output.Text);
            }
        }

        [Fact]
        public void CreateDataNeedsAKnownUserAndADate()
        {
            using (var output = new Output())
            {
                var ctx = WithAccounts();
                // The Created User attribute may name a group as well as a user; either way it is
                // looked up to an id, here 7.
                CreateData data = Support.ReadCreateData(Reader("<x><Created User=\"Designers\" Date=\"2020-02-01T10:00:00Z\"/></x>"), ctx);
                Assert.Equal(7, data.UserId);
                Assert.Equal(new DateTime(2020, 2, 1, 10, 0, 0, DateTimeKind.Utc), data.Date);
                // An unknown user, a date that cannot be parsed, and a missing Created element
                // each give null and log their own error.
                Assert.Null(Support.ReadCreateData(Reader("<x><Created User=\"bob\" Date=\"2020-02-01T10:00:00Z\"/></x>"), ctx));
                Assert.Null(Support.ReadCreateData(Reader("<x><Created User=\"alice\" Date=\"yesterday\"/></x>"), ctx));
                Assert.Null(Support.ReadCreateData(Reader("<x><ACL/></x>"), ctx));
                ctx.flushOutputBuffer();
                Assert.Contains("ERROR: Create user doesn't exist: bob", output.Text);
                Assert.Contains("ERROR: Create date is invalid: yesterday", output.Text);
                Assert.Contains("ERROR: No create information", output.Text);
            }
        }

        [Fact]
        public void AssociationsDefaultToDependenciesThatNeedResolutionAndOneBadEntryFailsTheSet()
        {
            using (new Output())
            {
                var ctx = new Context();
                // Without attributes, an association is a Dependency that needs resolution; the
                // second entry shows that attributes which are present override both defaults.
                var read = Support.ReadAssociations(Reader("<x><Association ChildId=\"_1\"/><Association ChildId=\"_2\" Type=\"Attachment\" NeedsResolution=\"false\" Source=\"s\" RefId=\"r\"/></x>"), ctx).ToList();
                Assert.Equal(Connectivity.Document.Objects.AssociationTypeEnum.Dependency, read[0].Type);
                Assert.True(read[0].NeedsResolution);
                Assert.Equal(Connectivity.Document.Objects.AssociationTypeEnum.Attachment, read[1].Type);
                Assert.False(read[1].NeedsResolution);

                XmlReader reader = Reader("<x><Association ChildId=\"_1\" Type=\"Other\"/><Association ChildId=\"_2\"/><Link TargetId=\"_3\"/></x>");
                // One entry with an unknown Type makes the whole set null. The reader still moves
                // past every association and stops on the next element, Link.
                Assert.Null(Support.ReadAssociations(reader, ctx));
                Assert.True(reader.IsStartElement("Link"));
            }
        }

        [Fact]
        public void ValuesAndAssignmentTypesReadAsWritten()
        {
            using (new Output())
            {
                var ctx = new Context();
                // The element's text is parsed by the data type, here to the double 1.5 and the
                // bool true; an empty element gives null.
                Assert.Equal(1.5, Support.ReadPropertyValue(Reader("<x><UDP>1.5</UDP></x>"), "UDP", Connectivity.ContentSourceProperties.Currency.PropertyDataTypeEnum.Numeric));
                Assert.Equal(true, Support.ReadPropertyValue(Reader("<x><UDP>true</UDP></x>"), "UDP", Connectivity.ContentSourceProperties.Currency.PropertyDataTypeEnum.Bool));
                Assert.Null(Support.ReadPropertyValue(Reader("<x><UDP/></x>"), "UDP", Connectivity.ContentSourceProperties.Currency.PropertyDataTypeEnum.String));

                // Each assignment type must be written back exactly as it was read.
                foreach (var type in new[] { "Enabled", "Disabled", "Default" })
                {
                    var text = new StringWriter();
                    using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
                    {
                        writer.WriteStartElement("x");
                        Support.WriteAssignmentType(writer, Support.ReadAssignmentType(Reader("<r><x AssignmentType=\"" + type + "\"/></r>"), "Enabled", ctx).Value);
                        writer.WriteEndElement();
                    }
                    Assert.Equal("<x AssignmentType=\"" + type + "\" />", text.ToString());
                }
                // An assignment type that is not known gives null instead of a value.
                Assert.Null(Support.ReadAssignmentType(Reader("<r><x AssignmentType=\"Maybe\"/></r>"), "Enabled", ctx));

                // Class names map to a base id and back unchanged, while "Item" has no base id and
                // gives null.
                foreach (var cls in new[] { "File", "Folder", "ItemRefDesMaster" })
                    Assert.Equal(cls, Support.FromEntityClassBaseId(Support.ToEntityClassBaseId(cls)));
                Assert.Null(Support.ToEntityClassBaseId("Item"));
            }
        }
    }
}
