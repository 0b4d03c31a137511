/*
 * Plain data containers for Revit publish options, reference resolution results, sheets, links and
 * link errors. Every class here is [Serializable], so instances can be marshalled by value. The
 * integer properties hold codes that these setters never validate. Constructors fill in defaults,
 * mostly empty strings and -1 or 0, instead of leaving fields unset.
 */
using System;
using System.Collections.Generic;

namespace DynamoService
{
    [Serializable]
    public class RevitPublishOption
    {
        private bool m_ExportingArea;
        private bool m_ExportObjectData;
        private bool m_StopOnError;
        private int m_DrawingOrientation;
        private int m_RevitImageFormat;
        private int m_RevitImageQuality;
        private int m_RevitViewsSelectType;
        private int m_RevitPaperFormat;
        private int m_DwfType;
        
        /// <summary>
        /// Defaults: every flag off, orientation and DWF type 1, and the three other codes 0.
        /// </summary>
        public RevitPublishOption()
        {
            m_ExportingArea = false;
            m_ExportObjectData = false;
            m_StopOnError = false;
            m_DrawingOrientation = 1; // Auto 
            m_RevitImageFormat = 0;  // JPEG
            m_RevitImageQuality = 0; // LOW_JPEG_QUALITY
            m_RevitViewsSelectType = 0; // CURRENT_VIEWS_SHEETS
            m_RevitPaperFormat = 0; // PF_A4
            m_DwfType = 1; // DT_DWFX
        }

        
        public int RevitImageFormat
        {

            get { return m_RevitImageFormat; }
            set { m_RevitImageFormat = value; }
        }

        
        public int RevitImageQuality
        {

            get { return m_RevitImageQuality; }
            set { m_RevitImageQuality = value; }
        }

        
        public int RevitViewsSelectType
        {

            get { return m_RevitViewsSelectType; }
            set { m_RevitViewsSelectType = value; }
        }

        
        public int RevitPaperFormat
        {

            get { return m_RevitPaperFormat; }
            set { m_RevitPaperFormat = value; }
        }


        public bool ExportingArea
        {
            get { return m_ExportingArea; }
            set { m_ExportingArea = value; }
        }

        public bool ExportObjectData
        {
            get { return m_ExportObjectData; }
            set { m_ExportObjectData = value; }
        }

        public bool StopOnError
        {
            get { return m_StopOnError; }
            set { m_StopOnError = value; }
        }

        public int DrawingOrientation
        {
            get { return m_DrawingOrientation; }
            set { m_DrawingOrientation = value; }
        }

        public int DwfType
        {
            get { return m_DwfType; }
            set { m_DwfType = value; }
        }
    }
    [Serializable]
     
    public class RevitResolveInfo
    {

        public Dictionary<string, PathAndLinkType> RefMap
        {
            get { return m_refMap; }
            set { m_refMap = value; }
        }
        /// <summary>
        /// Starts as an empty dictionary so callers can add entries directly; the setter accepts
        /// null and would replace it.
        /// </summary>
        private Dictionary<string, PathAndLinkType> m_refMap = new Dictionary<string, PathAndLinkType>();

        
        public RevitResolveInfo()
        {
        }

        [Serializable]
        public class PathAndLinkType
        {
            private const string REVITVIZLINKTYPE = "Revit";
            
            /// <summary>
            /// A new entry starts unprocessed, with an empty path and description and the link type
            /// "Revit".
            /// </summary>
            public PathAndLinkType()
            {
                Path = "";
                LinkType = REVITVIZLINKTYPE;
                ResultDescription = "";
                Result = ResultEnum.NOT_PROCESSED;
            }

            
            public string Path { get; set; }
            
            public string LinkType { get; set; } 
            
            public string ResultDescription { get; set; }
            
            public ResultEnum Result { get; set; }

        }

        
        /// <summary>
        /// NOT_PROCESSED is 0, so it is also the default value of any uninitialised ResultEnum.
        /// </summary>
        public enum ResultEnum
        {
            
            NOT_PROCESSED = 0, 
            SUCCESS = 1, 
            FAILURE = 2,
            NOT_NEEDED = 3, 
        }
    }

    [Serializable]
    public class RevitSheetsInfo
    {
        private int m_Id;
        private string m_SheetNumber;
        private string m_Name;

        public RevitSheetsInfo()
        {
            // Id starts at -1 rather than 0.
            m_Id = -1;
            m_SheetNumber = "";
            m_Name = "";
        }

        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public string SheetNumber
        {
            get { return m_SheetNumber; }
            set { m_SheetNumber = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
    }

    [Serializable]
    public class RevitLinksInfo
    {
        public RevitLinksInfo()
        {
            ReferenceId = "";
            FilePath = "";
            // Reference and path types start at -1. LinkPath is not set here and stays null, while
            // the other strings start empty.
            ReferenceType = -1;
            PathType = -1;
            IsWorkShared = false;
            CentralPath = "";
        }
        public string ReferenceId { get; set; } 
        public string FilePath { get; set; } 
        public int ReferenceType { get; set; } 
        public int PathType { get; set; }
        public string LinkPath { get; set; } 
        public bool IsWorkShared { get; set; } 
        public string CentralPath { get; set; } 
    }

    [Serializable]
    public class RevitLinkError
    {
        public RevitLinksInfo LinkInfo { get; set; } 
        /// <summary>
        /// With no constructor, ErrorCode starts as UnknownError, the zero member, and LinkInfo and
        /// Exception start as null.
        /// </summary>
        public RevitLinkErrorCodeEnum ErrorCode { get; set; } 
        /// <summary>
        /// Serializing a RevitLinkError also serializes the stored exception, so that exception's
        /// type must itself be serializable.
        /// </summary>
        public Exception Exception { get; set; }
        
        public enum RevitLinkErrorCodeEnum
        {   
            UnknownError = 0,
            Invalid = 1,
            DoesNotExist = 2,
        }
    }
}
