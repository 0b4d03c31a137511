/*
 * Wraps a web-service Resolution object for client code. The resolution method and restriction
 * live in local enums, while the UoM and item-type change flags read and write the wrapped server
 * object directly. The server-state constructor maps the server enums to the local ones by member
 * name. ToProxy builds a new server object from a given instance, mapping the other way.
 */
using System;


namespace Connectivity.Explorer.Package.ImportExport.Objects
{
    using Server = Autodesk.Connectivity.WebServices;
    /// <summary>
    /// Class for clients to pass resolution info to server
    /// </summary>
    /// 
    public class ResolutionInfo
    {
        #region Data members

        private Server.Resolution m_resolutionServerState;

        private ResolutionMethod m_resolutionMethod;

        private RestrictionStatus m_resolutionRestriction = RestrictionStatus.None;

        #endregion

        #region Property members

        public ResolutionMethod ResolutionMethod
        {
            get { return m_resolutionMethod; }
            set { m_resolutionMethod = value; }
        }

        public bool IsUoMChanged
        {
            // Reads and writes go straight to m_resolutionServerState. GetServerState therefore
            // returns an object that reflects these flags but not later changes to
            // ResolutionMethod or Restriction.
            get { return m_resolutionServerState.IsUoMChanged; }
            set { m_resolutionServerState.IsUoMChanged = value; }
        }

        public bool IsItemTypeChanged
        {
            get { return m_resolutionServerState.IsItemTypChanged; }
            set { m_resolutionServerState.IsItemTypChanged = value; }
        }

        public RestrictionStatus Restriction
        {
            get { return m_resolutionRestriction; }
            set { m_resolutionRestriction = value; }
        }

        #endregion

        #region construction functions

        public ResolutionInfo()
        {
            // A new empty server object backs the change flags. ResolutionMethod keeps its enum
            // default and Restriction starts at None.
            m_resolutionServerState = new Server.Resolution();
        }

        public ResolutionInfo(Server.Resolution serverState)
        {
            m_resolutionServerState = serverState;

            // Matches by member name; a server name outside these five cases leaves
            // m_resolutionMethod at its default value.
            switch (m_resolutionServerState.ResolutionMethod.ToString())
            {
                case "CanNotImport":
                    m_resolutionMethod = ResolutionMethod.CanNotImport;
                    break;
                case "Create":
                    m_resolutionMethod = ResolutionMethod.Create;
                    break;
                case "Ignore":
                    m_resolutionMethod = ResolutionMethod.Ignore;
                    break;
                case "None":
                    m_resolutionMethod = ResolutionMethod.None;
                    break;
                case "Overwrite":
                    m_resolutionMethod = ResolutionMethod.Overwrite;
                    break;
                default:
                    break;
            }

            string restrictionName = m_resolutionServerState.Restric.ToString();
            // A name not defined in the local RestrictionStatus leaves the restriction at None
            // instead of throwing.
            if (Enum.IsDefined(typeof(RestrictionStatus), restrictionName))
            {
                m_resolutionRestriction = (RestrictionStatus)Enum.Parse(typeof(RestrictionStatus), restrictionName);
            }
        }

        #endregion

        #region member functions


        public Server.Resolution GetServerState()
        {
            return m_resolutionServerState;
        }

        /// <summary>
        /// Reads the argument, not this instance, and returns null for null input. Names are
        /// matched ignoring case; Enum.Parse throws ArgumentException when a local name has no
        /// counterpart in the server enum.
        /// </summary>
        public Server.Resolution ToProxy(ResolutionInfo ri)
        {
            if (ri != null)
            {
                return new Server.Resolution 
                {
                    IsItemTypChanged = ri.IsItemTypeChanged,
                    IsUoMChanged = ri.IsUoMChanged,
                    ResolutionMethod = (Autodesk.Connectivity.WebServices.ResolutionMethod)Enum.Parse(typeof(Autodesk.Connectivity.WebServices.ResolutionMethod), ri.ResolutionMethod.ToString(), true),
                    Restric = (Autodesk.Connectivity.WebServices.RestrictionStatus)Enum.Parse(typeof(Autodesk.Connectivity.WebServices.RestrictionStatus), ri.Restriction.ToString(), true)
                };
            }

            return null;
        }
        #endregion
    }
}
