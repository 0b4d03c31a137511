/*
 * Console test helper that loads content source property providers from a configured location and
 * tries each file of a directory against them. Init registers the providers and must run before
 * LoadFile; TestDirectory calls it on each run. For each file, LoadFile finds a provider, reads
 * its properties and prints the count or an error.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;

using Connectivity.ContentSourceProperties;
using Connectivity.ContentSourceProperties.Currency;
using Connectivity.ContentSourceProperties.Utils;

namespace VaultBCP.util
{
    class CSPTestUtil
    {
        private ContentSourcePropertyProviderMgr m_ctntSrcPropProvMgr;

        public void TestDirectory(string dir)
        {
            Init();

            int x = 0;
            DirectoryInfo di = new DirectoryInfo(dir);
            // Only the directory's top-level files are visited, numbered from 1 in the output.
            foreach (FileInfo fi in di.GetFiles())
            {
                Console.WriteLine(string.Format("{0} ({1})", fi.FullName, ++x));
                LoadFile(fi.FullName);
            }
        }

        private void Init()
        {            
            string asmLoc = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string csLoc = ConfigurationManager.AppSettings.Get("ContentSourcePropertyProvidersLocation");
            // The app setting is resolved relative to the executing assembly's directory, and the
            // provider config file name is fixed.
            string cspProvLoc = Utilities.ResolveRelativePath(asmLoc, csLoc);
            string cspProvCfgPath = Path.Combine(cspProvLoc, "ContentSourcePropertyProviderCfg.xml");

            m_ctntSrcPropProvMgr = new ContentSourcePropertyProviderMgr();
            // FilterConfigDir is set on the providers before registration from the config file.
            m_ctntSrcPropProvMgr.SetPropertyValueOnAllProviders("FilterConfigDir", cspProvLoc);
            m_ctntSrcPropProvMgr.RegisterProvidersFromCfg(cspProvCfgPath, csLoc);
        }

        private void LoadFile(string filename)
        {
            try
            {
                // The same ".*" list is passed to both the provider lookup and the property read.
                List<string> toBeExtracted = new List<string>() { ".*" };
                GetProviderResult result = m_ctntSrcPropProvMgr.GetProviderForFile(filename, false, toBeExtracted);

                if (!result.Success)
                {
                    Console.WriteLine("Error getting Provider.");
                    return;
                }

                ContentSourcePropertyProvider prov = result.ContentSourcePropertyProvider;

                if (prov == null)
                {
                    Console.WriteLine("Provider not found.");
                    return;
                }

                ReadFileResult readresult = m_ctntSrcPropProvMgr.ReadFileProperties(filename, toBeExtracted, OnFilterPropertyData);

                if (readresult.ResultEnum != ResultEnum.Success)
                {
                    Console.WriteLine("ERROR");
                    return;
                }

                Console.WriteLine(readresult.ContentSourcePropertyData.PropertyValues.Count.ToString() + " properties extracted");
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Returns Success for every property value passed to it.
        /// </summary>
        public static FilterResultEnum OnFilterPropertyData(ContentSourcePropertyDefinition cspdef, object value, FilterEnum filterEnum)
        {
            return FilterResultEnum.Success;
        }
    }
}
