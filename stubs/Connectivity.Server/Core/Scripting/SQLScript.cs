// Stand-in for the server core's Connectivity.Core.Scripting.SQLScript: runs a T-SQL script embedded in an
// assembly against the vault's database, in the open transaction. The stand-in has no SQL Server: the
// stored procedures such scripts install are the stand-in services' own methods. It checks that the script
// is there (a missing one is an error, as on the server); it runs no statement.
using System.IO;
using System.Reflection;
using Connectivity.Core.Database;
using Connectivity.Core.Exceptions;

namespace Connectivity.Core.Scripting
{
    public static partial class SQLScript
    {
        public static void ExecuteScript(Assembly assembly, string scriptName, int timeout)
        {
            if (Transaction.Current == null)
                throw new CoreException(CoreErrCodes.INVALID_INPUT_PARAMS, "no transaction");
            using (Stream stream = assembly.GetManifestResourceStream(scriptName))
            {
                if (stream == null)
                    throw new CoreException(CoreErrCodes.INVALID_INPUT_PARAMS, scriptName);
            }
        }
    }
}
