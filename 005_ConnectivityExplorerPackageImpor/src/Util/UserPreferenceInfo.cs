/*
 * Keeps user preferences in a dictionary keyed by name and saves them as XML. Save writes each
 * entry under a namespaced UserPreference root, and Load reads the mapping pairs and email
 * addresses back into the same dictionary. Instance fetches a shared object from the application's
 * persistence manager. Each value is a UserPreInfo whose Locations list holds UserPreMapping
 * entries for the "Mapping" key or UserPreEmail entries for the "Email" key. The property mapping
 * file type is kept alongside and written as an attribute.
 */
using System;
using System.Collections.Generic;
using Connectivity.Common;
using System.Xml;
using System.IO;

namespace Connectivity.Explorer.Package.ImportExport.Util
{
    public class UserPreferenceInfo : IPersistentObject
    {
        /// <summary>
        /// Each key becomes an element name in the saved XML, and each value is read as a
        /// UserPreInfo.
        /// </summary>
        Dictionary<string, object> m_UserPref = new Dictionary<string, object>();

        private string m_propertyMappingFileType;

        public UserPreferenceInfo()
        {

        }

        /// <summary>
        /// The as cast returns null if the persistence manager hands back an object of another
        /// type.
        /// </summary>
        public static UserPreferenceInfo Instance(string identifier)
        {
            return CommonApp.Instance.PersistenceObjMgr.Acquire(identifier, typeof(UserPreferenceInfo), null) as UserPreferenceInfo;
        }

        /// <summary>
        /// Replaces the value of an existing key and adds a new key otherwise. A null name skips
        /// the first branch, and Add then throws ArgumentNullException.
        /// </summary>
        public void Set(string prefName, object prefValue)
        {
            if (prefName != null && m_UserPref.ContainsKey(prefName))
            {
                m_UserPref[prefName] = prefValue;
            }
            else
            {
                m_UserPref.Add(prefName, prefValue);
            }

        }

        /// <summary>
        /// A bare file name such as "prefs.xml" has an empty directory part, so the method returns
        /// without writing anything. A missing directory is created first. The writer is closed in
        /// finally even if building the document throws.
        /// </summary>
        public void Save(string fileName)
        {
            string folderPath = Path.GetDirectoryName(fileName);
            if (folderPath == string.Empty)
            {
                return;
            }
            else if ((!Directory.Exists(folderPath)))
            {
                Directory.CreateDirectory(folderPath);
            }

            XmlTextWriter writer = new XmlTextWriter(fileName, null);
            writer.Formatting = Formatting.Indented;
            try
            {
                XmlDocument xDoc = new XmlDocument();

                XmlDeclaration xDec = xDoc.CreateXmlDeclaration("1.0", null, null);
                xDoc.AppendChild(xDec);

                // Only the root gets the namespace; child elements are created with none, which is
                // why Load's XPath without a prefix still finds them.
                XmlElement root = xDoc.CreateElement("UserPreference", "http://schemas.autodesk.com/msd/plm/Preferences/2010-06-23");
                xDoc.AppendChild(root);

                // A propertyFileType element is added once per entry, before that entry's own
                // element, so saving two entries writes it twice; Load reads only the first.
                foreach (KeyValuePair<string, object> keyValue in m_UserPref)
                {
                    string key = keyValue.Key;

                    XmlElement propertyFileType = xDoc.CreateElement("propertyFileType");
                    propertyFileType.SetAttribute("fileType", this.m_propertyMappingFileType);
                    root.AppendChild(propertyFileType);

                    // The key is used directly as an element name, so it must be a valid XML name
                    // or CreateElement throws.
                    XmlElement userPrefType = xDoc.CreateElement(key);
                    root.AppendChild(userPrefType);

                    // Keys other than Mapping and Email are written as empty elements. A value
                    // that is not a UserPreInfo becomes null here, and the Mapping or Email branch
                    // then throws NullReferenceException.
                    UserPreInfo info = keyValue.Value as UserPreInfo;

                    if (key.Equals("Mapping"))
                    {
                        // The typed foreach casts each Object in Locations, so an entry of another
                        // type throws InvalidCastException.
                        foreach (UserPreMapping preInfo in info.Locations)
                        {
                            XmlElement correspond = xDoc.CreateElement("correspond");
                            correspond.SetAttribute("From", preInfo.From);
                            correspond.SetAttribute("To", preInfo.To);
                            correspond.SetAttribute("FromID", preInfo.FromID);
                            correspond.SetAttribute("ToID", preInfo.ToID);
                            userPrefType.AppendChild(correspond);
                        }
                    }
                    else if (key.Equals("Email"))
                    {
                        foreach (UserPreEmail preInfo in info.Locations)
                        {
                            XmlElement address = xDoc.CreateElement("Address");
                            address.InnerText = preInfo.Email;
                            userPrefType.AppendChild(address);
                        }
                    }                    
                }

                xDoc.WriteContentTo(writer);
            }
            finally
            {
                writer.Close();
            }

        }

