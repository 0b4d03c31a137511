// Stand-in for the server core's Connectivity.Core.Objects.PropertyDefinitionInfo (see Properties.cs): the
// id by the name the bulk copy program (035) reads.
namespace Connectivity.Core.Objects
{
    public partial class PropertyDefinitionInfo
    {
        [Newtonsoft.Json.JsonIgnore] public long Id { get { return PropertyDefinitionId; } }
    }
}
