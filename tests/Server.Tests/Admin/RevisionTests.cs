/*
 * Builds a revision scheme from two label sequences, letters after a leading "-" and numbers, and
 * checks the faults for bad sequences and an unknown primary sequence. It updates the scheme,
 * reads it back, and asks for the first revision of an entity that has none. It then deletes the
 * scheme and its sequences, with the sequences going only after the scheme is gone. Runs for v16
 * and v17.
 */
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Server.Tests.Admin
{
    /// <summary>RevisionService: revision schemes, their label sequences and next revisions.</summary>
    [Collection("host")]
    public class RevisionTests
    {
        readonly Host host;

        public RevisionTests(Host host) { this.host = host; }

        [Theory]
        [InlineData("v16")]
        [InlineData("v17")]
        public void SchemesOfLabelSequencesGiveNextRevisions(string version)
        {
            Svc s = Svc.Of(version, "RevisionService", "Revision");
            string t = SecurityTests.SignIn(host);
            long letters = (long)host.Op(s, "AddRevisionSequence", t, "name", AdminApi.Unique("Letters"), "labels", s.Items("string", "-", "A", "B", "C"),
                "startIndex", 1).All("AddRevisionSequenceResult")[0].Attribute("Id");
            long numbers = (long)host.Op(s, "AddRevisionSequence", t, "name", AdminApi.Unique("Numbers"), "labels", s.Items("string", "1", "2", "3"),
                "startIndex", 0).All("AddRevisionSequenceResult")[0].Attribute("Id");
            // An empty sequence name is refused with 501.
            Assert.Equal(501, host.Fault(s, "AddRevisionSequence", t, "name", "", "labels", s.Items("string", "A"), "startIndex", 0));
            // A one-label list has only index 0, so start index 3 is out of range and gives 101.
            Assert.Equal(101, host.Fault(s, "AddRevisionSequence", t, "name", "x", "labels", s.Items("string", "A"), "startIndex", 3));

            string name = AdminApi.Unique("Standard");
            // The separator is sent as the character code of '.', and a tertiary sequence id of 0
            // leaves the third level unused.
            long scheme = (long)host.Op(s, "AddRevisionDefinition", t, "name", name, "descr", "letters then numbers", "separator", (int)'.',
                "primarySeqId", letters, "secondarySeqId", numbers, "tertiarySeqId", 0, "comments", s.Items("string", "first"))
                .All("AddRevisionDefinitionResult")[0].Attribute("Id");
            // 999999 names no sequence, so the scheme is refused with 510.
            Assert.Equal(510, host.Fault(s, "AddRevisionDefinition", t, "name", "bad", "descr", "", "separator", (int)'.',
                "primarySeqId", 999999, "secondarySeqId", 0, "tertiarySeqId", 0));
            host.Op(s, "UpdateRevisionDefinition", t, "revDefId", scheme, "name", name, "descr", "changed", "delimiter", (int)'-',
                "primarySeqId", letters, "secondarySeqId", numbers, "tertiarySeqId", 0);

            XElement info = host.Op(s, "GetRevisionDefinitionInfoByIds", t, "revDefIds", s.Longs(scheme));
            XElement def = info.All("RevDef").Single();
            Assert.Equal("changed", def.Attr("Descr"));
            // Sorted numerically because the reply order is not asserted; the expected order
            // relies on letters, added first, getting the smaller id.
            Assert.Equal(new[] { letters.ToString(), numbers.ToString() }, info.All("RevSeq").Select(q => q.Attr("Id")).OrderBy(i => long.Parse(i)));
            Assert.Contains(host.Op(s, "GetAllRevisionDefinitionInfo", t).All("RevDef"), d => d.Attr("SysName") == name);

            // An entity without a revision starts at the primary sequence's start label.
            Assert.Equal("0", host.Op(s, "GetRevisionDefinitionIdsByMasterIds", t, "masterIds", s.Longs(4242)).All("long").Single().Value);
            // Master 4242 has no scheme (id 0 just above), and with this scheme it starts at the
            // primary sequence's start label, "A".
            Assert.Equal("A", host.Op(s, "GetNextRevisionNumbersByMasterIds", t, "masterIds", s.Longs(4242), "revDefIds", s.Longs(scheme)).All("string").Single().Value);
            // Two master ids against one scheme id: the arrays differ in length and the call fails
            // with 101.
            Assert.Equal(101, host.Fault(s, "GetNextRevisionNumbersByMasterIds", t, "masterIds", s.Longs(1, 2), "revDefIds", s.Longs(scheme)));

            // A sequence in use stays; once its scheme is gone it can be deleted.
            Assert.Equal(511, host.Fault(s, "DeleteRevisionSequences", t, "revSeqIds", s.Longs(letters)));
            // No restrictions are listed, so the scheme can go; deleting it first is what frees
            // both sequences for the delete after it.
            Assert.Empty(host.Op(s, "GetRevisionDefinitionDeleteRestrictionsById", t, "revDefId", scheme).All("BhvDelRestric"));
            host.Op(s, "DeleteRevisionDefinition", t, "revDefId", scheme);
            host.Op(s, "DeleteRevisionSequences", t, "revSeqIds", s.Longs(letters, numbers));
            // Once deleted, the scheme id is as unknown as a missing sequence and gives the same
            // 510.
            Assert.Equal(510, host.Fault(s, "GetRevisionDefinitionInfoByIds", t, "revDefIds", s.Longs(scheme)));
        }
    }
}
