/*
 * Turns the check class names configured for a check type into check instances. Each class is
 * loaded by reflection from the assembly named by BSBase.BootAssemblyName.
 */
using System;
using System.Reflection;
using System.Collections;

namespace TalnoVel {
    public class ChecksFactory {
        private ChecksFactory() {}

        public static ArrayList GetList(string checktype) {
            ArrayList checks = new ArrayList();

            try {
                ArrayList checknames = Connectivity.Install.Configuration.CheckConfiguration.GetConfiguration().GetChecknames(checktype);
                // A name that fails to load adds null, because CreateCheck returns null after
                // reporting the error; an exception here ends the loop, and the list built so far
                // is returned.
                foreach(string checkname in checknames) {
                    checks.Add(CreateCheck(checkname));
                }
            }
            catch(Exception e) {
                Utility.ShowExceptionMessage(e, Utility.ResourceFile.GetString("Exception"));
            }

            return checks;
        }

        public static BSCheck CreateCheck (string checkname) {
            // Finds the type named by the assembly name, a dot and checkname, ignoring case and
            // throwing if it is absent, then calls its parameterless constructor, public or not;
            // an object that is not a BSCheck becomes null through the as cast.
            try {
                //find the assembly
                Assembly a = AppDomain.CurrentDomain.Load(BSBase.BootAssemblyName);

                //find the type from the assembly
                Type t = a.GetType(BSBase.BootAssemblyName + "." + checkname, true, true);

                //create an instance of the type
                return t.InvokeMember(null, BindingFlags.Instance|BindingFlags.Public|BindingFlags.NonPublic|BindingFlags.CreateInstance|BindingFlags.DeclaredOnly, null, null, null) as BSCheck;
            }
            catch(Exception e) {
                Utility.ShowExceptionMessage(e, Utility.ResourceFile.GetString("Exception"));
            }

            // Reached only after an exception, which has already been shown.
            return null;
        }
    }
}
