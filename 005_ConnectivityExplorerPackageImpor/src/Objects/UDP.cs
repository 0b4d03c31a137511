using Autodesk.Connectivity.WebServices;


namespace Connectivity.Explorer.Package.ImportExport.Objects
{
    /// <SUMMARY>
    /// This class represents a user-defined-property(UDP).
    /// </SUMMARY>
    public class UDP
    {
        /// <summary>
        /// Every property reads and writes this object directly; the UDP keeps no copy, so changes
        /// go straight into the package property it was built from.
        /// </summary>
        private PkgProp m_propServerState;
        /// <SUMMARY>
        /// This method represents a constructor for the UDP class.
        /// </SUMMARY>
        public UDP(PkgProp serverState)
        {
            // The reference is stored without a null check; a null argument shows up only later,
            // when any property is used.
            m_propServerState = serverState;
        }

        /// <SUMMARY>
        /// This property represents Name of UDP.
        /// </SUMMARY>
        public string Name
        {
            get
            {
                return m_propServerState.Name;
            }
            set
            {
                m_propServerState.Name = value;
            }
        }

        /// <SUMMARY>
        /// This property represents Value of UDP.
        /// </SUMMARY>
        public string Value
        {
            get
            {
                // Value maps to the server field Val, and DataType below maps to Typ; the names
                // differ between the two layers.
                return m_propServerState.Val;
            }
            set
            {
                m_propServerState.Val = value;
            }
        }

        /// <SUMMARY>
        /// This property represents ID of UDP.
        /// </SUMMARY>
        public long ID
        {
            get
            {
                return m_propServerState.ID;
            }
            set
            {
                m_propServerState.ID = value;
            }
        }

        /// <SUMMARY>
        /// This property represents DataType of UDP.
        /// </SUMMARY>
        public DataType DataType
        {
            get
            {
                return m_propServerState.Typ;
            }
            set
            {
                m_propServerState.Typ = value;
            }
        }

        /// <SUMMARY>
        /// This property represents the conflict flag of the UDP.
        /// </SUMMARY>
        public bool UDPConflict
        {
            get
            {
                // Writing this flag changes the wrapped PkgProp, so it also shows up in the object
                // that GetServerState returns.
                return m_propServerState.PkgPropConflict;
            }
            set
            {
                m_propServerState.PkgPropConflict = value;
            }
        }

        /// <SUMMARY>
        /// This method returns ServerState of UDP object.
        /// </SUMMARY>
        public PkgProp GetServerState()
        {
            // Returns the same instance passed to the constructor, with any property changes made
            // through this UDP.
            return m_propServerState;
        }

    }
}
