/*
 * Wraps a server PkgItem. Scalar properties read and write the wrapped object directly, while
 * attachments, user-defined properties, conflict and resolution are wrapped on first read and
 * cached in fields. ToProxyClass builds a new PkgItem by copying each scalar and turning the
 * cached wrappers back into server objects, and ToProxyArray does this for a whole list. Replacing
 * the Attachments or UDPs lists changes only the cache, so those changes reach a PkgItem only
 * through ToProxyClass.
 */
using System;
using System.Collections.Generic;
using Autodesk.Connectivity.WebServices;

namespace Connectivity.Explorer.Package.ImportExport.Objects
{
    public class ItemInfo
    {
        private Autodesk.Connectivity.WebServices.PkgItem m_itemServerState;
        private ItemConflict m_itemConflict;
        /// <summary>
        /// Resolution of item
        /// </summary>
        private ResolutionInfo m_itemResolution;
        /// <summary>
        /// Null until the first read finds a non-null AttmtArray or the setter assigns a list.
        /// </summary>
        private List<Attachment> m_itemAttachment;
        private List<UDP> m_itemUDP;

        public ItemInfo()
        {
            m_itemServerState = new Autodesk.Connectivity.WebServices.PkgItem();
        }

        public ItemInfo(Autodesk.Connectivity.WebServices.PkgItem serverState)
        {
            m_itemServerState = serverState;
        }

        /// <summary>
        /// Built once from AttmtArray; after that, later changes to the server array are not seen.
        /// The setter replaces only the cache and leaves AttmtArray as it was.
        /// </summary>
        public List<Attachment> Attachments
        {
            get
            {
                if (m_itemAttachment == null && m_itemServerState.AttmtArray != null)
                {
                    m_itemAttachment = new List<Attachment>();

                    for (int i = 0; i < m_itemServerState.AttmtArray.Length; ++i)
                    {
                        m_itemAttachment.Add(new Attachment(m_itemServerState.AttmtArray[i]));
                    }
                }
                return m_itemAttachment;
            }
            set { m_itemAttachment = value; }
        }

        /// <summary>
        /// Works like Attachments: built once from UDPArray, and the setter changes only the cache.
        /// </summary>
        public List<UDP> UDPs
        {
            get
            {
                if (m_itemUDP == null && m_itemServerState.UDPArray != null)
                {
                    m_itemUDP = new List<UDP>();

                    for (int i = 0; i < m_itemServerState.UDPArray.Length; ++i)
                    {
                        m_itemUDP.Add(new UDP(m_itemServerState.UDPArray[i]));
                    }
                }
                return m_itemUDP;
            }

            set { m_itemUDP = value; }
        }

        /// <summary>
        /// Wraps the server conflict once. The wrapper shares that object, so flags set through it
        /// change the wrapped PkgItem.
        /// </summary>
        public ItemConflict Conflict
        {
            get
            {
                if (m_itemConflict == null && m_itemServerState.ItemConflict != null)
                {
                    m_itemConflict = new ItemConflict(m_itemServerState.ItemConflict);
                }
                return m_itemConflict;
            }
        }

        /// <summary>
        /// Wrapped on first read from the server resolution and cached; the setter keeps the server
        /// field and the cache in step.
        /// </summary>
        public ResolutionInfo Resolution
        {
            get
            {
                if (this.m_itemResolution == null && m_itemServerState.Resolution != null)
                {
                    m_itemResolution = new ResolutionInfo(m_itemServerState.Resolution);
                }
                return this.m_itemResolution;
            }
            // Setting writes to the server state and updates the cached wrapper. A null value throws.
            set { m_itemServerState.Resolution = value.GetServerState(); m_itemResolution = value; }
        }

        public Int64 MasterID
        {
            get { return m_itemServerState.MasterID; }
            set { m_itemServerState.MasterID = value; }
        }

        public Int64 RevisionID
        {
            get { return m_itemServerState.RevId; }
            set { m_itemServerState.RevId = value; }
        }

        public string RevisionNumber
        {
            get { return m_itemServerState.RevNum; }
            set { m_itemServerState.RevNum = value; }
        }

        /// <summary>
        /// Maps to the server's ID field, and ToProxyClass writes it back to ID.
        /// </summary>
        public Int64 IterationID
        {
            get { return m_itemServerState.ID; }
            set { m_itemServerState.ID = value; }
        }

        public string Number
        {
            get { return m_itemServerState.ItemNum; }
            set { m_itemServerState.ItemNum = value; }
        }

        public Int64 NumberSchemeID
        {
            get { return m_itemServerState.NumSchmId; }
            set { m_itemServerState.NumSchmId = value; }
        }

        public Int64 UoMID
        {
            get { return m_itemServerState.UoMID; }
            set { m_itemServerState.UoMID = value; }
        }

        public string UoM
        {
            get { return m_itemServerState.UoM; }
            set { m_itemServerState.UoM = value; }
        }

        public string Title
        {
            get { return m_itemServerState.ItemTitle; }
            set { m_itemServerState.ItemTitle = value; }
        }

        public Int64 TypeID
        {
            get { return m_itemServerState.ItemTypId; }
            set { m_itemServerState.ItemTypId = value; }
        }

        public string Type
        {
            get { return m_itemServerState.ItemTyp; }
            set { m_itemServerState.ItemTyp = value; }
        }

        public string DisplayType
        {
            get { return m_itemServerState.ItemDispTyp; }
            set { m_itemServerState.ItemDispTyp = value; }
        }

        public Int64 StateID
        {
            get { return m_itemServerState.LfCycStateId; }
            set { m_itemServerState.LfCycStateId = value; }
        }

        public string State
        {
            get { return m_itemServerState.LfCycStateName; }
            set { m_itemServerState.LfCycStateName = value; }
        }

