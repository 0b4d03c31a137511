/*
 * Builds the list of command objects for the requested product or command group and caches it in
 * the static m_commands. GetList reads the EDM_PRODUCTS and COMMAND_GROUP arguments, resolves a
 * group and fetches that group's configured commands. It then has CreateCommand instantiate each
 * one by reflection from this assembly. Errors are shown to the user rather than thrown.
 */
using System;
using System.Collections;
using System.Reflection;
using Connectivity.Install.Configuration;

namespace TalnoVel
{
    public class CommandFactory
    {
        private CommandFactory()
        {
        }
        
        public static ArrayList GetList()
        {
            // Only an empty cache triggers loading, so if loading adds nothing (for example an
            // exception before the first command) the next call tries again.
            if (m_commands.Count == 0)
            {
                try
                {
                    string products = Arguments.Instance.GetValue(string.Empty, "EDM_PRODUCTS");
                    // Products are separated by ';', so "A;B" gives {"A","B"}; only productList[0]
                    // is used below.
                    string[] productList = products.Split(';');
                    string group = Arguments.Instance.GetValue(string.Empty, "COMMAND_GROUP");

                    // An explicit COMMAND_GROUP argument overrides any group derived from the
                    // product.
                    if (group == string.Empty || group == null)
                    {
                        // only looks at the first requested product
                        group = ProductConfiguration.GetConfiguration().ProductCommandGroup(productList[0]);
                    }
                    // The configured default group is used when the product lookup also returns an
                    // empty string.
                    if (group == string.Empty)
                        group = CommandConfiguration.GetConfiguration().CommandGroupDefault;

                    ArrayList commands = CommandConfiguration.GetConfiguration().GetCommands(group);
                    foreach (Command cmd in commands)
                    {
                        m_commands.Add(CreateCommand(cmd));
                    }
                }
                catch (Exception e)
                {
                    // The exception is shown and swallowed, so callers get whatever commands were
                    // added before it.
                    Utility.ShowExceptionMessage(e, Utility.ResourceFile.GetString("Exception") );
                }
            }
            return m_commands;
        }

        static BSCommand CreateCommand(Command cmd)
        {
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                // The type name is the assembly name plus "." plus cmd.Class, matched
                // case-insensitively; throwOnError makes an unknown name jump to the catch below.
                Type classType = assembly.GetType(assembly.GetName().Name + "." + cmd.Class, true, true);
                object[] args = null;
                // The chosen arguments select the constructor: (CheckType, resource text),
                // (resource text), (installation object), or the parameterless one when all three
                // fields are empty and args stays null.
                if (cmd.CheckType != string.Empty && cmd.ResourceId != string.Empty)
                    args = new object[] { cmd.CheckType, Utility.ResourceFile.GetString(cmd.ResourceId) };
                else if (cmd.ResourceId != string.Empty)
                    args = new object[] { Utility.ResourceFile.GetString(cmd.ResourceId) };
                else if (cmd.InstallClass != string.Empty)
                    args = new object[] { InstallFactory.CreateInstallation(cmd.InstallClass) };

                // Non-public constructors are allowed; a created type that is not a BSCommand
                // yields null from the as cast.
                return classType.InvokeMember(null, BindingFlags.CreateInstance | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, null, args) as BSCommand;
            }
            catch (Exception ex)
            {
                // After showing the error the method returns null instead of a command.
                Utility.ShowExceptionMessage(ex, Utility.ResourceFile.GetString("Exception"));
            }
            return null;
        }

        static ArrayList m_commands = new ArrayList();
    }
}
