/*
 * Wraps a FileAssociation so the explorer framework can handle it as an IExplorerObject. The
 * constructor stores the association, ContainedObject and the FileAssociation property both return
 * that same reference, and Name reads its FileName. RefreshState does nothing and GetImage returns
 * null, so nothing is reloaded and no image is supplied.
 */
using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Admin;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;
using System.Windows.Forms;
using Connectivity.Services.Item;
using Connectivity.Request.Foundation.Currency;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
namespace Connectivity.Explorer.Item
{
    public class FileAssociationExplorerObject : IExplorerObject
    {

        #region Member Variables
        /// <summary>
        /// Set once by the constructor and never reassigned, so every getter returns the object
        /// passed in.
        /// </summary>
        FileAssociation m_serverState;
        #endregion
        public FileAssociationExplorerObject(FileAssociation serverState)
        {
            m_serverState = serverState;           
        }

        public FileAssociation FileAssociation
        {
            get
            {
                return m_serverState;
            }
        }
        #region IExplorerObject Members

        public object ContainedObject
        {
            get { return m_serverState; }
        }

        public string Name
        {
            // Reads through the stored reference, so this throws if the constructor was given
            // null.
            get { return FileAssociation.FileName; }
        }

        public void RefreshState()
        {
            
        }

        public Request.Foundation.Currency.ImageInfo GetImage()
        {
            return null;
        }
        #endregion
    }     
}
