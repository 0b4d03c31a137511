using System;
using System.Collections.Generic;

using Connectivity.Request.Runtime;
using Connectivity.Explorer.Framework;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Services.LifeCyclesAndRevisions;
using Connectivity.Request.Item;
using Connectivity.Request.Foundation;
using Connectivity.Application.VaultBase;
using Connectivity.Explorer.Foundation;
using Autodesk.Connectivity.WebServices;
using System.Web;
using Connectivity.Common;
using Connectivity.Proxies.Replication;
using Connectivity.Common.BatchPlot;
using Connectivity.Services.Document;


namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Encapsulates the presentation of a single Item Iteration + Revision Definition within an item 
    /// navigation or bill of material tree
    /// </summary>
    public class ItemUIObject : IExplorerObject, IUrlGenerator, IPlotable,
        ICommandExtensionSelectionIdProvider 
    {
        /// <summary>
        /// Item diff related state
        /// </summary>
        public enum ItemUIDiffStates
        {
            /// <summary>
            /// The values are single bits, but GetValueForProperty tests each one with equality, so
            /// only these four exact values get an icon.
            /// </summary>
            NORMAL = 1,
            ADDED = 2,
            DELETED = 4,
            PROPCHANGED = 8
        }

        #region Fields
        private bool m_isTreeObject = true;
        private ItemRevisionExplorerObject m_itemRevision;
        private double m_baseQty;
        private Dictionary<string, object> m_compareToTable = new Dictionary<string, object>();
        /// <summary>
        /// Stays -1 until a compare assigns an index.
        /// </summary>
        private int m_diffIndex = -1;
        private int m_bomOrder;
        /// <summary>
        /// NORMAL until a compare sets another state; the EntityIcon image follows this value.
        /// </summary>
        private ItemUIDiffStates m_diffState = ItemUIDiffStates.NORMAL;
        /// <summary>
        /// Starts empty but becomes null after SetChildren(null); the child methods check for null,
        /// and GetChildren returns it as it is.
        /// </summary>
        private List<ItemUIObject> m_childItemUIObjects = new List<ItemUIObject>();
        private bool m_isStatic;
        private bool m_isRootObject;
        /// <summary>
        /// Copied from the item revision once, in SetBaseValues; replacing ItemRevision later does
        /// not update it.
        /// </summary>
        private bool m_controlByCo;
        // An occurenceRootIteration is NOT guaranteed to be the same for multiple instance nodes of the same occurrence path
        // unique ID is made up by appending:
        // bomRootItemIterationId + occurrencePath.Join(".") + referenceDesignatorId
        private List<Int64> m_occurencePath = new List<Int64>();
        /// <summary>
        /// Both constructors overwrite this with rootIID, so -1 never survives construction.
        /// </summary>
        private Int64 m_bomRootItemIterationId = -1;
        /// <summary>
        /// 0 means no reference designator; Equals compares this field, so two nodes without one
        /// match here.
        /// </summary>
        private Int64 m_referenceDesignatorId = 0;

        private ComponentMode m_mode = ComponentMode.VIEW;
        #endregion // Fields

        #region Constructors

        
        /// <summary>
        /// Constructs an instance
        /// </summary>
        /// <param name="itemRev">The item</param>
        /// <param name="usage">The BOMUsage of a BOM component</param>
        /// <param name="bomOrder">The BOMOrder of a BOM component</param>
        /// <param name="isStatic">If the BOM component is static, or not</param>
        /// <param name="rootIID">The root IID of the entire BOM.  
        /// • 0 if the BOM component is at the top of the BOM, and has no parents.  
        /// • That is, a top level BOM component.
        /// • As the BOM expansion progresses, BOM components will be contained within this BOM component, and the rootIID will be set for each item in the BOM </param>
        /// <param name="occurrencePath">The Occurrence path of a BOM component.  If it’s a top level BOM component, this list should be empty.</param>
        public ItemUIObject(ItemRevisionExplorerObject itemRev, double usage, int bomOrder, bool isStatic, Int64 rootIID, List<Int64> occurrencePath, Int64 refDesId, ComponentMode mode)
        {
            // SetBaseValues reads itemRev.ItemRevision, so neither itemRev nor its ItemRevision
            // may be null.
            SetBaseValues(itemRev, usage, bomOrder, isStatic, mode);
            // set root IID
            m_bomRootItemIterationId = rootIID;
            // set occurrence path
            if (occurrencePath == null)
            {
                // A null path becomes an empty list, so OccurrencePath and Equals never see null.
                m_occurencePath = new List<Int64>();
            }
            else
            {
                // Kept by reference, not copied: later changes to the caller's list change this
                // node's path and its equality with other nodes.
                m_occurencePath = occurrencePath;
            }

            m_referenceDesignatorId = refDesId;
        }

        /// <summary>
        /// Constructs an instance
        /// </summary>
        /// <param name="iru">An instance of ItemRevisionAndUsage</param>
        /// <param name="rootIID">The root IID of the entire BOM.  
        /// • 0 if the BOM component is at the top of the BOM, and has no parents.  
        /// • That is, a top level BOM component.
        /// • As the BOM expansion progresses, BOM components will be contained within this BOM component, and the rootIID will be set for each item in the BOM </param>
        /// <param name="occurrencePath">The Occurrence path of a BOM component.  If it’s a top level BOM component, this list should be empty.</param>
        public ItemUIObject(ItemRevisionAndUsage iru, Int64 rootIID, List<Int64> occurrencePath, Int64 refDesId, ComponentMode mode)
        {
            // iru must not be null; its revision is wrapped in a new explorer object rather than
            // shared.
            SetBaseValues(new ItemRevisionExplorerObject(iru.ItemRevision), iru.Usage, iru.BOMOrder, iru.IsStatic, mode);
            // set root IID
            m_bomRootItemIterationId = rootIID;
            // set occurrence path
            if (occurrencePath == null)
            {
                m_occurencePath = new List<Int64>();
            }
            else
            {
                m_occurencePath = occurrencePath;
            }
            m_referenceDesignatorId = refDesId;
        }

        /// <summary>
        /// The item revision
        /// </summary>
        public ItemRevisionExplorerObject ItemRevision
        {
            get { return m_itemRevision; }
            // Replacing the revision changes GetHashCode and Equals, so do it only while this
            // object is not held in a hash-based collection; ControlledByChangeOrder keeps its old
            // value.
            set { m_itemRevision = value; }
        }

        /// <summary>
        /// Gets set the state of the item with regard to an item compare.  Use for feedback in comparison UIs
        /// </summary>
        public ItemUIDiffStates DiffState
        {
            get { return m_diffState; }
            set { m_diffState = value; }
        }

        /// <summary>
        /// Sets the compare state of all properties in this item with regards to an item compare
        /// </summary>
        public Dictionary<string, object> CompareToTable
        {
            get { return m_compareToTable; }
            set { m_compareToTable = value; }
        }

        /// <summary>
        /// Gets the compared value of a property in this item
        /// </summary>
        /// <param name="propDefKey"></param>
        /// <returns>The compared value</returns>
        public object GetCompareToValue(string propDefKey)
        {
            // Returns null both for a missing key and for a key stored with null; a null key
            // throws ArgumentNullException.
            if (m_compareToTable.ContainsKey(propDefKey))
            {
                return m_compareToTable[propDefKey];
            }
            return null;
        }

        /// <summary>
        /// The BOMUsage of a BOM component
        /// </summary>
        public double BaseQty
        {
            get { return m_baseQty; }
            set { m_baseQty = value; }
        }

        /// <summary>
        /// The BOMOrder of a BOM component
        /// </summary>
        public int BOMOrder
        {
            get { return m_bomOrder; }
            set { m_bomOrder = value; }
        }

        /// <summary>
        /// If the BOM component is static, or not
        /// </summary>
        public bool IsStatic
        {
            get { return m_isStatic; }
            set { m_isStatic = value; }
        }

        /// <summary>
        /// If this is a real BOM component, or a truncated BOM structure from another UI
        /// </summary>
        public bool IsTreeObject
        {
            get { return m_isTreeObject; }
            set { m_isTreeObject = value; }
        }

        /// <summary>
        /// If the BOM structure is the root of the overall BOM structure
        /// </summary>
        public bool IsRootObject
        {
            get { return m_isRootObject; }
            set { m_isRootObject = value; }
        }

        /// <summary>
        /// The index of this item with regard to an item compare
        /// </summary>
        public int DiffIndex
        {
            get { return m_diffIndex; }
            set { m_diffIndex = value; }
        }

        /// <summary>
        /// If this BOM component is governed by a Change Order. 
        /// ReadOnly property.  Set from within the underlying object, and cannot be set from within Client
        /// </summary>
        public bool ControlledByChangeOrder
        {
            get { return m_controlByCo; }
        }


        /// <summary>
        /// The Occurrence path of a BOM component.  If it’s a top level BOM component, this list should be empty.
        /// ReadOnly property.  Set from within the underlying object, and cannot be set from within Client
        /// </summary>
        public List<Int64> OccurrencePath
        {
            get { return m_occurencePath; }
        }

        /// <summary>
        /// The root IID of the entire BOM    
        /// • 0 if the BOM component is at the top of the BOM, and has no parents.
        /// • That is, a top level BOM component.
        /// • As the BOM expansion progresses, BOM components will be contained within this BOM component, and the rootIID will be set for each item in the BOM 
        /// ReadOnly property.  Set from within the underlying object, and cannot be set from within Client
        /// </summary>
        public Int64 RootIID
        {
            get { return m_bomRootItemIterationId; }
        }

        /// <summary>
        /// Reference Designator ID to which this instance belongs to.
        /// Returns '0' in case this node has no reference designator attached to it.
        /// </summary>
        public Int64 RefDesId
        {
            get { return m_referenceDesignatorId; }
            set { m_referenceDesignatorId = value; }
        }

        #endregion // Constructors

        #region IExplorerObject Members

        /// <summary>
        /// Gets the value of the requested property as an image or a string.  If the property is not 
        /// handled here, the not implemented text is returned.
        /// This will be rendered in UIs that have to do with viewing and navigation
        /// </summary>
        /// <param name="propDef">Property display requested</param>
        /// <returns>Property value of the expected property definition</returns>
        public object GetValueForProperty(string propDef)
        {
            if (String.Equals(propDef, "EntityIcon"))
            {
                if (m_diffState == ItemUIDiffStates.NORMAL)
                {
                    // returns an object because we want to let the consuming UI decide how they want to deal with it.
                    return VaultImages.GetImage(VaultImages.ImageIds16.ITEM);
                }
                else if (m_diffState == ItemUIDiffStates.ADDED)
                {
                    return VaultImages.GetImage(VaultImages.ImageIds16.ITEMADD);
                }
                else if (m_diffState == ItemUIDiffStates.DELETED)
                {
                    return VaultImages.GetImage(VaultImages.ImageIds16.ITEMDEL);
                }
                else if (m_diffState == ItemUIDiffStates.PROPCHANGED)
                {
                    return VaultImages.GetImage(VaultImages.ImageIds16.ITEMUPD);
                }
            }
            else if (propDef.Equals("ItemQty{Internal}"))
            {
                // Formatted with the current culture, so a quantity of 2.5 shows as "2,5" where
                // the comma is the decimal separator.
                return m_baseQty.ToString();
            }
            else if (propDef.Equals("ItemBomOrder{Internal}"))
            {
                return m_bomOrder.ToString();
            }
            // Also reached for EntityIcon when the diff state matches none of the four values.
            return Resource.IDS_NOTIMPLEMENTED;
        }

        /// <summary>
        /// Sets the value of the property in the instance of an item
        /// </summary>
        /// <param name="propDef">The property requested</param>
        /// <param name="newVal">The new value</param>
        public void SetValueForProperty(string propDef, object newVal)
        {
            // Keys not listed here are ignored without error; a null propDef throws
            // NullReferenceException here.
            if (propDef.Equals("Number"))
            {
                m_itemRevision.ItemRevision.ItemNumber = (string)newVal;
            }
            else if (propDef.Equals("ItemQty{Internal}"))
            {
                // Unboxing cast: newVal must be a boxed double; a boxed int such as 3 throws
                // InvalidCastException.
                m_baseQty = (double)newVal;
            }
            else if (propDef.Equals("ItemBomOrder{Internal}"))
            {
                // newVal must be a boxed int; other numeric types throw InvalidCastException.
                m_bomOrder = (int)newVal;
            }
            else if (propDef.Equals("Title(Item,CO)"))
            {
                m_itemRevision.ItemRevision.Title = (string)newVal;
            }
            else if (propDef.Equals("Revision"))
            {
                string newRev = (string)newVal;
                // A null or empty revision is ignored and the current one kept; the other string
                // properties accept null.
                if (newRev != null && newRev.Length > 0)
                {
                    m_itemRevision.ItemRevision.Revision = newRev;
                }
            }
            else if (propDef.Equals("Units"))
            {
                m_itemRevision.ItemRevision.Unit = (string)newVal;
            }
            else if (propDef.Equals("Description(Item,CO)"))
            {
                m_itemRevision.ItemRevision.Description = (string)newVal;
            }
        }

        /// <summary>
        /// Refreshes the state of the object.  Items have nothing to refresh.
        /// </summary>
        public void RefreshState()
        {
        }


        #endregion // IExplorerObject Members

        #region IImageHasLink Members

        public ImageInfo GetImage()
        {
            // Always the plain item icon, whatever the diff state; only EntityIcon reflects
            // compare results.
            return VaultImages.GetImageInfo(VaultImages.ImageIds16.ITEM);
        }

        /// <summary>
        /// This call gets the text that should be rendered as part of the image, typically a link.
        /// </summary>
        /// <returns></returns>
        public string Name
        {
            get { return m_itemRevision.Name; }
        }

        #endregion // IImageHasLink Members

        #region IIterationHolder Members

        /// <summary>
        /// Gets the packaged item
        /// </summary>
        public object ContainedObject
        {
            get { return m_itemRevision.ItemRevision; }
        }

        #endregion // IIterationHolder Members

        #region Child item manipulation

        /// <summary>
        /// Gets the children of this item
        /// </summary>
        /// <returns>The children item list</returns>
        public List<ItemUIObject> GetChildren()
        {
            return m_childItemUIObjects;
        }

        /// <summary>
        /// Sets the children of this item
        /// </summary>
        /// <param name="children">The children item list</param>
        public void SetChildren(List<ItemUIObject> children)
        {
            // Stores the caller's list itself; null is allowed, and the add methods then create an
            // empty list.
            m_childItemUIObjects = children;
        }

        /// <summary>
        /// Gets a child by id
        /// </summary>
        /// <param name="ID">The item's ID number</param>
        /// <returns>The child item with the given id</returns>
        public ItemUIObject GetChildForID(long ID)
        {
            if (m_childItemUIObjects == null)
            {
                return null;
            }
            foreach (ItemUIObject item in m_childItemUIObjects)
            {
                // Matches the iteration Id; the first match in list order wins.
                if (item.ItemRevision.ItemRevision.Id == ID)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets a child by master id
        /// </summary>
        /// <param name="MasterID">The master id number</param>
        /// <returns>The child item with the same master id</returns>
        public ItemUIObject GetChildForMasterID(long MasterID)
        {
            if (m_childItemUIObjects == null)
            {
                return null;
            }
            for (int i = 0; i < m_childItemUIObjects.Count; i++)
            {
                ItemUIObject child = m_childItemUIObjects[i];
                // Matches MasterId, so any revision of the same item matches; the first match in
                // list order wins.
                if (child.ItemRevision.ItemRevision.MasterId == MasterID)
                {
                    return child;
                }
            }

            return null;
        }

        /// <summary>
        /// Appends a child item to the end of the child list
        /// </summary>
        /// <param name="child">The child item</param>
        public void AppendChild(ItemUIObject child)
        {
            if (m_childItemUIObjects == null)
            {
                m_childItemUIObjects = new List<ItemUIObject>();
            }
            m_childItemUIObjects.Add(child);
        }

        /// <summary>
        /// Adds a list of children items 
        /// </summary>
        /// <param name="childList">The list of children items to be added</param>
        /// <param name="index">The position to add the children items</param>
        public void AddChildrenAt(List<ItemUIObject> childList, int index)
        {
            if (m_childItemUIObjects == null)
            {
                m_childItemUIObjects = new List<ItemUIObject>();
            }
            for (int i = 0; i < childList.Count; i++)
            {
                // Offsetting by i keeps the inserted children in their given order; e.g. index 2
                // with [a, b] puts a at 2 and b at 3. index must lie between 0 and Count.
                m_childItemUIObjects.Insert(i + index, childList[i]);
            }
        }

        /// <summary>
        /// Adds a child item at a given index
        /// </summary>
        /// <param name="child">The child item to be added</param>
        /// <param name="index">The position to add the child item</param>
        public void AddChildAt(ItemUIObject child, int index)
        {
            if (m_childItemUIObjects == null)
            {
                m_childItemUIObjects = new List<ItemUIObject>();
            }
            // index may equal Count to append; outside 0..Count, Insert throws
            // ArgumentOutOfRangeException.
            m_childItemUIObjects.Insert(index, child);
        }

        /// <summary>
        /// Removes a list of children items
        /// </summary>
        /// <param name="index">The position of the first child item to remove</param>
        /// <param name="count">The number of children items to remove</param>
        public void RemoveChildrenAt(int index, int count)
        {
            if (m_childItemUIObjects == null)
            {
                return;
            }
            for (int i = 0; i < count; i++)
            {
                // Removing at the same index each time works because later items shift down; index
                // 1 with count 2 removes the items first at 1 and 2. Throws if fewer than count
                // items remain from index.
                m_childItemUIObjects.RemoveAt(index);
            }
        }

        /// <summary>
        /// Removes the child item passed in
        /// </summary>
        /// <param name="child">The child item to be removed from the list</param>
        public void RemoveChild(ItemUIObject child)
        {
            if (m_childItemUIObjects == null)
            {
                return;
            }
            // List.Remove uses the overridden Equals, so this removes the first child equal by
            // revision, path and RefDesId, not necessarily this exact instance.
            m_childItemUIObjects.Remove(child);
        }

        #endregion // Child item manipulation

        #region Private methods

        private void SetBaseValues(ItemRevisionExplorerObject itemRev, double usage,
            int bomOrder, bool isStatic, ComponentMode mode)
        {
            m_itemRevision = itemRev;
            m_baseQty = usage;
            m_bomOrder = bomOrder;
            m_isStatic = isStatic;
            m_controlByCo = itemRev.ItemRevision.ControlledByChangeOrder;
            m_mode = mode;
        }

        #endregion

        #region IUrlGenerator Members

        public Uri GenerateUrl(object tagData)
        {
            // The name is URL-encoded before it goes into the link, and tagData is not used.
            // ConnectionManager.Instance.Connection must be set.
            string name = HttpUtility.UrlEncode(ItemRevision.Name);
            string urlString = FoundationRequestWrapper.GenerateUrl(name,
                ConnectionManager.Instance.Connection.Vault,
                ConnectionManager.Instance.Connection.Server,
                "&ObjectType=ItemRevision&Command=Select");
            return new Uri(urlString.ToString());
        }

        public bool IsUrlAvailable(object tagData)
        {
            // Always true, whatever tagData holds.
            return true;
        }

        #endregion

        #region Members
        public ComponentMode Mode
        {
            get
            {
                return m_mode;
            }
        }

        #endregion

        // Equals and GetHashCode are used by the UniqueItemCollection when compairing to see if
        // an obj exists
        #region Overridden methods

        /// <summary>
        /// Hash code implementation.  
        /// UniqueItemCollection must be in GetHashCode() because 
        /// we want hte unique-ness to be an unmodified items
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Hashes only the revision; Equals also requires the same revision, so equal objects
            // always share a hash. Nodes of one revision at different paths share a hash but stay
            // unequal.
            return m_itemRevision.GetHashCode();
        }

        /// <summary>
        /// Equals implementation.  UniqueItemCollection must be in Equals() because 
        /// we want to unique-ness to be an unmodified items
        /// </summary>
        /// <param name="obj">The other item to compair to</param>
        /// <returns>If this is equal to the given item</returns>
        public override bool Equals(object obj)
        {
            bool isEqual = false;
            // null or any other type gives false.
            if (obj is ItemUIObject)
            {
                ItemUIObject item = (ItemUIObject)obj;

                // RootIID takes no part in equality; only the revision, the occurrence path and
                // RefDesId do.
                isEqual = m_itemRevision.Equals(item.m_itemRevision);
                if (isEqual)
                {
                    // Equal lengths are checked first so the loop below can index both lists.
                    isEqual = m_occurencePath.Count == item.m_occurencePath.Count;
                    if (isEqual)
                    {
                        // Runs from the second-to-last entry down to the first; the last entry
                        // takes no part, so the paths [5, 7] and [5, 9] compare equal.
                        for (int i = m_occurencePath.Count - 2; i >= 0; i--)
                        {
                            if (m_occurencePath[i] != item.m_occurencePath[i])
                            {
                                isEqual = false;
                                break;
                            }
                        }
                        if (isEqual)
                        {
                            // Compared last; two nodes without a reference designator both hold 0
                            // and match here.
                            isEqual = (this.RefDesId == item.RefDesId);
                        }
                    }
                }
            }
            return isEqual;
        }

        #endregion


        #region IPlotable Members

        /// <summary>
        /// Using the standard PlotableObjectSettings, retrieves the File Versions for the PlotableObject
        /// </summary>
        /// <param name="settings">PlotableObjectSettings indicating what factors should be taken intot account when returning the correct FileVersion</param>
        /// <returns>The FileVersion</returns>
        public List<FileVersion> GetTargetFileVersions(TargetObjectSettings settings)
        {
            return this.ItemRevision.GetTargetFileVersions(settings);
        }

        /// <summary>
        /// Using the standard PlotableObjectSettings, retrieves the revision of the object, including the revision scheme (example "001.001"
        /// </summary>
        /// <param name="settings">PlotableObjectSettings indicating what factors should be taken into account when returning the correct revision</param>
        /// <returns>The revision of the object in the revision scheme</returns>
        public string GetRevisions(PlotableObjectSettings settings)
        {
            return this.ItemRevision.GetRevisions(settings);
        }

        /// <summary>
        /// Gets the plot identity of the plotable object.  This calss returns the identity of the underlying component
        /// </summary>
        public PlotableObjectIdentity PlotIdentity
        {
            get
            {
                return this.ItemRevision.PlotIdentity;
            }
        }

        /// <summary>
        /// Gets the factory type of the object
        /// </summary>
        public Type FactoryType
        {
            get { return ItemRevision.FactoryType; }
        }

        /// <summary>
        /// Gets the TypeName of the object, which is "BOM" for batch plot
        /// </summary>
        public string TypeName
        {
            get { return "BOM"; }
        }

        /// <summary>
        /// Gets the SubTypeName, which is null for items
        /// </summary>
        public string SubTypeName
        {
            get { return null; }
        }


        public string Label
        {
            get { return Name; }
        }


        /// <summary>
        /// Gets the root IID of the BOM
        /// </summary>
        public long Id
        {
            // Returns RootIID, not this item's own id, so every node built with the same rootIID
            // reports the same Id.
            get { return RootIID; }
        }

        #endregion
    }
}
