// Stands in for the CAD host's IDynamoServer (027's contract): no CAD application, no model is read.
// A model path that does not exist fails the operation with FileNotFoundException and leaves the host faulted.
using System;
using System.Collections.Generic;
using System.IO;
using DynamoService;

namespace DynamoServiceHost
{
    public class DynamoServer : MarshalByRefObject, IDynamoServer
    {
        private bool m_faulted;

        // Lives as long as the process.
        public override object InitializeLifetimeService()
        {
            return null;
        }

        // No CAD application to start or close.
        public void Initalize()
        {
        }

        public void Release()
        {
        }

        public bool CreateDWF(string revitFilePath, string dwfFilePath, RevitPublishOption revitPublishOption)
        {
            CheckModel(revitFilePath);
            // No content without the CAD application: the file only marks what was asked for.
            File.WriteAllBytes(dwfFilePath, new byte[0]);
            return true;
        }

        public bool CreateDWFs(string revitFilePath, Dictionary<int, string> viewId2FilePath, RevitPublishOption revitPublishOption)
        {
            CheckModel(revitFilePath);
            foreach (string dwfFilePath in viewId2FilePath.Values)
            {
                File.WriteAllBytes(dwfFilePath, new byte[0]);
            }
            return true;
        }

        public bool UpdateLinks(string revitFilePath, RevitResolveInfo resolveInfo)
        {
            CheckModel(revitFilePath);
            return true;
        }

        public List<RevitSheetsInfo> GetSheets(string revitFilePath)
        {
            CheckModel(revitFilePath);
            return new List<RevitSheetsInfo>();
        }

        public List<RevitLinksInfo> GetExistingLinks(string revitFilePath, out List<RevitLinkError> linkErrors)
        {
            return GetAllLinks(revitFilePath, out linkErrors);
        }

        public List<RevitLinksInfo> GetAllLinks(string revitFilePath, out List<RevitLinkError> linkErrors)
        {
            CheckModel(revitFilePath);
            linkErrors = new List<RevitLinkError>();
            return new List<RevitLinksInfo>();
        }

        // The stand-in knows no actions.
        public bool InvokeAction(string actionName, params object[] parameters)
        {
            return false;
        }

        public void CopyModel(string sourceFilePath, string destFileLocalPath, bool overwrite)
        {
            CheckModel(sourceFilePath);
            File.Copy(sourceFilePath, destFileLocalPath, overwrite);
        }

        public void ExtractPartAtomFromFamilyFile(string familyFilePath, string xmlFilePath)
        {
            CheckModel(familyFilePath);
            File.WriteAllText(xmlFilePath, "<entry xmlns=\"http://www.w3.org/2005/Atom\"><title>"
                + System.Security.SecurityElement.Escape(Path.GetFileNameWithoutExtension(familyFilePath)) + "</title></entry>");
        }

        public bool UpdateProjectInfo(string filePath, Dictionary<string, string> projectInfoForWriteback)
        {
            CheckModel(filePath);
            return true;
        }

        public bool IsFaulted()
        {
            return m_faulted;
        }

        private void CheckModel(string path)
        {
            if (!File.Exists(path))
            {
                m_faulted = true;
                throw new FileNotFoundException("Model not found.", path);
            }
        }
    }
}
