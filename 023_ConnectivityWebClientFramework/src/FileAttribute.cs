namespace Connectivity.WebClient.Framework
{
	/// <summary>
	/// Names of file attributes used as property keys.
	/// </summary>
	public class FileAttribute
	{
		/// <summary>
		/// Released revision
		/// </summary>
   	public const string RevisionConsumable = "ReleasedRevision";
	}
}
