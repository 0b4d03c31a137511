// 035's own namespaces that the files name in using lines but take no type from; each class only makes
// its namespace exist.
namespace VaultBCP.Utility
{
    internal static class NamespaceMarker
    {
    }
}

namespace VaultBCP.Exceptions
{
    internal static class NamespaceMarker
    {
    }
}

namespace VaultBCP.Vault.XMLSchemaClasses.Vault
{
    internal static class NamespaceMarker
    {
    }
}

namespace Connectivity.BCP.Platform
{
    internal static class NamespaceMarker
    {
    }
}
