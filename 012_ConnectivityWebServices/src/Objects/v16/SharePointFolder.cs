using System;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;

namespace Connectivity.Web.Services.Objects.v16
{
    [XmlType("SharePointFolder")]
    public class SharePointFolder
    {
        #region Constructors

        /// <summary>
        /// Needed by XmlSerializer, which creates instances through a public parameterless
        /// constructor.
        /// </summary>
        public SharePointFolder()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SharePointFolder"/> class.
        /// </summary>
        /// <param name="spsDir">A SharePoint Folder object</param>
        /// <exception cref="ArgumentNullException">Thrown if <c>spsDir</c> is null.</exception>
        public SharePointFolder(Connectivity.Core.Objects.SharePointFolder spsDir)
        {
            if (spsDir == null)
            {
                throw new ArgumentNullException("spsDir");
            }

            m_Name = spsDir.Name;
            m_Path = spsDir.Path;
        }

        #endregion Constructors

        #region Public methods

        /// <summary>
        /// Toes the array.
        /// </summary>
        /// <param name="spsDirs">A collection of SharePoint Folder</param>
        /// <returns>An array of SharePointFolder objects</returns>
        public static SharePointFolder[] ToArray(ArrayList spsDirs)
        {
            // Both null and empty input return null rather than an empty array.
            if ((spsDirs == null) || (spsDirs.Count == 0))
            {
                return null;
            }

            SharePointFolder[] toReturn = new SharePointFolder[spsDirs.Count];

            for (int i = 0; i < spsDirs.Count; i++)
            {
                // A null item makes the constructor throw ArgumentNullException; a non-folder item
                // throws InvalidCastException.
                toReturn[i] = new SharePointFolder((Connectivity.Core.Objects.SharePointFolder)spsDirs[i]);
            }

            return toReturn;
        }

        #endregion Public methods

        #region Public Data Members

        [XmlAttribute(AttributeName = "Name")]
        public string m_Name;

        /// <summary>
        /// The field is named m_Path but goes over the wire as "FolderHTTPUrl"; renaming either
        /// side breaks existing clients.
        /// </summary>
        [XmlAttribute(AttributeName = "FolderHTTPUrl")]
        public string m_Path;

        #endregion Public Data Members
    }
}
