/*
 * Declares the kinds of run the tool can perform and a flag set choosing which sections (security,
 * behaviors, data) an import or export includes.
 */
using System;
using Connectivity.Core;
using Connectivity.Core.Security;
using Connectivity.Core.Objects;
using Connectivity.Common;
using Connectivity.Common.Windows;
using Connectivity.Common.Objects;
using VaultBCP.Vault;

namespace VaultBCP
{
    public enum Operation
    {
        Import, Export, Validate
    }
}

namespace VaultBCP.Serialization
{
    [Flags]
    public enum Inclusions
    {
        None = 0x00,
        Security = 0x01,
        Behaviors = 0x02,
        Data = 0x04,
        /// <summary>
        /// All is 0x07, so a test like (x &amp; Security) != 0 holds for any combination.
        /// </summary>
        All = Security | Behaviors | Data
    }
}
