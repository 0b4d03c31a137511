// Stand-in for namespaces of the server core and its shared libraries that the bulk copy program (035)
// names in using lines but takes no type from; each class only makes its namespace exist.

namespace Connectivity.Core.FileStore.Microsoft
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Core.Common
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Core.Versioning
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Core.Security.Objects
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Core.Vaulting.Objects
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Core.UORBase
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Core.Local
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Core.BusinessLogic.EntityLib
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Core.BusinessLogic.Interfaces
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Server.Common.Communications
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Request.Common
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Request.Common.Interfaces
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Application.Services.BCP
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Platform.ClientInterface
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Document.FileStore
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.ContentSourceProperties.Utils
{
    public static partial class NamespaceMarker
    {
    }
}
