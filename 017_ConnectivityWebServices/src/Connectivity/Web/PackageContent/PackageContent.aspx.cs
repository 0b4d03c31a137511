namespace Connectivity.Web.PackageContent
{
  public class PackageContent : System.Web.UI.Page
  {
    private void Page_Load(object sender, System.EventArgs e)
    {
      // query string by name value
      System.Collections.Specialized.NameValueCollection collection
        = Request.QueryString;

      if (collection == null || collection.Count == 0)
        return;

      // read from query string. assume first pair is UID
      string pvUID = collection[0];
      // The normalised UID is used both for lookup and as the download filename.
      pvUID = pvUID.ToUpper();
      pvUID = pvUID.Trim();

      string pathString;
      long length = 0;

      Connectivity.Package.Util.PackageContentManager contentManager 
        = new Connectivity.Package.Util.PackageContentManager();

      pathString = contentManager.GetContentAsPhysicalPathname( pvUID );

      // determine file length
      try
      {
        // The file is opened only to read its length for the Content-Length header, and closed
        // before WriteFile streams it.
        System.IO.FileStream theFileStream = System.IO.File.OpenRead( pathString );
        length = theFileStream.Length;
        theFileStream.Close();
      }
      catch
      {
        // Any open failure, such as a missing or unreadable file, surfaces as this one generic
        // exception, and the original cause is dropped.
        throw new System.Exception( "Can not open ERP content" );
      }

      // Clearing buffered page output means only the file bytes are sent.
      Response.Clear();
      // ContentType = application/octet-stream - force download
      Response.ContentType = "application/octet-stream";
      Response.AddHeader("Content-Disposition", "attachment; filename="
                         + pvUID);
      Response.AddHeader("Content-Length", length.ToString());
      Response.WriteFile( pathString );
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

    public PackageContent()
    {
    }
  }
}
