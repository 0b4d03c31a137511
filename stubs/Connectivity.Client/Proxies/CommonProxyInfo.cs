// Stands in for the client framework's shared proxy state (Connectivity.Proxies.Utils.CommonProxyInfo):
// the notice that the vault connection changed, which 007's JobQueueServices listens to, and the hook
// before a server call.
using System;

namespace Connectivity.Proxies.Utils
{
    public class CommonProxyInfo
    {
        static readonly CommonProxyInfo s_instance = new CommonProxyInfo();

        public static CommonProxyInfo Instance { get { return s_instance; } }

        public event EventHandler VaultConnectionChanged;

        /// <summary>Tells the listeners that the client signed in to another vault (or out).</summary>
        public void OnVaultConnectionChanged(object sender)
        {
            EventHandler handler = VaultConnectionChanged;
            if (handler != null)
                handler(sender, EventArgs.Empty);
        }

        /// <summary>Called before a server call; the framework shows its busy state there, the stand-in has none.</summary>
        public void BeginCall(object sender, EventArgs e)
        {
        }
    }
}
