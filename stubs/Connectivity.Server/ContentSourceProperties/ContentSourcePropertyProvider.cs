// Stand-in for the server core's content source property providers (Connectivity.ContentSourceProperties):
// the plug-ins that read properties and BOMs from files of their kinds, the manager that holds the loaded
// ones, and the server's cache of that manager (Connectivity.Core.BusinessLogic.ContentSourceCache). The
// stand-in server loads no provider plug-in.
using System;
using System.Collections.Generic;

namespace Connectivity.ContentSourceProperties
{
    /// <summary>A provider plug-in that reads files of its content source.</summary>
    public partial interface IContentSourcePropertyProvider
    {
    }

    /// <summary>The provider plug-ins loaded by a program; disposing unloads them.</summary>
    public partial class ContentSourcePropertyProviderMgr : IDisposable
    {
        public List<IContentSourcePropertyProvider> Providers { get; } = new List<IContentSourcePropertyProvider>();

        public void Dispose()
        {
            foreach (IContentSourcePropertyProvider provider in Providers.ToArray())
                (provider as IDisposable)?.Dispose();
            Providers.Clear();
        }
    }
}

namespace Connectivity.ContentSourceProperties.Currency
{
    /// <summary>A content source's provider, as the server hands it out for reading.</summary>
    public partial class ContentSourcePropertyProvider
    {
        public ContentSourcePropertyProvider(long contentSourceId, IContentSourcePropertyProvider provider)
        {
            ContentSourceId = contentSourceId;
            ContentSourcePropProvider = provider;
        }

        public long ContentSourceId { get; private set; }
        public IContentSourcePropertyProvider ContentSourcePropProvider { get; private set; }
    }
}

namespace Connectivity.Core.BusinessLogic
{
    /// <summary>The server's cache of content source things: the provider manager, once providers are loaded.</summary>
    public static partial class ContentSourceCache
    {
        public static Connectivity.ContentSourceProperties.ContentSourcePropertyProviderMgr ContentSourcePropertyProviderMgr { get; set; }
    }
}
