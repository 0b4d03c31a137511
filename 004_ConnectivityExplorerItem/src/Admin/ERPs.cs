/*
 * Reads, saves and tests the message-queue settings held on the server, using static calls on the
 * connection that ConnectionManager currently holds. Each method converts between the
 * MSMQSettingsContent form (aliased here as ERP) and the MSMQSettings web-service proxy. Reads
 * wrap the proxy with the ERP constructor, while saves and tests call ToProxyClass first. No state
 * is kept in the class between calls.
 */
using System;

using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;

using Connectivity.Application.VaultBase;
using Connectivity.Proxies.Package;
using Connectivity.Services.Item;
using ERP = Connectivity.Explorer.Package.ImportExport.Objects.MSMQSettingsContent;

namespace Connectivity.Explorer.Item.Admin
{
    public class ERPs
    {
        #region Connection

        /// <summary>
        /// Read fresh on each access, so the next call picks up whatever connection
        /// ConnectionManager holds at that moment.
        /// </summary>
        static protected Connection Connection
        {
            get
            {
                return ConnectionManager.Instance.Connection;
            }
        }

        #endregion Connection

        #region MessageQueue

        static public ERP GetMSMQConfig()
        {
            ERP rtn = null;

            try
            {
                // Get the server settings
                MSMQSettings results = null;
                results = PackageServiceMethods.GetMSMQConfiguration(Connection);

                // When the server returns no settings, the method returns null rather than an
                // empty settings object.
                if (null != results)
                {
                    rtn = new ERP(results);
                }
            }
            catch (Exception exception)
            {
                throw exception;
            }

            return rtn;
        }

        static public void SaveMSMQConfig(ERP erp)
        {
            try
            {
                // A null erp throws here, before any server call is made.
                MSMQSettings settings = erp.ToProxyClass();
                PackageServiceMethods.SetMSMQConfiguration(Connection, settings);
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        static public bool TestMSMQConfig(ERP erp)
        {
            bool rtn = false;

            try
            {
                // Query the server to see if settings are correct
                MSMQSettings settings = erp.ToProxyClass();
                // Checks the given settings on the server without storing them; storing them is
                // left to SaveMSMQConfig.
                rtn = PackageServiceMethods.TestMSMQConfiguration(Connection, settings);
            }
            catch (Exception exception)
            {
                throw exception;
            }

            return rtn;
        }

        #endregion MessageQueue
    }
}
