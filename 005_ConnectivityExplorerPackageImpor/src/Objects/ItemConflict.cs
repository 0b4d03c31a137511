/*
 * Wraps a web service ItemConflict and exposes each of its validity and duplicate flags under a
 * longer name. Every getter and setter goes straight to the wrapped object, so there is no
 * separate copy of the flags. Setting a flag here changes the object that GetServerState returns.
 */
using Autodesk.Connectivity.WebServices;

namespace Connectivity.Explorer.Package.ImportExport.Objects
{
    public class ItemConflict
    {
        /// <summary>
        /// The only storage for the flags; this class keeps none of its own.
        /// </summary>
        private Autodesk.Connectivity.WebServices.ItemConflict m_itemConflictServerState;
         
        /// <summary>
        /// Stored as given; with a null argument every property access throws
        /// NullReferenceException.
        /// </summary>
        public ItemConflict(Autodesk.Connectivity.WebServices.ItemConflict serverState)
        {
            m_itemConflictServerState = serverState;
        }

        public bool IsItemNumberValid
        {
            get { return m_itemConflictServerState.IsItemNumValid; }
            set { m_itemConflictServerState.IsItemNumValid = value; }
        }

        public bool IsItemNumberDuplicate
        {
            get { return m_itemConflictServerState.IsItemNumDup; }
            set { m_itemConflictServerState.IsItemNumDup = value; }
        }

        public bool IsUoMValid
        {
            get { return m_itemConflictServerState.IsUoMValid; }
            set { m_itemConflictServerState.IsUoMValid = value; }
        }

        public bool IsUoMSame
        {
            get { return m_itemConflictServerState.IsUoMSame; }
            set { m_itemConflictServerState.IsUoMSame = value; }
        }

        public bool IsItemTypeValid
        {
            get { return m_itemConflictServerState.IsItemTypValid; }
            set { m_itemConflictServerState.IsItemTypValid = value; }
        }

        /// <summary>
        /// Despite the name, this reads and writes the server's IsItemTypDup flag.
        /// </summary>
        public bool IsItemTypeSame
        {
            get { return m_itemConflictServerState.IsItemTypDup; }
            set { m_itemConflictServerState.IsItemTypDup = value; }
        }

        public bool IsRevisionValid
        {
            get { return m_itemConflictServerState.IsRevValid; }
            set { m_itemConflictServerState.IsRevValid = value; }
        }

        /// <summary>
        /// Maps to the server's IsRevGE flag.
        /// </summary>
        public bool IsRevisionGE
        {
            get { return m_itemConflictServerState.IsRevGE; }
            set { m_itemConflictServerState.IsRevGE = value; }
        }

        public bool IsStateValid
        {
            get { return m_itemConflictServerState.IsStateValid; }
            set { m_itemConflictServerState.IsStateValid = value; }
        }

        public bool IsStateReleased
        {
            get { return m_itemConflictServerState.IsStateReleased; }
            set { m_itemConflictServerState.IsStateReleased = value; }
        }

        public bool IsStateObsolete
        {
            get { return m_itemConflictServerState.IsStateObsolete; }
            set { m_itemConflictServerState.IsStateObsolete = value; }
        }

        public bool IsStateWIP
        {
            get { return m_itemConflictServerState.IsStateWIP; }
            set { m_itemConflictServerState.IsStateWIP = value; }
        }

        public bool IsStatePending
        {
            get { return m_itemConflictServerState.IsStatePending; }
            set { m_itemConflictServerState.IsStatePending = value; }
        }

        public bool IsStateOther
        {
            get { return m_itemConflictServerState.IsStateOther; }
            set { m_itemConflictServerState.IsStateOther = value; }
        }

        public bool IsTitleValid
        {
            get { return m_itemConflictServerState.IsTitleValid; }
            set { m_itemConflictServerState.IsTitleValid = value; }
        }

        public bool IsTitleDuplicate
        {
            get { return m_itemConflictServerState.IsTitleDup; }
            set { m_itemConflictServerState.IsTitleDup = value; }
        }

        public bool IsDescriptionValid
        {
            get { return m_itemConflictServerState.IsDescrValid; }
            set { m_itemConflictServerState.IsDescrValid = value; }
        }

        public bool IsParentPrevent
        {
            get { return m_itemConflictServerState.IsParPrevent; }
            set { m_itemConflictServerState.IsParPrevent = value; }
        }

        /// <summary>
        /// Returns the same instance it wraps; ItemInfo.ToProxyClass puts this reference straight
        /// into the PkgItem it builds.
        /// </summary>
        public Autodesk.Connectivity.WebServices.ItemConflict GetServerState()
        {
            return m_itemConflictServerState;
        }
    }
}
