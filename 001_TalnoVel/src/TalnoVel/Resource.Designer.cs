namespace TalnoVel
{
	using System.Drawing;
	using System.Resources;

	/// <summary>
	/// Typed access to the images of TalnoVel.Resource; its strings are read through
	/// Utility.ResourceFile.
	/// </summary>
	internal class Resource
	{
		private static ResourceManager resourceMan;

		internal Resource()
		{
		}

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
				{
					resourceMan = new ResourceManager("TalnoVel.Resource", typeof(Resource).Assembly);
				}
				return resourceMan;
			}
		}

		internal static Icon App
		{
			get { return (Icon)ResourceManager.GetObject("App"); }
		}

		internal static Bitmap AutodeskLogo
		{
			get { return (Bitmap)ResourceManager.GetObject("AutodeskLogo"); }
		}

		internal static Bitmap ContextBk
		{
			get { return (Bitmap)ResourceManager.GetObject("ContextBk"); }
		}

		internal static Bitmap NavigationBk
		{
			get { return (Bitmap)ResourceManager.GetObject("NavigationBk"); }
		}

		internal static Bitmap V_TopBanner
		{
			get { return (Bitmap)ResourceManager.GetObject("V_TopBanner"); }
		}

		internal static Bitmap VC_TopBanner
		{
			get { return (Bitmap)ResourceManager.GetObject("VC_TopBanner"); }
		}

		internal static Bitmap VP_TopBanner
		{
			get { return (Bitmap)ResourceManager.GetObject("VP_TopBanner"); }
		}

		internal static Bitmap VW_TopBanner
		{
			get { return (Bitmap)ResourceManager.GetObject("VW_TopBanner"); }
		}
	}
}
