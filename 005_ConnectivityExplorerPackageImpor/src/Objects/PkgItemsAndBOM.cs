/*
 * Wraps a web-service PkgItemsAndBOM object and exposes its package items and bill of materials as
 * client-side wrapper types. The parameterless constructor creates an empty server object, so the
 * getters have an object to read. Each getter builds new wrappers on every read instead of caching
 * them.
 */
using System.Collections.Generic;

namespace Connectivity.Explorer.Package.ImportExport.Objects
{
    public class PkgItemsAndBOM
    {
        // Member variables
        Autodesk.Connectivity.WebServices.PkgItemsAndBOM m_serverState;

        /// <summary>
        /// Constructor
        /// </summary>
        public PkgItemsAndBOM()
        {
            m_serverState = new Autodesk.Connectivity.WebServices.PkgItemsAndBOM();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="serverState">server state</param>
        public PkgItemsAndBOM(Autodesk.Connectivity.WebServices.PkgItemsAndBOM serverState)
        {
            m_serverState = serverState;
        }

        /// <summary>
        /// Gets the ItemInfos
        /// </summary>
        public List<ItemInfo> ItemInfos
        {
            get
            {
                // A null PkgItemArray counts as zero items, so the getter returns an empty list
                // instead of null.
                int itemInfosCount = m_serverState.PkgItemArray != null ? m_serverState.PkgItemArray.Length : 0;
                List<ItemInfo> itemInfos = new List<ItemInfo>(itemInfosCount);
                if (m_serverState.PkgItemArray != null && m_serverState.PkgItemArray.Length > 0)
                {
                    for (int loopIndex = 0; loopIndex < itemInfosCount; loopIndex++)
                    {
                        itemInfos.Add(new ItemInfo(m_serverState.PkgItemArray[loopIndex]));
                    }
                }
                return itemInfos;
            }
        }

        /// <summary>
        /// Gets the BOMItemInfo
        /// </summary>
        public BOMItemInfo BOMItemInfo
        {
            get
            {
                // PkgBOM is passed to the wrapper without a null check, and a new BOMItemInfo is
                // made on every access.
                return new BOMItemInfo(m_serverState.PkgBOM);
            }
        }
    }
}
