/*
 * Reads the connectivity.install/commands section into named command groups. Each group carries a
 * class, an assembly and a list of Command entries, and each entry has a class, a resource id, an
 * install class and a check type. The section may also name a default group through its
 * defaultCommandGroup attribute. The configuration system runs Create to fill this handler, and
 * GetConfiguration then returns it. Every lookup searches the groups by exact, case-sensitive
 * name, and the first group with a given name wins.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;

namespace Connectivity.Install.Configuration {
    [XmlRoot("commandGroup")]
    public class CommandGroup
    {
        [XmlElement(Type=typeof(Command), ElementName="command")] public ArrayList Commands;
        [XmlAttribute("name")] public string Name = string.Empty;
        [XmlAttribute("class")] public string Class = string.Empty;
        [XmlAttribute("assembly")] public string Assembly = string.Empty;
		
        public CommandGroup()
        {}
    }

    public class Command
    {
        [XmlAttribute("class")] public string Class = string.Empty;
        [XmlAttribute("resourceId")] public string ResourceId = string.Empty;
        [XmlAttribute("installClass")] public string InstallClass = string.Empty;
        [XmlAttribute("checkType")] public string CheckType = string.Empty;

        public Command()
        {}
    }

    public class CommandConfiguration : IConfigurationSectionHandler
    {
        //Matches the name in the default section of the configfile
        string m_defaultCommandGroup = "DiagnosticChecks";

        // the list of available CommandGroups
        ArrayList m_commands = new ArrayList();

        public CommandConfiguration () {}

        // Convenience method to access the configuration object
        public static CommandConfiguration GetConfiguration()
        {
            return ConfigurationSettings.GetConfig("connectivity.install/commands") as CommandConfiguration;
        }

        /// <summary>
        /// Returns a new list holding the Command objects of the first group whose Name equals
        /// groupname; with no match, the list is empty.
        /// </summary>
        public ArrayList GetCommands(string groupname) {
            ArrayList commands = new ArrayList();

            foreach (CommandGroup group in m_commands)
            {
                if(group.Name == groupname)
                {
                    commands.AddRange(group.Commands);
                    break;
                }
            }

            return commands;
        }

        /// <summary>
        /// Yields "DiagnosticChecks" unless the section supplied a non-empty defaultCommandGroup
        /// attribute.
        /// </summary>
        public string CommandGroupDefault {
            get {
                return m_defaultCommandGroup;
            }
        }

        /// <summary>
        /// Falls back to "BootStrapper" only when no group has that name; a matching group without
        /// an assembly attribute returns an empty string instead.
        /// </summary>
        public string CommandGroupAssembly(string groupname) {
            foreach (CommandGroup group in m_commands)
            {
                if(group.Name == groupname)
                {
                    return group.Assembly;
                }
            }
            return "BootStrapper";
        }

        /// <summary>
        /// Same lookup as CommandGroupAssembly, but the fallback when no group matches is
        /// "DiagnosticChecks".
        /// </summary>
        public string CommandGroupClass(string groupname) {
            foreach (CommandGroup group in m_commands)
            {
                if(group.Name == groupname)
                {
                    return group.Class;
                }
            }
            return "DiagnosticChecks";
        }

        ///<summary>
        ///  Deserialize the configuration object
        ///</summary>
         Object IConfigurationSectionHandler.Create(Object parent, Object configContext, XmlNode section)
        {
            try {
                // Check to see if a default was set
                XmlAttribute defaultAttribute = section.Attributes["defaultCommandGroup"];
                string defaultGroup = defaultAttribute != null ? defaultAttribute.Value : null;
                // A missing attribute and an empty value both leave the built-in default in place.
                if ( defaultGroup != null && defaultGroup != string.Empty ) {
                    m_defaultCommandGroup = defaultGroup;
                }

                //read the node list and deserialize the command lists
                XmlNodeList nodeList = section.SelectNodes("commandGroup");
                foreach (XmlNode node in nodeList)
                {
                    // Each commandGroup element is read through its own XmlNodeReader, so the node
                    // being read matches the XmlRoot of CommandGroup.
                    XmlSerializer serializer = new XmlSerializer(typeof(CommandGroup));
                    XmlNodeReader reader = new XmlNodeReader(node);
                    CommandGroup cg = serializer.Deserialize(reader) as CommandGroup;
                    m_commands.Add(cg);
                }
            }
            catch(Exception e)
            {
                Trace.WriteLine("Error loading Command Configuration");
                // Logs the message of each exception down the inner chain, then the section XML;
                // groups read before the failure remain, and one empty CommandGroup with an empty
                // Name is appended, so the list is never empty after an error.
                do
                {
                    Trace.WriteLine(e.Message);
                    e = e.InnerException;
                }
                while(e != null);
                Trace.WriteLine(section.OuterXml);
                m_commands.Add(new CommandGroup());
            }
            return this;
        }
    }

}
