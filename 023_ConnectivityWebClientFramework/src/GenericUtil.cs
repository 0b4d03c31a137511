/*
 * Shared web-client helpers: static readers of appSettings values and storage paths, GridEX pager
 * and row formatting, and building and decorating property definitions. Cookie access is the only
 * instance part. Every cookie name passes through LocalizeCookieToServerAndVault, so one logical
 * name is stored separately for each server and vault of the current logon, and GridState relies
 * on this for its cookies.
 */
namespace Connectivity.WebClient.Framework
{
	using System; 
	using System.IO; 
	using System.Configuration; 
	using System.Collections.Generic; 
	using System.Text; 
	using System.Web;

	// Import 
	using Janus.Web.GridEX; 
	using Autodesk.Connectivity.WebServices; 
	using Connectivity.Request.Foundation.Currency; 
	using Connectivity.Request.Document.Currency; 

	public class GenericUtil
	{
		#region Constants
		public const string CurrentPageIndex = "CurrentPageIndex";
		public const string Filter = "Filter";
		public const string LifeCycleIndex = "LifeCycleIndex";

		/// <summary>
		/// Suffixes added to a system property's SystemName to name its derived date-only and
		/// time-only definitions.
		/// </summary>
		private const string TIME_ONLY_EXTENSION = "!timeonly";
		private const string DATE_ONLY_EXTENSION = "!dateonly";
		#endregion

		#region Public static interfaces
		/// <summary>
		/// Returns null for a missing key; any exception from the lookup is traced and then
		/// rethrown to the caller.
		/// </summary>
		public static string ReadConfigString(string csKey)
		{
			string value = "null";

			try
			{
				value = ConfigurationManager.AppSettings[csKey];
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.WriteLine(ex);
				throw ex;
			}

			return value;
		}

		/// <summary>
		/// Path.Combine joins the virtual root and ImagePath with a backslash, e.g. "/web" and
		/// "img" give "/web\img"; a rooted setting replaces the root entirely.
		/// </summary>
		public static string GetImagePath()
		{
			string imagePath = ReadConfigString("ImagePath");
			return Path.Combine(HttpContext.Current.Request.ApplicationPath, imagePath);
		}

		/// <summary>
		/// No separator is inserted, so the ConfigPath setting must begin with one to form a valid
		/// subpath under the storage root.
		/// </summary>
		public static string GetConfigPath()
		{
			return GetCommonStorageRoot() + ReadConfigString("ConfigPath");
		}

		/// <summary>
		/// Falls back to 25 when PageSize is missing (int.Parse(null) throws) or is not an integer.
		/// </summary>
		public static int GetPageSize()
		{
			int pageSize = 25;
			try
			{
				pageSize = int.Parse(ReadConfigString("PageSize"));
			}
			catch
			{
			}

			return pageSize;
		}

        /// <summary>
        ///  Get root path of folder : %PROGRAMDATA%\Autodesk\WebClient 2014
        /// </summary>
        public static string GetCommonStorageRoot()
        {
            // The fixed subfolder is appended with a leading backslash, so the result has no
            // trailing separator.
            string commonApplicationDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            commonApplicationDataPath += @"\Autodesk\WebClient 2014";  //  Append

            return commonApplicationDataPath;
        }

        /// <summary>
        /// True for any preview value that contains "true" in any case, e.g. "True"; a missing
        /// parameter gives false.
        /// </summary>
        public static bool IsPrintView()
        {
            HttpRequest request = HttpContext.Current.Request;
            string preview = request.QueryString["preview"];
            return (preview != null && preview.ToLower().Contains("true"));
        }
		#endregion

