/*
 * Runs the XmlEdit installer custom action against temporary config files and reads them back from
 * disk. Install builds a fresh action and context, sets the target list and the change description
 * as context parameters, and calls Install. Load rereads a file, so each assert sees only what was
 * saved. The tests cover setting values, inserting, deleting, a missing file, a failure part way
 * through, and missing parameters.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Xml;
using Autodesk.CustomActions;
using Xunit;

namespace Libraries.Tests
{
    // 002: the XmlEdit custom action, given its parameters as the installer gives them.
    public class XmlEditTests : IDisposable
    {
        /// <summary>
        /// Two entries: Port, whose value the tests change, and Old, which they delete.
        /// </summary>
        private const string WebConfig =
            "<configuration><appSettings>" +
            "<add key=\"Port\" value=\"80\" /><add key=\"Old\" value=\"x\" />" +
            "</appSettings></configuration>";

        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "xmledit-" + Guid.NewGuid());
        private readonly string m_file;

        public XmlEditTests()
        {
            Directory.CreateDirectory(m_dir);
            m_file = Path.Combine(m_dir, "web.config");
            File.WriteAllText(m_file, WebConfig);
        }

        public void Dispose()
        {
            Directory.Delete(m_dir, true);
        }

        // Mono's InstallContext(logFile, commandLine) lower-cases whole arguments, so the parameters are set
        // directly, as Windows Installer's /Key=Value custom action data gives them.
        private static void Install(string target, string changes)
        {
            var action = new XmlEdit();
            action.Context = new InstallContext();
            // A null argument leaves the parameter unset, which is how the theory below tests a
            // missing one.
            if (target != null) action.Context.Parameters["XmlTarget"] = target;
            if (changes != null) action.Context.Parameters["XmlChanges"] = changes;
            // Install gets an empty saved-state table.
            action.Install(new Hashtable());
        }

        private XmlDocument Load(string file = null)
        {
            var doc = new XmlDocument();
            doc.Load(file ?? m_file);
            return doc;
        }

        [Fact]
        public void SetValue_ChangesEveryTargetFile()
        {
            string second = Path.Combine(m_dir, "app.config");
            File.WriteAllText(second, WebConfig);

            // Several targets are joined with a semicolon, and each file gets the change.
            Install(m_file + ";" + second,
                "<XmlChanges><XmlNodeSetvalue XPath=\"//add[@key='Port']/@value\" Value=\"8080\" /></XmlChanges>");

            Assert.Equal("8080", Load().SelectSingleNode("//add[@key='Port']/@value").Value);
            Assert.Equal("8080", Load(second).SelectSingleNode("//add[@key='Port']/@value").Value);
        }

        [Fact]
        public void Insert_AddsNodes_WithAmpersandEscaped()
        {
            // A raw & is not well-formed XML, yet the value is expected back as a&b.
            Install(m_file,
                "<XmlChanges><XmlNodeInsert XPath=\"/configuration/appSettings\"><add key=\"Q\" value=\"a&b\" /></XmlNodeInsert></XmlChanges>");

            Assert.Equal("a&b", Load().SelectSingleNode("//add[@key='Q']/@value").Value);
        }

        [Fact]
        public void Delete_RemovesNode()
        {
            Install(m_file, "<XmlChanges><XmlNodeDelete XPath=\"//add[@key='Old']\" /></XmlChanges>");

            Assert.Null(Load().SelectSingleNode("//add[@key='Old']"));
            // Only the matched entry goes; Port stays.
            Assert.NotNull(Load().SelectSingleNode("//add[@key='Port']"));
        }

        [Fact]
        public void MissingFile_FailsTheInstall()
        {
            var ex = Assert.Throws<InstallException>(() => Install(Path.Combine(m_dir, "none.config"),
                "<XmlChanges><XmlNodeDelete XPath=\"//add\" /></XmlChanges>"));
            // Mono's InstallException drops the inner exception; the message is the load error's.
            Assert.Contains("none.config", ex.Message);
        }

        // A failing change leaves the file as it was, even after earlier changes succeeded in memory.
        [Fact]
        public void FailingChange_SavesNothing()
        {
            // The first delete is valid; the second targets the document's root element, and the
            // install is expected to fail.
            Assert.Throws<InstallException>(() => Install(m_file,
                "<XmlChanges><XmlNodeDelete XPath=\"//add[@key='Old']\" /><XmlNodeDelete XPath=\"/configuration\" /></XmlChanges>"));

            // Old is still there, so the file was not saved after the first delete.
            Assert.NotNull(Load().SelectSingleNode("//add[@key='Old']"));
        }

        // The messages come from the ConfigEditor.Resource strings.
        [Theory]
        [InlineData(false, "<XmlChanges />", "errorTargetEmpty")]
        [InlineData(true, null, "errorChangesEmpty")]
        [InlineData(true, "<XmlChanges />", "errorChangesEmpty")]
        [InlineData(true, "<XmlChanges><XmlNodeDelete /></XmlChanges>", "errorXpathEmpty")]
        public void MissingParameter_ReportsResourceMessage(bool withTarget, string changes, string message)
        {
            // A false withTarget passes a null target; the rows cover no target, no or empty
            // changes, and a delete without XPath.
            var ex = Assert.Throws<InstallException>(() => Install(withTarget ? m_file : null, changes));
            Assert.Equal(message, ex.Message);
        }
    }
}
