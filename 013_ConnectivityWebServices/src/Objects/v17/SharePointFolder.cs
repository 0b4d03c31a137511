/*
 * Exposes a folder's name and HTTP URL to web clients as XML attributes. Each folder is built from
 * one core folder object, and ToArray converts an ArrayList of them in order.
 */
using System;
using System.Collections;
using Connectivity.Core.BusinessLogic;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v17
{

    [XmlType("SharePointFolder")]
    public class SharePointFolder
    {
        [XmlAttribute(AttributeName = "Name")]
        public string m_Name;
        [XmlAttribute(AttributeName = "FolderHTTPUrl")]
        public string m_Path;

        /// <summary>
        /// Default constructor required by XML Serializer.
        /// </summary>
        public SharePointFolder() { }

        public SharePointFolder(Connectivity.Core.Objects.SharePointFolder spsDir)
        {
            if (spsDir == null)
            {
                throw new ArgumentNullException("spsDir");
            }

            this.m_Name = spsDir.Name;
            this.m_Path = spsDir.Path;
        }

        public static SharePointFolder[] ToArray(ArrayList spsDirs)
        {
            // Null or empty input returns null rather than an empty array.
            if (spsDirs == null || spsDirs.Count == 0)
            {
                return null;
            }

            SharePointFolder[] results = new SharePointFolder[spsDirs.Count];
            for (int i = 0; i < spsDirs.Count; i++)
            {
                // Each ArrayList item is cast to the core folder type, so an item of another type
                // throws InvalidCastException. A null item passes the cast and then throws
                // ArgumentNullException from the constructor.
                results[i] = new SharePointFolder(((Connectivity.Core.Objects.SharePointFolder)spsDirs[i]));
            }

            return results;
        }

    }
}
