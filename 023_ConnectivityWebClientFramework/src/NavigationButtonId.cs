/*
 * Exposes fixed HTML element ids for the navigation buttons as shared NavigationButtonId
 * instances, whose ToString returns the wrapped id so pages can emit or compare them as text.
 */
namespace Connectivity.WebClient.Framework
{
	/// <summary>
	/// Being abstract, it cannot be instantiated; its fields are read statically.
	/// </summary>
	public abstract class NavigationButtonIds
	{
		private const string Items   = "idItemsBtn";
		private const string Files   = "idFilesBtn";
		private const string PlotMgr = "idPlotMgrBtn";
		private const string PlotMtr = "idPlotMtrBtn";
		private const string Config  = "idConfigBtn";
		
		public static NavigationButtonId ItemsButtonId = new NavigationButtonId(Items);
		public static NavigationButtonId FilesButtonId = new NavigationButtonId(Files);
		public static NavigationButtonId ConfigButtonId = new NavigationButtonId(Config);
		public static NavigationButtonId PlotMgrButtonId = new NavigationButtonId(PlotMgr);
	}
	
	public class NavigationButtonId
	{
		private string m_id = string.Empty;
		public NavigationButtonId(string id)
		{
            m_id = id;
		}
		
		   
        public override string ToString() 
      {
				return m_id;
		}
    }
}
