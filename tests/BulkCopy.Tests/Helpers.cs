using System;
using System.IO;
using Xunit;

// The server core keeps its store, principal and settings in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BulkCopy.Tests
{
    [CollectionDefinition("vault")]
    public class VaultCollection
    {
    }

    /// <summary>Captures what the program writes to the console (the Context's output).</summary>
    sealed class Output : IDisposable
    {
        readonly TextWriter original = Console.Out;
        readonly StringWriter text = new StringWriter();

        public Output() { Console.SetOut(text); }

        public string Text { get { return text.ToString(); } }

        public void Dispose() { Console.SetOut(original); }
    }

    static class Temp
    {
        /// <summary>A new empty folder under the system's temporary folder.</summary>
        public static string Folder()
        {
            string path = Path.Combine(Path.GetTempPath(), "bcp-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