		#region Public static helper methods
		/// <summary>
		/// Casts the top pager panels at fixed positions 0 and 2 through 6 to their expected types,
		/// so a grid laid out differently throws. In print view the four navigation captions become
		/// a single space.
		/// </summary>
		public static void GlobGridTopPanelText(GridEX grid)
		{
			ResourceUtil res = new ResourceUtil("Resource");
			GridEXPageNavigatorItemCountPanel itemCount = (GridEXPageNavigatorItemCountPanel)grid.PageNavigatorSettings.TopPageNavigatorPanels[0];
			itemCount.ItemsText = res.GetString("IDS_GRID_TOPPANEL_ITEMCOUNT_TEXT");
			GridEXPageNavigatorPreviousBlockPanel prevBlock = (GridEXPageNavigatorPreviousBlockPanel)grid.PageNavigatorSettings.TopPageNavigatorPanels[2];
			prevBlock.PreviousBlockText = IsPrintView() ? " " : res.GetString("IDS_GRID_TOPPANEL_PREVIOUSBLOCK_TEXT");
			GridEXPageNavigatorPreviousPagePanel prevPage = (GridEXPageNavigatorPreviousPagePanel)grid.PageNavigatorSettings.TopPageNavigatorPanels[3];
			prevPage.PreviousPageText = IsPrintView() ? " " : res.GetString("IDS_GRID_TOPPANEL_PREVIOUSPAGE_TEXT");
			GridEXPageNavigatorPageSelectorDropDownPanel pageSel = (GridEXPageNavigatorPageSelectorDropDownPanel)grid.PageNavigatorSettings.TopPageNavigatorPanels[4];
			pageSel.PagesSelectorText = res.GetString("IDS_GRID_TOPPANEL_PAGESELECT_TEXT");
			GridEXPageNavigatorNextPagePanel nextPage = (GridEXPageNavigatorNextPagePanel)grid.PageNavigatorSettings.TopPageNavigatorPanels[5];
			nextPage.NextPageText = IsPrintView() ? " " : res.GetString("IDS_GRID_TOPPANEL_NEXTPAGE_TEXT");
			GridEXPageNavigatorNextBlockPanel nextBlock = (GridEXPageNavigatorNextBlockPanel)grid.PageNavigatorSettings.TopPageNavigatorPanels[6];
			nextBlock.NextBlockText = IsPrintView() ? " " : res.GetString("IDS_GRID_TOPPANEL_NEXTBLOCK_TEXT");
		}

		/// <summary>
		/// Only record rows are rewritten; header, group and other row types pass through
		/// unchanged.
		/// </summary>
		public static void OnFormattingRow(object sender, RowLoadEventArgs e)
		{
			if (e.Row.RowType == RowType.Record)
			{
				foreach (GridEXCell cell in e.Row.Cells)
				{
					// Image columns use the cell's own Image, or else the value of the
					// ImageDataMember column, as src. A failed lookup, such as a null value, is
					// swallowed and leaves the text unchanged.
					if (cell.Column.ImageDataMember != String.Empty)
					{
						try
						{
							string image = cell.Image != String.Empty ? cell.Image : e.Row.Cells[cell.Column.ImageDataMember].Value.ToString();
							cell.Text = "<img src='" + image + "' border='0' />";
						}
						catch
						{
						}

						// When the column also has a link member, the link becomes only a tooltip,
						// not an anchor.
						if (cell.Column.LinkDataMember != String.Empty)
						{
							try
							{
								cell.ToolTipText = cell.Link != String.Empty ? cell.Link : e.Row.Cells[cell.Column.LinkDataMember].Value.ToString();
							}
							catch
							{
							}
						}
					}
					else if (cell.Column.LinkDataMember != String.Empty)
					{
						//  Add tool tip to each hypper link  - consumed by Print View
						cell.ToolTipText = HttpContext.Current.Server.HtmlDecode(cell.Text);

						//  Add hypperlink - consumed by Normal View
						try
						{
							// The cell's own Link wins over the LinkDataMember column value. The
							// tooltip above was taken before this wrapping, so it holds the plain
							// text.
							string link = cell.Link != String.Empty ? cell.Link : e.Row.Cells[cell.Column.LinkDataMember].Value.ToString();
							// Only the href is HTML-encoded; cell.Text goes inside the anchor as
							// it is.
							cell.Text = "<a href=\"" + HttpContext.Current.Server.HtmlEncode(link) + "\">" + cell.Text + "</a>";
						}
						catch
						{
						}
					}
				}
			}
		} 

		/// <summary>
		/// Sets Expires on the cookie that setCookie returned after adding it to the response. The
		/// two-argument overload sets no expiry, which gives a browser-session cookie.
		/// </summary>
		public void SetCookie(string cookieName, string cookieValue, DateTime expires)
		{
			HttpCookie cookie = setCookie(cookieName, cookieValue);
			cookie.Expires = expires;
		}

