/*
 * Builds a localized HTML report, a plain-text mail subject and body, and a temporary HTML file
 * that summarize an import or export of items to or from an ERP system or a file. The caller sets
 * the input properties and the server name, then calls GenerateString. GenerateString first counts
 * succeeded and failed items from the BOM tree, whose nodes index into the flat item list. It then
 * renders the HTML through ToHTML and composes the mail through GenerateMail. Succeeded items are
 * drawn as a tree: the BOM tree is laid out into a grid of connector pictures, the grid is tidied,
 * and it is written out row by row beside Title, Type and Unit columns built from the same grid.
 * The counters, per-item flags and string builders are shared instance state, reset only at the
 * start of GenerateString, so each call replaces the results of the previous one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;
using Connectivity.Application.VaultBase;
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Package.ImportExport.Objects
{
    /// <summary>
    /// Inputs are the settable properties and ServerName. Outputs (HTMLString, MailBody,
    /// MailSubject, Succeed, TempHtmlFilePath) hold meaningful values only after GenerateString has
    /// run.
    /// </summary>
    public class Summary
    {
        /// <summary>
        /// Chooses export or import wording everywhere in the HTML and the mail. An import summary
        /// also always shows both count rows, even when a count is zero.
        /// </summary>
        public enum SummaryTypeEnum
        {
            ExportSummary = 0,
            ImportSummary
        }

        /// <summary>
        /// ERP reports ERPSystemName as the other side of the transfer. OTHER reports FilePath
        /// instead, and it enables the BOM indicator line and the extra file-attachment note in the
        /// mail.
        /// </summary>
        public enum DataSystemTypeEnum
        {
            ERP = 0,
            OTHER
        }

        /// <summary>
        /// Cleared at the start of ToHTML and assigned only once the whole document has been built,
        /// so it stays empty until GenerateString has completed.
        /// </summary>
        private string m_finalHTMLString = "";

        /// <summary>
        /// html格式的报告
        /// </summary>
        public string HTMLString
        {
            get { return m_finalHTMLString; }
        }

        /// <summary>
        /// Rebuilt from scratch by GenerateMail on every GenerateString call.
        /// </summary>
        private string m_mailBody = "";
        /// <summary>
        /// 生成的邮件正文
        /// </summary>
        public string MailBody
        {
            get { return m_mailBody; }
        }

        /// <summary>
        /// Emptied and recomposed by GenerateMail. Unlike the HTML, the system name or file path
        /// here is inserted without HTML encoding.
        /// </summary>
        private string m_mailSubject = "";
        /// <summary>
        /// 生成的邮件主题
        /// </summary>
        public string MailSubject
        {
            get { return m_mailSubject; }
        }

        /// <summary>
        /// 传输是否成功
        /// </summary>
        private bool m_succeed;
        /// <summary>
        /// Set by GenerateMail to true exactly when at least one item was counted as succeeded; it
        /// stays false until GenerateString runs.
        /// </summary>
        public bool Succeed
        {
            get { return m_succeed; }
        }

        /// <summary>
        /// Each GenerateString call points this at a file inside a new, uniquely named temp
        /// directory, so earlier report files are left where they were.
        /// </summary>
        private string m_tempHtmlFilePath = "";
        /// <summary>
        /// 临时html文件路径
        /// </summary>
        public string TempHtmlFilePath
        {
            get { return m_tempHtmlFilePath; }
        }

        /// <summary>
        /// 摘要类型
        /// </summary>
        private SummaryTypeEnum m_summaryType = SummaryTypeEnum.ImportSummary;
        /// <summary>
        /// Defaults to ImportSummary when the caller never sets it.
        /// </summary>
        public SummaryTypeEnum SummaryType
        {
            get { return m_summaryType; }
            set { m_summaryType = value; }
        }

        /// <summary>
        /// 所操作的数据源类型
        /// </summary>
        private DataSystemTypeEnum m_dataSystemType;
        /// <summary>
        /// The field is not initialized, so it takes the enum default (value 0, ERP) unless the
        /// caller sets it.
        /// </summary>
        public DataSystemTypeEnum DataSystemType
        {
            get { return m_dataSystemType; }
            set { m_dataSystemType = value; }
        }

        /// <summary>
        /// 文件目录
        /// </summary>
        private string m_filePath;
        /// <summary>
        /// Shown HTML-encoded in the report for OTHER transfers. For file exports, its extension
        /// also decides whether the attachment section is computed, and ToHTML reads it there
        /// without a null check.
        /// </summary>
        public string FilePath
        {
            get { return m_filePath; }
            set { m_filePath = value; }
        }

        /// <summary>
        /// ERP系统
        /// </summary>
        private string m_erpSystemName;
        /// <summary>
        /// Encoded with HtmlText for the HTML report but appended raw to the mail subject and body.
        /// </summary>
        public string ERPSystemName
        {
            get { return m_erpSystemName; }
            set { m_erpSystemName = value; }
        }

        /// <summary>
        /// BOM指示信息
        /// </summary>
        private string m_bomIndicator;
        /// <summary>
        /// The BOM indicator line is written only for file exports, and only when this value
        /// differs from Resource.BOMIndicator_Null.
        /// </summary>
        public string BOMIndicator
        {
            get { return m_bomIndicator; }
            set { m_bomIndicator = value; }
        }

        /// <summary>
        /// 最终ItemInfo
        /// </summary>
        private List<ItemInfo> m_finalItemInfo;
        /// <summary>
        /// A flat list addressed by BOMItemInfo.ItemIndex. Every node in the tree with an ItemIndex
        /// other than -1 must hold a valid index into this list, because both the flag array and
        /// the list are indexed directly.
        /// </summary>
        public List<ItemInfo> FinalItemInfo
        {
            get { return m_finalItemInfo; }
            set { m_finalItemInfo = value; }
        }

        /// <summary>
        /// 最终BOMItemInfo
        /// </summary>
        private BOMItemInfo m_finalBOMItemInfo;
        /// <summary>
        /// Root of the BOM tree. Its direct children become column 0 of the drawn tree, and a node
        /// with ItemIndex -1 is treated as having no item of its own and is never counted.
        /// </summary>
        public BOMItemInfo FinalBOMItemInfo
        {
            get { return m_finalBOMItemInfo; }
            set { m_finalBOMItemInfo = value; }
        }

        /// <summary>
        /// Html字符串
        /// </summary>
        private StringBuilder m_HtmlStringBuilder;

        /// <summary>
        /// 邮件字符串
        /// </summary>
        private StringBuilder m_mailBodyStringBuilder;

        /// <summary>
        /// 已输出的失败Item的索引
        /// </summary>
        private List<int> m_putItemIndex = new List<int>();

        /// <summary>
        /// 服务器名
        /// </summary>
        private string m_serverName = "";
        /// <summary>
        /// Write-only. ToHTML builds every image URL from it, so it must be set before
        /// GenerateString, or the images point at a URL with an empty host.
        /// </summary>
        public string ServerName
        {
            set { m_serverName = value; }
        }

        /// <summary>
        /// Line separator for the plain-text mail body only; the HTML uses table rows and divs
        /// instead.
        /// </summary>
        const string m_BreakLine = "\r\n";

        //图片路径
        const string m_Directory = "/AutodeskDM/Services/VaultHTML/images/treeimages/";
        /// <summary>
        /// Rebuilt at the start of each ToHTML call as m_srcInit + server name + m_Directory. Every
        /// gif name is appended to this prefix.
        /// </summary>
        string m_src = "";
        string m_srcInit = "http://";

        //html头
        const string m_Html = "<html>";
        const string m_SlashHtml = "</html>";
        /// <summary>
        /// Deliberately left open after "charset=": ToHTML appends the charset resource and then
        /// m_RightBracket to close the attribute and the tag.
        /// </summary>
        const string m_Head = "<head><meta http-equiv='Content-Type' content='text/html; ";
        const string m_SlashHead = "</head>";
        const string m_RightBracket = "'>";
        const string m_Body = "<body>";
        const string m_SlashBody = "</body>";

        //html表格
        const string m_TableStyle = "<table border='0' cellspacing='0'>";
        const string m_TableSeparateStyle = "<table border='0' cellspacing='0' RULES=ROWS >";
        const string m_SlashTable = "</table>";
        const string m_Nbsp = "&nbsp;";
        const string m_Tr = "<tr>";
        const string m_SlashTr = "</tr>";

        //附件的html表格
        const string m_TdSeparateLeft = "<td  ALIGN=left VALIGN=TOP width='10%' noWrap ROWSPAN = ";
        const string m_TdSeparateRight = " >";

        const string m_P = "<p>";
        const string m_SlashP = "</p>";
        const string m_Td = "<td noWrap>";

        //TreeView的列宽
        const string m_TdWidth1 = "<td width='30%' noWrap>";
        const string m_TdWidth2 = "<td width='30%' noWrap>";
        const string m_TdWidth3 = "<td width='20%' noWrap>";
        const string m_TdWidth4 = "<td width='20%' noWrap>";
        const string m_TdWidth5 = "<td width='10%' noWrap>";

        const string m_SlashTd = "</td>";
        const string m_Underline = "<u>";
        const string m_SlashUnderline = "</u>";
        const string m_Strong = "<strong>";
        const string m_SlashStrong = "</strong>";
        const string m_ImgLeft = "<img src='";
        /// <summary>
        /// Every connector and spacer image is drawn at the same fixed size, so each cell of the
        /// tree grid takes the same width and indentation stays aligned between rows.
        /// </summary>
        const string m_ImgRight = "' align='absmiddle' width='19' height='20'>";
        const string m_Div = "<div noWarp>";
        const string m_SlashDiv = "</div>";
        const string m_Font = "<font size='2'>";
        const string m_SlashFont = "</font>";

        /// <summary>
        /// ArrayToString maps each of these file names to one PictureEnum value; Nothing has no
        /// image.
        /// </summary>
        const string m_Rminus = "rminus.gif";
        const string m_I = "i.gif";
        const string m_L = "l.gif";
        const string m_Lminus = "lminus.gif";
        const string m_Tminus = "tminus.gif";
        const string m_White = "white.gif";
        const string m_T = "t.gif";

        /// <summary>
        /// 报告内容
        /// </summary>
        private string m_charset;
        private string m_exportSummaryString;
        private string m_importSummaryString;
        private string m_itemsSuccessfullyExported;
        private string m_itemsSuccessfullyImported;
        private string m_itemsNotExported;
        private string m_itemsNotImported;
        private string m_exportedOn;
        private string m_importedOn;
        private string m_exportedToFile;
        private string m_importedFromFile;
        private string m_sendToERPSystem;
        private string m_getFromERPSystem;
        private string m_bomIndicatorString;
        private string m_itemsExported;
        private string m_itemsAttachment;
        private string m_itemsImported;
        private string m_itemsNotExported2;
        private string m_itemsNotImported2;
        private string m_itemNumber;
        private string m_title;
        private string m_type;
        private string m_unit;
        private string m_failed;
        private string m_created;
        private string m_mailSubjectExportERP;
        private string m_mailSubjectExportFile;
        private string m_mailSubjectImportERP;
        private string m_mailSubjectImportFile;
        private string m_importRestriction;
        private string m_exportFailedReason;

        /// <summary>
        /// This group and the one above hold localized texts copied from Resource in the
        /// constructor. Changing the resources later does not affect an instance that already
        /// exists.
        /// </summary>
        private string m_mail_export_file_succeed;
        private string m_mail_export_file_failed;
        private string m_mail_export_erp_succeed;
        private string m_mail_export_erp_failed;
        private string m_mail_export_html_attachment;
        private string m_mail_import_file_succeed;
        private string m_mail_import_file_failed;
        private string m_mail_import_erp_succeed;
        private string m_mail_import_erp_failed;
        private string m_mail_import_html_attachment;
        private string m_mail_file_attachment;
        private string m_summary;
        private string m_summaryattaSaveto;
        private string m_summaryattaRenameto;
        private string m_summaryattaInVault;
        private string m_summaryattaNoAttachments;
        private string m_attachment_comments;
        private string m_summaryattaFileTitle;
        private string m_summaryattaFileupdate;
        private string m_summaryattaFileNotAccess;

        /// <summary>
        /// Per-item state kept in m_successedItemFlag. Uncertain means no counted node referred to
        /// the item. A later occurrence with a different outcome overwrites the flag but leaves
        /// both counters incremented.
        /// </summary>
        private enum ItemSuccessEnum
        {
            Uncertain = 0,
            Failed,
            Succeed            
        }
        /// <summary>
        /// Content of one cell in the tree grid. Nothing marks an empty cell, and ArrayToString
        /// stops reading a row at the first Nothing.
        /// </summary>
        private enum PictureEnum
        {
            Nothing = 0,
            RMinus,
            I,
            L,
            LMinus,
            TMinus,
            T,
            White,            
        }

        /// <summary>
        /// One grid cell. TreeToArray writes itemIndex only into column 0 of each row, and the
        /// rendering methods read the row's item from there.
        /// </summary>
        private struct PicArrayItem
        {
            public PictureEnum pictureType;
            public int itemIndex;
        }

        /// <summary>
        /// Selects which item field GenerateTitleTypeUnit writes. Only Title, Type and Unit open a
        /// cell there.
        /// </summary>
        private enum ColumnEnum
        {
            Number = 0,
            Title,
            Type,
            Unit,
            Comments           
        }

        /// <summary>
        /// 每个Item的成功标志
        /// </summary>
        private ItemSuccessEnum[] m_successedItemFlag;
        /// <summary>
        /// 因为有"多重显示"的问题，所以成功的Item的行数不总是等于成功的Item的数量
        /// </summary>
        private int m_successedItemRows;
        /// <summary>
        /// 成功的Item的数量
        /// </summary>
        private int m_successedItemNumber;
        /// <summary>
        /// 失败的Item的数量
        /// </summary>
        private int m_failedItemNumber;
        /// <summary>
        /// Attachment行数
        /// </summary>
        private int m_itemAttachmentCount;
        /// <summary>
        /// Attachment行数的计数器
        /// </summary>
        private int m_itemAttachmentRows;

        /// <summary>
        /// Loads every display text once from the localized Resource class. All later rendering
        /// reads these fields, not Resource, except for the restriction texts and the BOM-indicator
        /// comparison.
        /// </summary>
        public Summary()
        {
            m_charset = Resource.Summary_charset;
            m_exportSummaryString = Resource.Summary_exportSummaryString;
            m_importSummaryString = Resource.Summary_importSummaryString;
            m_itemsSuccessfullyExported = Resource.Summary_itemsSuccessfullyExported;
            m_itemsSuccessfullyImported = Resource.Summary_itemsSuccessfullyImported;
            m_itemsNotExported = Resource.Summary_itemsNotExported;
            m_itemsNotImported = Resource.Summary_itemsNotImported;
            m_exportedOn = Resource.Summary_exportedOn;
            m_importedOn = Resource.Summary_importedOn;
            m_exportedToFile = Resource.Summary_exportedToFile;
            m_importedFromFile = Resource.Summary_importedFromFile;
            m_sendToERPSystem = Resource.Summary_sendToERPSystem;
            m_getFromERPSystem = Resource.Summary_getFromERPSystem;
            m_bomIndicatorString = Resource.Summary_bomIndicatorString;
            m_itemsExported = Resource.Summary_itemsExported;
            m_itemsImported = Resource.Summary_itemsImported;
            m_itemsNotExported2 = Resource.Summary_itemsNotExported2;
            m_itemsNotImported2 = Resource.Summary_itemsNotImported2;
            m_itemNumber = Resource.Summary_itemNumber;
            m_title = Resource.Summary_title;
            m_type = Resource.Summary_type;
            m_unit = Resource.Summary_unit;
            m_failed = Resource.Summary_strFailed;
            m_created = Resource.Summary_strCreated;
            m_mailSubjectExportERP = Resource.Summary_mailSubjectExportERP;
            m_mailSubjectExportFile = Resource.Summary_mailSubjectExportFile;
            m_mailSubjectImportERP = Resource.Summary_mailSubjectImportERP;
            m_mailSubjectImportFile = Resource.Summary_mailSubjectImportFile;
            m_importRestriction = Resource.Summary_importRestriction;
            m_exportFailedReason = Resource.Summary_exportFailedReason;
            m_mail_export_file_succeed = Resource.Summary_Mail_Export_File_Succeed;
            m_mail_export_file_failed = Resource.Summary_Mail_Export_File_Failed;
            m_mail_export_erp_succeed = Resource.Summary_Mail_Export_ERP_Succeed;
            m_mail_export_erp_failed = Resource.Summary_Mail_Export_ERP_Failed;
            m_mail_export_html_attachment = Resource.Summary_Mail_Export_HTML_Attachment;
            m_mail_import_file_succeed = Resource.Summary_Mail_Import_File_Succeed;
            m_mail_import_file_failed = Resource.Summary_Mail_Import_File_Failed;
            m_mail_import_erp_succeed = Resource.Summary_Mail_Import_ERP_Succeed;
            m_mail_import_erp_failed = Resource.Summary_Mail_Import_ERP_Failed;
            m_mail_import_html_attachment = Resource.Summary_Mail_Import_HTML_Attachment;
            m_mail_file_attachment = Resource.Summary_Mail_File_Attachment;
            m_summary = Resource.Summary_summary;
            m_summaryattaSaveto = Resource.Summary_attachment_saveto;
            m_summaryattaRenameto = Resource.Summary_attachment_renameto;
            m_summaryattaInVault = Resource.Summary_attachment_invault;
            m_summaryattaNoAttachments = Resource.Summary_no_attachments;
            m_attachment_comments = Resource.Summary_Comments;
            m_itemsAttachment = Resource.Summary_Attachment;
            m_summaryattaFileTitle = Resource.Summary_attachment_FileTitle;
            m_summaryattaFileupdate = Resource.Summary_attachment_Fileupdate;
            m_summaryattaFileNotAccess = Resource.Summary_attachment_FileNotAccess;
        }

        /// <summary>
        /// 生成字符串
        /// </summary>
        public void GenerateString()
        {
            // Counters and the list of already listed failed indexes are reset here, so calling
            // GenerateString again on the same instance does not accumulate results from an
            // earlier run.
            m_successedItemRows = 0;
            m_successedItemNumber = 0;
            m_failedItemNumber = 0;
            m_itemAttachmentCount = 0;
            m_itemAttachmentRows = 0;
            m_putItemIndex.Clear();

            // A new flag array sized to the item list is created on every call and starts at
            // Uncertain. When FinalItemInfo is null, the array from any earlier call is left as it
            // was.
            if (m_finalItemInfo != null)
            {
                m_successedItemFlag = new ItemSuccessEnum[m_finalItemInfo.Count];
                for (int i = 0; i < m_finalItemInfo.Count; i++)
                {
                    m_successedItemFlag[i] = ItemSuccessEnum.Uncertain;
                }
            }
            //如果没有待处理对象，则没有处理的项
            if ((m_finalItemInfo == null) || (m_finalItemInfo.Count == 0) ||
                (m_finalBOMItemInfo == null || m_finalBOMItemInfo.BOM == null || m_finalBOMItemInfo.BOM.Count == 0))
            {
                // No items, or a tree with no children, leaves every count at zero. ToHTML then
                // skips the succeeded, attachment and failed sections, and GenerateMail reports
                // failure.
                m_successedItemRows = 0;
                m_successedItemNumber = 0;
                m_failedItemNumber = 0;
            }
            else
            {
                // Must run before ToHTML: the tree grid is sized from m_successedItemRows, and the
                // attachment and failed sections read the flags and counters set here.
                CalculateItemNumber(m_finalBOMItemInfo);
            }

            // ToHTML also writes the temp file, so TempHtmlFilePath changes on every call,
            // including when there was nothing to process.
            ToHTML();

            // Runs last; it sets Succeed from the success count computed above.
            GenerateMail();
        }

        /// <summary>
        /// 生成Html字符串
        /// </summary>
        private void ToHTML()
        {
            // The image prefix is rebuilt on each call, so a ServerName changed between calls
            // takes effect.
            m_src = m_srcInit;
            m_src = m_src + m_serverName + m_Directory;

            m_finalHTMLString = "";

            m_HtmlStringBuilder = new StringBuilder();

            #region 头
            // Header table: title, counts, date, source or destination, and an optional BOM
            // indicator line, each in its own row.
            m_HtmlStringBuilder.Append(m_Html).Append(m_Head).Append(m_charset).Append(m_RightBracket);
            m_HtmlStringBuilder.Append(m_Body).Append(m_TableStyle).Append(m_Tr).Append(m_Td);
            if (m_summaryType == SummaryTypeEnum.ExportSummary)
            {
                m_HtmlStringBuilder.Append(m_P).Append(m_Strong).Append(m_exportSummaryString).Append(m_SlashStrong).Append(m_SlashP);
            }
            else
            {
                m_HtmlStringBuilder.Append(m_P).Append(m_Strong).Append(m_importSummaryString).Append(m_SlashStrong).Append(m_SlashP);
            }
            m_HtmlStringBuilder.Append(m_Div).Append(m_Font).Append(m_Nbsp).Append(m_SlashFont).Append(m_SlashDiv).Append(m_SlashTd).Append(m_SlashTr);

            // For exports, a zero count row is omitted; for imports, both count rows are always
            // written, even when they show 0.
            if ((m_successedItemNumber != 0) || (m_summaryType == SummaryTypeEnum.ImportSummary))
            {
                m_HtmlStringBuilder.Append(m_Tr).Append(m_Td).Append(m_Font).Append(m_successedItemNumber);
                if (m_summaryType == SummaryTypeEnum.ExportSummary)
                {
                    m_HtmlStringBuilder.Append(m_itemsSuccessfullyExported);
                }
                else
                {
                    m_HtmlStringBuilder.Append(m_itemsSuccessfullyImported);
                }
                m_HtmlStringBuilder.Append(m_SlashFont).Append(m_SlashTd).Append(m_SlashTr);
            }
            if ((m_failedItemNumber != 0) || (m_summaryType == SummaryTypeEnum.ImportSummary))
            {
                m_HtmlStringBuilder.Append(m_Tr).Append(m_Td).Append(m_Font).Append(m_failedItemNumber);
                if (m_summaryType == SummaryTypeEnum.ExportSummary)
                {
                    m_HtmlStringBuilder.Append(m_itemsNotExported);
                }
                else
                {
                    m_HtmlStringBuilder.Append(m_itemsNotImported);
                }
                m_HtmlStringBuilder.Append(m_SlashFont).Append(m_SlashTd).Append(m_SlashTr);
            }

            m_HtmlStringBuilder.Append(m_Tr).Append(m_Td).Append(m_Font);
            if (m_summaryType == SummaryTypeEnum.ExportSummary)
            {
                m_HtmlStringBuilder.Append(m_exportedOn);
            }
            else
            {
                m_HtmlStringBuilder.Append(m_importedOn);
            }
            // Today's date in the current culture's long date pattern, so the text follows the
            // locale of the process that generates the report.
            m_HtmlStringBuilder.Append(m_Strong).Append(DateTime.Today.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern)).Append(m_SlashStrong).Append(m_SlashFont).Append(m_SlashTd).Append(m_SlashTr);

            m_HtmlStringBuilder.Append(m_Tr).Append(m_Td).Append(m_Font);
            // An ERP transfer names the ERP system; any other transfer names the file path. Both
            // are HTML-encoded because they come from caller data.
            if (m_dataSystemType == DataSystemTypeEnum.ERP)
            {
                if (m_summaryType == SummaryTypeEnum.ExportSummary)
                {
                    m_HtmlStringBuilder.Append(m_sendToERPSystem);
                }
                else
                {
                    m_HtmlStringBuilder.Append(m_getFromERPSystem);
                }
                m_HtmlStringBuilder.Append(m_Strong).Append(HtmlText(m_erpSystemName)).Append(m_SlashStrong);
            }
            else
            {
                if (m_summaryType == SummaryTypeEnum.ExportSummary)
                {
                    m_HtmlStringBuilder.Append(m_exportedToFile);
                }
                else
                {
                    m_HtmlStringBuilder.Append(m_importedFromFile);
                }
                m_HtmlStringBuilder.Append(m_Strong).Append(HtmlText(m_filePath)).Append(m_SlashStrong);
            }
            // With no succeeded item at all, the failed text is appended directly after the system
            // name or path on the same line.
            if (m_successedItemNumber == 0)
            {
                m_HtmlStringBuilder.Append(m_failed);
            }
            m_HtmlStringBuilder.Append(m_SlashFont).Append(m_SlashTd).Append(m_SlashTr);

            // Same condition GenerateMail uses, so the HTML and the mail show the BOM indicator in
            // the same cases.
            if ((m_dataSystemType != DataSystemTypeEnum.ERP) && (m_summaryType == SummaryTypeEnum.ExportSummary) && (m_bomIndicator != Resource.BOMIndicator_Null))
            {
                m_HtmlStringBuilder.Append(m_Tr).Append(m_Td).Append(m_Font).Append(m_bomIndicatorString).Append(m_Strong).Append(HtmlText(m_bomIndicator)).Append(m_SlashStrong).Append(m_SlashFont).Append(m_SlashTd).Append(m_SlashTr);
            }
           
            m_HtmlStringBuilder.Append(m_SlashTable);

            m_HtmlStringBuilder.Append(m_Div).Append(m_Nbsp).Append(m_SlashDiv);
            #endregion

            #region 成功的Item
            // The succeeded-items table is two rows: a header row with four underlined titles,
            // then one row whose four cells each hold one div per grid row, so the cells line up
            // line by line.
            if ((m_successedItemNumber) != 0)
            {
                if (m_summaryType == SummaryTypeEnum.ExportSummary)
                {
                    m_HtmlStringBuilder.Append(m_Div).Append(m_itemsExported).Append(m_SlashDiv);
                }
                else
                {
                    m_HtmlStringBuilder.Append(m_Div).Append(m_itemsImported).Append(m_SlashDiv);
                }
                
                m_HtmlStringBuilder.Append(m_TableStyle);
                m_HtmlStringBuilder.Append(m_Tr);

                // A white spacer image precedes each header title so that header text is indented
                // like the data rows below it.
                m_HtmlStringBuilder.Append(m_TdWidth1).Append(m_Div).Append(m_ImgLeft).Append(m_src).Append(m_White).Append(m_ImgRight)
                    .Append(m_Strong).Append(m_Underline).Append(m_Font).Append(m_itemNumber).Append(m_SlashFont).Append(m_SlashUnderline)
                    .Append(m_SlashStrong).Append(m_SlashDiv).Append(m_SlashTd);
                m_HtmlStringBuilder.Append(m_TdWidth2).Append(m_Div).Append(m_ImgLeft).Append(m_src).Append(m_White).Append(m_ImgRight)
                    .Append(m_Strong).Append(m_Underline).Append(m_Font).Append(m_title).Append(m_SlashFont).Append(m_SlashUnderline)
                    .Append(m_SlashStrong).Append(m_SlashDiv).Append(m_SlashTd);
                m_HtmlStringBuilder.Append(m_TdWidth3).Append(m_Div).Append(m_ImgLeft).Append(m_src).Append(m_White).Append(m_ImgRight)
                    .Append(m_Strong).Append(m_Underline).Append(m_Font).Append(m_type).Append(m_SlashFont).Append(m_SlashUnderline)
                    .Append(m_SlashStrong).Append(m_SlashDiv).Append(m_SlashTd);
                m_HtmlStringBuilder.Append(m_TdWidth4).Append(m_Div).Append(m_ImgLeft).Append(m_src).Append(m_White).Append(m_ImgRight)
                    .Append(m_Strong).Append(m_Underline).Append(m_Font).Append(m_unit).Append(m_SlashFont).Append(m_SlashUnderline)
                    .Append(m_SlashStrong).Append(m_SlashDiv).Append(m_SlashTd);
                m_HtmlStringBuilder.Append(m_SlashTr);

                m_HtmlStringBuilder.Append(m_Tr);
                m_HtmlStringBuilder.Append(m_Td);

                #region Tree深度
                // GetDepth walks the tree level by level and adds one for every visited node that
                // has at least one succeeded child. The result is at least the number of levels
                // below the root, and it is used as the grid's column count.
                int treeDepth = 0;
                List<BOMItemInfo> nowBOMArray = new List<BOMItemInfo>();
                List<BOMItemInfo> childBOMArray = new List<BOMItemInfo>();
                nowBOMArray.Add(m_finalBOMItemInfo);
                // GetDepth may replace the list reference passed in; only the count in treeDepth
                // is used afterwards.
                GetDepth(ref nowBOMArray, ref childBOMArray, ref treeDepth);
                nowBOMArray.Clear();
                childBOMArray.Clear();
                #endregion

                #region 将树转换成数组
                // One grid row per succeeded occurrence. An item that appears several times in the
                // tree gets a row for each occurrence, which is why m_successedItemRows rather
                // than m_successedItemNumber sizes the grid.
                PicArrayItem[][] picArray = new PicArrayItem[m_successedItemRows][];

                for (int i = 0; i < m_successedItemRows; i++)
                {
                    // Every cell starts as Nothing, so cells never touched by TreeToArray end a
                    // row when it is rendered.
                    picArray[i] = new PicArrayItem[treeDepth];
                    for (int j = 0; j < treeDepth; j++)
                    {
                        picArray[i][j].pictureType = PictureEnum.Nothing;
                    }
                }
                int row = 0;
                int column = 0;
                // Starts at row 0, column 0 with the root. TreeToArray advances row by reference
                // as it places each succeeded child in preorder.
                TreeToArray(m_finalBOMItemInfo, ref row, column, ref picArray);
                #endregion
                // Must run after the whole grid is filled: it looks at the cell below each cell to
                // turn dangling tee and line pictures into end pictures.
                RefinePicArray(ref picArray, m_successedItemRows, treeDepth);

                #region 将数组转换成字符串
                // Writes the number column: connector images plus item numbers, one div per row.
                ArrayToString(ref picArray, m_successedItemRows, treeDepth);
                #endregion
                m_HtmlStringBuilder.Append(m_SlashTd);

                // The three calls read the same grid in the same row order, so the title, type and
                // unit of each row line up with the number drawn by ArrayToString.
                GenerateTitleTypeUnit(ref picArray, m_successedItemRows, treeDepth, ColumnEnum.Title);
                GenerateTitleTypeUnit(ref picArray, m_successedItemRows, treeDepth, ColumnEnum.Type);
                GenerateTitleTypeUnit(ref picArray, m_successedItemRows, treeDepth, ColumnEnum.Unit);

                m_HtmlStringBuilder.Append(m_SlashTr);
                m_HtmlStringBuilder.Append(m_SlashTable);
            }
            #endregion

            #region Attachment
            if ((m_successedItemNumber != 0))
            {
                #region 判断一下是成功向DM创建本地文件的情况需要Attachment信息
                //  将DM上的文件（dwf除外）丢到ERP系统或者本地，只需有Item信息（mod+dwf）
                //  将ERP系统或者本地的文件丢到DM，需要有附件信息   
                if (m_summaryType == SummaryTypeEnum.ImportSummary)
                {
                    // Import summaries and ERP exports always look for attachments. A file export
                    // looks only when FilePath ends exactly in ".dwf", compared case-sensitively
                    // against the text after the last dot.
                    CalculateAttachmentCount(m_finalBOMItemInfo);
                }
                else if (m_dataSystemType == DataSystemTypeEnum.ERP)
                {
                    CalculateAttachmentCount(m_finalBOMItemInfo);
                }
                else
                {
                    int pos = FilePath.LastIndexOf(".");
                    if (pos >= 0)
                    {
                        string trueExtension = FilePath.Substring(pos);
                        if (trueExtension == ".dwf")
                        {
                            CalculateAttachmentCount(m_finalBOMItemInfo);
                        }
                    }
                }

                #endregion

                // m_itemAttachmentCount is nonzero only if some succeeded item has at least one
                // attachment, so the whole attachment table is skipped otherwise.
                if (m_itemAttachmentCount != 0)
                {
                    m_HtmlStringBuilder.Append(m_Div).Append(m_itemsAttachment).Append(m_SlashDiv);

                    m_HtmlStringBuilder.Append(m_TableStyle);
                    m_HtmlStringBuilder.Append(m_Tr);

                    m_HtmlStringBuilder.Append(m_TdWidth5).Append(m_Div).Append(m_ImgLeft).Append(m_src).Append(m_White).Append(m_ImgRight)
                        .Append(m_Strong).Append(m_Underline).Append(m_Font).Append(m_itemNumber).Append(m_SlashFont).Append(m_SlashUnderline)
                        .Append(m_SlashStrong).Append(m_SlashDiv).Append(m_SlashTd);
                    m_HtmlStringBuilder.Append(m_TdWidth2).Append(m_Div).Append(m_ImgLeft).Append(m_src).Append(m_White).Append(m_ImgRight)
                        .Append(m_Strong).Append(m_Underline).Append(m_Font).Append(m_attachment_comments).Append(m_SlashFont).Append(m_SlashUnderline)
                        .Append(m_SlashStrong).Append(m_SlashDiv).Append(m_SlashTd);
                    m_HtmlStringBuilder.Append(m_SlashTr);

                    // GenerateAttachmet emits the item rows beneath the two-column header written
                    // just above.
                    GenerateAttachmet(m_finalBOMItemInfo);

                    m_HtmlStringBuilder.Append(m_SlashTable);
                }
            }
           
            #endregion

            #region 失败的Item
            // The failed table has number, title and a third column: an export failure reason or
            // an import restriction, depending on SummaryType.
            if (m_failedItemNumber != 0)
            {
                m_HtmlStringBuilder.Append(m_Div).Append(m_Nbsp).Append(m_SlashDiv);

                if (m_summaryType == SummaryTypeEnum.ExportSummary)
                {
                    m_HtmlStringBuilder.Append(m_Div).Append(m_itemsNotExported2).Append(m_SlashDiv);
                }
                else
                {
                    m_HtmlStringBuilder.Append(m_Div).Append(m_itemsNotImported2).Append(m_SlashDiv);
                }
                
                m_HtmlStringBuilder.Append(m_TableStyle);
                m_HtmlStringBuilder.Append(m_Tr);

                m_HtmlStringBuilder.Append(m_TdWidth1).Append(m_Div).Append(m_ImgLeft).Append(m_src).Append(m_White).Append(m_ImgRight)
                    .Append(m_Strong).Append(m_Underline).Append(m_Font).Append(m_itemNumber).Append(m_SlashFont).Append(m_SlashUnderline)
                    .Append(m_SlashStrong).Append(m_SlashDiv).Append(m_SlashTd);
                m_HtmlStringBuilder.Append(m_TdWidth2).Append(m_Div).Append(m_ImgLeft).Append(m_src).Append(m_White).Append(m_ImgRight)
                    .Append(m_Strong).Append(m_Underline).Append(m_Font).Append(m_title).Append(m_SlashFont).Append(m_SlashUnderline)
                    .Append(m_SlashStrong).Append(m_SlashDiv).Append(m_SlashTd);

                if (m_summaryType == SummaryTypeEnum.ExportSummary)
                {
                    m_HtmlStringBuilder.Append(m_TdWidth3).Append(m_Div).Append(m_ImgLeft).Append(m_src).Append(m_White).Append(m_ImgRight)
                        .Append(m_Strong).Append(m_Underline).Append(m_Font).Append(m_exportFailedReason).Append(m_SlashFont).Append(m_SlashUnderline)
                        .Append(m_SlashStrong).Append(m_SlashDiv).Append(m_SlashTd);
                }
                else
                {
                    m_HtmlStringBuilder.Append(m_TdWidth3).Append(m_Div).Append(m_ImgLeft).Append(m_src).Append(m_White).Append(m_ImgRight)
                              .Append(m_Strong).Append(m_Underline).Append(m_Font).Append(m_importRestriction).Append(m_SlashFont).Append(m_SlashUnderline)
                              .Append(m_SlashStrong).Append(m_SlashDiv).Append(m_SlashTd);

                }
                m_HtmlStringBuilder.Append(m_SlashTr);
                // Walks the whole tree from the root, including subtrees under failed nodes, and
                // lists each failed index at most once.
                GenerateFailedItems(m_finalBOMItemInfo);

                m_HtmlStringBuilder.Append(m_SlashTable);
            }

            m_HtmlStringBuilder.Append(m_SlashBody).Append(m_SlashHtml);
            #endregion

            // The string is assigned only after the closing body and html tags, so HTMLString is
            // never a partial document.
            m_finalHTMLString = m_HtmlStringBuilder.ToString();

            // Written on every call, even when there were no items.
            WriteTempHtmlFile();
        }

        private void WriteTempHtmlFile()
        {
            // GetTempPath already ends with a directory separator, so the GUID directory name can
            // be appended directly.
            string htmlPath = Path.GetTempPath();
            string tempPath = Guid.NewGuid().ToString("N");

            // A GUID in "N" format (32 hex digits, no hyphens) gives each report its own
            // directory, so the fixed file name from Resource cannot clash with an earlier report.
            Directory.CreateDirectory(htmlPath + tempPath);

            // The path is joined with a literal backslash, which assumes Windows path separators.
            m_tempHtmlFilePath = htmlPath + tempPath + @"\" + Resource.Summary_Mail_summary_filename;
            // The directory was just created and is empty, so AppendText creates a new file rather
            // than appending to an old one. This class never deletes the file or the directory.
            using (StreamWriter file = File.AppendText(m_tempHtmlFilePath))
            {
                file.Write(m_finalHTMLString);
                file.Flush();
                file.Close();
            }
        }

        private static string HtmlText(object value)
        {
            // Null passes through as null, and StringBuilder.Append then adds nothing. Any other
            // value is converted with ToString and has <, >, & and quotes escaped for safe
            // display.
            return value == null ? null : WebUtility.HtmlEncode(value.ToString());
        }

        private void GenerateMail()
        {
            m_mailBody = "";
            m_mailSubject = "";

            m_mailBodyStringBuilder = new StringBuilder();

            // Success means at least one item succeeded; any failures alongside it do not change
            // this flag.
            if (m_successedItemNumber == 0)
            {
                m_succeed = false; 
            }
            else
            {
                m_succeed = true;
            }

            #region 主题
            // Only a file export gets a created/failed suffix in the subject; ERP and import
            // subjects end with the system name or path.
            if (m_summaryType == SummaryTypeEnum.ExportSummary)
            {
                if ((m_dataSystemType == DataSystemTypeEnum.ERP))
                {
                    m_mailSubject = m_mailSubject + m_mailSubjectExportERP + m_erpSystemName;
                }
                else
                {
                    m_mailSubject = m_mailSubject + m_mailSubjectExportFile + m_filePath;
                    if (m_succeed)
                    {
                        m_mailSubject += m_created;
                    }
                    else
                    {
                        m_mailSubject += m_failed;
                    }
                }
            }
            else
            {
                if ((m_dataSystemType == DataSystemTypeEnum.ERP))
                {
                    m_mailSubject = m_mailSubject + m_mailSubjectImportERP + m_erpSystemName; 
                }
                else
                {
                    m_mailSubject = m_mailSubject + m_mailSubjectImportFile + m_filePath; 
                }
            }
            #endregion

            #region 正文

            // The opening sentence of the body is picked from eight resource texts by summary
            // type, data system type and success.
            if (m_summaryType == SummaryTypeEnum.ExportSummary)
            {
                if (m_dataSystemType == DataSystemTypeEnum.ERP)
                {
                    if (m_succeed)
                    {
                        m_mailBodyStringBuilder.Append(m_mail_export_erp_succeed);
                    }
                    else
                    {
                        m_mailBodyStringBuilder.Append(m_mail_export_erp_failed);
                    }                    
                }
                else
                {
                    if (m_succeed)
                    {
                        m_mailBodyStringBuilder.Append(m_mail_export_file_succeed);
                    }
                    else
                    {
                        m_mailBodyStringBuilder.Append(m_mail_export_file_failed);
                    }
                }
            }
            else
            {
                if (m_dataSystemType == DataSystemTypeEnum.ERP)
                {
                    if (m_succeed)
                    {
                        m_mailBodyStringBuilder.Append(m_mail_import_erp_succeed);
                    }
                    else
                    {
                        m_mailBodyStringBuilder.Append(m_mail_import_erp_failed); 
                    }
                }
                else
                {
                    if (m_succeed)
                    {
                        m_mailBodyStringBuilder.Append(m_mail_import_file_succeed);
                    }
                    else
                    {
                        m_mailBodyStringBuilder.Append(m_mail_import_file_failed); 
                    }
                }
            }
            // A blank line separates the opening sentence from the summary block, which mirrors
            // the HTML header as plain text.
            m_mailBodyStringBuilder.Append(m_BreakLine).Append(m_BreakLine);
            m_mailBodyStringBuilder.Append(m_summary);
            
            m_mailBodyStringBuilder.Append(m_BreakLine);

            // Same rule as the HTML: exports hide a zero count, imports always show both counts.
            if ((m_successedItemNumber) != 0 || (m_summaryType == SummaryTypeEnum.ImportSummary))
            {
                m_mailBodyStringBuilder.Append(m_successedItemNumber);
                if (m_summaryType == SummaryTypeEnum.ExportSummary)
                {
                    m_mailBodyStringBuilder.Append(m_itemsSuccessfullyExported);
                }
                else
                {
                    m_mailBodyStringBuilder.Append(m_itemsSuccessfullyImported);
                }
                m_mailBodyStringBuilder.Append(m_BreakLine);
            }
            if ((m_failedItemNumber) != 0 || (m_summaryType == SummaryTypeEnum.ImportSummary))
            {
                m_mailBodyStringBuilder.Append(m_failedItemNumber);
                if (m_summaryType == SummaryTypeEnum.ExportSummary)
                {
                    m_mailBodyStringBuilder.Append(m_itemsNotExported);
                }
                else
                {
                    m_mailBodyStringBuilder.Append(m_itemsNotImported);
                }
                m_mailBodyStringBuilder.Append(m_BreakLine);
            }

            if (m_summaryType == SummaryTypeEnum.ExportSummary)
            {
                m_mailBodyStringBuilder.Append(m_exportedOn);
            }
            else
            {
                m_mailBodyStringBuilder.Append(m_importedOn);
            }
            // Uses the same culture-dependent long date format as the HTML header.
            m_mailBodyStringBuilder.Append(DateTime.Today.ToString(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongDatePattern)).Append(m_BreakLine);

            if (m_dataSystemType == DataSystemTypeEnum.ERP)
            {
                if (m_summaryType == SummaryTypeEnum.ExportSummary)
                {
                    m_mailBodyStringBuilder.Append(m_sendToERPSystem);
                }
                else
                {
                    m_mailBodyStringBuilder.Append(m_getFromERPSystem);
                }
                m_mailBodyStringBuilder.Append(m_erpSystemName);
            }
            else
            {
                if (m_summaryType == SummaryTypeEnum.ExportSummary)
                {
                    m_mailBodyStringBuilder.Append(m_exportedToFile);
                }
                else
                {
                    m_mailBodyStringBuilder.Append(m_importedFromFile);
                }
                m_mailBodyStringBuilder.Append(m_filePath);
            }
            // Mirrors the HTML header: the failed text follows the system name or path when
            // nothing succeeded.
            if (!m_succeed)
            {
                m_mailBodyStringBuilder.Append(m_failed);
            }
            m_mailBodyStringBuilder.Append(m_BreakLine);

            // Written only for file exports whose indicator differs from
            // Resource.BOMIndicator_Null, matching the HTML condition.
            if ((m_dataSystemType != DataSystemTypeEnum.ERP) && (m_summaryType == SummaryTypeEnum.ExportSummary) && (m_bomIndicator != Resource.BOMIndicator_Null))
            {
                m_mailBodyStringBuilder.Append(m_bomIndicatorString).Append(m_bomIndicator).Append(m_BreakLine);
            }

            m_mailBodyStringBuilder.Append(m_BreakLine);
            if (m_summaryType == SummaryTypeEnum.ExportSummary)
            {
                m_mailBodyStringBuilder.Append(m_mail_export_html_attachment);
            }
            else
            {
                m_mailBodyStringBuilder.Append(m_mail_import_html_attachment);
            }
            
            // The extra note about the file attachment appears only after a successful export to a
            // file; ERP transfers, imports and failed exports never get it.
            if ((m_summaryType == SummaryTypeEnum.ExportSummary) && (m_dataSystemType == DataSystemTypeEnum.OTHER) && m_succeed)
            {
                m_mailBodyStringBuilder.Append(m_BreakLine).Append(m_BreakLine);
                m_mailBodyStringBuilder.Append(m_mail_file_attachment);
            }

            m_mailBody = m_mailBodyStringBuilder.ToString();

            #endregion
        }

        /// <summary>
        /// 计算成功项个数
        /// </summary>
        /// <param name="parentBOM">父项</param>
        private void CalculateItemNumber(BOMItemInfo parentBOM)
        {
            // A null node, or one whose BOM list is null, is not counted, and nothing beneath it
            // is visited.
            if (parentBOM == null)
            {
                return;
            }

            if (parentBOM.BOM == null)
            {
                return;
            }

            // Nodes with ItemIndex -1 (such as the root) have no item and are only walked through.
            // Their children are still visited.
            if (parentBOM.ItemIndex != -1)
            {
                if (parentBOM.Succeed)
                {
                    // Rows grow for every succeeded occurrence, but the item count grows only the
                    // first time an index becomes Succeed. An index appearing twice as succeeded
                    // gives 2 rows and 1 item.
                    m_successedItemRows++;
                    if (m_successedItemFlag[parentBOM.ItemIndex] != ItemSuccessEnum.Succeed)
                    {
                        m_successedItemNumber++;
                        m_successedItemFlag[parentBOM.ItemIndex] = ItemSuccessEnum.Succeed;
                    }
                }
                else
                {
                    // A failed index is counted once. If the same index later succeeds, its flag
                    // flips to Succeed and it is counted in both totals.
                    if (m_successedItemFlag[parentBOM.ItemIndex] != ItemSuccessEnum.Failed)
                    {
                        m_failedItemNumber++;
                        m_successedItemFlag[parentBOM.ItemIndex] = ItemSuccessEnum.Failed;
                    }
                }
            }

            int itemCount = parentBOM.BOM.Count;
            if (itemCount == 0)
            {
                return;
            }
            
            // Recurses into every child, including children of failed nodes, so failures deep
            // under a failed parent are counted too.
            for (int i = 0; i < itemCount; i++)
            {
                BOMItemInfo item = parentBOM.BOM[i];
                CalculateItemNumber(item);
            }            
        }

        /// <summary>
        /// 显示Attachment
        /// </summary>
        /// <param name="countAttmt">第i个attmt文件（计数器）</param>
        /// <param name="filename">当前循环的附件名</param>
        /// <param name="tempItem">ItemInfo</param>
        /// <returns>表格中内容</returns>
        private string SetAttmtComment(int countAttmt, string filename, ItemInfo tempItem)
        {
            // How to show File "Title: File.idw: Save to: User1: Vault 01: VA\Document\DWG\0001-01.idw
            string sComment = null;
            // For imports, the text explains where the file went; for exports, it is only the
            // encoded file name.
            if (m_summaryType == SummaryTypeEnum.ImportSummary)
            {
                //  In Vault There are more than one Reference file
                if (tempItem.Attachments.Count > 1 && tempItem.Attachments[countAttmt].OriginalFileName != filename)
                {
                    // Chosen only when the item has more than one attachment and the shown name
                    // differs from the attachment's original name; the text then gives the vault
                    // path and the original and new names.
                    sComment = m_summaryattaFileTitle + HtmlText(filename) + m_summaryattaSaveto + HtmlText(tempItem.Attachments[countAttmt].FilePathInVault)
                        + m_summaryattaInVault + "(" + HtmlText(tempItem.Attachments[countAttmt].OriginalFileName) + m_summaryattaRenameto + HtmlText(filename) + ")";
                }
                else if (tempItem.Attachments[countAttmt].AttachmentResolution == ResolutionMethod.Overwrite)
                {
                    // An attachment resolved by overwrite only says the file was updated, with no
                    // target path.
                    sComment = m_summaryattaFileTitle + HtmlText(filename) + m_summaryattaFileupdate;
                }
                else
                {
                    // Any other import attachment reports the vault path it was saved to.
                    sComment = m_summaryattaFileTitle + HtmlText(filename) + m_summaryattaSaveto + HtmlText(tempItem.Attachments[countAttmt].FilePathInVault)
                        + m_summaryattaInVault;
                }
            }
            else
            {
                // For exports, an item with no attachments gets null, which StringBuilder.Append
                // writes as nothing.
                if (tempItem.Attachments.Count > 0)
                {
                    sComment = HtmlText(filename);
                }
            }

            // Resource texts are concatenated raw, and only the file names and paths are
            // HTML-encoded.
            return sComment;
        }

        /// <summary>
        /// 计算Attachment中文件个数
        /// </summary>
        /// <param name="parentBOM">父项</param>
        private void CalculateAttachmentCount(BOMItemInfo parentBOM)
        {
            // Finds the first item in preorder that both succeeded and is flagged Succeed and has
            // at least one attachment, and stores its attachment count in m_itemAttachmentCount
            // and m_itemAttachmentRows.
            if (parentBOM == null || parentBOM.BOM == null)
            {
                return;
            }
            int itemCount = parentBOM.BOM.Count;   //子节点个数
            // Only a node with an item that succeeded at this occurrence can supply the count; the
            // root (-1) and failed nodes never do.
            if (parentBOM.ItemIndex != -1)
            {
                if (parentBOM.Succeed)
                {
                    // The check inside does not depend on i, so the first pass decides: it either
                    // sets the count and breaks, or leaves the count unchanged.
                    for (int i = 0; i <= itemCount; i++)
                    {
                        ItemInfo tempItem = null;                
                        tempItem = m_finalItemInfo[parentBOM.ItemIndex];
                        if (m_successedItemFlag[parentBOM.ItemIndex] == ItemSuccessEnum.Succeed)
                        {
                            if (tempItem.Attachments != null && tempItem.Attachments.Count != 0)
                            {
                                m_itemAttachmentCount = tempItem.Attachments.Count;
                                m_itemAttachmentRows = tempItem.Attachments.Count;
                                break;
                            }
                        }
                    }
                }
            }

            // m_itemAttachmentCount is reset only in GenerateString and is otherwise only set to a
            // nonzero attachment count. Once any attachment is found it stays nonzero, and this
            // search of the children is skipped on later calls.
            if (m_itemAttachmentCount == 0)
            {
                for (int i = 0; i < itemCount; i++)
                {
                    BOMItemInfo item = parentBOM.BOM[i];
                    CalculateAttachmentCount(item);
                    if (m_itemAttachmentCount != 0)
                    {
                        // Stops at the first subtree that yields a count, so later siblings are
                        // not searched.
                        return;
                    }                    
                }
            }
        }

        /// <summary>
        /// 将树形结构转换为StringArray
        /// </summary>
        /// <param name="parentBOM">父项</param>
        /// <param name="row">当前行（递归）</param>
        /// <param name="column">当前列</param>
        /// <param name="picArray">结果</param>
        private void TreeToArray(BOMItemInfo parentBOM, ref int row, int column, ref PicArrayItem[][] picArray)
        {
            // Fills picArray in preorder, one row for each succeeded child. The column is the
            // child's depth below the root, and its picture is chosen from whether it is a last
            // sibling and whether it has children.
            if (parentBOM == null)
            {
                return;
            }

            if (parentBOM.BOM == null)
            {
                return;
            }

            // Children of a failed node are never drawn, although CalculateItemNumber counted
            // their successes, so some grid rows can remain untouched.
            if (!parentBOM.Succeed && parentBOM.ItemIndex != -1)
            {
                return;
            }
            
            int itemCount = parentBOM.BOM.Count;   //子节点个数
            if (itemCount == 0)
            {
                return;
            }

            // Failed children are skipped without taking a row, but they still count as siblings
            // when the i == itemCount - 1 "last child" test is made.
            for (int i = 0; i < itemCount; i++)
            {
                BOMItemInfo item = parentBOM.BOM[i];
                if (item.Succeed)
                {
                    #region 计算白色竖线的宽度
                    // The width is how many rows below this item its descendants may occupy.
                    // Vertical line or spacer cells are drawn downwards over that many rows.
                    int width = 0;
                    List<BOMItemInfo> nowBOMArray = new List<BOMItemInfo>();
                    List<BOMItemInfo> childBOMArray = new List<BOMItemInfo>();
                    nowBOMArray.Add(item);
                    GetWidth(ref nowBOMArray, ref childBOMArray, ref width);
                    nowBOMArray.Clear();
                    childBOMArray.Clear();
                    #endregion
                    
                    // Top-level items are always drawn with the root-minus picture, and their
                    // descendant rows get white spacers in column 0.
                    if (column == 0)
                    {
                        picArray[row][column].pictureType = PictureEnum.RMinus;
                        for (int j = 1; j <= width; j++)
                        {
                            // Guards against writing past the last grid row when the width (which
                            // also counts failed children) is larger than the rows actually left.
                            if (j + row < m_successedItemRows)
                            {
                                picArray[j + row][column].pictureType = PictureEnum.White;
                            }
                        }
                    }
                    else
                    {
                        // A leaf gets an L (last child) or T (more siblings follow) and reserves
                        // no rows below it.
                        if (item.BOM.Count == 0)
                        {
                            if (i == itemCount - 1)
                            {
                                picArray[row][column].pictureType = PictureEnum.L;                                
                            }
                            else
                            {
                                picArray[row][column].pictureType = PictureEnum.T;                                
                            }
                        }
                        else
                        {
                            // A last child with children gets an L-minus. The column below it is
                            // white, because no later sibling needs a connecting line.
                            if (i == itemCount - 1)
                            {
                                picArray[row][column].pictureType = PictureEnum.LMinus;
                                for (int j = 1; j <= width; j++)
                                {
                                    if (j + row < m_successedItemRows)
                                    {
                                        picArray[j + row][column].pictureType = PictureEnum.White;
                                    }
                                }
                            }
                            else
                            {
                                picArray[row][column].pictureType = PictureEnum.TMinus;
                                for (int j = 1; j <= width; j++)
                                {
                                    if (j + row < m_successedItemRows)
                                    {
                                        picArray[j + row][column].pictureType = PictureEnum.I;
                                    }
                                }
                            }
                        }
                    }
                    // Row identity is stored in column 0 only, whatever column the picture went
                    // into.
                    picArray[row][0].itemIndex = item.ItemIndex;
                    row++;
                    TreeToArray(item, ref row, column + 1, ref picArray);
                    
                }
            }
        }

        /// <summary>
        /// 将树形结构中两个子树之间的图片优化
        /// </summary>
        /// <param name="picArray">PicArray</param>
        /// <param name="rows">行数</param>
        /// <param name="columns">列数</param>
        private void RefinePicArray(ref PicArrayItem[][] picArray, int rows, int columns)
        {
            for (int j = 0; j < columns; j++)
            {
                // The bottom row cannot connect downwards, so every I, T and TMinus in it is
                // replaced first.
                int i = rows - 1;
                //这是最后一行，替换I，T和TMinus
                if (picArray[i][j].pictureType == PictureEnum.I)
                {
                    picArray[i][j].pictureType = PictureEnum.White;
                }
                else if (picArray[i][j].pictureType == PictureEnum.T)
                {
                    picArray[i][j].pictureType = PictureEnum.L;
                }
                else if (picArray[i][j].pictureType == PictureEnum.TMinus)
                {
                    picArray[i][j].pictureType = PictureEnum.LMinus;
                }
                for (int n = rows - 1; n >= 0; n--)
                {
                    // n + 1 is always a valid row here because the bottom row is excluded.
                    if (n != i)
                    {
                        //如果下一行是白色、RMinus，那么替换I，T和TMinus
                        if (picArray[n + 1][j].pictureType == PictureEnum.White || picArray[n + 1][j].pictureType == PictureEnum.RMinus || picArray[n + 1][j].pictureType == PictureEnum.Nothing)
                        {
                            if (picArray[n][j].pictureType == PictureEnum.I)
                            {
                                picArray[n][j].pictureType = PictureEnum.White;
                            }
                            else if (picArray[n][j].pictureType == PictureEnum.T)
                            {
                                picArray[n][j].pictureType = PictureEnum.L;
                            }
                            else if (picArray[n][j].pictureType == PictureEnum.TMinus)
                            {
                                picArray[n][j].pictureType = PictureEnum.LMinus;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 将数组转换为字符串
        /// </summary>
        /// <param name="picArray">PicArray</param>
        private void ArrayToString(ref PicArrayItem[][] picArray, int rows, int columns)
        {
            ItemInfo tempItem = null;
            for (int i = 0; i < rows; i++)
            {
                // The item is read from column 0 of the row. An untouched row has the default
                // index 0, so it looks up the first item but renders an empty div, because its
                // first cell is Nothing.
                tempItem = m_finalItemInfo[picArray[i][0].itemIndex];
                if (tempItem != null)
                {
                    m_HtmlStringBuilder.Append(m_Div);
                    // Reads cells left to right until the first Nothing or the last column. Cells
                    // to the right of an item's own connector are never set, so each row ends
                    // right after the item.
                    for (int j = 0; j < columns && picArray[i][j].pictureType != PictureEnum.Nothing; j++)
                    {
                        switch (picArray[i][j].pictureType)
                        {
                            case PictureEnum.I:
                                m_HtmlStringBuilder.Append(m_ImgLeft).Append(m_src).Append(m_I).Append(m_ImgRight);
                                break;
                            case PictureEnum.L:
                                m_HtmlStringBuilder.Append(m_ImgLeft).Append(m_src).Append(m_L).Append(m_ImgRight).Append(m_Font).Append(HtmlText(tempItem.Number)).Append(m_SlashFont);
                                break;
                            case PictureEnum.LMinus:
                                m_HtmlStringBuilder.Append(m_ImgLeft).Append(m_src).Append(m_Lminus).Append(m_ImgRight).Append(m_Font).Append(HtmlText(tempItem.Number)).Append(m_SlashFont);
                                break;
                            case PictureEnum.RMinus:
                                m_HtmlStringBuilder.Append(m_ImgLeft).Append(m_src).Append(m_Rminus).Append(m_ImgRight).Append(m_Font).Append(HtmlText(tempItem.Number)).Append(m_SlashFont);
                                break;
                            case PictureEnum.T:
                                m_HtmlStringBuilder.Append(m_ImgLeft).Append(m_src).Append(m_T).Append(m_ImgRight).Append(m_Font).Append(HtmlText(tempItem.Number)).Append(m_SlashFont);
                                break;
                            case PictureEnum.TMinus:
                                m_HtmlStringBuilder.Append(m_ImgLeft).Append(m_src).Append(m_Tminus).Append(m_ImgRight).Append(m_Font).Append(HtmlText(tempItem.Number)).Append(m_SlashFont);
                                break;
                            case PictureEnum.White:
                                m_HtmlStringBuilder.Append(m_ImgLeft).Append(m_src).Append(m_White).Append(m_ImgRight);
                                break;
                            default:
                                break;
                        }
                    }
                    m_HtmlStringBuilder.Append(m_SlashDiv);
                }
            }
        }

        /// <summary>
        /// 得到树深度
        /// </summary>
        /// <param name="parentArray">当前层</param>
        /// <param name="childArray">下一层</param>
        /// <param name="depth">树深度</param>
        private void GetDepth(ref List<BOMItemInfo> parentArray, ref List<BOMItemInfo> childArray, ref int depth)
        {
            // Processes one level of the tree per call: it collects the succeeded children of the
            // current level into childArray, then recurses on a copy of them until a level has no
            // succeeded children.
            childArray.Clear();
            for (int i = 0; i < parentArray.Count; i++)
            {
                bool haveChild = false;
                BOMItemInfo parentBOMInfo = parentArray[i];

                if (parentBOMInfo == null || parentBOMInfo.BOM == null)
                {
                    continue;
                }

                // Failed nodes are neither counted nor expanded; the root (-1) is always expanded,
                // whatever its Succeed value.
                if (!parentBOMInfo.Succeed && parentBOMInfo.ItemIndex != -1)
                {
                    continue;
                }

                if (parentBOMInfo.BOM.Count != 0)
                {
                    for (int j = 0; j < parentBOMInfo.BOM.Count; j++)
                    {
                        BOMItemInfo tempItemInfo = parentBOMInfo.BOM[j];
                        if (tempItemInfo.Succeed)
                        {
                            childArray.Add(tempItemInfo);
                            haveChild = true;
                        }
                    }
                }
                // Adds one per parent with a succeeded child, not one per level. For a root with
                // two children that both have children, the depth becomes 3 although the drawing
                // needs 2 columns.
                if (haveChild)
                {
                    depth++;
                }
            }
            if (childArray.Count == 0)
            {
                return;
            }
            parentArray.Clear();
            // A new list is created because childArray is cleared at the start of the recursive
            // call; sharing one list would empty the level being read.
            parentArray = new List<BOMItemInfo>(childArray);
            GetDepth(ref parentArray, ref childArray, ref depth);
        }

        /// <summary>
        /// 得到从父项起所有子项的个数
        /// </summary>
        /// <param name="nowBOMArray">当前层</param>
        /// <param name="childArray">下一层</param>
        /// <param name="width">个数</param>
        private void GetWidth(ref List<BOMItemInfo> nowBOMArray, ref List<BOMItemInfo> childArray, ref int width)
        {
            // Same level-by-level walk as GetDepth, but it sums how many children each expanded
            // node has, across all levels below the starting item.
            childArray.Clear();
            for (int i = 0; i < nowBOMArray.Count; i++)
            {
                BOMItemInfo tempBOM = nowBOMArray[i];
                if (tempBOM == null)
                {
                    continue;
                }

                if (tempBOM.BOM == null)
                {
                    continue;
                }

                if (!tempBOM.Succeed && tempBOM.ItemIndex != -1)
                {
                    continue;
                }

                if (tempBOM.BOM.Count != 0)
                {
                    // All children are counted, failed ones included, but only succeeded ones are
                    // expanded. Example: an item with children A1 (succeeded, one child) and A2
                    // (failed, three children) gets width 2 + 1 = 3.
                    width += tempBOM.BOM.Count;
                    for (int j = 0; j < tempBOM.BOM.Count; j++)
                    {
                        BOMItemInfo tempItemInfo = tempBOM.BOM[j];
                        if (tempItemInfo.Succeed)
                        {
                            childArray.Add(tempItemInfo);
                        }
                    }
                }
            }
            if (childArray.Count == 0)
            {
                return;
            }
            nowBOMArray.Clear();
            // Copied for the same reason as in GetDepth: childArray is cleared at the start of the
            // next call.
            nowBOMArray = new List<BOMItemInfo>(childArray);
            GetWidth(ref nowBOMArray, ref childArray, ref width);
        }

        /// <summary>
        /// 显示非成功的Item项信息
        /// </summary>
        /// <param name="parentBOM">非成功项的父项</param>
        private void GenerateFailedItems(BOMItemInfo parentBOM)
        {
            // Writes one table row for each failed child in preorder over the whole tree, using
            // the number and title from FinalItemInfo and a restriction text chosen from the
            // node's RestrictionStatus.
            if (parentBOM == null)
            {
                return;
            }

            if (parentBOM.BOM == null)
            {
                return;
            }

            int itemCount = parentBOM.BOM.Count;    //子节点个数
            if (itemCount == 0)
            {
                return;
            }

            for (int i = 0; i < itemCount; i++)
            {
                BOMItemInfo itemInfo = parentBOM.BOM[i];
                // An index already visited is not listed again. Because every visited index is
                // recorded, a failed occurrence that follows a succeeded occurrence of the same
                // item is not listed either.
                if (!itemInfo.Succeed && !m_putItemIndex.Contains(itemInfo.ItemIndex))
                {
                    m_HtmlStringBuilder.Append(m_Tr);
                    m_HtmlStringBuilder.Append(m_TdWidth1).Append(m_Div).Append(m_ImgLeft).Append(m_src).Append(m_White).Append(m_ImgRight).Append(m_Font)
                        .Append(HtmlText(m_finalItemInfo[itemInfo.ItemIndex].Number)).Append(m_SlashFont).Append(m_SlashDiv).Append(m_SlashTd);
                    m_HtmlStringBuilder.Append(m_TdWidth2).Append(m_Div).Append(m_ImgLeft).Append(m_src).Append(m_White).Append(m_ImgRight).Append(m_Font)
                        .Append(HtmlText(m_finalItemInfo[itemInfo.ItemIndex].Title)).Append(m_SlashFont).Append(m_SlashDiv).Append(m_SlashTd);

                    #region RestrictionStatus
                    string restrictionString = "";

                    // Each known status maps to a localized text. The two lifecycle-related
                    // statuses insert a lifecycle definition name read from the server through the
                    // current connection.
                    switch (itemInfo.RestrictionStatus)
                    {
                        case RestrictionStatus.ExportFatalError:
                            restrictionString = Resource.Restriction_exportError;
                            break;
                        case RestrictionStatus.ExportPending:
                            {
                                // This makes a service call per listed row with this status, so
                                // building a report can depend on a live connection.
                                string lifecycle = ItemServices.Instance.GetLifeCycleDefById(ConnectionManager.Instance.Connection, 1L).Name;
                                restrictionString = string.Format(Resource.Restriction_lifecycle, HtmlText(lifecycle));
                                break;
                            }
                        case RestrictionStatus.ExportUnselected:
                            restrictionString = Resource.Restriction_userUnselected;
                            break;
                        case RestrictionStatus.ExportWIP:
                            {
                                string lifecycle = ItemServices.Instance.GetLifeCycleDefById(ConnectionManager.Instance.Connection, 0L).Name;
                                restrictionString = string.Format(Resource.Restriction_lifecycle, HtmlText(lifecycle));
                                break;
                            }
                        case RestrictionStatus.Ignore:
                            restrictionString = Resource.Restriction_ignore;
                            break;
                        case RestrictionStatus.CanNotImport:
                            restrictionString = Resource.Restriction_canNotImport;
                            break;
                        case (RestrictionStatus.Unknown):
                            restrictionString = Resource.Restriction_unknown;
                            break;
                        case RestrictionStatus.ExportParentNotExported:
                            restrictionString = Resource.Restriction_parentCanNotBeExported;
                            break;
                        case RestrictionStatus.AttachmentImportFailed:
                            restrictionString = Resource.Restriction_attachmentImportFailed;
                            break;
                        default:
                            // Unmapped statuses fall back to the enum member name, so new statuses
                            // still show something readable.
                            restrictionString = itemInfo.RestrictionStatus.ToString();
                            break;
                    } 
                    #endregion
                    
                    m_HtmlStringBuilder.Append(m_TdWidth2).Append(m_Div).Append(m_ImgLeft).Append(m_src).Append(m_White).Append(m_ImgRight).Append(m_Font)
                        .Append(restrictionString).Append(m_SlashFont).Append(m_SlashDiv).Append(m_SlashTd);
                    m_HtmlStringBuilder.Append(m_SlashTr);
                }
                // Recorded after the row check for succeeded and failed nodes alike, and before
                // recursing, so duplicates deeper in the subtree are suppressed as well.
                m_putItemIndex.Add(itemInfo.ItemIndex);
                // Recurses into every child, succeeded or failed.
                GenerateFailedItems(itemInfo);
            }
        }

        /// <summary>
        /// 根据树形结构生成Title, Type, Unit
        /// </summary>
        /// <param name="picArray">二维数组</param>
        /// <param name="rows">行数</param>
        /// <param name="columns">列数</param>
        /// <param name="columnType">列</param>
        private void GenerateTitleTypeUnit(ref PicArrayItem[][] picArray, int rows, int columns, ColumnEnum columnType)
        {
            ItemInfo tempItem = null;
            // Opens one table cell for the chosen column, fills it with one div per grid row, then
            // closes it. The divs keep each value on the same line as its tree row.
            switch (columnType)
            {
                case ColumnEnum.Title:
                    m_HtmlStringBuilder.Append(m_TdWidth2);
                    break;
                case ColumnEnum.Type:
                    m_HtmlStringBuilder.Append(m_TdWidth3);
                    break;
                case ColumnEnum.Unit:
                    m_HtmlStringBuilder.Append(m_TdWidth4);
                    break;
                default:
                    break;
            }
            // Uses the same row order and column-0 indexes as ArrayToString; this shared order is
            // what keeps the columns aligned.
            for (int i = 0; i < rows; i++)
            {
                tempItem = m_finalItemInfo[picArray[i][0].itemIndex];
                if (tempItem != null)
                {
                    // A white spacer image leads each value, matching the indentation of the
                    // header row above.
                    m_HtmlStringBuilder.Append(m_Div).Append(m_ImgLeft).Append(m_src).Append(m_White).Append(m_ImgRight);
                    switch (columnType)
                    {
                        case ColumnEnum.Title:
                            m_HtmlStringBuilder.Append(m_Font).Append(HtmlText(tempItem.Title)).Append(m_SlashFont);
                            break;
                        case ColumnEnum.Type:
                            m_HtmlStringBuilder.Append(m_Font).Append(HtmlText(tempItem.DisplayType)).Append(m_SlashFont);
                            break;
                        case ColumnEnum.Unit:
                            m_HtmlStringBuilder.Append(m_Font).Append(HtmlText(tempItem.UoM)).Append(m_SlashFont);
                            break;
                        default:
                            break;
                    }
                    m_HtmlStringBuilder.Append(m_SlashDiv);
                }
            }
            // The cell is closed even for a column type that opened none above.
            m_HtmlStringBuilder.Append(m_SlashTd);
        }

        /// <summary>
        /// Writes the attachment rows for the children of parentBOM, then recurses into children
        /// while an attachment count is known. Each succeeded item gets a number cell spanning its
        /// attachment rows, or a single "no attachments" row.
        /// </summary>
        private void GenerateAttachmet(BOMItemInfo parentBOM)
        {
            if (parentBOM == null || parentBOM.BOM == null)
                return;

            int itemCount = parentBOM.BOM.Count;    //子节点个数

            for (int i = 0; i < itemCount; i++)
            {
                BOMItemInfo itemInfo = parentBOM.BOM[i];

                // Called on the child so that, when the child itself has attachments,
                // m_itemAttachmentCount becomes that child's count. Otherwise the value left by an
                // earlier call stays.
                CalculateAttachmentCount(itemInfo);
                // The row span is the attachment count plus one. Example: an item with 2
                // attachments gets ROWSPAN 3, so its number cell covers the rows opened for each
                // attachment.
                int attmtRows = (m_itemAttachmentCount + 1);
                string mStrAttmtRows = attmtRows.ToString();
                ItemInfo tempItem = null;
                // Failed children get no rows here, but the second loop below still recurses into
                // them.
                if (itemInfo.Succeed)
                {
                    if (m_summaryType == SummaryTypeEnum.ImportSummary)
                    {
                        tempItem = m_finalItemInfo[itemInfo.ItemIndex];
                        if (tempItem != null)
                        {
                            if (tempItem.Attachments != null && tempItem.Attachments.Count != 0)
                            {
                                m_HtmlStringBuilder.Append(m_TdSeparateLeft);
                                m_HtmlStringBuilder.Append(mStrAttmtRows).Append(m_TdSeparateRight).Append(m_Div).Append(m_ImgLeft).Append(m_src).Append(m_White).Append(m_ImgRight)
                                     .Append(m_Font).Append(HtmlText(m_finalItemInfo[itemInfo.ItemIndex].Number)).Append(m_SlashFont);
                                m_HtmlStringBuilder.Append(m_SlashDiv);
                                m_HtmlStringBuilder.Append(m_SlashTd);
                                for (int j = 0; j < tempItem.Attachments.Count; j++)
                                {
                                    m_HtmlStringBuilder.Append(m_Tr);
                                    m_HtmlStringBuilder.Append(m_TdWidth2);
                                    m_HtmlStringBuilder.Append(m_Div).Append(m_ImgLeft).Append(m_src).Append(m_White).Append(m_ImgRight);
                                    // Shows the text after the last backslash. With no backslash,
                                    // LastIndexOf gives -1 and the whole name is kept, so
                                    // "C:\a\b.idw" becomes "b.idw" and "b.idw" stays as it is.
                                    string fileNameShow = tempItem.Attachments[j].Name.Substring(tempItem.Attachments[j].Name.LastIndexOf(@"\") + 1);
                                    string commentStr = SetAttmtComment(j, fileNameShow, tempItem);
                                    m_HtmlStringBuilder.Append(m_Font).Append(commentStr).Append(m_SlashFont);
                                    m_HtmlStringBuilder.Append(m_SlashTd);
                                    m_HtmlStringBuilder.Append(m_SlashDiv);
                                    m_HtmlStringBuilder.Append(m_SlashTr);
                                }
                            }
                            else //  No attachments in this item
                            {
                                // An item without attachments gets a single row, so its row span
                                // is fixed at 1.
                                int i_no_Attachment = 1;
                                m_HtmlStringBuilder.Append(m_Tr);
                                m_HtmlStringBuilder.Append(m_TdSeparateLeft);
                                m_HtmlStringBuilder.Append(i_no_Attachment.ToString()).Append(m_TdSeparateRight).Append(m_Div).Append(m_ImgLeft).Append(m_src).Append(m_White).Append(m_ImgRight)
                                        .Append(m_Font).Append(HtmlText(m_finalItemInfo[itemInfo.ItemIndex].Number)).Append(m_SlashFont);
                                m_HtmlStringBuilder.Append(m_SlashDiv);
                                m_HtmlStringBuilder.Append(m_SlashTd);

                                m_HtmlStringBuilder.Append(m_TdWidth5).Append(m_Div).Append(m_ImgLeft).Append(m_src).Append(m_White).Append(m_ImgRight)
                                    .Append(m_Font).Append(m_summaryattaNoAttachments).Append(m_SlashFont);
                                m_HtmlStringBuilder.Append(m_SlashDiv);
                                m_HtmlStringBuilder.Append(m_SlashTd);

                                m_HtmlStringBuilder.Append(m_SlashTr);
                            }
                        }
                    }
                    else
                    {
                        tempItem = m_finalItemInfo[itemInfo.ItemIndex];
                        if (tempItem != null)
                        {
                            if (tempItem.Attachments != null && tempItem.Attachments.Count != 0)
                            {
                                m_HtmlStringBuilder.Append(m_TdSeparateLeft);
                                m_HtmlStringBuilder.Append(mStrAttmtRows).Append(m_TdSeparateRight).Append(m_Div).Append(m_ImgLeft).Append(m_src).Append(m_White).Append(m_ImgRight)
                                     .Append(m_Font).Append(HtmlText(m_finalItemInfo[itemInfo.ItemIndex].Number)).Append(m_SlashFont);
                                m_HtmlStringBuilder.Append(m_SlashDiv);
                                m_HtmlStringBuilder.Append(m_SlashTd);
                                for (int j = 0; j < tempItem.Attachments.Count; j++)
                                {
                                    m_HtmlStringBuilder.Append(m_Tr);
                                    m_HtmlStringBuilder.Append(m_TdWidth2);
                                    m_HtmlStringBuilder.Append(m_Div).Append(m_ImgLeft).Append(m_src).Append(m_White).Append(m_ImgRight);
                                    string fileNameShow = tempItem.Attachments[j].Name.Substring(tempItem.Attachments[j].Name.LastIndexOf(@"\") + 1);
                                    string commentStr = string.Empty;
                                    // For exports, a file marked as inside the package is reported
                                    // as not accessible instead of getting the file-name comment.
                                    if (tempItem.Attachments[j].IsInPackage)
                                    {
                                        commentStr = m_summaryattaFileNotAccess;
                                    }
                                    else
                                    {
                                        commentStr = SetAttmtComment(j, fileNameShow, tempItem);
                                    }
                                    m_HtmlStringBuilder.Append(m_Font).Append(commentStr).Append(m_SlashFont);
                                    m_HtmlStringBuilder.Append(m_SlashTd);
                                    m_HtmlStringBuilder.Append(m_SlashDiv);
                                    m_HtmlStringBuilder.Append(m_SlashTr);
                                }
                            }
                            else //  No attachments in this item
                            {
                                int i_no_Attachment = 1;
                                m_HtmlStringBuilder.Append(m_TdSeparateLeft);
                                m_HtmlStringBuilder.Append(i_no_Attachment.ToString()).Append(m_TdSeparateRight).Append(m_Div).Append(m_ImgLeft).Append(m_src).Append(m_White).Append(m_ImgRight)
                                     .Append(m_Font).Append(HtmlText(m_finalItemInfo[itemInfo.ItemIndex].Number)).Append(m_SlashFont);
                                m_HtmlStringBuilder.Append(m_SlashDiv);
                                m_HtmlStringBuilder.Append(m_SlashTd);

                                m_HtmlStringBuilder.Append(m_TdWidth5).Append(m_Div).Append(m_ImgLeft).Append(m_src).Append(m_White).Append(m_ImgRight)
                                    .Append(m_Font).Append(m_summaryattaNoAttachments).Append(m_SlashFont);
                                m_HtmlStringBuilder.Append(m_SlashDiv);
                                m_HtmlStringBuilder.Append(m_SlashTd);

                                m_HtmlStringBuilder.Append(m_SlashTr);
                            }
                        }
                    }               

                }
            }

            // Second pass: after all rows for this level are written, it descends into each child.
            // Once any attachment has been found the count stays nonzero, so every child is
            // visited from then on.
            for (int i = 0; i < parentBOM.BOM.Count; i++)
            {
                BOMItemInfo itemInfo = parentBOM.BOM[i];

                // The count is refreshed for each child before the test, so a child whose subtree
                // has attachments is entered even if no earlier sibling had any.
                CalculateAttachmentCount(itemInfo);
                if (m_itemAttachmentCount != 0)
                {
                    GenerateAttachmet(itemInfo);
                }
            }
        }
    }
}
