/*
 * Deserializes the connectivity.install/installsettings section into an InstallSettings object and
 * exposes it through Settings. That object's only value is the startupini attribute. Create fills
 * the handler, and GetConfiguration returns that instance.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;

namespace Connectivity.Install.Configuration {
    [XmlRoot("installsettings")]
    public class InstallSettings
    {
        [XmlAttribute("startupini")] public string IniFileName = string.Empty;

        public InstallSettings()
        {
        }
    }
    
    public class InstallSettingsConfiguration : IConfigurationSectionHandler
    {
        InstallSettings m_settings;

        public InstallSettingsConfiguration () 
        {
        }

        // Convenience method to access the configuration object
        public static InstallSettingsConfiguration GetConfiguration()
        {
            return ConfigurationSettings.GetConfig("connectivity.install/installsettings") as InstallSettingsConfiguration;
        }

        // access to the deserialized object
        public InstallSettings Settings
        {
            get
            { 
                // Null when deserialization failed, because the catch in Create leaves the field
                // unset.
                return m_settings;
            }
        }

        // deserialize the configuration object
        Object IConfigurationSectionHandler.Create(Object parent, Object configContext, XmlNode section)
        {
            try
            {
                // The whole section node is deserialized, so the section element itself must be
                // named installsettings to match the XmlRoot of InstallSettings.
                XmlSerializer ser = new XmlSerializer(typeof(InstallSettings));
                m_settings = ser.Deserialize(new XmlNodeReader(section)) as InstallSettings;
            }
            catch(Exception e)
            {
                Trace.WriteLine("Error loading Install Settings Configuration");
                // Logs each message down the inner exception chain, then the section XML.
                do
                {
                    Trace.WriteLine(e.Message);
                    e = e.InnerException;
                }
                while(e != null);
                Trace.WriteLine(section.OuterXml);
            }
            return this;
        }
    }
}