		public void SetCookie(string cookieName, string cookieValue)
		{
			setCookie(cookieName, cookieValue);
		}

		/// <summary>
		/// Starts from the request's cookie under the localized name, or a new one, then sets the
		/// value and adds the cookie to the response for the browser.
		/// </summary>
		public HttpCookie setCookie(string cookieName, string cookieValue)
		{
			cookieName = LocalizeCookieToServerAndVault(cookieName);

			//Retrieve the existing cookie if any
			HttpCookie cookie = HttpContext.Current.Request.Cookies.Get(cookieName);

			//Create the cookie if it's null
			if (cookie == null)
			{
				cookie = new HttpCookie(cookieName);
			}

			//Update the cookie value
			cookie.Value = cookieValue;

			//Modify the cookie if it already exists or Add it if it's a new one
			HttpContext.Current.Response.Cookies.Add(cookie);

			return cookie;
		}

		/// <summary>
		/// Returns the empty string, not null, when no such cookie came with the request.
		/// </summary>
		public string GetCookie(string cookieName)
		{

			cookieName = LocalizeCookieToServerAndVault(cookieName);

			HttpCookie cookie = HttpContext.Current.Request.Cookies[cookieName];
			if (cookie != null)
			{
				return cookie.Value;
			}
			return string.Empty;
		}

		/// <summary>
		/// Null and empty both count as missing, so a cookie set to "" yields defaultValue.
		/// </summary>
		public string GetCookie(string cookieName, string defaultValue)
		{
			string value = GetCookie(cookieName);
			if (value == null || string.Empty == value)
			{
				return defaultValue;
			}
			return value;
		}

		/// <summary>
		/// Logon info is loaded on every call. For example, server "srv", vault "Docs" and name
		/// "PSE#Files#Page" become "srv|Docs|PSE#Files#Page", which keeps grid state apart for each
		/// vault.
		/// </summary>
		public string LocalizeCookieToServerAndVault(string cookieName)
		{
			PSSecurityContext context = new PSSecurityContext();
			context.LoadLogonInfo();
			if (context != null)
			{
				return string.Format("{0}|{1}|{2}", context.Server, context.Vault, cookieName);
			}
			return cookieName;
		}

        /// <summary>
        /// This method is used to load all local defined property definitions
        /// </summary>
		public static List<PropertyDefinition> LoadLocalPropertyDefinitions(PropertyDefinitionDictionary existingPropDefs)
		{
			ResourceUtil resourceUtil = new ResourceUtil("Resource");
			List<PropertyDefinition> localPropertyDefinitions = new List<PropertyDefinition>();

			// These are derived from existing Date/Time properties in the system
			foreach (PropertyDefinition pd in existingPropDefs.Values)
			{
				// Each system DateTime property yields two definitions with id 0 that depend on
				// it. For example, SystemName "Created" gives "Created!dateonly" formatted "d" and
				// "Created!timeonly" formatted "t". Their display names are filled from resource
				// formats with the source DisplayName.
				if (pd.DataType == PropertyDefinition.EDataType.DateTime && pd.IsSystem)
				{
					PropertyDefinition dateOnlyPropDef = new PropertyDefinition(0, pd.AssociatedEntityClasses, pd.SystemName + DATE_ONLY_EXTENSION, string.Format(resourceUtil.GetString("dateOnlyCustomProperty"), pd.DisplayName), pd.DataType);
					dateOnlyPropDef.FormatString = "d";
					dateOnlyPropDef.Dependencies.Add(pd);
					localPropertyDefinitions.Add(dateOnlyPropDef);

					PropertyDefinition timeOnlyPropDef = new PropertyDefinition(0, pd.AssociatedEntityClasses, pd.SystemName + TIME_ONLY_EXTENSION, string.Format(resourceUtil.GetString("timeOnlyCustomProperty"), pd.DisplayName), pd.DataType);
					timeOnlyPropDef.Dependencies.Add(pd);
					timeOnlyPropDef.FormatString = "t";
					localPropertyDefinitions.Add(timeOnlyPropDef);
				}
			}
			return localPropertyDefinitions;
		}

