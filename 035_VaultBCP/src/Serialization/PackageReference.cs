#region usings
using System;

using Connectivity.Document.Objects;
using Connectivity.ContentSourceProperties.Currency;

using VaultBCP.Vault;

#endregion

namespace VaultBCP.Serialization
{
    /// <summary>
    /// Does not contain parent information in the form of PackageID.
    /// This will not be persisted and serialzed into package.xml
    /// </summary>
    public class PackageReference
    {
        /// <summary>
        /// Nullable, so a reference can be held before an entity id is known.
        /// </summary>
        public long? ChildEntityId;
        public string ChildPackageId;
        public string ChildEntityClass;
    }

    /// <summary>
    /// For association XML Serialziation
    /// packageId is derived from XML node structure.
    /// </summary>
    public class PackageAssociation : PackageReference
    {
        
        public Connectivity.Document.Objects.AssociationTypeEnum Type;
        public string Source;
        public string RefId;
        public bool NeedsResolution;
    }
}
