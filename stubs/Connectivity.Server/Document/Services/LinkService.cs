// Stand-in for the server core's Connectivity.Document.Services.LinkService and Core.Objects.Link: links
// from a folder (the parent) to another entity (a file, folder, item ...), with a data string, kept in
// the store (table "Link").
using System.Collections;
using System.Linq;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Server.Storage;

namespace Connectivity.Core.Objects
{
    public partial class Link
    {
        public long LinkId { get; set; }
        /// <summary>The link's number among the links of its parent.</summary>
        public string LinkNumber { get; set; }
        public string ParentEntityClassName { get; set; }
        public long ParentId { get; set; }
        public string ToEntityClassName { get; set; }
        public long ToEntityId { get; set; }
        public string Data { get; set; }
    }
}

namespace Connectivity.Document.Services
{
    public partial class LinkService
    {
        internal static Table<Link> Links { get { return Store.Table<Link>(); } }

        static Link GetLink(long linkId)
        {
            Link link = Links.Find(linkId);
            if (link == null) throw new EncodableException(DocServiceErrCodes.LinkNotFound, linkId.ToString());
            return link;
        }

        /// <summary>Links a folder to an entity; a file link points at the file's master.</summary>
        public Link AddLink(long parentId, string toEntityClassId, long toEntityId, string data)
        {
            Documents.GetFolder(parentId);
            if (toEntityClassId == EntityClass.Folder) Documents.GetFolder(toEntityId);
            else if (toEntityClassId == EntityClass.FileMaster) Documents.GetMaster(toEntityId);
            string number = NextLinkNumber(parentId);
            return Links.Add(id => new Link
            {
                LinkId = id, LinkNumber = number, ParentEntityClassName = EntityClass.Folder, ParentId = parentId,
                ToEntityClassName = toEntityClassId, ToEntityId = toEntityId, Data = data
            });
        }

        /// <summary>The number of a parent's next link: one more than its highest.</summary>
        internal static string NextLinkNumber(long parentId)
        {
            return (Links.Where(l => l.ParentId == parentId).Select(l => long.Parse(l.LinkNumber)).DefaultIfEmpty(0).Max() + 1).ToString();
        }

        public void DeleteLinks(long[] linkIds)
        {
            foreach (long id in linkIds ?? new long[0]) GetLink(id);
            foreach (long id in linkIds ?? new long[0]) Links.Remove(id);
        }

        public Link MoveLink(long linkId, long srcParentId, long dstParentId)
        {
            Link link = GetLink(linkId);
            if (link.ParentId != srcParentId) throw new EncodableException(DocServiceErrCodes.ER_INVALID_PARAM, srcParentId.ToString());
            Documents.GetFolder(dstParentId);
            Links.Update(linkId, l => l.ParentId = dstParentId);
            return GetLink(linkId);
        }

        public ArrayList GetLinksByParentIds(long[] parentIds, string[] targetEntityClassIds)
        {
            return new ArrayList(Links.Where(l => (parentIds ?? new long[0]).Contains(l.ParentId)
                && (targetEntityClassIds == null || targetEntityClassIds.Length == 0 || targetEntityClassIds.Contains(l.ToEntityClassName))));
        }

        public ArrayList GetLinksByIds(long[] linkIds) { return new ArrayList((linkIds ?? new long[0]).Select(GetLink).ToList()); }

        public ArrayList GetLinksByTargetEntityIds(long[] targetEntityIds)
        {
            return new ArrayList(Links.Where(l => (targetEntityIds ?? new long[0]).Contains(l.ToEntityId)));
        }

        public string[] GetDataOnLinks(long[] linkIds) { return (linkIds ?? new long[0]).Select(id => GetLink(id).Data).ToArray(); }
    }
}
