/*
 * Answers permission and server-capability questions for the user of one connection by calling
 * admin and item web services. The two permission checks load the user's permission list and look
 * for a single permission id. These checks and the server probe handle a SOAP fault whose server
 * error code is 300 by showing the error and returning true, and treat any other failure as false.
 * HandleExceptionWithPermission always throws, mapping server code 303 to a permission-denied
 * error.
 */
namespace Connectivity.WebClient.Framework
{
	using System; 
	using System.Web; 
	using System.Web.Security; 
	using System.Web.Services.Protocols; 

	using Autodesk.Connectivity.WebServices; 
	using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections; 

	using Connectivity.Proxies.Admin; 
	using Connectivity.Proxies.Utils; 

	public class SecurityGateway
	{
		Connection m_vdfConn;

		public SecurityGateway(Connection vdfConn)
		{
			m_vdfConn = vdfConn;
		}

		/// <summary>
		/// Linear search for permission 46 stops at the first match; an empty list returns false.
		/// </summary>
		public bool UserHasAdministratorRole()
		{
			bool hasRole = false;
			try
			{
				Permis[] permissionArray = AdminServiceMethods.GetPermissionsByUserId(m_vdfConn, m_vdfConn.UserID);
				for (int i = 0; i < permissionArray.Length; i++)
				{
					// 46 is ewAdministrator
					if (permissionArray[i].Id == 46)
					{
						hasRole = true;
						break;
					}
				}
				return hasRole;
			}
			catch (Exception ex)
			{
				SoapException se = ex as SoapException;
				if (se != null && 300 == Convert.ToInt32(ExplorerExceptionParser.GetServerErrorCode(se)))
				{
					ExplorerMessageBox.Show(ex);
					hasRole = true;
				}
				return hasRole;
			}
		}

		/// <summary>
		/// Same pattern as UserHasAdministratorRole, but for permission 23; the permission list is
		/// fetched again on every call.
		/// </summary>
		public bool UserHasItemPermission()
		{
			bool hasRole = false;
			try
			{
				Permis[] permissionArray = AdminServiceMethods.GetPermissionsByUserId(m_vdfConn, m_vdfConn.UserID);
				for (int i = 0; i < permissionArray.Length; i++)
				{
					// 23 is ewItems, the core permission for items
					if (permissionArray[i].Id == 23)
					{
						hasRole = true;
						break;
					}
				}
				return hasRole;
			}
			catch (Exception ex)
			{
				SoapException se = ex as SoapException;
				if (se != null && 300 == Convert.ToInt32(ExplorerExceptionParser.GetServerErrorCode(se)))
				{
					ExplorerMessageBox.Show(ex);
					hasRole = true;
				}
				return hasRole;
			}
		}

		/// <summary>
		/// Reaching the item service counts as success. The proxy URL's host is adjusted to the
		/// connection's server before Discover, so the probe targets that server rather than the
		/// proxy's default host.
		/// </summary>
		public bool IsVaultProServer()
		{
			try
			{
				ItemService itemService = new ItemService();
				itemService.Url = SecurityUtilities.AdjustWebMethodUrlHostName(itemService.Url, m_vdfConn.Server);
				itemService.Discover();
				return true;
			}
			catch (Exception ex)
			{
				if ((ex is SoapException) && 300 == Convert.ToInt32(ExplorerExceptionParser.GetServerErrorCode(ex as SoapException)))
				{
					ExplorerMessageBox.Show(ex);
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Non-SOAP exceptions leave the code at 0, so they always map to errCode.
		/// </summary>
		public void HandleExceptionWithPermission(Exception ex, int errCode)
		{
			int reCode = 0;
			SoapException se = ex as SoapException;
			if (se != null)
			{
				reCode = Convert.ToInt32(ExplorerExceptionParser.GetServerErrorCode(se));
			}
			if (303 == reCode)
			{
				throw new ExplorerException(Convert.ToInt32(SecurityExCode.SECURITY_PERMISSION_DENIED));
			}
			else
			{
				throw new ExplorerException(errCode);
			}
		}
		
	}
}
