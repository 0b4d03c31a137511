// Stand-in for the server's service extensions (Connectivity.Server.Common.Extensions.ServiceExtensionCache):
// plug-ins of the server, registered in *.serviceextensions.xml files in the program's folder (or its bin folder):
//   <serviceExtensions>
//     <extension service="FolderService" type="Namespace.Class, Assembly" />   after an operation Op of the service,
//                                                the class's static Post_Op method runs with the operation's result
//                                                (by reference where the method takes it so) and arguments
//     <entityClass name="FILE" type="..." />     the IEntityClass that edits the entities of a class
//     <editEntities base="CategoryEditEntities" entityClass="FILE" type="..." />   the edit of a class's entities
//     <lifeCycleAction name="SyncProperty" type="..." />   an ILifeCycleAction that a state transition fires
//     <operationEventHandler type="..." />       an IOperationEventHandlder
//   </serviceExtensions>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace Connectivity.Server.Common.Extensions
{
    public partial class ServiceExtensionCache
    {
        /// <summary>One registration: its element name, attributes and type.</summary>
        public partial class Registration
        {
            public string Kind { get; set; }
            public Dictionary<string, string> Attributes { get; set; }
            public Type Type { get; set; }
        }

        List<Registration> registrations;

        List<Registration> Registrations
        {
            get
            {
                if (registrations == null)
                {
                    List<Registration> found = new List<Registration>();
                    string dir = AppDomain.CurrentDomain.BaseDirectory;
                    foreach (string folder in new[] { dir, Path.Combine(dir, "bin") }.Where(Directory.Exists))
                        foreach (string file in Directory.GetFiles(folder, "*.serviceextensions.xml"))
                        {
                            XmlDocument doc = new XmlDocument();
                            doc.Load(file);
                            foreach (XmlElement e in doc.DocumentElement.ChildNodes.OfType<XmlElement>())
                                found.Add(new Registration
                                {
                                    Kind = e.Name,
                                    Attributes = e.Attributes.Cast<XmlAttribute>().ToDictionary(a => a.Name, a => a.Value),
                                    Type = Type.GetType(e.GetAttribute("type"), true)
                                });
                        }
                    registrations = found;
                }
                return registrations;
            }
        }

        /// <summary>The types registered under this element name whose attributes have the given values.</summary>
        public List<Type> Registered(string kind, params string[] attributeValuePairs)
        {
            return Registrations.Where(r => r.Kind == kind && Enumerable.Range(0, attributeValuePairs.Length / 2).All(i =>
                {
                    string value;
                    return r.Attributes.TryGetValue(attributeValuePairs[2 * i], out value) && value == attributeValuePairs[2 * i + 1];
                })).Select(r => r.Type).ToList();
        }

        /// <summary>Runs the Post_ method of each extension of this service for the operation; the first
        /// argument is the operation's result and comes back as the extensions left it. An enum argument is
        /// passed as the method's enum of the same number.</summary>
        public void Post<T>(object service, string operation, ref T result, params object[] args)
        {
            foreach (Type ext in Registered("extension", "service", service.GetType().Name))
            {
                MethodInfo method = ext.GetMethod("Post_" + operation, BindingFlags.Public | BindingFlags.Static);
                if (method == null) continue;
                object[] all = new object[] { result }.Concat(args).ToArray();
                ParameterInfo[] parameters = method.GetParameters();
                for (int i = 0; i < all.Length && i < parameters.Length; i++)
                {
                    Type type = parameters[i].ParameterType.IsByRef ? parameters[i].ParameterType.GetElementType() : parameters[i].ParameterType;
                    if (all[i] is Enum && type.IsEnum && all[i].GetType() != type)
                        all[i] = Enum.ToObject(type, Convert.ToInt64(all[i]));
                }
                try
                {
                    method.Invoke(null, all);
                }
                catch (TargetInvocationException e)
                {
                    throw e.InnerException;
                }
                result = (T)all[0];
                for (int i = 0; i < args.Length; i++) args[i] = all[i + 1];
            }
        }

        public void Post<T>(object service, string operation, T result, params object[] args)
        {
            Post(service, operation, ref result, args);
        }
    }
}
