// Stand-in for the server core's Connectivity.Document.Services.LinkService (see LinkService.cs), the call
// of the bulk copy program (035): a link as a package holds it, from a folder (or, with items, a custom
// object) to an entity of the class given.
using System.Linq;
using Connectivity.Core.Objects;

namespace Connectivity.Document.Services
{
    public partial class LinkService
    {
        public Link AddHistoricalLink(long parentId, string toEntityClassId, long toEntityId, string data)
        {
            string parentClass = Documents.FindFolder(parentId) != null ? EntityClass.Folder : EntityClass.CustomEntity;
            string number = NextLinkNumber(parentId);
            return Links.Add(id => new Link
            {
                LinkId = id, LinkNumber = number, ParentEntityClassName = parentClass, ParentId = parentId,
                ToEntityClassName = toEntityClassId, ToEntityId = toEntityId, Data = data
            });
        }
    }
}
