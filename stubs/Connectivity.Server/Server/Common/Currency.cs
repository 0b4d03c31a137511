// Stand-in for the server's Connectivity.Server.Common.Currency: sites, the vaults' resource stores on a
// site and the resources (file contents) they hold, kept in the store by SiteServices.
using System;
using System.Collections.Generic;

namespace Connectivity.Server.Common.Currency
{
    /// <summary>A site (a server of the replicated system) and its settings.</summary>
    public partial class SiteConfig
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public int Port { get; set; }
        public bool SslRequired { get; set; }
        /// <summary>True for the site of this server.</summary>
        public bool IsLocal { get; set; }
        /// <summary>The site's key exchange data, handed to LocalSiteConfiguration.</summary>
        public string CryptoExchange { get; set; }
    }

    public partial class RemoteSite
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public int Port { get; set; }
        public bool SslRequired { get; set; }
    }

    /// <summary>How a vault enabled on a site is checked.</summary>
    public enum SiteValidation
    {
        None = 0,
        Validate = 1,
        ValidateAndRepair = 2
    }

    /// <summary>A knowledge vault's store of file contents on one site.</summary>
    public partial class ResourceStore
    {
        public ResourceStore() { }

        public ResourceStore(string filestoreServer, string databaseName, Guid vaultGuid, long id, string ntfsRoot, long createUser, DateTime createDate, bool indexingEnabled, bool filestoreEnabled)
        {
            FilestoreServer = filestoreServer;
            DatabaseName = databaseName;
            VaultGuid = vaultGuid;
            Id = id;
            NTFSRoot = ntfsRoot;
            CreateUser = createUser;
            CreateDate = createDate;
            IndexingEnabled = indexingEnabled;
            FilestoreEnabled = filestoreEnabled;
        }

        public string FilestoreServer { get; set; }
        public string DatabaseName { get; set; }
        public Guid VaultGuid { get; set; }
        public long Id { get; set; }
        public string NTFSRoot { get; set; }
        public long CreateUser { get; set; }
        public DateTime CreateDate { get; set; }
        public bool IndexingEnabled { get; set; }
        public bool FilestoreEnabled { get; set; }
        public SiteValidation Validation { get; set; }
    }

    /// <summary>One stored file content of a vault and the sites that hold a copy.</summary>
    public partial class Resource
    {
        public long Id { get; set; }
        public Guid ResourceGuid { get; set; }
        public Guid VaultGuid { get; set; }
        public long Size { get; set; }
        public int Checksum { get; set; }
        /// <summary>The file master (document) whose version this content is.</summary>
        public long MasterId { get; set; }
        public List<string> Sites { get; set; } = new List<string>();
    }

    public partial class ResourceSummary
    {
        public long Count { get; set; }
        public long TotalSize { get; set; }
    }

    public partial class ResourceSummaries
    {
        public string VaultName { get; set; }
        public ResourceSummary OnSite { get; set; }
        public ResourceSummary OffSite { get; set; }
    }

    /// <summary>Which content source (file type provider) reads which file extension.</summary>
    public partial class ContentSourceMapping
    {
        public long Id { get; set; }
        public string Extension { get; set; }
        public string ContentSource { get; set; }
    }

    public partial class NameValuePair
    {
        public NameValuePair() { }

        public NameValuePair(string name, string val)
        {
            Name = name;
            Val = val;
        }

        public string Name { get; set; }
        public string Val { get; set; }
    }
}
