using System;
using System.Xml.Serialization;
using System.IO;
using Connectivity.LogStatistics.Objects;

namespace Connectivity.LogStatistics.Utils
{
    public static class StatisticResultUtil
    {
        /// <summary>
        /// Builds the folder under the machine-wide application data folder and creates it on first
        /// use.
        /// </summary>
        private static string GetStorageRoot(string applicationName)
        {   
            string proRoot = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            proRoot = proRoot + "\\Autodesk\\" + applicationName;

            if (!Directory.Exists(proRoot))
            {
                Directory.CreateDirectory(proRoot);
            }

            return proRoot;
        }
        
        /// <summary>
        /// serialize the given StatisticResult object to folder
        /// </summary>
        /// <param name="filePath">the file path to be written to</param>
        /// <param name="obj">statistic results to be saved</param>
        /// <remarks>throw exception when some error happens</remarks>
        public static void Save(string filePath, StatisticResult obj)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentNullException("filePath");
            }

            if (obj == null)
            {
                throw new ArgumentNullException("StatisticResult obj");
            }

            // A delete that fails is ignored; File.Create below truncates an existing file anyway,
            // and it throws if the file still cannot be opened.
            if (File.Exists(filePath))
            {
                try
                {
                    File.Delete(filePath);
                }
                catch
                {
                }
            }

            // The using block closes the file even when serialization throws, though a partly
            // written file may be left behind.
            using (System.IO.Stream xmlStream = System.IO.File.Create(filePath))
            {
                XmlSerializer ser = new XmlSerializer(typeof(StatisticResult));
                ser.Serialize(xmlStream, obj);
            }
        }

        /// <summary>
        /// Deserialize from the given file
        /// </summary>
        /// <param name="filePath">file to be deserialized</param>
        /// <returns>A copy of results saved in the file</returns>
        /// <remarks>throw exception when some error happens</remarks>
        public static StatisticResult Load(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                throw new ArgumentNullException("filePath");
            }

            if (!File.Exists(filePath))
            {
                throw new FileNotFoundException(filePath);
            }

            // Opened read-only with read sharing, so other readers may open the file at the same
            // time.
            using (System.IO.Stream xmlStream = System.IO.File.Open(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
            {
                XmlSerializer ser = new XmlSerializer(typeof(StatisticResult));
                StatisticResult retVal = (StatisticResult)ser.Deserialize(xmlStream);

                // XmlSerializer calls no hook after reading, so the lookup maps inside each day
                // are rebuilt here before the result is returned.
                var deserializationCallback = retVal as IXmlDeserializationCallback;
                if (deserializationCallback != null)
                {
                    deserializationCallback.OnXmlDeserialized();
                }
                return retVal;
            }
        }
    }
}
