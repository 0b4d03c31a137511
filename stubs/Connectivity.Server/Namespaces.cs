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
