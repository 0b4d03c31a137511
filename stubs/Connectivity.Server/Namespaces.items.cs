// Stand-in for namespaces that the item, change order and package web services (015-017) name in using
// lines but take no type from; each class only makes its namespace exist (see Namespaces.cs).
namespace Connectivity.Autonumber
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Client.Result
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.ConfigurationService
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Content.Objects
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Core.Utils
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Library.DataAccess
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Organization.Objects
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Platform.Common
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Platform.Objects
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Process.ObjectsInterface
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.ProductStream
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.ProductStream.Objects
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Specialized.Objects
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Vault
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Web.Framework.Result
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

namespace Connectivity.Web.Services.Util
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Web.Services.Utilities
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Web.Services.Objects.v16.Exceptions
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Web.Platform.Services.v16
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Web.Vault.Services.v16
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Web.Platform.Services.v17
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Web.Vault.Services.v17
{
    public static partial class NamespaceMarker
    {
    }
}

namespace Connectivity.Web.Framework.Services.v18
{
    public static partial class NamespaceMarker
    {
    }
}
