/*
 * Loads a list of Product objects from the "connectivity.install/products" configuration section
 * and answers lookups over that list. The configuration system creates the handler through its
 * parameterless constructor and calls Create. Create deserializes each product child element with
 * XmlSerializer and returns the handler itself. GetConfiguration therefore hands back the same
 * object whose m_products Create filled, and ProductCommandGroup and GetVersions only read it.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;

using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;

namespace Connectivity.Install.Configuration
{
    
   
	public class ProductConfiguration : IConfigurationSectionHandler
    {

        public ProductConfiguration()
        {

        }

        /// <summary>
        /// The as cast yields null when GetConfig finds no such section or returns another type.
        /// </summary>
        public static ProductConfiguration GetConfiguration()
        {
            return ConfigurationSettings.GetConfig("connectivity.install/products") as ProductConfiguration;
        }


        /// <summary>
        /// Filled only by Create; products read before a loading error stay in the list because the
        /// catch does not clear it.
        /// </summary>
        private ArrayList m_products = new ArrayList();
        public ArrayList Products
        {
            get { return m_products; }
        }

        /// <summary>
        /// Returns the CommandGroupName of the first product whose name matches exactly and
        /// case-sensitively. An empty name or no match gives an empty string; a null name passes
        /// the empty check and throws on Equals once any product exists.
        /// </summary>
        public string ProductCommandGroup(string productname)
        {
            if (productname != string.Empty)
            {
                foreach (Product prod in m_products)
                {
                    if (productname.Equals(prod.ProductName))
                    return prod.CommandGroupName;
                }
            }
            return string.Empty;
        }

        public ArrayList GetVersions(string productname)
        {
            ArrayList temp = new ArrayList();
            ListDictionary dic = new ListDictionary();
            foreach (Product prod in m_products)
            {
              
                // An empty name selects every product, so the result then merges the schemas of
                // all products.
                if (productname == string.Empty || productname.Equals(prod.ProductName))
                {
                    foreach (Version version in prod.SupportedVersion.Versions)
                    {
                        // The ListDictionary keys de-duplicate schemas and keep insertion order:
                        // products with schemas {A, B} and {B, C} and an empty name give [A, B,
                        // C].
                        if (!dic.Contains(version.Schema))
                        {
                            dic.Add(version.Schema ,prod.ProductName);
                        }
                    }
               
                }
            }
            temp.AddRange(dic.Keys);
           return temp;
        }

        #region IConfigurationSectionHandler Members

        object IConfigurationSectionHandler.Create(object parent, object configContext, XmlNode section)
        {
            //Creating elements from Configuration class and Xml files
            // Exceptions are handled here so that a faulty configuration element
            // does not stop the application.
            // The Inner Exception gives the Actual Cause for the Exception in such Situations 
            try
            {
                XmlNodeList nodes;

                nodes = section.SelectNodes("product");
                foreach (XmlNode node in nodes)
                {
                    XmlSerializer ser = new XmlSerializer(typeof(Product));

                    XmlNodeReader reader = new XmlNodeReader(node);

                    Product product = ser.Deserialize(reader) as Product;

                    m_products.Add(product);
                }
            }
            // Writing the Errors to the Trace output when ever we have any kind of problems 
            // while reading the Configurations
            catch (Exception ex)
            {


                Trace.WriteLine("Error loading Product Configuration");
                Exception inner = ex;
                // Writes the top-level message first, then each nested InnerException in turn,
                // until the chain ends.
                do
                {
                    Trace.WriteLine(inner.Message);
                    inner = inner.InnerException;
                }
                while (inner != null);

                Trace.WriteLine(section.OuterXml);
            }

            // Returned even after a failure, so GetConfiguration receives a partly filled or empty
            // product list instead of an exception.
            return this;
        }

        #endregion
    }

}
