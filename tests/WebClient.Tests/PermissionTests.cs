/*
 * Checks SecurityGateway's permission queries for two users and its translation of server
 * refusals. Check signs each user into the "Rights" vault in turn, writes their item,
 * administrator and server flags, and logs out. Then a gateway without a connection passes two
 * ServerExceptions through HandleExceptionWithPermission and writes the code of each resulting
 * ExplorerException.
 */
using System;
using System.Web;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Autodesk.DataManagement.Client.Framework.Vault.Library;
using Connectivity.Client;
using Connectivity.WebClient.Framework;
using Xunit;

namespace WebClient.Tests
{
    public static class PermissionSteps
    {
        public static void Check(HttpContext context)
        {
            Site.Vault("Rights");
            // Site.Vault gives bob the Items permission; Administrator signs in with the empty
            // password that Site.Vault also uses.
            foreach (string[] user in new[] { new[] { "bob", "secret" }, new[] { "Administrator", "" } })
            {
                Connection connection = ConnectionManager.LogIn("localhost", "Rights", user[0], user[1], AuthenticationFlags.Standard).Connection;
                SecurityGateway security = new SecurityGateway(connection);
                context.Response.Write(user[0] + ": items " + security.UserHasItemPermission() + ", admin " + security.UserHasAdministratorRole()
                    + ", pro server " + security.IsVaultProServer() + "\n");
                ConnectionManager.LogOut(connection);
            }
            SecurityGateway gateway = new SecurityGateway(null);
            // The first code is expected to come through unchanged and the second to be replaced
            // by the fallback code passed in. The test asserts both lines in this order.
            foreach (Exception refused in new Exception[] { new ServerException(303, "Permission denied."), new ServerException(1300, "No item.") })
            {
                try
                {
                    gateway.HandleExceptionWithPermission(refused, (int)ItemExCode.ITEM_CANNOT_READ);
                }
                catch (ExplorerException e)
                {
                    context.Response.Write("code " + e.ErrCode + "\n");
                }
            }
        }
    }

    [Collection("web")]
    public class PermissionTests
    {
        readonly WebHost m_web;

        public PermissionTests(WebHost web) { m_web = web; }

        [Fact]
        public void Permissions_follow_the_user_and_a_refusal_becomes_permission_denied()
        {
            string text = m_web.Get("PermissionSteps.Check", new Browser());
            Assert.Contains("bob: items True, admin False, pro server True\n", text);
            Assert.Contains("Administrator: items True, admin True, pro server True\n", text);
            Assert.Contains("code 303\ncode 13001\n", text);
        }
    }
}
