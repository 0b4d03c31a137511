using System;
using System.Text;
using System.Xml;
using System.IO;

namespace Connectivity.Web.Services
{
    /// <summary>
    /// Provides a handler for entity data command requests. It outputs the request data as an
    /// EntityDataCommandRequest.acr file attachment.
    /// </summary>
    public class EntityDataCommandRequest : System.Web.UI.Page
    {
        // The string constants used to create the EntityDataCommandRequest.acr file's content.

        private const string XML_VERSION  = "1.0";
        private const string XML_ENCODING = "utf-8";

        private const string DOCUMENT_NODE_NAME = "ADM";
        private const string SCHEMA = "http://schemas.autodesk.com/msd/plm/ExplorerAutomation/2004-11-01";

        private const string SERVER_NODE_NAME = "Server";

        private const string VAULT_NODE_NAME = "Vault";
        private const string VAULT_REQUEST_NAME = "Vault";

        private const string OPERATIONS_NODE_NAME = "Operations";

        private const string OPERATION_NODE_NAME = "Operation";

        private const string OBJECT_TYPE_ATTR_NAME = "ObjectType";
        private const string OBJECT_TYPE_REQUEST_NAME = "ObjectType";

        private const string OBJECT_ID_NODE_NAME = "ObjectID";
        private const string OBJECT_ID_REQUEST_NAME = "ObjectID";

        private const string COMMAND_NODE_NAME = "Command";
        private const string COMMAND_REQUEST_NAME = "Command";

        private const string kResponseFileExt = "acr";

        /// <summary>
        /// Builds the .acr document from query-string values and sends it as a file attachment for
        /// a desktop client to open.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // Use an XmlDocument object to represent the content of the EntityDataCommandRequest.acr file.

            XmlDocument doc = new XmlDocument();

            try
            {
                // Format:  <?xml version="1.0" encoding="utf-8" ?>

                XmlDeclaration decl = doc.CreateXmlDeclaration(XML_VERSION, XML_ENCODING, null);
                doc.AppendChild(decl);

                XmlElement docNode = doc.CreateElement(DOCUMENT_NODE_NAME, SCHEMA);
                doc.AppendChild(docNode);

                // Format:  <ADM xmlns="http://schemas.autodesk.com/msd/plm/ExplorerAutomation/2004-11-01">

                // Format:  <Server>ServerName</Server>, prefixed with https:// for secure requests

                XmlNode chlNode = doc.CreateElement(SERVER_NODE_NAME, SCHEMA);
                // Only https gets an explicit scheme prefix; for http the element holds just host
                // and port, for example "server:8080".
                string serverUriString = string.Empty;
                if (Request.Url.Scheme == "https")
                    serverUriString = "https://";
                serverUriString += Request.Url.Authority;
                chlNode.InnerText = serverUriString;
                docNode.AppendChild(chlNode);

                // Format:  <Vault>VaultName</Vault>

                chlNode = doc.CreateElement(VAULT_NODE_NAME, SCHEMA);
                // A missing Vault parameter leaves the element with empty text rather than
                // omitting it.
                chlNode.InnerText = Request.QueryString[VAULT_REQUEST_NAME];
                docNode.AppendChild(chlNode);

                // Format:
                //   <Operations>
                //     <Operation ObjectType="333">
                XmlNode opsNode = doc.CreateElement(OPERATIONS_NODE_NAME, SCHEMA);
                docNode.AppendChild(opsNode);

                XmlNode opNode = doc.CreateElement(OPERATION_NODE_NAME, SCHEMA);
                opsNode.AppendChild(opNode);

                // The attribute is created without the schema namespace, so it stays unqualified
                // while the elements sit in the default namespace.
                XmlAttribute objectTypeAttr = doc.CreateAttribute(OBJECT_TYPE_ATTR_NAME);
                objectTypeAttr.Value = Request.QueryString[OBJECT_TYPE_REQUEST_NAME];
                opNode.Attributes.Append(objectTypeAttr);

                // Format:  <ObjectID>2</ObjectID>

                chlNode = doc.CreateElement(OBJECT_ID_NODE_NAME, SCHEMA);
                chlNode.InnerText = Request.QueryString[OBJECT_ID_REQUEST_NAME];
                opNode.AppendChild(chlNode);

                // Optional format:  <Command>CheckOut</Command>

                if (Request.QueryString[COMMAND_REQUEST_NAME] != null)
                {
                    chlNode = doc.CreateElement(COMMAND_NODE_NAME, SCHEMA);
                    chlNode.InnerText = Request.QueryString[COMMAND_REQUEST_NAME];
                    opNode.AppendChild(chlNode);
                }
            }
            catch( Exception )
            {
                // Reset doc on failure.
                doc = new XmlDocument();
            }

            // Write doc to a string and indent to enhance human readability.

            StringBuilder sb = new StringBuilder();
            StringWriter sw = new StringWriter(sb);

            // The writer is not flushed or closed here; output relies on what reaches the
            // StringBuilder once WriteTo returns.
            XmlTextWriter xtw = new XmlTextWriter(sw);
            xtw.Formatting = Formatting.Indented;
            doc.WriteTo(xtw);  

            // Clear any previously set headers.

            Response.ClearHeaders();

            // Write the indented string to the EntityDataCommandRequest.acr file.

            Response.ContentType = "application/" + kResponseFileExt;
            // The attachment disposition makes browsers save or hand off the file instead of
            // rendering it.
            Response.AppendHeader("content-disposition", "attachment;filename=EntityDataCommandRequest." + kResponseFileExt);
            Response.Write(sb.ToString());
        }

        #region Web Form Designer generated code
        override protected void OnInit(System.EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    
            this.Load += new System.EventHandler(this.Page_Load);
        }
        #endregion
    }
}