        /// <summary>
        /// Converts <code>Autodesk.Connectivity.WebServices.PropDef</code> proxy to 
        /// <code>Connectivity.Request.Foundation.Currency.PropertyDefinition</code> object
        /// </summary>
		public static PropertyDefinition convertProxyToPropertyDefinition(PropDef serverState, PropDefInfo propInfo)
		{
			// A null server definition yields null; propInfo is dereferenced below, so it must not
			// be null.
			if (serverState == null)
			{
				return null;
			}

			PropertyDefinition.EDataType dataType = serverState.Typ;
			bool isSystem = serverState.IsSys;
			PropertyDefinition.EBasicSearch basicSearchState = serverState.IsBasicSrch ? PropertyDefinition.EBasicSearch.BasicSearch : PropertyDefinition.EBasicSearch.None;

			// Only string properties can be basic-searched; any other type is Disqualified even
			// when the server flags it as basic-searchable.
			if (dataType != PropertyDefinition.EDataType.String)
			{
				basicSearchState = PropertyDefinition.EBasicSearch.Disqualified;
			}

            // The entity classes argument is passed as null, and a null ListValArray gives a null
            // value list.
            PropertyDefinition propDef = new PropertyDefinition(serverState.Id,
                                             null,
                                             serverState.SysName,
                                             serverState.DispName,
                                             dataType,
                                             isSystem,
                                             serverState.DfltVal,
                                             ToEnumeratedValueList(propInfo.ListValArray),
                                             serverState.IsAct,
                                             basicSearchState);

			// DateTime properties get the general "g" date-and-time format.
			if (propDef.DataType == PropertyDefinition.EDataType.DateTime)
			{
				propDef.FormatString = "g";
			}

			return propDef;
		}

		public static void DecoratePropertyDefinitions(PropertyDefinitionDictionary propDefs)
		{
			decorateCompliancePropDef(propDefs, "Compliance");
			decorateCompliancePropDef(propDefs, "Compliance(Ver)");
		}

		// Private methods
		private static void decorateCompliancePropDef(PropertyDefinitionDictionary propDefs, string compliancePropDefId)
		{
			// Any exception, such as a non-numeric value failing Convert.ToInt32, is swallowed and
			// leaves that definition's remaining values with their original display text.
			try
			{
				PropertyDefinition propDef = null;
				if (propDefs.ContainsKey(compliancePropDefId))
				{
					propDef = propDefs[compliancePropDefId];
				}
				if(propDef != null)
				{
					foreach(PropertyDefinition.EnumeratedValue enumValue in propDef.ValueList)
					{
						// Values that match no case fall to default and keep their display text.
						ComplianceEnum compliance = (ComplianceEnum)(Convert.ToInt32(enumValue.Value));
						switch(compliance)
						{
							case ComplianceEnum.Compliant:
							{
								enumValue.Display = PropertyValues.ComplianceStrings.Compliant;
								break;
							}
							case ComplianceEnum.NonCompliantFormat:
							{
								enumValue.Display = PropertyValues.ComplianceStrings.NonCompliantFormat;
								break;
							}
							case ComplianceEnum.NonCompliantWriteBack:
							{
								enumValue.Display = PropertyValues.ComplianceStrings.NonCompliantWriteBack;
								break;
							}
							case ComplianceEnum.NonCompliantWriteBackAndFormat:
							{
								enumValue.Display = PropertyValues.ComplianceStrings.NonCompliantWriteBackAndFormat;
								break;
							}
							case ComplianceEnum.CompliancePending:
							{
								enumValue.Display = PropertyValues.ComplianceStrings.CompliancePending;
								break;
							}
							case ComplianceEnum.ComplianceError:
							{
								enumValue.Display = PropertyValues.ComplianceStrings.ComplianceError;
								break;
							}
							case ComplianceEnum.NotCalculated:
							{
								enumValue.Display = PropertyValues.ComplianceStrings.NotCalculated;
								break;
							}
							default:
							{
								break;
							}
						}
					}
				}
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Null input returns null; an empty array returns an empty list.
		/// </summary>
		private static IList<PropertyDefinition.EnumeratedValue> ToEnumeratedValueList(object[] valueList)
		{
			List<PropertyDefinition.EnumeratedValue> list = null;
			if (valueList != null)
			{
				list = new List<PropertyDefinition.EnumeratedValue>();
				foreach (object item in valueList)
				{
					list.Add(new PropertyDefinition.EnumeratedValue(item));
				}
			}
			return list;
		}
		#endregion
	}
}
