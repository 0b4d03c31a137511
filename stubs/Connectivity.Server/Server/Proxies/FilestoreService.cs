// Stand-in for the WCF client proxy Connectivity.Server.Proxies.FilestoreService of a site's file store
// server: the wire types of its content source property definitions.
namespace Connectivity.Server.Proxies.FilestoreService
{
    public enum CSPDefTypes { None = 0, File = 1, Component = 2, RefDes = 4, All = 7 }

    public enum DataType { String = 0, Numeric = 1, Bool = 2, DateTime = 3, Image = 4 }

    public enum AllowedMappingDirection { Read = 0, ReadAndWrite = 1, Write = 2, None = 3 }

    public enum Classification { None = 0, Standard = 1, Custom = 2 }

    public partial class CtntSrcPropDef
    {
        public long CtntSrcId { get; set; }
        public string DispName { get; set; }
        public string Moniker { get; set; }
        public AllowedMappingDirection MapDirection { get; set; }
        public bool CanCreateNew { get; set; }
        public Classification Classification { get; set; }
        public DataType Typ { get; set; }
        public CSPDefTypes CtntSrcDefTyp { get; set; }
    }
}
