/*
 * Reads the connectivity.install/checks configuration section into a list of Check objects and
 * looks up their class names by check type. Each Check holds a type attribute and the class names
 * listed under it. The configuration system calls Create to fill this handler, and
 * GetConfiguration returns that filled instance. GetChecknames only reads the list afterwards.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;

namespace Connectivity.Install.Configuration {
    [XmlRoot("check")]
    public class Check {
        /// <summary>
        /// Every checkname child element is deserialized as a Checkname and stored here in document
        /// order.
        /// </summary>
        [XmlElement(Type=typeof(Checkname), ElementName="checkname")] public ArrayList Checknames;
        [XmlAttribute("type")] public string Type = string.Empty;

        public Check() {}
    }

    public class Checkname
    {
        [XmlAttribute("class")] public string Class = string.Empty;

        public Checkname()
        {}
    }

    public class CheckConfiguration : IConfigurationSectionHandler
    {
        // the list of available checks
        ArrayList m_checks = new ArrayList();

        public CheckConfiguration () {}

        // Convenience method to access the configuration object
        public static CheckConfiguration GetConfiguration() {
            return ConfigurationSettings.GetConfig("connectivity.install/checks") as CheckConfiguration;
        }

        public ArrayList GetChecknames(string checktype) {
            ArrayList checknames = new ArrayList();
        
            // Matching is exact and case-sensitive, and names from every check sharing the type
            // are joined in configuration order; for example, two checks of type "pre" with two
            // and one names give three entries.
            foreach (Check check in m_checks) {
                if(check.Type == checktype) {
                    foreach (Checkname checkname in check.Checknames) {
                        checknames.Add(checkname.Class);
                    }
                }
            }

            return checknames;
        }

        ///<summary>
        ///  Deserialize the configuration
        ///</summary>
        Object IConfigurationSectionHandler.Create(Object parent, Object configContext, XmlNode section)
        {
            try {
                //read the node list and deserialize the check lists
                XmlNodeList nodeList = section.SelectNodes("check");
                foreach (XmlNode node in nodeList)
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(Check));
                    XmlNodeReader reader = new XmlNodeReader(node);
                    // Each check element is read through its own XmlNodeReader, so its name
                    // matches the XmlRoot of Check.
                    Check check = serializer.Deserialize(reader) as Check;
                    m_checks.Add(check);
                }
            }
            catch(Exception e)
            {
                Trace.WriteLine("Error loading Check Configuration");
                // Writes the message of the exception and then of each inner exception, followed
                // by the raw section XML; checks read before the failing node stay in the list,
                // and one empty Check with an empty Type is appended.
                do
                {
                    Trace.WriteLine(e.Message);
                    e = e.InnerException;
                }
                while(e != null);
                Trace.WriteLine(section.OuterXml);
                m_checks.Add(new Check());
            }
            return this;
        }
    }
}
