/*
 * Turns a possibly comma-separated locale string into a CultureInfo, falling back to en-us.
 */
namespace Connectivity.WebClient.Framework
{
	using System.Globalization;

	public class LocaleUtil
	{
		public LocaleUtil()
		{
		}

		/// <summary>
		/// Only the first comma-separated entry is used, e.g. "fr-FR,en;q=0.8" gives fr-FR. A name
		/// that CultureInfo rejects, like "en;q=0.8", falls back to en-us.
		/// </summary>
		public static CultureInfo GetCultureInfo(string localeId)
		{
			if (localeId != null)
			{
				localeId = GetFirstLocaleId(localeId);
			}
			else
			{
				localeId = "en-us";
			}

			try
			{
				return new CultureInfo(localeId);
			}
			catch
			{
				return new CultureInfo("en-us");
			}
		}

		/// <summary>
		/// Input must not be null; without a comma it is returned unchanged.
		/// </summary>
		public static string GetFirstLocaleId(string inputLocaleId)
		{
			if (inputLocaleId.IndexOf(",") != -1)
			{
				string[] splitLocales = inputLocaleId.Split(new char[] { ',' });
				inputLocaleId = splitLocales[0];
			}
			return inputLocaleId;
		}
	}
}