        /// <summary>
        /// A missing file returns silently and leaves the current entries as they are. Setting
        /// XmlResolver to null stops the parser from fetching external resources referenced by the
        /// document.
        /// </summary>
        public void Load(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return;
            }

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(fileName);
                XmlNode configNode = doc.DocumentElement;
                if (configNode == null)
                    return;

                // The root namespace is compared case-insensitively with the older preferences
                // schema, and a match throws GenericERPException. Other namespaces are not
                // checked.
                if (String.Compare(configNode.NamespaceURI, "http://schemas.autodesk.com/msd/plm/Preferences/2004-08-15", true) == 0)
                {
                    throw new GenericERPException(GenericERPExceptionCode.OldMappingFormatNotSupported);
                }
                #region load UserPreference

                UserPreInfo locationInfo = new UserPreInfo();
                XmlNode fileTypeNode = configNode.SelectSingleNode("propertyFileType");
                // Without a propertyFileType element carrying a fileType attribute, loading stops
                // here: no mappings or emails are read, and earlier values stay.
                if (fileTypeNode == null || fileTypeNode.Attributes["fileType"] == null)
                {
                    return;
                }
                else
                {
                    m_propertyMappingFileType = fileTypeNode == null ? null : fileTypeNode.Attributes["fileType"].Value;
                }

                // With no Mapping/correspond entries, no "Mapping" entry is set; Email addresses in
                // the same file are still loaded.
                XmlNodeList locationNodeList = configNode.SelectNodes("Mapping/correspond");
                if ((locationNodeList != null) && locationNodeList.Count > 0)
                {
                    foreach (XmlNode locationNode in locationNodeList)
                    {
                        UserPreMapping locationLocation = new UserPreMapping();
                        // A correspond element missing any of these four attributes throws
                        // NullReferenceException, which leaves this method through the catch
                        // below.
                        locationLocation.From = locationNode.Attributes["From"].Value;
                        locationLocation.To = locationNode.Attributes["To"].Value;
                        locationLocation.FromID = locationNode.Attributes["FromID"].Value;
                        locationLocation.ToID = locationNode.Attributes["ToID"].Value;

                        locationInfo.Locations.Add(locationLocation);
                    }

                    // Assigning through the indexer replaces an existing Mapping entry instead of
                    // throwing as Add would.
                    m_UserPref["Mapping"] = locationInfo;
                }

                UserPreInfo emailInfo = new UserPreInfo();
                XmlNodeList emailNodeList = configNode.SelectNodes("Email/Address");
                
                foreach (XmlNode emailNode in emailNodeList)
                {
                    UserPreEmail emailAddress = new UserPreEmail();
                    emailAddress.Email = emailNode.InnerText;
                    emailInfo.Locations.Add(emailAddress);
                }

                // The Email entry is always set, to an empty UserPreInfo when the file has no
                // addresses, and it replaces any earlier value.
                m_UserPref["Email"] = emailInfo;

                #endregion

            }
            catch (Exception ex)
            {
                // Every failure, including the old-format GenericERPException, is thrown on to the
                // caller.
                throw ex;
            }

        }
        
        public void Remove(string identifier)
        {
        }

        public Dictionary<string, object> UserPreference
        {
            get { return m_UserPref; }
        }

        public string PropertyMappingFileType
        {
            get { return m_propertyMappingFileType; }
            set { m_propertyMappingFileType = value; }
        }
    }

    /// <summary>
    /// Holds an untyped list whose entries are UserPreMapping or UserPreEmail objects, depending on
    /// the dictionary key it is stored under.
    /// </summary>
    public class UserPreInfo
    {
        List<Object> locations = new List<Object>();

        public UserPreInfo()
        {

        }

        /// <summary>
        /// The as cast returns null if XmlPersister returns an object of another type.
        /// </summary>
        public static UserPreInfo Instance(string keyName)
        {
            return XmlPersister.Acquire(typeof(UserPreInfo), keyName) as UserPreInfo;
        }

        public List<Object> Locations
        {
            get { return locations; }
            set { locations = value; }
        }
    }
    public class UserPreMapping
    {
        private string m_from;
        private string m_to;
        private string m_fromId;
        private string m_toId;

        public UserPreMapping()
        {

        }
        public string From
        {
            get { return m_from; }
            set { m_from = value; }
        }
        public string To
        {
            get { return m_to; }
            set { m_to = value; }
        }
        public string FromID
        {
            get { return m_fromId; }
            set { m_fromId = value; }
        }
        public string ToID
        {
            get { return m_toId; }
            set { m_toId = value; }
        }
    }
    public class UserPreEmail
    {
        /// <summary>
        /// Starts as an empty string, not null; Load sets it from the Address element's inner text.
        /// </summary>
        private string m_email = String.Empty;

        public UserPreEmail()
        {

        }

        public string Email
        {
            get { return m_email; }
            set { m_email = value; }
        }
    }
}
