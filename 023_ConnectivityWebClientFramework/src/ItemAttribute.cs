namespace Connectivity.WebClient.Framework
{
	/// <summary>
	/// Names of item attributes used as property keys.
	/// </summary>
	public class ItemAttribute
	{
		/// <summary>
		/// attribute name of category glyph
		/// </summary>
   	public const string CategoryGlyph = "CategoryGlyph";
		/// <summary>
		/// attribute name of category glyph of version
		/// </summary>
   	public const string CategoryGlyphVer = "CategoryGlyph(Ver)";
    
    /// <summary>
		/// attribute name of category display name
		/// </summary>
   	public const string CategoryNameVer = "CategoryName(Ver)";

	}
}
