// Stand-in for the server core's Connectivity.Core.Scripting.SQLScript: runs a T-SQL script embedded in an
// assembly against the vault's database, in the open transaction. The stand-in has no SQL Server: the
// stored procedures such scripts install are the stand-in services' own methods. It reads the script (a
// missing one is an error, as on the server), splits it into its batches ("GO" lines) and keeps a record
// of the run in the store (table ScriptRun); it runs no statement.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Connectivity.Core.Database;
using Connectivity.Core.Exceptions;
using Connectivity.Server.Storage;

namespace Connectivity.Core.Scripting
{
    /// <summary>One run of a database script.</summary>
    public partial class ScriptRun
    {
        public long Id { get; set; }
        public string Assembly { get; set; }
        public string Script { get; set; }
        public int Batches { get; set; }
        public DateTime Date { get; set; }
    }

    public static partial class SQLScript
    {
        public static void ExecuteScript(Assembly assembly, string scriptName, int timeout)
        {
            if (Transaction.Current == null)
                throw new CoreException(CoreErrCodes.INVALID_INPUT_PARAMS, "no transaction");
            string text;
            using (Stream stream = assembly.GetManifestResourceStream(scriptName))
            {
                if (stream == null)
                    throw new CoreException(CoreErrCodes.INVALID_INPUT_PARAMS, scriptName);
                using (StreamReader reader = new StreamReader(stream))
                    text = reader.ReadToEnd();
            }
            List<string> batches = Regex.Split(text, @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase)
                .Where(b => Regex.Replace(b, @"--[^\n]*", "").Trim().Length > 0).ToList();
            Store.Table<ScriptRun>().Add(id => new ScriptRun { Id = id, Assembly = assembly.GetName().Name, Script = scriptName, Batches = batches.Count, Date = DateTime.UtcNow });
        }
    }
}
