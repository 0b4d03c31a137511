/*
 * Holds an import preview: the server Preview's item property and UDP arrays, plus rows of strings
 * that callers supply through DataList and step through with a cursor. The cursor starts at 0 and
 * is moved by FirstLineContent, NextLineContent and PreviousLineContent. LinesCount is not derived
 * from DataList, so the caller must set it to match the rows. The upload guid and the UDP flag are
 * plain values kept for callers.
 */
using System;
using System.Collections.Generic;

namespace Connectivity.Explorer.Package.ImportExport.Objects
{
    public class PreviewInfo
    {
        /// <summary>
        /// Index of the current row in m_tempDataList. After ResetLineNo it is -1, which means no
        /// row has been read yet.
        /// </summary>
        int m_currentLineNo;
        int m_linesCount;
        bool m_isHaveUDPs;
        Autodesk.Connectivity.WebServices.Preview m_serverState;
        private List<List<string>> m_tempDataList = new List<List<string>>();
        private Guid m_fileUploadGuid = Guid.Empty;

        public PreviewInfo(Autodesk.Connectivity.WebServices.Preview serverState)
        {
            m_serverState = serverState;
        }

        /// <summary>
        /// Gets the ItemPropertyArray
        /// </summary>
        public string[][] ItemProperties
        {
            get
            {
                return m_serverState.ItemPropArray;
            }
        }

        /// <summary>
        /// Gets the ItemUDPArray
        /// </summary>
        public string[][] ItemUDPs
        {
            get
            {
                return m_serverState.ItemUDPArray;
            }
        }

        public List<string> FirstLineContent
        {
            get
            {
                // Sets the cursor to -1 so that the increment in NextLineContent lands on row 0.
                // If LinesCount is 0, this returns null.
                ResetLineNo();
                return NextLineContent;
            }
        }

        /// <summary>
        /// The cursor starts at 0, so without a reset the first call returns row 1.
        /// </summary>
        public List<string> NextLineContent
        {
            get
            {
                // Pre-increments the cursor and clamps it at the last row. For example, with
                // LinesCount 3 and cursor 2, the cursor becomes 3, is set back to 2, and null is
                // returned. Indexing assumes LinesCount is no greater than DataList.Count.
                if (++m_currentLineNo > m_linesCount - 1)
                {
                    m_currentLineNo = m_linesCount - 1;
                    return null;
                }
                return m_tempDataList[m_currentLineNo];
            }
        }

        public List<string> PreviousLineContent
        {
            get
            {
                // Mirror of NextLineContent: from cursor 0 the cursor drops to -1, is clamped back
                // to 0, and null is returned.
                if (--m_currentLineNo < 0)
                {
                    m_currentLineNo = 0;
                    return null;
                }
                return m_tempDataList[m_currentLineNo];
            }
        }

        public int CurrentLineNo
        {
            get
            {
                return m_currentLineNo;
            }
            set
            {
                // Stored without a range check, so the next step moves from whatever value is set
                // here.
                m_currentLineNo = value;
            }
        }

        public int LinesCount
        {
            get
            {
                return m_linesCount;
            }
            set
            {
                m_linesCount = value;
            }
        }

        public bool IsUDPsExistingForDWFAndXMLFile
        {
            get
            {
                return m_isHaveUDPs;
            }
            set
            {
                m_isHaveUDPs = value;
            }
        }

        public List<List<string>> DataList
        {
            get
            {
                return m_tempDataList;
            }
            set
            {
                m_tempDataList = value;
            }
        }

        public void ResetLineNo()
        {
            m_currentLineNo = -1;
        }

        /// <summary>
        /// Vault File guid reference (as opposed to just the filename)
        /// </summary>
        public Guid FileUploadGuid
        {
            get
            {
                return m_fileUploadGuid;
            }
            set
            {
                m_fileUploadGuid = value;
            }
        }

        /// <summary>
        /// A non-empty name counts as valid only if FileInfo reports that the file exists. Any
        /// exception thrown while building FileInfo, such as for a malformed path, yields false.
        /// </summary>
        private bool ValidateFile(string fileName)
        {
            if (0 == fileName.Length)
                return false;
            try
            {
                System.IO.FileInfo fi = new System.IO.FileInfo(fileName);
                return fi.Exists;
            }
            catch
            {
                return false;
            }
        }
    }
}
