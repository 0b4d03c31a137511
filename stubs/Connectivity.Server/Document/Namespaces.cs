// Stand-in for namespaces of the server core's document part that callers name in using lines but
// take no type from (with those that 020/022 name beside them); each class only makes its namespace exist.
namespace Connectivity.Document.Objects { static partial class NamespaceMarker { } }
namespace Connectivity.Document.Services { static partial class NamespaceMarker { } }
namespace Connectivity.Document.Util { static partial class NamespaceMarker { } }
namespace Connectivity.Document.BusinessLogic { static partial class NamespaceMarker { } }
namespace Connectivity.Document.DataAccess { static partial class NamespaceMarker { } }
namespace Connectivity.Core.Operations { static partial class NamespaceMarker { } }
namespace Connectivity.Core.Behaviors { static partial class NamespaceMarker { } }
namespace Connectivity.Core.Behaviors.BusinessLogic { static partial class NamespaceMarker { } }
namespace Connectivity.Core.Behaviors.Util { static partial class NamespaceMarker { } }
namespace Connectivity.Core.Database { static partial class NamespaceMarker { } }
namespace Connectivity.Core.Extensions.BusinessLogic { static partial class NamespaceMarker { } }
namespace Connectivity.Vault.BusinessLogic { static partial class NamespaceMarker { } }
namespace Connectivity.Util { static partial class NamespaceMarker { } }
namespace Connectivity.Document.JobProcessorBase { static partial class NamespaceMarker { } }
namespace Connectivity.Server.Console { static partial class NamespaceMarker { } }
namespace Connectivity.Web.Framework.Web.Util { static partial class NamespaceMarker { } }
namespace Connectivity.Web.Framework.Web.Services.v18 { static partial class NamespaceMarker { } }
namespace Connectivity.Base { static partial class NamespaceMarker { } }
namespace Connectivity.Core.Ace { static partial class NamespaceMarker { } }
namespace Connectivity.Core.Admin.Connectors.FormattableData { static partial class NamespaceMarker { } }
namespace Connectivity.Core.Admin.Connectors { static partial class NamespaceMarker { } }
namespace Connectivity.Core.Admin { static partial class NamespaceMarker { } }
namespace Connectivity.Core.EntSys { static partial class NamespaceMarker { } }
namespace Connectivity.Core.FileStore { static partial class NamespaceMarker { } }
namespace Connectivity.Platform { static partial class NamespaceMarker { } }
namespace Connectivity.Services { static partial class NamespaceMarker { } }
