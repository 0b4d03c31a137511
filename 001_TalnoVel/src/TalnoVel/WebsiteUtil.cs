using System;
using System.IO; 
using System.DirectoryServices;
using TalnoVel;

namespace TalnoVel
{
    /// <summary>
	/// Utility to do create/ delete website.
	/// </summary>
    internal class WebsiteUtil
    {
        private const string sLogFileName = "EDM_CreateWebsite.log";
        private const string sMetabaseRoot = "IIS://Localhost/W3SVC";
        public static bool sCreatedByPrecheck = false;


		/// <summary>
		/// Create a brand new website based on the siteName and portNumber.
		/// </summary>
        /// <param name="siteName">the name of the site</param>
        /// <param name="portNumber">the port number of the site</param>
        /// <param name="bCreateIfExist">whether to create site if the site exist.</param>
        /// <returns>the website unique id, if the operation is not successful, "ERROR" is returned.</returns>
        public static string CreateSite(string siteName, string portNumber, bool bCreateIfExist)
        {
            Log(string.Format("CreateSite(): Creating site {0}", siteName));
            string strWBID = "ERROR";

            try
            {
                // The binding has the form IP:port:host, with the IP and host left empty, for
                // example ":80:" for all addresses on port 80.
                string strPort = ":" + portNumber + ":";
                bool bExists = false; 

                DirectoryEntry W3SvcRoot = new DirectoryEntry(sMetabaseRoot);

                string schemaClass;
                schemaClass = W3SvcRoot.SchemaClassName.ToString();
                if (schemaClass.EndsWith("Service"))
                {
                    DirectoryEntries siteCollection = W3SvcRoot.Children;
                    if (!bCreateIfExist)
                    {
                        Log("CreateSite(): Searching for site");
                        foreach (DirectoryEntry site in siteCollection)
                        {
                            // read the sites specifically for our site name
                            if (site.Properties["ServerComment"].Count > 0 && site.Properties["ServerComment"].Value.GetType().ToString() == siteName.GetType().ToString() && site.Properties["ServerComment"][0].ToString() == siteName)
                            {
                                bExists = true;
                                strWBID = site.Name;
                                Log("CreateSite(): Found site");
                                break;
                            }
                        }
                    }
                    if (!bExists)
                    {
                        string pathWWWRoot = RegistryUtil.GetStringValue(RegistryUtil.Root.LOCALMACHINE, @"SOFTWARE\Microsoft\InetStp", "PathWWWRoot");
                        // TrimEnd returns a new string and its result is not assigned, so
                        // pathWWWRoot is unchanged.
                        pathWWWRoot.TrimEnd('\\');

                        Log("CreateSite(): Does not exist. Creating...");
                        object[] paramsObject = { siteName, new object[] { strPort }, pathWWWRoot };

                        // The new site id comes back from CreateNewSite. Every later metabase path
                        // is built from it.
                        object objSiteObject = W3SvcRoot.Invoke("CreateNewSite", paramsObject);
                        strWBID = Convert.ToString(objSiteObject);

                        // Bind to the newly created site.
                        DirectoryEntry siteObject = new DirectoryEntry("IIS://Localhost/W3SVC/" + objSiteObject);

                        // Set the authentication of the website to anonymous
                        SetSingleProperty(string.Format("IIS://Localhost/W3SVC/{0}", strWBID), "AuthFlags", 1);                       
                        // Set the rights of the website (read only)
                        SetSingleProperty(string.Format("IIS://Localhost/W3SVC/{0}/ROOT", strWBID), "AccessFlags", 513);
                        // account for slow locations
                        SetSingleProperty(string.Format("IIS://Localhost/W3SVC/{0}", strWBID), "ConnectionTimeout", 900);
                        // default document of the website
                        SetSingleProperty(string.Format("IIS://Localhost/W3SVC/{0}", strWBID), "DefaultDoc", "iisstart.htm");
                        siteObject.Invoke("Start", null);
                        // The pause gives the site time to start before setup goes on.
                        System.Threading.Thread.Sleep(3000);

                        Log("CreateSite(): Done. Site has been created.");
                        sCreatedByPrecheck = true; 

                        // Store the website id so uninstall can find it.
                        Arguments.Instance.SetValue("IISWEBSITEID", strWBID); 
                    }
                }
                else
                {
                    Log(" Failed. A site can only be created in a service node.");
                }
             }
             catch (Exception e)
             {
                Log("Failed in CreateSite with the following exception:");
				Log(e.Message);
             }
 
             // A site that is found returns its existing id, and nothing records the creation in
             // that case.
             return strWBID;
        }


