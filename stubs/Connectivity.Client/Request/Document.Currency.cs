// Stands in for the document request layer's data (Connectivity.Request.Document.Currency): file
// compliance values and their texts, and the Pack and Go extension nodes.
using System;
using System.Collections.Generic;
using Connectivity.Services.Document;

namespace Connectivity.Request.Document.Currency
{
    /// <summary>Whether an object's properties match its file's (the Compliance property's values).</summary>
    public enum ComplianceEnum
    {
        Unknown = 0, Compliant = 1, NonCompliantFormat = 2, NonCompliantWriteBack = 3, NonCompliantWriteBackAndFormat = 4,
        CompliancePending = 5, ComplianceError = 6, NotCalculated = 7, Corrupted = 8, Fixable = 9, NON_COMPLIANT = 10
    }

    /// <summary>What Pack and Go extensions get to see.</summary>
    public class ExtensionHandler
    {
        /// <summary>The file a Pack and Go starts from.</summary>
        public class PackAndGoContext
        {
            public PackAndGoContext(string fileName, string fileClass) { FileName = fileName; FileClass = fileClass; }
            public string FileName { get; private set; }
            public string FileClass { get; private set; }
        }

        /// <summary>A file to pack (the version and its vault path).</summary>
        public class PluginOperationNode
        {
            public PluginOperationNode(FileVersion fileVersion, string path) { FileVersion = fileVersion; Path = path; }
            public FileVersion FileVersion { get; set; }
            public string Path { get; private set; }

            public override bool Equals(object obj)
            {
                PluginOperationNode o = obj as PluginOperationNode;
                return o != null && o.FileVersion.Id == FileVersion.Id;
            }

            public override int GetHashCode() { return FileVersion.Id.GetHashCode(); }
        }
    }
}

namespace Connectivity.Request.Document.Currency
{
    /// <summary>The values (and their texts) of the document properties.</summary>
    public static class PropertyValues
    {
        /// <summary>The texts the Compliance column shows.</summary>
        public static class ComplianceStrings
        {
            public const string Compliant = "Compliant";
            public const string NonCompliantFormat = "Non-compliant (format)";
            public const string NonCompliantWriteBack = "Non-compliant (write back)";
            public const string NonCompliantWriteBackAndFormat = "Non-compliant (write back and format)";
            public const string CompliancePending = "Compliance pending";
            public const string ComplianceError = "Compliance error";
            public const string NotCalculated = "Not calculated";
        }
    }
}
