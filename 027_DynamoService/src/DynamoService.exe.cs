/*
 * Declares a four-member selection enum and a service contract that takes model file paths, with
 * operations that produce output files, report links and sheets, copy models and run named
 * actions. Most operations return a bool or a list.
 */
using System;
using System.Collections.Generic;

namespace DynamoService
{
    /// <summary>
    /// Each member has an explicit integer, so casting to or from int stays fixed even if members
    /// are reordered.
    /// </summary>
    public enum ViewSelection
    {
        Single = 0,
        ViewsInModel = 1,
        SheetsInModel = 2,
        AllViewsSheetsInModel = 3,
    }
    
    public interface IDynamoServer
    {
        void Initalize();
        void Release();
        bool CreateDWF(string revitFilePath, string dwfFilePath, RevitPublishOption revitPublishOption);
        /// <summary>
        /// Each int key is paired with one output file path.
        /// </summary>
        bool CreateDWFs(string revitFilePath, System.Collections.Generic.Dictionary<int, string> viewId2FilePath, RevitPublishOption revitPublishOption);
        bool UpdateLinks(string revitFilePath, RevitResolveInfo resolveInfo);
        System.Collections.Generic.List<RevitSheetsInfo> GetSheets(string revitFilePath);
        /// <summary>
        /// The out list reaches the caller alongside the returned list.
        /// </summary>
        System.Collections.Generic.List<RevitLinksInfo> GetExistingLinks(string revitFilePath, out System.Collections.Generic.List<RevitLinkError> linkErrors);
        System.Collections.Generic.List<RevitLinksInfo> GetAllLinks(string revitFilePath, out System.Collections.Generic.List<RevitLinkError> linkErrors);
        /// <summary>
        /// With params, callers may pass any number of arguments, none included, and they arrive
        /// packed in one object array.
        /// </summary>
        bool InvokeAction(string actionName, params object[] parameters);
        void CopyModel(string sourceFilePath, string destFileLocalPath, bool overwrite);
        void ExtractPartAtomFromFamilyFile(string familyFilePath, string xmlFilePath);
        bool UpdateProjectInfo(string filePath, System.Collections.Generic.Dictionary<string, string> projectInfoForWriteback);
        bool IsFaulted();
    }
}