		/// <summary>
		/// Delete a website based on the siteName
		/// </summary>
		/// <returns>0 on success, 1 otherwise</returns>
		public static int DeleteSite(string siteName)
        {
            // Returns 1 when no site matches, as well as on error.
            int retValue = 1; 

            try
            {
                DirectoryEntry W3SvcRoot = new DirectoryEntry (sMetabaseRoot);
                string schemaClass; 
                schemaClass = W3SvcRoot.SchemaClassName.ToString ();
                if (schemaClass.EndsWith("Service"))
                {
                    DirectoryEntries siteCollection = W3SvcRoot.Children;
                    Log("DeleteSite(): Searching for site");
                    foreach (DirectoryEntry site in siteCollection){
                        // read the sites specifically for our site name
                        if (site.Properties["ServerComment"].Count > 0 && site.Properties["ServerComment"].Value.GetType().ToString() == siteName.GetType().ToString() && site.Properties["ServerComment"][0].ToString() == siteName)
                        {
                            Log("DeleteSite(): Found site");
                            // Only the first matching site is removed. The loop stops right after,
                            // since the collection has changed and the root is closed.
                            W3SvcRoot.Children.Remove(site);
                            W3SvcRoot.CommitChanges(); 
                            W3SvcRoot.Close(); 
                            Log("DeleteSite(): Delete site success");
                            retValue = 0;
                            break;
                        }
                    }
                }
            }
            catch(Exception e)
            {
                Log("Failed in DeleteSite with the following exception:");
                Log(e.Message); 
            }

            return retValue; 
        }

        /// <summary>
        /// Subroutine to set a single property at the given path
        /// </summary>
        /// <param name="metabasePath"> the path within IIS to get to the metabase node</param>
        /// <param name="propertyName"> the name of the property to be changed</param>
        /// <param name="newValue">the new value to set the parameter to</param>
        /// <returns>status boolean</returns>
        private static bool SetSingleProperty(string metabasePath, string propertyName, object newValue)
        {
            Log(string.Format ("SetSingleProperty(): Setting single property at {0}/{1} to {2} ({3}):", metabasePath, propertyName, newValue, newValue.GetType ().ToString ()));
            bool retStatus = false;
            try
            {                
                // read the IIS metabase property 
                DirectoryEntry siteEntry = new DirectoryEntry(metabasePath);
                string oldType = "";
                string newType = "";
                // These two checks only write to the log. The branch below decides what is done.
                if (siteEntry.Properties .Contains(propertyName) == false)
                {
                    Log("SetSingleProperty(): Property does not exist");
                }
                if (siteEntry.Properties[propertyName].Count == 0)
                {
                    Log("SetSingleProperty(): There are no values");
                }
                if (siteEntry.Properties.Contains(propertyName) && siteEntry.Properties[propertyName].Count != 0)
                {
                    PropertyValueCollection pvc = siteEntry.Properties[propertyName];
                    oldType = pvc.Value.GetType().ToString();
                    newType = newValue.GetType().ToString();
                    Log(string.Format("SetSingleProperty(): Old value of {0} is {1} ({2})", propertyName, pvc.Value, oldType));
                    Log(string.Format("SetSingleProperty(): New value of {0} is {1} ({2})", propertyName, newValue, newType));
                    // An existing value is replaced only when the new value has the same runtime
                    // type. An int never replaces a string.
                    if (newType == oldType)
                    {
                        siteEntry.Properties[propertyName][0] = newValue;
                        siteEntry.CommitChanges();
                        Log("SetSingleProperty(): Done");
                        retStatus = true;
                    }
                    else
                    {
                        Log("SetSingleProperty(): Failed in SetSingleProperty; type of new value does not match property");
                    }
                }
                else
                {
                    // A property that is missing or has no values gets newValue added with no type
                    // check.
                    siteEntry.Properties[propertyName].Add(newValue);
                    siteEntry.CommitChanges();
                    Log("SetSingleProperty(): Done");
                    retStatus = true;
                }
                
            }
            catch (System.Exception e)
            {
                // This matches an exact exception message text, which is reported as a missing
                // property.
                if ("HRESULT 0x80005006" == e.Message)
                {
                    Log(string.Format("SetSingleProperty(): Property {0} does not exist at {1}", propertyName, metabasePath));
                }
                else
                {
                    Log("SetSingleProperty(): Failed in SetSingleProperty with the following exception:");
                    Log(e.Message);
                }
                retStatus = false;
            }
            return retStatus;
        }

        /// <summary>
        /// Writes message to a file for logging purposes.
        /// </summary>
        /// <param name="msg">message to be written</param>
        private static void Log(string msg)
        {
            StreamWriter sw;
            try
            {
                // The log is opened in append mode in the temp folder and closed on every call.
                // When writing fails, the message goes to the console instead.
                sw = new StreamWriter(Path.Combine(Path.GetTempPath(), sLogFileName), true);
                sw.WriteLine(msg);
                sw.Close();
            }
            catch (System.Exception e)
            {
                Console.WriteLine("Log(): Original Message:");
                Console.WriteLine(msg);
                Console.WriteLine("Log(): Exception:");
                Console.WriteLine(e.Message);
            }
        }
    }
}
