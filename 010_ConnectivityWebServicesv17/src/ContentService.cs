/*
 * Exposes a versioned SOAP contract over content libraries: library info, families and their
 * aspects, derived-family links, categories and their parameters, tables of contents, and search.
 * Each operation forwards to one static content-layer service object that every request shares.
 * Incoming web objects are converted into content-layer objects through ToServiceObject or
 * ToServiceArray. Results come back wrapped in the v17 web types, either through their
 * constructors or through ToArray helpers that take ArrayLists. Operations that take aspects with
 * blobs first check that the two parallel arrays have the same length. Some operations only throw
 * NotSupportedException.
 */
namespace Connectivity.Web.Services.v17
{
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.Xml;

    using Connectivity.Web.Services.Objects;
    using Connectivity.Content.Services;
    using Connectivity.Web.Services.Objects.v17;
    using Connectivity.Content;

    using Connectivity.Core.Exceptions;
    using System.ServiceModel;
    using System.ServiceModel.Activation;
    using Connectivity.Server.Common.Extensions;

    /// <summary>
    /// XmlSerializerFormat makes WCF serialize with XmlSerializer instead of
    /// DataContractSerializer, so the v17 object types are shaped by XML serialization rules. The
    /// contract name and namespace both come from the constants below, so editing those constants
    /// changes the wire contract that clients bind to.
    /// </summary>
    [System.ServiceModel.XmlSerializerFormat]
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceContract(Name = ContentService.m_ServiceName,
                     Namespace = ContentService.UriUID)]
    [ServiceBehavior(Namespace = ContentService.UriUID)]
    public class ContentService
    {
        /// <summary>
        /// The service name is used twice: as the ServiceContract Name and as a path segment inside
        /// UriUID. Renaming it changes both the contract name and every SOAP action.
        /// </summary>
        protected const string m_ServiceName = "ContentService";
        /// <summary>
        /// This value is a segment of the namespace URI. Changing it moves every operation, header
        /// and type to a new namespace, and clients built against the old namespace stop matching.
        /// </summary>
        protected const string m_ServiceSignatureChange = "11/15/2011";
        /// <summary>
        /// Joins the fixed base, the service name and the signature segment, each followed by a
        /// slash. It must stay a compile-time constant because attribute arguments accept only
        /// constants. It is the contract, behavior and header namespace, and it prefixes every
        /// action: the GetLibraryId action, for example, is UriUID followed by "GetLibraryId".
        /// </summary>
        public const string UriUID = "http://AutodeskDM/Services/" + m_ServiceName + "/" + m_ServiceSignatureChange + "/";

        /// <summary>
        /// One instance is created when the type initializes, and every service instance and every
        /// concurrent request uses it, so any state it holds is shared by all callers. The full
        /// name is needed because this web class is also called ContentService.
        /// </summary>
        protected static Connectivity.Content.Services.ContentService contentService = new Connectivity.Content.Services.ContentService();

        /// <summary>
        /// Returns the library Guid exactly as the content layer reports it, with no conversion.
        /// </summary>
        [OperationContract(Action = UriUID + "GetLibraryId")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Guid GetLibraryId()
        {
            return contentService.GetLibraryId();
        }



        // Companion for GetLibraryInfo().
        [OperationContract(Action = UriUID + "GetLibraryInfo")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public LibraryInfo GetLibraryInfo()
        {
            // The content layer may return null here, and the next check handles that case.
            Connectivity.Content.Objects.LibraryInfo info =
                contentService.GetLibraryInfo();

            // Without this check a null would be passed to the LibraryInfo wrapper. With it, the
            // client receives a null result instead.
            if (info == null)
                return null;

            return new LibraryInfo(info);
        }



        // Companion for UpdateLibraryInfo().
        [OperationContract(Action = UriUID + "UpdateLibraryInfo")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public LibraryInfo UpdateLibraryInfo(LibraryInfo info)
        {
            // Converts the incoming web object into the content-layer LibraryInfo before the
            // update.
            Connectivity.Content.Objects.LibraryInfo inLib =
                LibraryInfo.ToServiceObject(info);

            // The object returned by the update is wrapped directly, so the client sees the stored
            // state rather than an echo of its own input.
            return new LibraryInfo(contentService.UpdateLibraryInfo(inLib));
        }



        // Companion for UpdateLibraryEffecPartitionId().
        [OperationContract(Action = UriUID + "UpdateLibraryEffecPartitionId")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public void UpdateLibraryEffecPartitionId(string effecPartitionId)
        {
            // The partition id string is forwarded unchanged, with no validation or normalization
            // at this layer.
            contentService.UpdateLibraryEffecPartitionId(effecPartitionId);
        }




        /// <summary>
        /// Creates a family whose source library is identified by a numeric id. The aspects and
        /// their blobs arrive as two parallel arrays, matched by index.
        /// </summary>
        [OperationContract(Action = UriUID + "AddFamily")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Family AddFamily(
            string lang,
            Guid moniker,
            long srcLibraryId, Guid srcMoniker, Guid srcRevisionId, bool srcActive,
            FamilyAspect[] aspects, byte[][] aspectBlobs)
        {
                // aspects[i] pairs with aspectBlobs[i]. For example, three aspects with two blobs
                // throws this CoreException before anything reaches the content layer. Both arrays
                // must be non-null, because Length is read on each.
                if (aspects.Length != aspectBlobs.Length)
                    throw new CoreException(Connectivity.Core.Exceptions.CoreErrCodes.KnowledgeErr_NumberAspectsAndBlobsMismatch);
            // The new family's moniker goes in with the aspects, so each converted aspect is built
            // from the same moniker as the family.
            Connectivity.Content.Objects.FamilyAspect[] inAspects =
                FamilyAspect.ToServiceArray(moniker, aspects, aspectBlobs);

            // The content layer's new family is wrapped in the v17 Family. All six source-related
            // arguments are forwarded in their original order.
            return new Family(contentService.AddFamily(
                lang,
                moniker,
                srcLibraryId, srcMoniker, srcRevisionId, srcActive,
                inAspects));
        }




        /// <summary>
        /// Same flow as AddFamily, except that the source library is identified by its Guid moniker
        /// instead of a numeric id.
        /// </summary>
        [OperationContract(Action = UriUID + "AddFamilyFromLibrary")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Family AddFamilyFromLibrary(
                            string lang,
                            Guid moniker,
                            Guid srcLibraryMoniker,
                            Guid srcMoniker, Guid srcRevisionId, bool srcActive,
                            FamilyAspect[] aspects, byte[][] aspectBlobs)
        {
                // Applies the same parallel-array rule as AddFamily. Unequal lengths throw this
                // CoreException before any conversion is done.
                if (aspects.Length != aspectBlobs.Length)
                    throw new CoreException(Connectivity.Core.Exceptions.CoreErrCodes.KnowledgeErr_NumberAspectsAndBlobsMismatch);
            // Aspects are converted against the moniker of the family being created.
            Connectivity.Content.Objects.FamilyAspect[] inAspects =
                FamilyAspect.ToServiceArray(moniker, aspects, aspectBlobs);

            // Calls the moniker-based content method, so srcLibraryMoniker is passed where
            // AddFamily passes srcLibraryId.
            return new Family(contentService.AddFamilyFromLibrary(
                lang,
                moniker,
                srcLibraryMoniker, srcMoniker, srcRevisionId, srcActive,
                inAspects));
        }




        // Companion for AddDerivedFamily().
        [OperationContract(Action = UriUID + "AddDerivedFamily")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Family AddDerivedFamily(long libraryId, Guid familyId)
        {
            // Only a library id and a family id are sent. The content layer produces the derived
            // family, which is wrapped for the client.
            return new Family(contentService.AddDerivedFamily(libraryId, familyId));
        }




        // Companion for UpdateFamily().
        [OperationContract(Action = UriUID + "UpdateFamily")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Family UpdateFamily(string lang, Guid id, Guid revisionId, FamilyAspect[] aspects, byte[][] aspectBlobs)
        {
                // Same rule as on creation: one blob per aspect, matched by position. A mismatch
                // throws before the update is attempted.
                if (aspects.Length != aspectBlobs.Length)
                    throw new CoreException(Connectivity.Core.Exceptions.CoreErrCodes.KnowledgeErr_NumberAspectsAndBlobsMismatch);
            // The family id takes the place of the moniker that the add operations pass to
            // ToServiceArray.
            Connectivity.Content.Objects.FamilyAspect[] inAspects =
                FamilyAspect.ToServiceArray(id, aspects, aspectBlobs);

            // revisionId is forwarded with the aspects for the content layer to use on the update.
            // The updated family is returned wrapped.
            return new Family(contentService.UpdateFamily(lang, id, revisionId, inAspects));
        }




        // Companion for AddFamilyAspect().
        [OperationContract(Action = UriUID + "AddFamilyAspect")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public void AddFamilyAspect(Guid internalName, Guid revisionId, string aspect, string index, string format, byte[] data)
        {
            // An empty index string becomes null, so "" and null reach the content layer as the
            // same "no index" value. For example, index "" is sent on as null, while "A" is sent
            // unchanged.
            if (index == null || index == String.Empty)
                index = null;

            // Nothing is returned; the aspect data bytes go to the content layer as-is.
            contentService.AddFamilyAspect(internalName, revisionId, aspect, index, format, data);
        }




        // Companion for DeleteFamilyAspect().
        [OperationContract(Action = UriUID + "DeleteFamilyAspect")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Family DeleteFamilyAspect(Guid internalName, Guid revisionId, string aspectName, string index)
        {
            // Applies the same empty-to-null index rule as AddFamilyAspect, so both operations
            // address an unindexed aspect the same way.
            if (index == null || index == String.Empty)
                index = null;

            // Returns the family as it stands after the deletion, wrapped in the v17 Family.
            return new Family(contentService.DeleteFamilyAspect(internalName, revisionId, aspectName, index));
        }




        // Companion for UpdateDerivedFamilyLink().
        [OperationContract(Action = UriUID + "UpdateDerivedFamilyLink")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Connectivity.Web.Services.Objects.v17.DerivedFamilyLink UpdateDerivedFamilyLink(Guid moniker, long srcLibraryId,
            Guid srcRevisionId, bool active)
        {
            // Wraps the link returned by the content layer in the v17 DerivedFamilyLink, which is
            // named in full here.
            return new Connectivity.Web.Services.Objects.v17.DerivedFamilyLink(
                contentService.UpdateDerivedFamilyLink(moniker, srcLibraryId, srcRevisionId, active));
        }




        // Companion for UpdateDerivedFamilyLink_BumpRevision().
        [OperationContract(Action = UriUID + "UpdateDerivedFamilyLink_BumpRevision")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Connectivity.Web.Services.Objects.v17.DerivedFamilyLink UpdateDerivedFamilyLink_BumpRevision(Guid moniker, long srcLibraryId, Guid srcRevisionId, bool active)
        {
            // Takes the same arguments as UpdateDerivedFamilyLink but calls the content layer's
            // _BumpRevision variant. The result is wrapped the same way.
            return new Connectivity.Web.Services.Objects.v17.DerivedFamilyLink(
                contentService.UpdateDerivedFamilyLink_BumpRevision(moniker,
                        srcLibraryId, srcRevisionId, active));
        }

        /// <summary>
        /// Removes the derived link for the given family moniker and returns nothing.
        /// </summary>
        [OperationContract(Action = UriUID + "DeleteDerivedFamilyLink")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public void DeleteDerivedFamilyLink(Guid moniker)
        {
            // The moniker is the only input, so the link is identified by the family alone.
            contentService.DeleteDerivedFamilyLink(moniker);
        }




        /// <summary>
        /// The _BumpRevision counterpart of DeleteDerivedFamilyLink. It forwards the same moniker
        /// to a different content-layer method.
        /// </summary>
        [OperationContract(Action = UriUID + "DeleteDerivedFamilyLink_BumpRevision")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public void DeleteDerivedFamilyLink_BumpRevision(Guid moniker)
        {
            // Like the plain delete, this returns nothing to the client.
            contentService.DeleteDerivedFamilyLink_BumpRevision(moniker);
        }





        /// <summary>
        /// Looks up a single family by moniker.
        /// </summary>
        [OperationContract(Action = UriUID + "GetFamilyByMoniker")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Family GetFamilyByMoniker(Guid moniker)
        {
            var family = contentService.GetFamilyByMoniker(moniker);
            // The content-layer result is wrapped without a null check.
            return new Family(family);
        }





        // Companion for GetFamilyRowCatParamVals().
        [OperationContract(Action = UriUID + "GetFamilyRowCatParamVals")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Connectivity.Web.Services.Objects.v17.CategoryParameterValue[] GetFamilyRowCatParamVals(
                Guid[] familyMonikers, String[] rowIds,
                Guid[] paramMonikers, string language)
        {
            // The three id arrays and the language go to the content layer unchanged. The matches
            // come back as an untyped ArrayList.
            ArrayList foundParmVals =
                contentService.GetFamilyRowCatParamVals(
                        familyMonikers, rowIds,
                        paramMonikers, language);
            // ToArray converts the ArrayList of content-layer values into the v17
            // CategoryParameterValue array that is sent over the wire.
            return Connectivity.Web.Services.Objects.v17.CategoryParameterValue.ToArray(foundParmVals);
        }



        /// <summary>
        /// Batch counterpart of GetFamilyByMoniker.
        /// </summary>
        [OperationContract(Action = UriUID + "GetFamiliesByMonikers")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Family[] GetFamiliesByMonikers(Guid[] monikers)
        {
            // The monikers array is forwarded as-is. The found families come back in an ArrayList.
            ArrayList foundFams = contentService.GetFamiliesByMonikers(monikers);
            // Family.ToArray turns the ArrayList into a typed v17 array. GetAllDirtyFamilies uses
            // the same helper.
            return Connectivity.Web.Services.Objects.v17.Family.ToArray(foundFams);
        }





        // Companion for GetFamilyAspect().
        [OperationContract(Action = UriUID + "GetFamilyAspect")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public FamilyAspect GetFamilyAspect(Guid familyId, string aspectName, string index, out byte[] data)
        {
            // One aspect is fetched by family, aspect name and index. Unlike AddFamilyAspect, an
            // empty index is not turned into null here.
            Connectivity.Content.Objects.FamilyAspect aspect = contentService.GetFamilyAspect(familyId, aspectName, index);
            // The blob goes back through the out parameter, separate from the aspect object. This
            // matches the aspects-plus-blobs shape that the add and update operations accept.
            data = aspect.Data;

            // The aspect is wrapped after its Data has been copied out to the caller.
            return new FamilyAspect(aspect);
        }





        // Companion for GetFamilyAspectsByMonikers().
        [OperationContract(Action = UriUID + "GetFamilyAspectsByMonikers")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public FamilyAspect[] GetFamilyAspectsByMonikers(Guid[] monikerArray, string aspectName, out byte[][] aspectBlobArray)
        {
            // Fetches the aspect with the given name from every family in monikerArray, as one
            // ArrayList.
            ArrayList foundAspects =
                contentService.GetFamilyAspectsByMonikers(monikerArray, aspectName);

            // ToArray fills the returned aspect array and the out blob array in parallel.
            // aspectBlobArray[i] holds the data of result[i].
            return FamilyAspect.ToArray(foundAspects, out aspectBlobArray);
        }




        // Companion for GetFamilyAspectNamesByMoniker().
        [OperationContract(Action = UriUID + "GetFamilyAspectNamesByMoniker")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public String[] GetFamilyAspectNamesByMoniker(Guid moniker)
        {
            // Aspect names come from a generic object-data lookup rather than a family-specific
            // call. The lookup is given a fixed schema namespace string twice and the object type
            // "Family".
            return contentService.GetObjectDataAspects(
                        moniker,
                        "http://www.autodesk.com/msd/plm/schema/library",
                        "Family",
                        "http://www.autodesk.com/msd/plm/schema/library");
        }




        // Companion for GetFamilyAspectIndexNamesByMoniker().
        [OperationContract(Action = UriUID + "GetFamilyAspectIndexNamesByMoniker")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public String[] GetFamilyAspectIndexNamesByMoniker(Guid moniker, string aspectName)
        {
            //Get the index.
            return contentService.GetObjectDataIndexes(
                    moniker,
                    "http://www.autodesk.com/msd/plm/schema/library",
                    "Family",
                    "http://www.autodesk.com/msd/plm/schema/library",
                    aspectName);
        }




        // Companion for GetFamilyAspects().
        [OperationContract(Action = UriUID + "GetFamilyAspects")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public FamilyAspect[] GetFamilyAspects(Guid moniker, String[] aspectNameArray, out byte[][] aspectBlobArray)
        {
            // Returns only the aspects named in aspectNameArray for this one family.
            ArrayList foundAspects =
                contentService.GetFamilyAspectsByAspectNames(moniker, aspectNameArray);

            // Returns aspects and blobs as parallel arrays, using the same ToArray split as
            // GetFamilyAspectsByMonikers.
            return FamilyAspect.ToArray(foundAspects, out aspectBlobArray);
        }




        // Companion for GetAllFamilyAspects().
        [OperationContract(Action = UriUID + "GetAllFamilyAspects")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public FamilyAspect[] GetAllFamilyAspects(
                Guid familyId,
                out byte[][] aspectBlobs)
        {
            // Asks for every aspect of the family, with no name filter.
            ArrayList aspectList = contentService.GetAllFamilyAspects(familyId);

            // aspectBlobs is filled index for index with the returned aspects, as in the other
            // multi-aspect reads.
            return FamilyAspect.ToArray(aspectList, out aspectBlobs);
        }




        // Companion for DeleteFamily().
        [OperationContract(Action = UriUID + "DeleteFamily")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public void DeleteFamily(Guid moniker)
        {
            // Deletes the family by moniker and returns nothing to confirm the result.
            contentService.DeleteFamily(moniker);
        }




        // Companion for Search().
        [OperationContract(Action = UriUID + "Search")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public System.Xml.XmlNode Search(Connectivity.Web.Services.Objects.v17.ContentQuery query, bool recurse)
        {
            // Converts the v17 query into the content-layer ContentQuery before searching.
            Connectivity.Content.Objects.ContentQuery inQuery =
                Connectivity.Web.Services.Objects.v17.ContentQuery.ToServiceObject(query);

            // Calls Search2 rather than Search. Its XmlNode result goes to the client without
            // being wrapped.
            return contentService.Search2(inQuery, recurse);
        }

        [OperationContract(Action = UriUID + "GetCategoryDomains")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Connectivity.Web.Services.Objects.v17.Domain[] GetCategoryDomains()
        {
            // The content layer may return null here.
            Connectivity.Content.Objects.Domain[] categoryDomains = contentService.GetCategoryDomains();
            // A null domain array stays null instead of becoming an empty array, so clients must
            // handle null.
            return categoryDomains == null ? null : Connectivity.Web.Services.Objects.v17.Domain.ToArray(categoryDomains);
        }

        [OperationContract(Action = UriUID + "FindCategoryIcons")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Connectivity.Web.Services.Objects.v17.CategoryIcon[] FindCategoryIcons(Guid[] categoryIds)
        {
            // The icons found for the given category ids go straight into ToArray, with no null
            // check at this layer.
            return Connectivity.Web.Services.Objects.v17.CategoryIcon.ToArray(contentService.FindCategoryIcons(categoryIds));
        }

        [OperationContract(Action = UriUID + "AddCategoryDomain")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Int64 AddCategoryDomain(string domainName, bool hidden)
        {
            // The Int64 the content layer returns for the new domain is passed back unchanged.
            return contentService.AddCategoryDomain(domainName, hidden);
        }

        // Companion for AddCategory().
        [OperationContract(Action = UriUID + "AddCategory")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public void AddCategory(string domainName, Connectivity.Web.Services.Objects.v17.Category wsCat, Guid parentCatName)
        {
            // Converts the v17 Category into a content-layer Category. parentCatName is a Guid and
            // is forwarded alongside it.
            Connectivity.Content.Objects.Category cat = Connectivity.Web.Services.Objects.v17.Category.ToServiceObject(wsCat);
            // Nothing is returned, so the client gets no confirmation of what was stored.
            contentService.AddCategory(domainName, cat, parentCatName);
        }

        // Companion for AddCategories().
        [OperationContract(Action = UriUID + "AddCategories")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public void AddCategories(string domainName, Connectivity.Web.Services.Objects.v17.CategoryList wsCats)
        {
            // The whole v17 CategoryList is converted in one step and then added under a single
            // domain.
            Connectivity.Content.Objects.CategoryList cats = Connectivity.Web.Services.Objects.v17.CategoryList.ToServiceObject(wsCats);
            contentService.AddCategories(domainName, cats);
        }

        // Companion for GetCategoriesVersion().
        // Obsolete. 
        [OperationContract(Action = UriUID + "GetCategoriesVersion")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Guid GetCategoriesVersion(string strDomain)
        {
            // Always throws. The operation stays in the contract, so calling it gives the client a
            // fault instead of an unknown-action error.
            throw new NotSupportedException("Obsolete API");
        }

        // Companion for GetCategory().
        [OperationContract(Action = UriUID + "GetCategory")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Connectivity.Web.Services.Objects.v17.Category GetCategory(string domainName, string categoryName, string strLanguage, Boolean getParams, Boolean getSubcats, bool getAttributes)
        {
            // The three Boolean flags choose whether parameters, subcategories and attributes are
            // loaded with the category.
            Connectivity.Content.Objects.Category newCat = contentService.GetCategory(domainName, categoryName, strLanguage, getParams, getSubcats, getAttributes);
            // A missing category reaches the client as null rather than as an empty Category.
            return newCat == null ? null : new Connectivity.Web.Services.Objects.v17.Category(newCat);
        }

        // Companion for GetCategories().
        [OperationContract(Action = UriUID + "GetCategories")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Connectivity.Web.Services.Objects.v17.CategoryList GetCategories(string strDomain, string strLanguage)
        {
            // Loads every category of a domain in the requested language.
            Connectivity.Content.Objects.CategoryList theList = contentService.GetCategories(strDomain, strLanguage);
            // A null list from the content layer stays null, the same null passthrough that
            // GetCategory uses.
            return theList == null ? null : new Connectivity.Web.Services.Objects.v17.CategoryList(theList);
        }

        // Companion for DeleteCategory().
        [OperationContract(Action = UriUID + "DeleteCategory")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public void DeleteCategory(string domainName, string categoryName)
        {
            // Deletes by domain and category name, and returns nothing.
            contentService.DeleteCategory(domainName, categoryName);
        }

        // Companion for UpdateCategory().
        [OperationContract(Action = UriUID + "UpdateCategory")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public void UpdateCategory(string domainName, Guid internalName, Connectivity.Web.Services.Objects.v17.LocalizedName[] displayNames,
            string icon, Connectivity.Web.Services.Objects.v17.Category.CategoryAttribute[] attributes)
        {
            // Stays null when displayNames is null. An empty displayNames array still produces an
            // empty dictionary, so null and empty reach the content layer as different values.
            Connectivity.Content.Objects.LocalizedNameDictionary inDisplayNames = null;
            if (displayNames != null)
            {
                inDisplayNames = new Connectivity.Content.Objects.LocalizedNameDictionary();
                // Each LanguageId becomes a key with its Name as the value. What happens with a
                // duplicate LanguageId depends on LocalizedNameDictionary.Add.
                for (int ci = 0; ci < displayNames.Length; ci++)
                    inDisplayNames.Add(displayNames[ci].LanguageId, displayNames[ci].Name);
            }
            // Unlike the display names, both a null and an empty attribute array leave this null.
            // For example, attributes of length 0 are sent as null, not as an empty dictionary.
            StringDictionary inAttributes = null;
            if (attributes != null && attributes.Length > 0)
            {
                inAttributes = new StringDictionary();
                // StringDictionary stores its keys without regard to case, and Add throws
                // ArgumentException on a repeated key. Two attributes named "Color" and "color"
                // therefore fail here before the update runs.
                for (int ai = 0; ai < attributes.Length; ai++)
                    inAttributes.Add(attributes[ai].Name, attributes[ai].Value);
            }
            // icon is forwarded unchanged, even when it is null or empty.
            contentService.UpdateCategory(domainName, internalName, inDisplayNames, icon, inAttributes);
        }

        // Companion for AddCategoryParameter().
        [OperationContract(Action = UriUID + "AddCategoryParameter")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public void AddCategoryParameter(string domainName, Guid internalName, Connectivity.Web.Services.Objects.v17.CategoryParameter param)
        {
            // Converts the v17 parameter into a content-layer CategoryParameter before it is
            // added.
            Connectivity.Content.Objects.CategoryParameter parm =
                Connectivity.Web.Services.Objects.v17.CategoryParameter.ToServiceObject(param);
            // The category is identified by domain name and internal Guid, not by display name.
            contentService.AddCategoryParameter(domainName, internalName, parm);
        }

        // Companion for DeleteCategoryParameter().
        [OperationContract(Action = UriUID + "DeleteCategoryParameter")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public void DeleteCategoryParameter(string domainName, Guid internalName, Guid paramInternalName)
        {
            // The parameter is removed by its own internal Guid within the given category and
            // domain.
            contentService.DeleteCategoryParameter(domainName, internalName, paramInternalName);
        }




        // Companion for GetTableOfContentsVersion().
        [OperationContract(Action = UriUID + "GetTableOfContentsVersion")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Guid GetTableOfContentsVersion()
        {
            // Returns the content layer's table-of-contents version Guid unchanged.
            return contentService.GetTableOfContentsVersion();
        }

        [OperationContract(Action = UriUID + "GetTableOfContents")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public XmlNode GetTableOfContents(string lang)
        {
            // Always throws NotSupportedException. GetTableOfContents2 is the working
            // table-of-contents call in this contract.
            throw new NotSupportedException("Obsolete API");
        }

        [OperationContract(Action = UriUID + "GetTableOfContents2")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Connectivity.Web.Services.Objects.v17.TOC.TableOfContents GetTableOfContents2(string lang)
        {
            // The content-layer table of contents for the language is wrapped in the v17 TOC type.
            return new Connectivity.Web.Services.Objects.v17.TOC.TableOfContents(contentService.GetTableOfContents2(lang));
        }

        /// <summary>
        /// Declares only the SecurityHeader. The libraries to merge are chosen by the libraryIds
        /// argument instead of the KnowledgeLibraryHeader.
        /// </summary>
        [OperationContract(Action = UriUID + "GetMergedTableOfContents")]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Connectivity.Web.Services.Objects.v17.TOC.TableOfContents GetMergedTableOfContents(string lang, Int64[] libraryIds)
        {
            // Merges the tables of contents of the listed libraries in the content layer and wraps
            // the result like GetTableOfContents2.
            return new Connectivity.Web.Services.Objects.v17.TOC.TableOfContents(contentService.GetMergedTableOfContents(lang, libraryIds));
        }

        [OperationContract(Action = UriUID + "NeedsUpdate")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public int NeedsUpdate()
        {
            // Returns the content layer's int unchanged. Its meaning is defined by the content
            // layer.
            return contentService.NeedsUpdate();
        }

        [OperationContract(Action = UriUID + "GetDerivedFamilyLinksByFamilyMonikers")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Connectivity.Web.Services.Objects.v17.DerivedFamilyLink[] GetDerivedFamilyLinksByFamilyMonikers(Guid[] monikerArray)
        {
            // Forwards the moniker array and converts the returned links with the v17
            // DerivedFamilyLink.ToArray helper.
            return Connectivity.Web.Services.Objects.v17.DerivedFamilyLink.ToArray(
                        contentService.GetDerivedFamilyLinksByFamilyMonikers(monikerArray));
        }

        [OperationContract(Action = UriUID + "GetAllDirtyFamilies")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Family[] GetAllDirtyFamilies()
        {
            // No arguments are sent; the dirty families come back as an ArrayList.
            ArrayList foundFams = contentService.GetAllDirtyFamilies();
            // Converted with the same Family.ToArray helper that GetFamiliesByMonikers uses.
            return Connectivity.Web.Services.Objects.v17.Family.ToArray(foundFams);
        }

        [OperationContract(Action = UriUID + "CompleteUpdate")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public void CompleteUpdate()
        {
            // Takes no arguments and returns nothing. All of its effect is inside the content
            // layer.
            contentService.CompleteUpdate();
        }

        #region Content/Search web service interface

        /// <summary>
        /// Returns the root category Guids that the filter selects.
        /// </summary>
        [OperationContract(Action = UriUID + "GetCategoryRoots")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Guid[] GetCategoryRoots(Connectivity.Web.Services.Objects.v17.DBFilter filter)
        {
            // The v17 DBFilter is converted to the content-layer filter. GetCategoriesByParent and
            // GetFamiliesByCategory convert it the same way.
            Connectivity.Content.Objects.DBFilter inFilter = Connectivity.Web.Services.Objects.v17.DBFilter.ToServiceObject(filter);
            return contentService.GetCategoryRoots(inFilter);
        }

        /// <summary>
        /// catType is a plain int forwarded unchanged, and the tree comes back as a string in the
        /// given language.
        /// </summary>
        [OperationContract(Action = UriUID + "GetCategoryTreeByFamily")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public string GetCategoryTreeByFamily(Guid familyGuid, int catType, string lang)
        {
            return contentService.GetCategoryTreeByFamily(familyGuid, catType, lang);
        }

        /// <summary>
        /// recursive is forwarded to the content layer, so whether indirect children are returned
        /// is decided there.
        /// </summary>
        [OperationContract(Action = UriUID + "GetCategoriesByParent")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Guid[] GetCategoriesByParent(Guid parentCategoryGuid, Boolean recursive, Connectivity.Web.Services.Objects.v17.DBFilter filter)
        {
            // The same DBFilter conversion as GetCategoryRoots, applied before the lookup.
            Connectivity.Content.Objects.DBFilter inFilter = Connectivity.Web.Services.Objects.v17.DBFilter.ToServiceObject(filter);
            return contentService.GetCategoriesByParent(parentCategoryGuid, recursive, inFilter);
        }

        /// <summary>
        /// Both Guid arrays and the language are forwarded. The flat String[] result is returned
        /// exactly as the content layer produced it.
        /// </summary>
        [OperationContract(Action = UriUID + "GetCategoryPropertyValues")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public String[] GetCategoryPropertyValues(Guid[] catGuids, Guid[] propGuids, string lang)
        {
            return contentService.GetCategoryPropertyValues(catGuids, propGuids, lang);
        }

        /// <summary>
        /// Returns the Guids of the categories linked to one family.
        /// </summary>
        [OperationContract(Action = UriUID + "GetCategoriesByFamily")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Guid[] GetCategoriesByFamily(Guid familyGuid)
        {
            return contentService.GetCategoriesByFamily(familyGuid);
        }

        /// <summary>
        /// The family counterpart of GetCategoryPropertyValues. Its arguments and result pass
        /// through the same way.
        /// </summary>
        [OperationContract(Action = UriUID + "GetFamilyPropertyValues")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public String[] GetFamilyPropertyValues(Guid[] famGuids, Guid[] propGuids, string lang)
        {
            return contentService.GetFamilyPropertyValues(famGuids, propGuids, lang);
        }

        // Companion for GetParentCategory().
        [OperationContract(Action = UriUID + "GetParentCategory")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Guid GetParentCategory(Guid categoryGuid)
        {
            // A single Guid in and a single Guid out, with no wrapping.
            return contentService.GetParentCategory(categoryGuid);
        }

        /// <summary>
        /// The library is chosen by name, not by Guid or numeric id, and the result is a flat Guid
        /// array.
        /// </summary>
        [OperationContract(Action = UriUID + "GetAllFamilyGuids")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Guid[] GetAllFamilyGuids(string libName)
        {
            return contentService.GetAllFamilyGuids(libName);
        }

        /// <summary>
        /// allCategoryParameters is forwarded unchanged to decide how wide the parameter set is.
        /// </summary>
        [OperationContract(Action = UriUID + "GetCategoryParametersByCategory")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Guid[] GetCategoryParametersByCategory(Guid categoryGuid, bool allCategoryParameters)
        {
            return contentService.GetCategoryParametersByCategory(categoryGuid, allCategoryParameters);
        }

        /// <summary>
        /// Looks up category parameters starting from another category parameter's Guid.
        /// </summary>
        [OperationContract(Action = UriUID + "GetCategoryParametersByCategoryParameter")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Guid[] GetCategoryParametersByCategoryParameter(Guid categoryParameterGuid)
        {
            return contentService.GetCategoryParametersByCategoryParameter(categoryParameterGuid);
        }

        // Companion for GetCategoryParameterPropertyValues().
        [OperationContract(Action = UriUID + "GetCategoryParameterPropertyValues")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public String[] GetCategoryParameterPropertyValues(Guid[] categoryParameterGuids, Guid[] categoryParameterPropertyGuids, string language)
        {
            // The category-parameter counterpart of the property-value lookups above. Both Guid
            // arrays and the language go through unchanged.
            return contentService.GetCategoryParameterPropertyValues(categoryParameterGuids, categoryParameterPropertyGuids, language);
        }

        /// <summary>
        /// Returns family Guids under a category, filtered by a converted DBFilter.
        /// </summary>
        [OperationContract(Action = UriUID + "GetFamiliesByCategory")]
        [SoapHeader("KnowledgeLibraryHeader", typeof(KnowledgeLibraryHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        [SoapHeader("SecurityHeader", typeof(SecurityHeader), Direction = SoapHeaderDirection.In, Namespace = UriUID)]
        public Guid[] GetFamiliesByCategory(Guid categoryGuid, Connectivity.Web.Services.Objects.v17.DBFilter filter)
        {
            // The filter is converted first, so a change to the DBFilter mapping affects this
            // lookup as well as the category lookups.
            Connectivity.Content.Objects.DBFilter inFilter = Connectivity.Web.Services.Objects.v17.DBFilter.ToServiceObject(filter);
            return contentService.GetFamiliesByCategory(categoryGuid, inFilter);
        }
        #endregion Content/Search web service interface
    }
}
