using System;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// An error the item add-in itself raises (not the server); ItemRestrictionUtility shows it by
    /// its code.
    /// </summary>
    public class ItemClientException : Exception
    {
        public enum ClientRestrictionCode
        {
            GENERIC_CLIENT_ERROR,
            FILE_CLOAKED_ERROR,
            UNKNOWN_PROMOTE_ERROR
        }

        public ItemClientException(ClientRestrictionCode code)
            : base(code.ToString())
        {
            Code = code;
        }

        public ClientRestrictionCode Code { get; private set; }
    }
}
