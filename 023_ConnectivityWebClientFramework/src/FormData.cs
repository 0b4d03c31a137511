/*
 * Holds one name/value pair; the constructor replaces both empty-string defaults.
 */
namespace Connectivity.WebClient.Framework
{
	public class FormData
	{
		public string	Name = string.Empty;
		public string	Value = string.Empty;

		public FormData(string name, string value)
		{
			Name = name;
			Value = value;		
		}
	}
}
