// Stand-in for namespaces of the server core that callers name in using lines but take no type from;
// each class only makes its namespace exist.
namespace Connectivity.Core.Configuration.Provider
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Core.Extensions
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Support
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.PlatformServices
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.ServerCommon
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Core.Behaviors.Objects
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Core.KnowledgeVaults.Objects
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Services.XMLObjects
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Web.Framework.v16
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Web.Services.Objects.v15
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Web.Framework.Services
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Web.FileStores
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Web.Services.Exceptions
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Web.Services.Security
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Web.Security
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Server.Common.WorkspaceManagement
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Server.Common.IO
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Server.Proxies.DataAccess
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Core.Mfg.Proxies
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Core.Services.Mfg
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Core.Objects.Appearance
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.FileSystem
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Web.Services.Util
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Web.Services.v17.CompatibilityServices
{
    public static partial class NamespaceMarker
    {
    }
}
