/*
 * Wraps a server PkgBOM node so the BOM tree can be read and edited through properties. Each
 * scalar property reads and writes the wrapped object directly, and the BOM property exposes the
 * child array as wrapper objects. ToProxyClass builds a new top-level PkgBOM from those
 * properties, but it reuses the children's wrapped objects, so the returned tree shares its child
 * nodes with this one.
 */
using System.Collections.Generic;
using Autodesk.Connectivity.WebServices;
 
namespace Connectivity.Explorer.Package.ImportExport.Objects
{
   public class BOMItemInfo
   {
       private PkgBOM m_BOMserverState;
       private List<BOMItemInfo> m_bomChildBOM;
 
       public BOMItemInfo()
       {
           m_BOMserverState = new PkgBOM();
       }
 
       public BOMItemInfo(PkgBOM serverState)
       {
           m_BOMserverState = serverState;
       }
 
       /// <summary>
       /// Builds a new wrapper list on every read while BOMArray is non-null. When BOMArray is null
       /// it returns the list from the last read, or null if none was built. Adding to the returned
       /// list does not change BOMArray, but edits made through a child wrapper write into the
       /// shared child PkgBOM.
       /// </summary>
       public List<BOMItemInfo> BOM
       {
           get
           {
               if (m_BOMserverState.BOMArray != null)
               {
                   m_bomChildBOM = new List<BOMItemInfo>(m_BOMserverState.BOMArray.Length);
 
                   for (int i = 0; i < m_BOMserverState.BOMArray.Length; ++i)
                   {
                       m_bomChildBOM.Add(new BOMItemInfo(m_BOMserverState.BOMArray[i]));
                   }
               }
               return m_bomChildBOM;
           }
       }
 
       public int ItemIndex
       {
           get { return m_BOMserverState.ItemIdx; }
           set { m_BOMserverState.ItemIdx = value; }
       }
 
       public double Quantity
       {
           get { return m_BOMserverState.Quant; }
           set { m_BOMserverState.Quant = value; }
       }
 
       public string DetailID
       {
           get { return m_BOMserverState.DetailID; }
           set { m_BOMserverState.DetailID = value; }
       }
 
       public string Level
       {
           get { return m_BOMserverState.Level; }
           set { m_BOMserverState.Level = value; }
       }
 
       public bool Succeed
       {
           get { return m_BOMserverState.Succeed; }
           set { m_BOMserverState.Succeed = value; }
       }
 
       public RestrictionStatus RestrictionStatus
       {
           // Casts between this namespace's RestrictionStatus and the web service enum by numeric
           // value, so the two enums must keep the same numbers.
           get { return (RestrictionStatus)m_BOMserverState.RestricStatus; }
           set { m_BOMserverState.RestricStatus = (Autodesk.Connectivity.WebServices.RestrictionStatus)value; }
       }
 
       public PkgBOM GetServerState()
       {
           return m_BOMserverState;
       }
 
       public PkgBOM ToProxyClass()
       {
           PkgBOM pkgBOM = new PkgBOM();
           pkgBOM.ItemIdx = this.ItemIndex;
           pkgBOM.Level = this.Level;
           pkgBOM.Quant = this.Quantity;
           pkgBOM.DetailID = this.DetailID;
           pkgBOM.RestricStatus = (Autodesk.Connectivity.WebServices.RestrictionStatus)this.RestrictionStatus;
           pkgBOM.Succeed = this.Succeed;
 
           // Each slot gets a child's wrapped PkgBOM by reference, not a copy. For a node with 3
           // children, the array has 3 entries that point at the same objects as the source's
           // BOMArray.
           pkgBOM.BOMArray = new PkgBOM[this.BOM.Count];
           int i = 0;
           foreach (BOMItemInfo child in this.BOM)
           {  
               pkgBOM.BOMArray[i] = child.GetServerState();
               i++;
           }
           return pkgBOM; 
       }
 
   }
}
