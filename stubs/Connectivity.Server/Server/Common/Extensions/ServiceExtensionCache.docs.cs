// Stand-in for the server's service extensions (Connectivity.Server.Common.Extensions.ServiceExtensionCache):
// plug-ins that run after a service's operation. They are registered in *.serviceextensions.xml files in
// the program's folder (or its bin folder):
//   <serviceExtensions><extension service="FolderService" type="Namespace.Class, Assembly" /></serviceExtensions>
// After an operation Op of a registered service, each registered class's static Post_Op method runs with
// the operation's result (by reference where the method takes it so) and arguments.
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
        List<KeyValuePair<string, Type>> extensions;

        List<KeyValuePair<string, Type>> Extensions
        {
            get
            {
                if (extensions == null)
                {
                    List<KeyValuePair<string, Type>> found = new List<KeyValuePair<string, Type>>();
                    string dir = AppDomain.CurrentDomain.BaseDirectory;
                    foreach (string folder in new[] { dir, Path.Combine(dir, "bin") }.Where(Directory.Exists))
                        foreach (string file in Directory.GetFiles(folder, "*.serviceextensions.xml"))
                        {
                            XmlDocument doc = new XmlDocument();
                            doc.Load(file);
                            foreach (XmlElement e in doc.SelectNodes("/serviceExtensions/extension"))
                            {
                                Type type = Type.GetType(e.GetAttribute("type"), true);
                                found.Add(new KeyValuePair<string, Type>(e.GetAttribute("service"), type));
                            }
                        }
                    extensions = found;
                }
                return extensions;
            }
        }

        /// <summary>Runs the Post_ method of each extension of this service for the operation; the first
        /// argument is the operation's result and comes back as the extensions left it.</summary>
        public void Post<T>(object service, string operation, ref T result, params object[] args)
        {
            string name = service.GetType().Name;
            foreach (KeyValuePair<string, Type> ext in Extensions.Where(x => x.Key == name))
            {
                MethodInfo method = ext.Value.GetMethod("Post_" + operation, BindingFlags.Public | BindingFlags.Static);
                if (method == null) continue;
                object[] all = new object[] { result }.Concat(args).ToArray();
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