        public string Description
        {
            get { return m_itemServerState.Descr; }
            set { m_itemServerState.Descr = value; }
        }

        public DateTime LastModDate
        {
            get { return m_itemServerState.LastModDate; }
            set { m_itemServerState.LastModDate = value; }
        }

        public Int64 LastModUserID
        {
            get { return m_itemServerState.LastModUserId; }
            set { m_itemServerState.LastModUserId = value; }
        }

        public string LastModUserName
        {
            get { return m_itemServerState.LastModUserName; }
            set { m_itemServerState.LastModUserName = value; }
        }

        public string Comment
        {
            get { return m_itemServerState.Comm; }
            set { m_itemServerState.Comm = value; }
        }

        /// <summary>
        /// Maps to the server's VerNum.
        /// </summary>
        public int IterationNumber
        {
            get { return m_itemServerState.VerNum; }
            set { m_itemServerState.VerNum = value; }
        }

        public Int64 BOMStructureId
        {
            get { return m_itemServerState.BOMStructId; }
            set { m_itemServerState.BOMStructId = value; }
        }

        public bool ControlledByChangeOrder
        {
            get { return m_itemServerState.ControlledByChangeOrder; }
            set { m_itemServerState.ControlledByChangeOrder = value; }
        }

        public Int64 ItemEffectivity
        {
            get { return m_itemServerState.Eff; }
            set { m_itemServerState.Eff = value; }
        }

        public DateTime ItemEffectivityStart
        {
            get { return m_itemServerState.EffStart; }
            set { m_itemServerState.EffStart = value; }
        }

        public DateTime ItemEffectivityEnd
        {
            get { return m_itemServerState.EffEnd; }
            set { m_itemServerState.EffEnd = value; }
        }

        public bool TipObsolete
        {
            get { return m_itemServerState.TipObs; }
            set { m_itemServerState.TipObs = value; }
        }

        /// <summary>
        /// Returns null, not an empty array, for a null or empty list. For a list of 2 items it
        /// returns a 2-element array of newly built PkgItems, one per item in order.
        /// </summary>
        public static Autodesk.Connectivity.WebServices.PkgItem[] ToProxyArray(List<ItemInfo> itemsArray)
        {
            Autodesk.Connectivity.WebServices.PkgItem[] itemsArrayFromProxy = null;
 
            if (itemsArray != null && itemsArray.Count > 0)
            {
                itemsArrayFromProxy = new Autodesk.Connectivity.WebServices.PkgItem[itemsArray.Count];
 
                for (int i = 0; i < itemsArray.Count; ++i)
                {
                    itemsArrayFromProxy[i] = itemsArray[i].ToProxyClass();
                }
            }
 
            return itemsArrayFromProxy;
        }

        /// <summary>
        /// Builds a new PkgItem instead of returning the wrapped one. The scalars are copied, but
        /// the attachment, UDP and conflict entries are the wrappers' server objects, shared by
        /// reference.
        /// </summary>
        public Autodesk.Connectivity.WebServices.PkgItem ToProxyClass()
        {
            Autodesk.Connectivity.WebServices.PkgItem pkgItem = new Autodesk.Connectivity.WebServices.PkgItem();
            pkgItem.BOMStructId = BOMStructureId;
            pkgItem.Comm = Comment;
            pkgItem.ControlledByChangeOrder = ControlledByChangeOrder;
            pkgItem.Descr = Description;
            pkgItem.Eff = ItemEffectivity;
            pkgItem.EffEnd = ItemEffectivityEnd;
            pkgItem.EffStart = ItemEffectivityStart;
            pkgItem.TipObs = TipObsolete;
            pkgItem.ID = IterationID;
            pkgItem.ItemNum = Number;
            pkgItem.ItemTitle = Title;
            pkgItem.ItemTyp = Type;
            pkgItem.ItemDispTyp = DisplayType;
            pkgItem.ItemTypId = TypeID;
            pkgItem.LastModDate = LastModDate;
            pkgItem.LastModUserId = LastModUserID;
            pkgItem.LastModUserName = LastModUserName;
            pkgItem.LfCycStateId = StateID;
            pkgItem.LfCycStateName = State;
            pkgItem.MasterID = MasterID;
            pkgItem.NumSchmId = NumberSchemeID;
            pkgItem.RevId = RevisionID;
            pkgItem.RevNum = RevisionNumber;
            // Reading Attachments here can build the cache. When there is still no list,
            // AttmtArray on the new item stays null.
            if (this.Attachments != null)
            {
                pkgItem.AttmtArray = new PkgAttmt[this.Attachments.Count];
                int i = 0;
                foreach (Attachment a in this.Attachments)
                {
                    pkgItem.AttmtArray[i] = a.GetServerState();
                    i++;
                }
            }
            if (this.Conflict != null)
            {
                pkgItem.ItemConflict = this.Conflict.GetServerState();
            }
            // Resolution is converted through ResolutionInfo.ToProxy, which receives this same
            // ResolutionInfo as its argument.
            if (this.Resolution != null && this.Resolution != null)
            {
                pkgItem.Resolution = this.Resolution.ToProxy(this.Resolution);
            }
            if (this.UDPs != null)
            {
                // The array is sized from the current UDPs list, so a replaced list is what gets
                // sent, not the original UDPArray.
                pkgItem.UDPArray = new PkgProp[this.UDPs.Count];
                int i = 0;
                foreach (UDP doUDP in  this.UDPs)
                {
                    pkgItem.UDPArray[i] = doUDP.GetServerState();
                    i++;
                }
            }
            pkgItem.UoM = UoM;
            pkgItem.UoMID = UoMID;
            pkgItem.VerNum = IterationNumber;
            return pkgItem;
        }
    }
}
