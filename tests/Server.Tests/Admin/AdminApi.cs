using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace Server.Tests.Admin
{
    /// <summary>One web service of one API version: its address, namespace and the SOAP action of an
    /// operation (v16/v17 name it UriUID + operation, v18 the contract's default, namespace + contract/operation).</summary>
    public class Svc
    {
        public readonly string Version, Path, Ns, ActionPrefix;

        Svc(string version, string path, string ns, string actionPrefix)
        {
            Version = version;
            Path = path;
            Ns = ns;
            ActionPrefix = actionPrefix;
        }

        static readonly string[] Dates = { "v16", "1/20/2011", "v17", "11/15/2011", "v18", "1/28/2013" };

        /// <summary>The service (by its class name) of a version; its namespace name where it differs.</summary>
        public static Svc Of(string version, string service, string nsName = null)
        {
            string date = Dates[Array.IndexOf(Dates, version) + 1];
            nsName = nsName ?? service.Replace("Service", "");
            return new Svc(version, version + "/" + service + ".svc", "http://AutodeskDM/Services/" + nsName + "/" + date + "/",
                version == "v18" ? service + "/" : "");
        }

        public XName N(string local) { return XName.Get(local, Ns); }

        /// <summary>An array parameter's items: each value in an element of this name.</summary>
        public XElement[] Items(string item, params object[] values) { return values.Select(v => new XElement(N(item), v)).ToArray(); }

        public XElement[] Longs(params long[] values) { return Items("long", values.Cast<object>().ToArray()); }
    }

    static class AdminApi
    {
        public static XElement Op(this Host host, Svc s, string op, string ticket, params object[] parameters)
        {
            return host.CallAction(s.Path, s.Ns, s.Ns + s.ActionPrefix + op, op, ticket, parameters);
        }

        /// <summary>Calls an operation of a library (its KnowledgeLibraryHeader names it) and returns the
        /// response element; a fault throws.</summary>
        public static XElement LibraryOp(this Host host, Svc s, string library, string op, string ticket, params object[] parameters)
        {
            XNamespace env = "http://schemas.xmlsoap.org/soap/envelope/", n = s.Ns;
            XElement body = new XElement(n + op);
            for (int i = 0; i < parameters.Length; i += 2)
                body.Add(new XElement(n + (string)parameters[i], parameters[i + 1]));
            XElement envelope = new XElement(env + "Envelope", new XElement(env + "Header",
                new XElement(n + "SecurityHeader", new XElement(n + "Ticket", ticket)),
                new XElement(n + "KnowledgeLibraryHeader", new XElement(n + "LibraryName", library))), new XElement(env + "Body", body));
            using (WebClient client = new WebClient())
            {
                client.Headers["Content-Type"] = "text/xml; charset=utf-8";
                client.Headers["SOAPAction"] = "\"" + s.Ns + s.ActionPrefix + op + "\"";
                try
                {
                    return XDocument.Parse(client.UploadString(host.BaseUri + s.Path, envelope.ToString())).Root.Element(env + "Body").Elements().First();
                }
                catch (WebException e) when (e.Response != null)
                {
                    using (StreamReader r = new StreamReader(e.Response.GetResponseStream()))
                        throw new SoapFault(XDocument.Parse(r.ReadToEnd()));
                }
            }
        }

        /// <summary>The error code of the fault an operation gives.</summary>
        public static int Fault(this Host host, Svc s, string op, string ticket, params object[] parameters)
        {
            try
            {
                host.Op(s, op, ticket, parameters);
            }
            catch (SoapFault e)
            {
                return e.Code;
            }
            throw new Exception(op + " gave no fault");
        }

        /// <summary>The descendants of this local name, in any namespace.</summary>
        public static XElement[] All(this XElement e, string local) { return e.Descendants().Where(x => x.Name.LocalName == local).ToArray(); }

        public static string Attr(this XElement e, string name) { return (string)e.Attribute(name); }

        /// <summary>A name no other test uses.</summary>
        public static string Unique(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 8); }
    }
}
