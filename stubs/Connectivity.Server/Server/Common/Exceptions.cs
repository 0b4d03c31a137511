// Stand-in for the server's Connectivity.Server.Common.Exceptions: 013's CategoryService names the
// schema of the server's error constants in a using alias and takes nothing from it.
namespace Connectivity.Server.Common.Exceptions
{
    public static partial class ServerExceptionConstantsSchema
    {
    }
}
