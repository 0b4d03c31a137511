// Stand-in for the server core's Connectivity.Document.Objects.File (see File.cs), the members the bulk
// copy program (035) reads: the content source that read the version, and its stored content.
using System.IO;
using Connectivity.Server.Common.Currency;
using Connectivity.Server.Storage;

namespace Connectivity.Document.Objects
{
    public partial class File
    {
        /// <summary>The content source (file type provider) that read this version; 0 for none.</summary>
        public long ContentSourceId { get; set; }

        /// <summary>The resource (stored content) of this version, with the version's number, name and extension.</summary>
        public Resource ToResource()
        {
            Resource stored = Store.Table<Resource>().Find(ResourceId);
            return new Resource
            {
                Id = ResourceId,
                ResourceGuid = stored == null ? System.Guid.Empty : stored.ResourceGuid,
                VaultGuid = stored == null ? System.Guid.Empty : stored.VaultGuid,
                Size = stored == null ? FileSize : stored.Size,
                Checksum = stored == null ? Checksum : stored.Checksum,
                MasterId = MasterId,
                Version = IterationNumber,
                Filename = FileName,
                Extension = Path.GetExtension(FileName)
            };
        }
    }
}

namespace Connectivity.Server.Common.Currency
{
    public partial class Resource
    {
        /// <summary>The version (iteration number) of the file whose content this is, when handed out for a version.</summary>
        [Newtonsoft.Json.JsonIgnore] public int Version { get; set; }
        [Newtonsoft.Json.JsonIgnore] public string Filename { get; set; }
        [Newtonsoft.Json.JsonIgnore] public string Extension { get; set; }
    }
}
