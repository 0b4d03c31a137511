// Stand-in for the configuration classes of Enterprise Library (Common and Logging), which no served
// package provides. It reads the library's "loggingConfiguration" section in its plainest form:
//   <loggingConfiguration>
//     <listeners><add name="..." type="ListenerType, Assembly" anyAttribute="..." /></listeners>
//     <categorySources><add name="General" switchValue="All"><listeners><add name="..." /></listeners></add></categorySources>
//   </loggingConfiguration>
// The listener's other attributes go to its TraceListener.Attributes, as for a custom trace listener.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.Configuration
{
    public class LoggingSettings : ConfigurationSection
    {
        public const string SectionName = "loggingConfiguration";

        [ConfigurationProperty("listeners")]
        [ConfigurationCollection(typeof(CustomTraceListenerData))]
        public NamedElementCollection<CustomTraceListenerData> TraceListeners
        {
            get { return (NamedElementCollection<CustomTraceListenerData>)this["listeners"]; }
        }

        [ConfigurationProperty("categorySources")]
        [ConfigurationCollection(typeof(TraceSourceData))]
        public NamedElementCollection<TraceSourceData> TraceSources
        {
            get { return (NamedElementCollection<TraceSourceData>)this["categorySources"]; }
        }

        /// <summary>
        /// The library's other attributes (name, tracingEnabled, defaultCategory...) are accepted
        /// and not used.
        /// </summary>
        protected override bool OnDeserializeUnrecognizedAttribute(string name, string value)
        {
            return true;
        }
    }

    public class NamedConfigurationElement : ConfigurationElement
    {
        [ConfigurationProperty("name", IsRequired = true, IsKey = true)]
        public string Name
        {
            get { return (string)this["name"]; }
        }
    }

    public class NamedElementCollection<T> : ConfigurationElementCollection where T : NamedConfigurationElement, new()
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new T();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((T)element).Name;
        }
    }

    public class CustomTraceListenerData : NamedConfigurationElement
    {
        private readonly Dictionary<string, string> m_attributes = new Dictionary<string, string>();

        [ConfigurationProperty("type", IsRequired = true)]
        public string TypeName
        {
            get { return (string)this["type"]; }
        }

        protected override bool OnDeserializeUnrecognizedAttribute(string name, string value)
        {
            m_attributes[name] = value;
            return true;
        }

        /// <summary>
        /// The configuration system may copy an element (as the web configuration does); the
        /// attributes go with it.
        /// </summary>
        protected override void Reset(ConfigurationElement parentElement)
        {
            base.Reset(parentElement);
            CopyAttributes(parentElement);
        }

        protected override void Unmerge(ConfigurationElement sourceElement, ConfigurationElement parentElement, ConfigurationSaveMode saveMode)
        {
            base.Unmerge(sourceElement, parentElement, saveMode);
            CopyAttributes(sourceElement);
        }

        private void CopyAttributes(ConfigurationElement element)
        {
            var data = element as CustomTraceListenerData;
            if (data != null)
            {
                foreach (var kv in data.m_attributes)
                {
                    m_attributes[kv.Key] = kv.Value;
                }
            }
        }

        internal TraceListener CreateListener()
        {
            var listener = (TraceListener)Activator.CreateInstance(Type.GetType(TypeName, true));
            listener.Name = Name;
            foreach (var kv in m_attributes)
            {
                // The element's own attribute that names its configuration class.
                if (kv.Key != "listenerDataType")
                {
                    listener.Attributes[kv.Key] = kv.Value;
                }
            }
            return listener;
        }
    }

    public class TraceSourceData : NamedConfigurationElement
    {
        [ConfigurationProperty("switchValue", DefaultValue = SourceLevels.All)]
        public SourceLevels SwitchValue
        {
            get { return (SourceLevels)this["switchValue"]; }
        }

        [ConfigurationProperty("listeners")]
        [ConfigurationCollection(typeof(TraceListenerReferenceData))]
        public NamedElementCollection<TraceListenerReferenceData> TraceListeners
        {
            get { return (NamedElementCollection<TraceListenerReferenceData>)this["listeners"]; }
        }

        protected override bool OnDeserializeUnrecognizedAttribute(string name, string value)
        {
            return true;
        }
    }

    public class TraceListenerReferenceData : NamedConfigurationElement
    {
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Common.Configuration
{
    /// <summary>
    /// Names the configuration class that describes a configurable type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ConfigurationElementTypeAttribute : Attribute
    {
        public ConfigurationElementTypeAttribute(Type configurationType)
        {
        }
    }
}

namespace Microsoft.Practices.EnterpriseLibrary.Common.Utility
{
    /// <summary>
    /// The library's argument checks; the trace listener imports this namespace and calls none.
    /// </summary>
    public static class Guard
    {
    }
}
