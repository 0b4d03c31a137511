/*
 * Helpers for SOAP extensions: run-time registration in the web services configuration, a text
 * stream copy, and extraction of a call's arguments and return value as loggable property objects.
 */
using System;
using System.Web.Services.Protocols;
using System.Web.Services.Configuration;
using System.Reflection;
using System.Configuration;
using System.Security.Permissions;
using System.Collections.Generic;
using System.IO;
using DataManagement.Common.Messaging.Utils;

namespace DataManagement.Common.Logging.Utils
{
	public static class SoapExtensionUtils
	{
    /// <summary>
    /// Adds a SOAP extension type to the current WebServicesSection at run time. Reflection clears
    /// the collection's private read-only flag, adds the element, then resets its modified state
    /// and makes it read-only again. A priority below 1, such as 0, throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    [ReflectionPermission(SecurityAction.Demand, Unrestricted=true)]
    public static void RegisterSoapExtension(Type type, int priority, PriorityGroup group)
    {
      if (!type.IsSubclassOf(typeof(SoapExtension)))
      {
        throw new ArgumentException("Type must be derived from SoapException.", "type");
      }

      if (priority < 1)
      {
        throw new ArgumentOutOfRangeException("priority", priority, "Priority must be greater or equal to 1.");
      }

      WebServicesSection section = WebServicesSection.Current;

      FieldInfo fieldInfo = typeof(ConfigurationElementCollection).GetField("bReadOnly", BindingFlags.Instance | BindingFlags.NonPublic);
      fieldInfo.SetValue(section.SoapExtensionTypes, false);

      section.SoapExtensionTypes.Add(new SoapExtensionTypeElement(type, priority, group));


      MethodInfo methodInfo1 = typeof(ConfigurationElement).GetMethod("ResetModified", BindingFlags.Instance | BindingFlags.NonPublic);
      methodInfo1.Invoke(section.SoapExtensionTypes, null);

      MethodInfo methodInfo2 = typeof(ConfigurationElement).GetMethod("SetReadOnly", BindingFlags.Instance | BindingFlags.NonPublic);
      methodInfo2.Invoke(section.SoapExtensionTypes, null);
    }

    /// <summary>
    /// Copies the whole source as text in one read. Neither reader nor writer is disposed, so both
    /// streams stay open.
    /// </summary>
    internal static void CopyStream(Stream fromStream, Stream toStream)
    {
      StreamReader sr = new StreamReader(fromStream);
      StreamWriter sw = new StreamWriter(toStream);
      string s = sr.ReadToEnd();
      sw.Write(s);
      sw.Flush();
    }

    /// <summary>
    /// Returns null for a null message or a method without in-parameters. Any parameter whose name
    /// contains "password" in any case, such as userPassword, is logged as "&lt;hidden&gt;".
    /// </summary>
    internal static PropertyValueObjectComposite GetInArgsAsPropertyValue(this SoapMessage message)
    {
      if (message == null)
        return null;

      const string PASSWORD = "password";

      PropertyValueObjectComposite argsObj = null;
      int inArgCount = message.MethodInfo.InParameters.Length;
      if (inArgCount > 0)
      {
        Dictionary<string, object> inArgPropVals = new Dictionary<string, object>();
        for (int i = 0; i < inArgCount; ++i)
        {
          string key = message.MethodInfo.InParameters[i].Name;
          object val = (key.Contains(PASSWORD, StringComparison.OrdinalIgnoreCase)) ? "<hidden>" : message.GetInParameterValue(i);
          inArgPropVals.Add(key, val);
        }
        argsObj = new PropertyValueObjectComposite(inArgPropVals);
      }
      return argsObj;
    }

    /// <summary>
    /// Returns null, with a null return value, for a null message or a call that ended in an
    /// exception. The return value is read only for non-void methods, and the composite is built
    /// only when out-parameters exist.
    /// </summary>
    internal static PropertyValueObjectComposite GetOutArgsAsPropertyValue(this SoapMessage message, out object retValue)
    {
      retValue = null;

      if (message == null || message.Exception != null)
        return null;

      if (!message.MethodInfo.IsVoid)
      {
        retValue = message.GetReturnValue();
      }

      PropertyValueObjectComposite argsObj = null;
      int outArgCount = message.MethodInfo.OutParameters.Length;
      if (outArgCount > 0)
      {
        Dictionary<string, object> outArgPropVals = new Dictionary<string, object>();

        for (int i = 0; i < outArgCount; ++i)
        {
          outArgPropVals.Add(message.MethodInfo.OutParameters[i].Name, message.GetOutParameterValue(i));
        }
        argsObj = new PropertyValueObjectComposite(outArgPropVals);
      }
      return argsObj;
    }
	}
}
