/*
 * Shows one item revision as a form that is either editable or read-only, and prints the same data
 * as a page. ExplorerDataModel and Mode must be set before ItemRevision, because the ItemRevision
 * setter and the methods it calls read both. The setter chooses which revision object to hold,
 * fetches the item categories once, and then runs three steps in order: ConfigureUI sets read-only
 * state and visibility by mode and by whether the revision is the latest, Populate fills the
 * fields, unit list, attachments grid and property grid, and CheckAllConstraints validates them.
 * Text box and combo handlers write edits straight back to the held revision and set the dirty and
 * saved flags that IsDirty reports. Changing the item type rebuilds the property grid from the new
 * category's property definitions and records which rows were added automatically or by hand, and
 * the grid's validation handler uses that record to refuse removing required properties.
 * CreateView draws the page for Print and PrintPreview.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Autodesk.DataManagement.Client.Framework.Forms;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;
using Connectivity.Application.VaultBase;
using Connectivity.Common;
using Connectivity.Explorer.Document;
using Connectivity.Explorer.Foundation;
using Connectivity.Explorer.Framework;
using Connectivity.Request.Document.Currency;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Request.Foundation.Requests;
using Connectivity.Services.Item;
using DevExpress.XtraPrinting;
using Autodesk.DataManagement.Client.Framework;

namespace Connectivity.Explorer.Item
{
	/// <summary>
	/// Implements IPrintProvider and ICommandPlugin; DefaultProviderSet returns this control as the
	/// print provider, and IsEnabled reports every provider type as enabled.
	/// </summary>
	public class GeneralControl : System.Windows.Forms.UserControl, IPrintProvider, ICommandPlugin
	{
		/// <summary>
		/// Class to sort list of uom by name
		/// </summary>
		internal class UomCompare: IComparer<UnitOfMeasure>
		{
			#region IComparer<UnitOfMeasure> Members

			public int Compare(UnitOfMeasure x, UnitOfMeasure y)
			{
				return (string.Compare(x.UnitName, y.UnitName));
			}

			#endregion
		}

		/// <summary>
		/// Page layout constants used only by the print methods. Labels sit between x 0 and
		/// LABEL_WIDTH, values start at LABEL_WIDTH + 1 in a box TEXT_WIDTH wide, and
		/// PrintTextValue wraps any value whose measured width is more than MAX_TEXT_WIDTH.
		/// </summary>
		private const int LABEL_WIDTH = 150;
		private const int TEXT_WIDTH = 600;
		private const int HEADER_FONT_SIZE = 12;
		private const int REGULAR_FONT_SIZE = 10;
		/// <summary>
		/// Extra vertical pixels below each printed line; some print steps add a literal 2 instead
		/// of this constant.
		/// </summary>
		private const int LINE_SPACING = 2;
		/// <summary>
		/// Vertical gap CreateView and DrawGrids leave between printed sections.
		/// </summary>
		private const int SECTION_SPACING = 30;
		private const int MAX_TEXT_WIDTH = 430;
		private const string FONT_NAME = "Arial";

		/// <summary>
		/// Colours used only when printing: text, cell background, and the background of grid
		/// header cells.
		/// </summary>
		private System.Drawing.Color m_fontColor = Color.Black;
		private System.Drawing.Color m_backgroundColor = Color.White;
		private System.Drawing.Color m_gridHeaderColor = Color.LightGray;

		private System.Windows.Forms.TextBox m_txtItemType;
		private System.Windows.Forms.TextBox m_txtItemTitle;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox m_txtItemRevDescription;
		private System.Windows.Forms.TextBox m_txtItemNumber;
		private System.Windows.Forms.ComboBox m_comboType;
		private System.Windows.Forms.Label m_lblUnit;
		private System.Windows.Forms.Label m_lblDescription;
		private System.Windows.Forms.Label m_lblType;
		private System.Windows.Forms.Label m_lblTitle;
		private System.Windows.Forms.Label m_lblNumber;
		private System.Windows.Forms.Label m_lblLastUpdated;
		private System.Windows.Forms.Label m_lblLastUpdatedBy;
		private System.Windows.Forms.Label m_lblState;
		private System.Windows.Forms.Label m_lblProperties;
		private System.Windows.Forms.Label m_lblAssocFiles;
		private System.Windows.Forms.Label m_lblRevision;
		private DevExpress.XtraEditors.PictureEdit m_ItemRevThumbnail;
		private TableLayoutPanel tableLayoutPanel1;
		private Panel panel1;
		private Panel panel3;
		private ComboBox m_comboUnit;
		private TextBox m_txtItemRevUnit;
		private Panel panel2;

		/// <summary>
		/// Revision currently shown; the edit handlers write title, number, description, unit and
		/// category straight into its ItemRevision.
		/// </summary>
		private ItemRevisionExplorerObject m_ItemRevision;
		/// <summary>
		/// Assigned through ExplorerDataModel. The ItemRevision setter and Populate call it, so it
		/// has to be set before the first revision arrives.
		/// </summary>
		private ItemDataMgr m_itemDataMgr = null;
		/// <summary>
		/// Kept in a field so the ItemRevision setter can detach and reattach the same delegate
		/// around a refresh.
		/// </summary>
		private EventHandler m_typeSelectEventHandler = null;
		/// <summary>
		/// Makes the Mode setter load the fallback thumbnail image only the first time it runs.
		/// </summary>
		private bool m_bImagesLoaded = false;
		private string m_currentRev = null;
		private Image m_appImage = null;
		private ComponentMode m_mode = ComponentMode.NotSet;
		/// <summary>
		/// Set by every edit handler and by ReloadAttachments; cleared by RefreshData and at the
		/// end of Populate. IsDirty also checks the two grids.
		/// </summary>
		private bool m_blnDirty = false;
		/// <summary>
		/// Always true in NEW_MODE. When false, ConfigureUI makes everything read-only and
		/// SetDisplayNumber does nothing.
		/// </summary>
		private bool m_bIsLatestRev = false;
		private bool m_ignoreSelectionChanged = false;	//flag to indicate when the selection changed event should be
														//ignored. This is needed for data binding when the UOM is reset
														//during datasource assignment.
		private bool m_propertyGridInitialized = false;
		private ItemProperties m_itemProperties = null;
		/// <summary>
		/// Filled once: every enabled category plus the revision's own category, so a disabled
		/// current type can still be shown by name.
		/// </summary>
		private List<EntityCategory> m_itemTypesList;
		/// <summary>
		/// Controls both the one-time category fetch in the ItemRevision setter and the one-time
		/// property grid load in Populate; Populate sets it to true.
		/// </summary>
		private bool m_bInitialed = false;
		/// <summary>
		/// True while nothing has changed since the last load. Edit handlers clear it, and Populate
		/// clears the dirty flag only while it is true.
		/// </summary>
		private bool m_isSaved;
		private bool m_isResetItemRevision = false;	//true when Reset Item Revision command is executed
		/// <summary>
		/// First revision given to the setter. In EDIT_MODE, a later assignment of a revision that
		/// is the latest puts this object back instead.
		/// </summary>
		private ItemRevisionExplorerObject m_originalItemRevision;
		/// <summary>
		/// Keys are the property definition ids of the selected category. The type handler rebuilds
		/// it on each change, and the validation handler refuses to delete or undo these ids.
		/// </summary>
		private Dictionary<long, PropertyDefinition> m_requiredPropDefHash = new Dictionary<long, PropertyDefinition>();	//for NEW_MODE and EDIT_MODE gui check
		/// <summary>
		/// Ids the user attached through the properties dialog; the undo check in the validation
		/// handler leaves them alone.
		/// </summary>
		private List<long> m_manuallyAddedPropDefs = new List<long>();
		/// <summary>
		/// Ids added only because the newly selected category requires them. In EDIT_MODE these
		/// rows are dropped on the next type change, and the list is cleared and refilled each
		/// time.
		/// </summary>
		private List<long> m_autoAddedPropDefs = new List<long>();
		/// <summary>
		/// SystemName of the content source provider for the first Reference or Vault attachment,
		/// or empty. ItemUI.IsPropertyEditable uses it to decide whether a property is read-only.
		/// </summary>
		private string m_contentSourceProviderId = string.Empty;
		private ExtendedErrorProvider m_extendedErrorProvider;
		private PropertiesControl m_PropertiesGridCtrl;
		/// <summary>
		/// While false, the ItemRevision setter stores the incoming revision as both current and
		/// original; resetting it through RevisionInitialized makes the next revision the new
		/// original.
		/// </summary>
		private bool m_bRevisionInitialized = false;
		private System.Windows.Forms.TextBox m_txtItemRevState;
		private System.Windows.Forms.TextBox m_txtLastUpdatedBy;
		private System.Windows.Forms.TextBox m_txtItemRevNumber;
		private System.Windows.Forms.TextBox m_txtLastUpdateDateTime;
		private ItemAssocFilesControl m_AssocFilesGridCtrl;
		private ToolTip m_itemNumberTooltip;
		private ToolTip m_titleTooltip;
		private ToolTip m_descriptionTooltip;

		/// <summary>
		/// The unit combo, property validation and file-link events are wired here. The type combo
		/// handler is only created here and is attached later by the ItemRevision setter, so type
		/// selections have no effect until a revision is loaded.
		/// </summary>
		public GeneralControl()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Starts out saved, so a first Populate with no edits ends with a clean dirty flag.
			m_isSaved = true;

			m_typeSelectEventHandler = new EventHandler(m_comboType_SelectedIndexChanged);

			this.m_comboUnit.SelectedIndexChanged += new EventHandler(m_comboUnit_SelectedIndexChanged);
			this.m_PropertiesGridCtrl.ValidateProperty += new EventHandler(PropertiesGridCtrl_ValidateProperty);
			this.m_AssocFilesGridCtrl.FileLinkChangedEvent += new ItemAssocFilesControl.FileLinkChangedEventHandler(m_AssocFilesGridCtrl_FileLinkChangedEvent);
		}

		/// <summary>
		/// The setter casts to ItemDataMgr, so a model of any other type throws
		/// InvalidCastException. The same manager is passed on to the attached-files grid.
		/// </summary>
		public IExplorerDataModel ExplorerDataModel
		{
			set
			{
				m_itemDataMgr = (ItemDataMgr)value;
				m_AssocFilesGridCtrl.ExplorerDataModel = m_itemDataMgr;
			}

			get
			{
				return m_itemDataMgr;
			}
		}

		#region ICommandPlugin Members

		/// <summary>
		/// Builds a new provider set on every read, carrying only this control as its print
		/// provider.
		/// </summary>
		public CommandProviderSet DefaultProviderSet
		{
			get
			{
				// Enable the print functions for this plugin
				CommandProviderSet cps = new CommandProviderSet();
				cps.PrintProvider = this;

				return cps;
			}
		}

		#endregion

		/// <summary>
		/// Write-only. Besides storing the mode, the first call loads the image Populate shows when
		/// a revision has no thumbnail.
		/// </summary>
		public ComponentMode Mode
		{
			set
			{
				this.m_mode = value;
				if (!m_bImagesLoaded)
				{
					m_appImage = FrameworkImages.GetImage(FrameworkImages.ImageIds32.CompanySetupInfo);
					m_bImagesLoaded = true;
				}
			}
		}

		public bool Initialed
		{
			set
			{
				m_bInitialed = value;
			}
		}

		/// <summary>
		/// The value is kept only in EDIT_MODE or NEW_MODE and is forced to false otherwise. When
		/// true, Populate skips the first property grid load and does not clear the dirty flag.
		/// </summary>
		public bool IsResetItemRevision
		{
			set
			{
				if ((m_mode == ComponentMode.EDIT_MODE) ||
					(m_mode == ComponentMode.NEW_MODE))
				{
					m_isResetItemRevision = value;
				}
				else
				{
					m_isResetItemRevision = false;
				}
			}
		}

		public bool isLatestVersion
		{
			get
			{
				return m_bIsLatestRev;
			}
		}

		/// <summary>
		/// Setting this to false lets the next ItemRevision assignment replace the stored original
		/// revision.
		/// </summary>
		public bool RevisionInitialized
		{
			set
			{
				m_bRevisionInitialized = value;
			}
		}
		/// <summary>
		/// A null value is ignored. Otherwise the setter decides which revision to hold, refreshes
		/// the whole form and revalidates it. For example, in EDIT_MODE a first call with revision
		/// A holds A and stores A as original. A later call with B holds B if B is not the latest,
		/// and falls back to A if B is the latest.
		/// </summary>
		public ItemRevisionExplorerObject ItemRevision
		{
			set
			{
				ItemRevisionExplorerObject revision = value;

				if (revision != null)
				{
					// check if selected revision is latest
					if (m_mode != ComponentMode.NEW_MODE)
						m_bIsLatestRev = m_itemDataMgr.IsLatestVersion(revision.ItemRevision);
					else
						m_bIsLatestRev = true;

					if (!m_bRevisionInitialized)
					{
						this.m_ItemRevision = revision;
						this.m_originalItemRevision = m_ItemRevision;
						m_bRevisionInitialized = true;
					}
					else if (m_bIsLatestRev && m_mode == ComponentMode.EDIT_MODE)
					{
						this.m_ItemRevision = this.m_originalItemRevision;
					}
					else
					{
						this.m_ItemRevision = revision;
					}

					// unbind item type change delegate so that these events do not fire till everything is refreshed
					this.m_comboType.SelectedIndexChanged -= m_typeSelectEventHandler;

					// Categories are requested only while m_bInitialed is false, and by then
					// m_ItemRevision is already set so its category can be kept even if disabled.
					if (!m_bInitialed)
					{
						// Only query the data set on the first call
						GetAvailableCategories request = new GetAvailableCategories(ConnectionManager.Instance.Connection, "ITEM");
						RequestRuntimeManager.Instance.RequestExecutor.Execute(request);

						m_itemTypesList = new List<EntityCategory>();
						foreach (EntityCategory category in request.Result)
						{
							if (category.IsEnabled ||
								category.ID == m_ItemRevision.ItemRevision.CategoryId)
							{
								m_itemTypesList.Add(category);
							}
						}
					}

					// ConfigureUI must run first, because it gives the type combo the DataSource
					// that Populate searches with FindStringExact. Constraints are checked only
					// after the fields are filled.
					ConfigureUI();
					Populate();

					CheckAllConstraints();

					// reassociate change delegate to handle UI messages
					this.m_comboType.SelectedIndexChanged += m_typeSelectEventHandler;
					// A new item gets one forced pass of the type handler, which loads its
					// category's properties and sets the starting revision number.
					if (m_mode == ComponentMode.NEW_MODE)
						m_comboType_SelectedIndexChanged(m_comboType, EventArgs.Empty);
				}

			}
		}

		public PropertiesControl PropertyControl
		{
			get
			{
				return m_PropertiesGridCtrl;
			}
		}

		/// <summary>
		/// True if this control or either grid has unsaved changes.
		/// </summary>
		public bool IsDirty()
		{
			return m_blnDirty || m_PropertiesGridCtrl.IsDirty || m_AssocFilesGridCtrl.IsDirty();
		}

		public bool FileCloaked()
		{
			return m_AssocFilesGridCtrl.FileCloaked();
		}

		/// <summary>
		/// Marks the form changed and reassigns the same revision to the attachments grid so it
		/// reloads its rows.
		/// </summary>
		public void ReloadAttachments()
		{
			m_blnDirty = true;
			m_isSaved = false;
			m_AssocFilesGridCtrl.ItemRevision = m_ItemRevision.ItemRevision;
		}

		/// <summary>
		/// Clears only this control's own flag; the grids keep their dirty state, so IsDirty can
		/// still return true.
		/// </summary>
		public void RefreshData()
		{
			m_blnDirty = false;
		}

		/// <summary>
		/// Ignored unless the revision is the latest. Assigning the text raises
		/// m_txtItemNumber_TextChanged, which copies the number into the revision and marks the
		/// form dirty.
		/// </summary>
		public void SetDisplayNumber(string number)
		{
			if (this.m_bIsLatestRev)
			{
				this.m_txtItemNumber.Text = number;
				ShowTooltip(m_itemNumberTooltip, m_txtItemNumber);
			}
		}

		/// <summary>
		/// Measures the text with no width limit and sets a tooltip only when the text is wider
		/// than the box. For example, text that measures 700 px in a 400 px box gets the full text
		/// as tooltip, while shorter text sets an empty tooltip, which removes any earlier one.
		/// </summary>
		private void ShowTooltip(System.Windows.Forms.ToolTip tt, System.Windows.Forms.TextBox tb)
		{
			using (System.Drawing.Graphics g = System.Drawing.Graphics.FromHwnd(tb.Handle))
			{
				System.Drawing.SizeF size = g.MeasureString(tb.Text, tb.Font, int.MaxValue);
				if (size.Width > tb.Width)
				{
					tt.SetToolTip(tb, tb.Text);
				}
				else
				{
					tt.SetToolTip(tb, string.Empty);
				}
			}
		}

		/// <summary>
		/// Copies the held revision into every field and grid. Because assigning Text raises the
		/// TextChanged handlers, which set m_blnDirty and clear m_isSaved when the text differs,
		/// the block at the end decides whether the form ends up clean.
		/// </summary>
		private void Populate()
		{
			// Outside preview, policies are always validated. In preview they are validated only
			// when a Compliance property exists and its value for this revision is not
			// NON_COMPLIANT.
			m_PropertiesGridCtrl.ValidatePolicies = false;
			if (m_mode != ComponentMode.PREVIEW_MODE)
			{
				m_PropertiesGridCtrl.ValidatePolicies = true;
			}
			else
			{
				// We want to show the compliance setting to the user if possible in preview mode.
				PropertyDefinition complianceDef = FoundationRequestWrapper.GetPropertyDefinition("Compliance");

				if (complianceDef != null)
				{
					Connection conn = Connectivity.Application.VaultBase.ConnectionManager.Instance.Connection;
					List<Connectivity.Request.Foundation.Currency.IEntity> entities = new List<Connectivity.Request.Foundation.Currency.IEntity>(1);
					entities.Add(m_ItemRevision.ItemRevision);
					List<PropertyDefinition> propDefs = new List<PropertyDefinition>(1);
					propDefs.Add(complianceDef);
					GetPropertyValues propValReq = new GetPropertyValues(conn, entities, propDefs);
					RequestRuntimeManager.Instance.RequestExecutor.Execute(propValReq);
					// Only the first returned value is read, and only if it is an enumerated
					// value; its Value is converted to int and cast to ComplianceEnum.
					if (propValReq.Result.GetValues().Count > 0)
					{
						PropertyDefinition.EnumeratedValue enumVal = propValReq.Result.GetValues()[0].Value as PropertyDefinition.EnumeratedValue;

						if (enumVal != null)
						{
							ComplianceEnum comp = (ComplianceEnum)Convert.ToInt32(enumVal.Value);

							// We need to allow a user to change compliance of an item even if sources
							// exist.  If they change compliance from Non-Compliant to something else
							// and save any required sources must exist.
							if (comp != ComplianceEnum.NON_COMPLIANT)
							{
								m_PropertiesGridCtrl.ValidatePolicies = true;
							}
						}
					}
				}
			}

			m_currentRev = m_ItemRevision.ItemRevision.Revision;

			List<FileAssociation> fileRevAssoc = m_ItemRevision.ItemRevision.GetFileAssociations(ConnectionManager.Instance.Connection,
				FileAssociation.AssociationType.Attachment);

			// The loop stops at the first Reference or Vault attachment whichever way the lookup
			// turns out; a null provider gives an empty id. If no attachment qualifies, the id
			// keeps the value left by an earlier call.
			if (fileRevAssoc.Count > 0)
			{
				foreach (FileAssociation assoc in fileRevAssoc)
				{
					if (assoc.FileLinkType == ItemFileLinkType.Reference ||
						assoc.FileLinkType == ItemFileLinkType.Vault)
					{
						ContentSourceProvider csProvider = RequestWrapper.GetContentSourceProviderRequestWrapper(assoc.FileIterationID);
						if (csProvider != null)
						{
							m_contentSourceProviderId = csProvider.SystemName;
							break;
						}
						else
						{
							m_contentSourceProviderId = string.Empty;
							break;
						}
					}
				}
			}

			m_txtItemNumber.Text = m_ItemRevision.ItemRevision.ItemNumber;
			ShowTooltip(m_itemNumberTooltip, m_txtItemNumber);

			m_txtItemTitle.Text = m_ItemRevision.ItemRevision.Title;
			ShowTooltip(m_titleTooltip, m_txtItemTitle);

			// determine current rev/commit item type name
			string itemTypeName = null;
			// itemTypeName stays null when the revision's category is not in m_itemTypesList.
			foreach (EntityCategory category in m_itemTypesList)
			{
				if (category.ID == m_ItemRevision.ItemRevision.CategoryId)
				{
					itemTypeName = category.Name;
					break;
				}
			}

			// set item type name in UI
			if (m_comboType.DataSource != null && m_bIsLatestRev)
			{
				// pulldown:
				int index = m_comboType.FindStringExact(itemTypeName);
				m_comboType.SelectedIndex = index;
			}
			else
			{
				// readonly textfield:
				m_txtItemType.Text = itemTypeName;
			}

			// Falls back to the image loaded by the Mode setter.
			System.Drawing.Image img = m_ItemRevision.Thumbnail;
			if (img != null)
				m_ItemRevThumbnail.Image = img;
			else
				m_ItemRevThumbnail.Image = m_appImage;

			// An unknown lifecycle shows the Name of a newly constructed LifeCycleDefinition
			// instead.
			LifeCycleDefinition lifeCycle = m_itemDataMgr.GetLifeCycleDefinition(m_ItemRevision.ItemRevision.LifecycleID);
			if (lifeCycle == null)
				lifeCycle = new LifeCycleDefinition();
			m_txtItemRevState.Text = lifeCycle.Name;

			//get the list of uom
			List<UnitOfMeasure> list = m_itemDataMgr.GetUnitsOfMeasure();
			this.m_ignoreSelectionChanged = true;	//because of the binding this call will also cause an object
													//to get changed since the UOM will be reset to the selected index
													//The flag is to prevent this
			List<UnitOfMeasure> uomList = new List<UnitOfMeasure>(list);
			UomCompare cmp = new UomCompare();
			uomList.Sort(cmp);
			m_comboUnit.DataSource = uomList;

			// The stored unit is matched by its display string, so the selection depends on
			// GetUnitOfMeasure(...).ToString() equalling an entry's display text.
			m_comboUnit.SelectedIndex = m_comboUnit.FindStringExact(m_itemDataMgr.GetUnitOfMeasure(m_ItemRevision.ItemRevision.UnitOfMeasureId).ToString()); //display
			this.m_ignoreSelectionChanged = false;

			m_txtItemRevNumber.Text = m_ItemRevision.ItemRevision.Revision;
			m_txtItemRevDescription.Text = m_ItemRevision.ItemRevision.Description;
			ShowTooltip(m_descriptionTooltip, m_txtItemRevDescription);
			m_txtItemRevUnit.Text = m_ItemRevision.ItemRevision.Unit;

			m_txtLastUpdatedBy.Text = m_ItemRevision.ItemRevision.LastModUserName;
			m_txtLastUpdateDateTime.Text = Utilities.ConvertTimeToLocalCultureString(m_ItemRevision.ItemRevision.LastModDate);

			// Show assoc files..
			m_AssocFilesGridCtrl.ItemRevision = m_ItemRevision.ItemRevision;

			// On the first load, the property grid is filled from the revision's user-defined
			// properties, unless a reset is in progress. The form is then treated as saved.
			if (m_bInitialed == false)
			{
				if (!m_isResetItemRevision)
				{
					this.RefreshUDPControl();
				}
				m_bInitialed = true;
				m_isSaved = true;
			}

			//clear dirty flag if everything is consistent after reset or reset all
			if (m_isSaved && !m_isResetItemRevision)
			{
				m_blnDirty = false;
			}
		}

		/// <summary>
		/// Reloads the revision's user-defined properties and rebuilds the property grid. It is
		/// read-only in read-only or preview mode, and otherwise read-only unless the revision is
		/// the latest. The grid gets the category, the selected definitions, the rows and a new
		/// context menu.
		/// </summary>
		private void RefreshUDPControl()
		{
			m_ItemRevision.RefreshUDPs();

			List<PropertyDefinition> selectedUDPDef = m_ItemRevision.UDPs.SelectedDefs;

			//update properties control only if latest revision
			if (m_mode == ComponentMode.OPEN_READONLY_MODE || m_mode == ComponentMode.PREVIEW_MODE)
			{
				this.m_PropertiesGridCtrl.ReadOnly = true;
			}
			else
			{
				this.m_PropertiesGridCtrl.ReadOnly = !isLatestVersion;
			}

			EntityCategory cat = FoundationRequestWrapper.GetCategoryFromId(m_ItemRevision.ItemRevision.CategoryId);
			m_PropertiesGridCtrl.Category = cat;

			m_requiredPropDefHash.Clear();

			List<PropertyDefinition> selected = new List<PropertyDefinition>();
			foreach (PropertyDefinition pd in selectedUDPDef)
				selected.Add(pd);

			m_PropertiesGridCtrl.PropertyDefinitions = selected;
			m_itemProperties = m_ItemRevision.UDPs;

			// Add required properties to property grid if these
			// are not already in the property grid
			List<ItemProperty> itemPropertiesList = m_itemProperties.GetPropertyList();
			List<PropertyItem> items = new List<PropertyItem>();

			foreach (KeyValuePair<long, PropertyDefinition> kvp in m_requiredPropDefHash)
			{
				PropertyDefinition p = kvp.Value;

				if (p != null)
				{
					bool IsRequiredPropExistingInPropertyGrid = false;
					foreach (ItemProperty itemProp in itemPropertiesList)
					{
						if (itemProp.PropertyItem.PropertyDefinitionID == p.Id)
						{
							IsRequiredPropExistingInPropertyGrid = true;
							break;
						}
					}

					if (!IsRequiredPropExistingInPropertyGrid)
					{
						PropertyItem requiredProp = new PropertyItem(
							m_ItemRevision.ItemRevision.RevisionID,
							p,
							p.DefaultValue);

						items.Add(requiredProp);
					}

				}
			}

			// The revision's existing properties are appended in the order GetPropertyList returns
			// them.
			foreach (ItemProperty item in itemPropertiesList)
			{
				items.Add(item.PropertyItem);
			}

			if (m_mode == ComponentMode.OPEN_READONLY_MODE || m_mode == ComponentMode.PREVIEW_MODE)
			{
				this.m_PropertiesGridCtrl.EnableContextMenu = false;
			}
			// A new context menu is created on each call; Dispose releases whichever menu the grid
			// holds at the end.
			this.m_PropertiesGridCtrl.CommandMenu = CommandManager.CreateContextMenu(this, ExplorerApp.Application.CommandConfiguration, "Item.ModifyPropertiesContextMenu");
			m_PropertiesGridCtrl.PropertyItems = items;
		}

		/// <summary>
		/// Opens the dialog listing every definition known to the grid, with the currently attached
		/// ids ticked; Cancel changes nothing. On OK, rows whose id the dialog no longer returns
		/// are removed. Returned ids without a row get a new row with the definition's default
		/// value and are recorded as manually added.
		/// </summary>
		public void AddNewUserDefinedPropDefs()
		{
			List<long> attachedProperties = new List<long>();
			for (int idx = 0; idx < m_PropertiesGridCtrl.PropertyItems.Count; idx++)
			{
				PropertyItem prop = m_PropertiesGridCtrl.PropertyItems[idx] as PropertyItem;
				attachedProperties.Add(prop.PropertyDefinitionID);
			}

			List<PropertyDefinition> propertyDefinitions = new List<PropertyDefinition>();
			foreach (PropertyDefinition propdef in m_PropertiesGridCtrl.PropertyDefinitions)
			{
				propertyDefinitions.Add(propdef);
			}

			ModifyAttachedPropsForm dlg = new ModifyAttachedPropsForm(propertyDefinitions, attachedProperties);
			if (DialogResult.OK == dlg.ShowDialog())
			{
				// Rows to remove are collected before any rows are added. New rows carry ids the
				// dialog returned, so they would never be on this list anyway.
				List<PropertyItem> removedItems = new List<PropertyItem>();

				foreach (PropertyItem prop in m_PropertiesGridCtrl.PropertyItems)
				{
					bool IsExistingProp = false;
					for (int idx = 0; idx < dlg.AttachedPropertyIds.Count; idx++)
					{
						long propDefId = dlg.AttachedPropertyIds[idx];
						if (prop.PropertyDefinitionID == propDefId)
						{
							IsExistingProp = true;
							break;
						}
					}

					if (!IsExistingProp)
					{
						removedItems.Add(prop);
					}
				}

				for (int idx = 0; idx < dlg.AttachedPropertyIds.Count; idx++)
				{
					long propDefId = dlg.AttachedPropertyIds[idx];
					PropertyDefinition prop = null;
					foreach (PropertyDefinition propdef in m_PropertiesGridCtrl.PropertyDefinitions)
					{
						if (propDefId == propdef.Id)
						{
							prop = propdef;
							break;
						}
					}

					// IsNewProp is set when the grid already has a row for this id, so a row is
					// created only for ids that have none.
					bool IsNewProp = false;
					foreach (PropertyItem item in m_PropertiesGridCtrl.PropertyItems)
					{
						if (item.PropertyDefinitionID == propDefId)
						{
							IsNewProp = true;
							break;
						}
					}

					if (!IsNewProp)
					{
						// The new row is keyed by the revision's RevisionID. A manual addition
						// stops the id being treated as auto-added, so a later type change in
						// EDIT_MODE keeps it.
						PropertyItem childProp = new PropertyItem(m_ItemRevision.ItemRevision.RevisionID, prop, prop.DefaultValue);

						// Add to PropertyItems
						m_PropertiesGridCtrl.PropertyItems.Add(childProp);
						m_manuallyAddedPropDefs.Add(childProp.PropertyDefinitionID);
						if (m_autoAddedPropDefs.Contains(childProp.PropertyDefinitionID))
						{
							m_autoAddedPropDefs.Remove(childProp.PropertyDefinitionID);
						}
					}
				}


				foreach (PropertyItem prop in removedItems)
				{
					// Remove from child properties
					m_PropertiesGridCtrl.PropertyItems.Remove(prop);
					m_manuallyAddedPropDefs.Remove(prop.PropertyDefinitionID);
					if (m_autoAddedPropDefs.Contains(prop.PropertyDefinitionID))
					{
						m_autoAddedPropDefs.Remove(prop.PropertyDefinitionID);
					}
				}

				// Redraws the grid after rows were added to or removed from its list in place.
				m_PropertiesGridCtrl.Refresh();
			}
		}

		//this method is called when item rev UDP is transformed
		public void RefreshModifiedUDP(Connectivity.Services.Item.ItemRevision itemRev)
		{
			//re-assigned the fields for item rev
			this.m_ItemRevision.RefreshUDPs();
			ItemProperties itemUDPs = m_ItemRevision.UDPs;
			List<PropertyDefinition> selectedUDPDef = m_ItemRevision.UDPs.SelectedDefs;

			List<ItemProperty> udpList = itemUDPs.GetPropertyList();

			List<PropertyItem> udpPropList = new List<PropertyItem>();

			foreach (ItemProperty selectedUdp in udpList)
			{
				udpPropList.Add(selectedUdp.PropertyItem);
			}
			m_PropertiesGridCtrl.PropertyItems = udpPropList;

			List<PropertyDefinition> validUDPDef = new List<PropertyDefinition>();

			//note: this only resets the definition to use. It does not cause the UDPs to be updated in the item rev property grid.
			foreach (PropertyDefinition pd in selectedUDPDef)
				validUDPDef.Add(pd);

			m_PropertiesGridCtrl.PropertyDefinitions = validUDPDef;
		}

		/// <summary>
		/// In EDIT_MODE, first rebinds m_itemProperties to the revision's current set of
		/// user-defined properties, then does the same copy as UpdateItemProperties.
		/// </summary>
		public void UpdateItemPropertiesForEditableRev(Connectivity.Services.Item.ItemRevision itemRev)
		{
			if (m_mode == ComponentMode.EDIT_MODE)
			{
				// discard any changed values that were shown in the grid during transform. This is
				// important when transform is canceled by user.
				m_itemProperties = m_ItemRevision.UDPs;
			}
			m_itemProperties.Dirty = true;
			m_itemProperties.ClearItemProperties();
			foreach (PropertyItem propi in m_PropertiesGridCtrl.PropertyItems)
			{
				foreach (PropertyDefinition propd in m_ItemRevision.UDPs.SelectedDefs)
				{
					if (propi.PropertyDefinitionID == propd.Id)
					{
						m_itemProperties.Add(propd, propi.Value);
					}
				}
			}
		}

		/// <summary>
		/// Clears the held property set, marks it dirty, and refills it from the grid. Only rows
		/// whose id is among the revision's selected definitions are stored. For example, grid rows
		/// with ids 5 and 7 and selected definitions {5} store only 5.
		/// </summary>
		public void UpdateItemProperties()
		{
			m_itemProperties.Dirty = true;

			m_itemProperties.ClearItemProperties();

			foreach (PropertyItem propi in m_PropertiesGridCtrl.PropertyItems)
			{
				foreach (PropertyDefinition propd in m_ItemRevision.UDPs.SelectedDefs)
				{
					if (propi.PropertyDefinitionID == propd.Id)
					{
						m_itemProperties.Add(propd, propi.Value);
					}
				}
			}
		}

		/// <summary>
		/// The grid's context menu is disposed here in addition to the designer container.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (m_PropertiesGridCtrl != null && m_PropertiesGridCtrl.CommandMenu != null)
				{
					m_PropertiesGridCtrl.CommandMenu.Dispose();
				}

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralControl));
			this.m_lblLastUpdated = new System.Windows.Forms.Label();
			this.m_lblLastUpdatedBy = new System.Windows.Forms.Label();
			this.m_lblUnit = new System.Windows.Forms.Label();
			this.m_lblDescription = new System.Windows.Forms.Label();
			this.m_lblRevision = new System.Windows.Forms.Label();
			this.m_lblState = new System.Windows.Forms.Label();
			this.m_txtItemRevDescription = new System.Windows.Forms.TextBox();
			this.m_lblType = new System.Windows.Forms.Label();
			this.m_lblTitle = new System.Windows.Forms.Label();
			this.m_lblNumber = new System.Windows.Forms.Label();
			this.m_txtItemType = new System.Windows.Forms.TextBox();
			this.m_txtItemTitle = new System.Windows.Forms.TextBox();
			this.m_txtItemNumber = new System.Windows.Forms.TextBox();
			this.m_comboType = new System.Windows.Forms.ComboBox();
			this.m_lblProperties = new System.Windows.Forms.Label();
			this.m_lblAssocFiles = new System.Windows.Forms.Label();
			this.m_ItemRevThumbnail = new DevExpress.XtraEditors.PictureEdit();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.m_comboUnit = new System.Windows.Forms.ComboBox();
			this.m_txtItemRevUnit = new System.Windows.Forms.TextBox();
			this.m_PropertiesGridCtrl = new Connectivity.Explorer.Framework.PropertiesControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.m_txtItemRevState = new System.Windows.Forms.TextBox();
			this.m_txtLastUpdatedBy = new System.Windows.Forms.TextBox();
			this.m_txtItemRevNumber = new System.Windows.Forms.TextBox();
			this.m_txtLastUpdateDateTime = new System.Windows.Forms.TextBox();
			this.m_AssocFilesGridCtrl = new Connectivity.Explorer.Item.ItemAssocFilesControl();
			this.m_extendedErrorProvider = new Connectivity.Common.ExtendedErrorProvider();
			this.m_itemNumberTooltip = new System.Windows.Forms.ToolTip(this.components);
			this.m_titleTooltip = new System.Windows.Forms.ToolTip(this.components);
			this.m_descriptionTooltip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.m_ItemRevThumbnail.Properties)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_extendedErrorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// m_lblLastUpdated
			// 
			resources.ApplyResources(this.m_lblLastUpdated, "m_lblLastUpdated");
			this.m_lblLastUpdated.Name = "m_lblLastUpdated";
			// 
			// m_lblLastUpdatedBy
			// 
			resources.ApplyResources(this.m_lblLastUpdatedBy, "m_lblLastUpdatedBy");
			this.m_lblLastUpdatedBy.Name = "m_lblLastUpdatedBy";
			// 
			// m_lblUnit
			// 
			resources.ApplyResources(this.m_lblUnit, "m_lblUnit");
			this.m_lblUnit.Name = "m_lblUnit";
			// 
			// m_lblDescription
			// 
			resources.ApplyResources(this.m_lblDescription, "m_lblDescription");
			this.m_lblDescription.Name = "m_lblDescription";
			// 
			// m_lblRevision
			// 
			resources.ApplyResources(this.m_lblRevision, "m_lblRevision");
			this.m_lblRevision.Name = "m_lblRevision";
			// 
			// m_lblState
			// 
			resources.ApplyResources(this.m_lblState, "m_lblState");
			this.m_lblState.Name = "m_lblState";
			// 
			// m_txtItemRevDescription
			// 
			resources.ApplyResources(this.m_txtItemRevDescription, "m_txtItemRevDescription");
			this.m_txtItemRevDescription.Name = "m_txtItemRevDescription";
			this.m_txtItemRevDescription.TextChanged += new System.EventHandler(this.m_txtItemRevDescription_TextChanged);
			this.m_txtItemRevDescription.Leave += new System.EventHandler(this.m_txtItemRevDescription_Leave);
			// 
			// m_lblType
			// 
			resources.ApplyResources(this.m_lblType, "m_lblType");
			this.m_lblType.Name = "m_lblType";
			// 
			// m_lblTitle
			// 
			resources.ApplyResources(this.m_lblTitle, "m_lblTitle");
			this.m_lblTitle.Name = "m_lblTitle";
			// 
			// m_lblNumber
			// 
			resources.ApplyResources(this.m_lblNumber, "m_lblNumber");
			this.m_lblNumber.Name = "m_lblNumber";
			// 
			// m_txtItemType
			// 
			resources.ApplyResources(this.m_txtItemType, "m_txtItemType");
			this.m_txtItemType.Name = "m_txtItemType";
			// 
			// m_txtItemTitle
			// 
			resources.ApplyResources(this.m_txtItemTitle, "m_txtItemTitle");
			this.m_txtItemTitle.Name = "m_txtItemTitle";
			this.m_txtItemTitle.TextChanged += new System.EventHandler(this.m_txtItemTitle_TextChanged);
			this.m_txtItemTitle.Leave += new System.EventHandler(this.m_txtItemTitle_Leave);
			// 
			// m_txtItemNumber
			// 
			resources.ApplyResources(this.m_txtItemNumber, "m_txtItemNumber");
			this.m_txtItemNumber.ForeColor = System.Drawing.SystemColors.WindowFrame;
			this.m_txtItemNumber.Name = "m_txtItemNumber";
			this.m_txtItemNumber.TextChanged += new System.EventHandler(this.m_txtItemNumber_TextChanged);
			// 
			// m_comboType
			// 
			resources.ApplyResources(this.m_comboType, "m_comboType");
			this.m_comboType.Name = "m_comboType";
			// 
			// m_lblProperties
			// 
			resources.ApplyResources(this.m_lblProperties, "m_lblProperties");
			this.m_lblProperties.Name = "m_lblProperties";
			// 
			// m_lblAssocFiles
			// 
			resources.ApplyResources(this.m_lblAssocFiles, "m_lblAssocFiles");
			this.m_lblAssocFiles.Name = "m_lblAssocFiles";
			// 
			// m_ItemRevThumbnail
			// 
			resources.ApplyResources(this.m_ItemRevThumbnail, "m_ItemRevThumbnail");
			this.m_ItemRevThumbnail.Name = "m_ItemRevThumbnail";
			this.m_ItemRevThumbnail.Properties.AllowFocused = false;
			this.m_ItemRevThumbnail.Properties.ReadOnly = true;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.panel3, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.m_PropertiesGridCtrl, 3, 6);
			this.tableLayoutPanel1.Controls.Add(this.panel1, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_lblAssocFiles, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.m_lblNumber, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_lblType, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.m_txtItemRevDescription, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.m_txtItemNumber, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_txtItemTitle, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.m_lblTitle, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.m_txtItemRevState, 5, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_lblDescription, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.m_lblState, 4, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_txtLastUpdatedBy, 5, 2);
			this.tableLayoutPanel1.Controls.Add(this.m_txtItemRevNumber, 5, 1);
			this.tableLayoutPanel1.Controls.Add(this.m_lblLastUpdated, 4, 3);
			this.tableLayoutPanel1.Controls.Add(this.m_lblLastUpdatedBy, 4, 2);
			this.tableLayoutPanel1.Controls.Add(this.m_lblRevision, 4, 1);
			this.tableLayoutPanel1.Controls.Add(this.m_txtLastUpdateDateTime, 5, 3);
			this.tableLayoutPanel1.Controls.Add(this.m_lblProperties, 3, 5);
			this.tableLayoutPanel1.Controls.Add(this.m_lblUnit, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.m_AssocFilesGridCtrl, 0, 6);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.m_comboType);
			this.panel2.Controls.Add(this.m_txtItemType);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			this.panel2.TabStop = true;
			// 
			// panel3
			// 
			resources.ApplyResources(this.panel3, "panel3");
			this.panel3.Controls.Add(this.m_comboUnit);
			this.panel3.Controls.Add(this.m_txtItemRevUnit);
			this.panel3.Name = "panel3";
			this.panel3.TabStop = true;
			// 
			// m_comboUnit
			// 
			resources.ApplyResources(this.m_comboUnit, "m_comboUnit");
			this.m_comboUnit.Name = "m_comboUnit";
			// 
			// m_txtItemRevUnit
			// 
			resources.ApplyResources(this.m_txtItemRevUnit, "m_txtItemRevUnit");
			this.m_txtItemRevUnit.Name = "m_txtItemRevUnit";
			// 
			// m_PropertiesGridCtrl
			// 
			resources.ApplyResources(this.m_PropertiesGridCtrl, "m_PropertiesGridCtrl");
			this.tableLayoutPanel1.SetColumnSpan(this.m_PropertiesGridCtrl, 3);
			this.m_PropertiesGridCtrl.CommandMenu = null;
			this.m_PropertiesGridCtrl.EnableContextMenu = true;
			this.m_PropertiesGridCtrl.Name = "m_PropertiesGridCtrl";
			this.m_PropertiesGridCtrl.PropertyDefinitions = null;
			this.m_PropertiesGridCtrl.PropertyItems = null;
			this.m_PropertiesGridCtrl.ReadOnly = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.m_ItemRevThumbnail);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			this.tableLayoutPanel1.SetRowSpan(this.panel1, 5);
			// 
			// m_txtItemRevState
			// 
			resources.ApplyResources(this.m_txtItemRevState, "m_txtItemRevState");
			this.m_txtItemRevState.Name = "m_txtItemRevState";
			this.m_txtItemRevState.TextChanged += new System.EventHandler(this.m_txtItemRevState_TextChanged);
			// 
			// m_txtLastUpdatedBy
			// 
			resources.ApplyResources(this.m_txtLastUpdatedBy, "m_txtLastUpdatedBy");
			this.m_txtLastUpdatedBy.Name = "m_txtLastUpdatedBy";
			// 
			// m_txtItemRevNumber
			// 
			resources.ApplyResources(this.m_txtItemRevNumber, "m_txtItemRevNumber");
			this.m_txtItemRevNumber.Name = "m_txtItemRevNumber";
			this.m_txtItemRevNumber.TextChanged += new System.EventHandler(this.m_txtItemRevNumber_TextChanged);
			// 
			// m_txtLastUpdateDateTime
			// 
			resources.ApplyResources(this.m_txtLastUpdateDateTime, "m_txtLastUpdateDateTime");
			this.m_txtLastUpdateDateTime.Name = "m_txtLastUpdateDateTime";
			// 
			// m_AssocFilesGridCtrl
			// 
			resources.ApplyResources(this.m_AssocFilesGridCtrl, "m_AssocFilesGridCtrl");
			this.tableLayoutPanel1.SetColumnSpan(this.m_AssocFilesGridCtrl, 2);
			this.m_AssocFilesGridCtrl.ExplorerDataModel = null;
			this.m_AssocFilesGridCtrl.Mode = Connectivity.Explorer.Item.ComponentMode.NotSet;
			this.m_AssocFilesGridCtrl.Name = "m_AssocFilesGridCtrl";
			// 
			// m_extendedErrorProvider
			// 
			this.m_extendedErrorProvider.ContainerControl = this;
			resources.ApplyResources(this.m_extendedErrorProvider, "m_extendedErrorProvider");
			// 
			// m_itemNumberTooltip
			// 
			this.m_itemNumberTooltip.AutoPopDelay = 5000;
			this.m_itemNumberTooltip.InitialDelay = 200;
			this.m_itemNumberTooltip.ReshowDelay = 100;
			// 
			// m_titleTooltip
			// 
			this.m_titleTooltip.AutoPopDelay = 5000;
			this.m_titleTooltip.InitialDelay = 200;
			this.m_titleTooltip.ReshowDelay = 100;
			// 
			// m_descriptionTooltip
			// 
			this.m_descriptionTooltip.AutoPopDelay = 5000;
			this.m_descriptionTooltip.InitialDelay = 200;
			this.m_descriptionTooltip.ReshowDelay = 100;
			// 
			// GeneralControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "GeneralControl";
			((System.ComponentModel.ISupportInitialize)(this.m_ItemRevThumbnail.Properties)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_extendedErrorProvider)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Sets editability and which of each text-box/combo pair is visible, by mode and by
		/// whether the revision is the latest. Preview, read-only or an older revision shows text
		/// boxes only. EDIT_MODE and NEW_MODE show sorted category names in the type combo. A mode
		/// matching none of the branches keeps the designer settings for the fields.
		/// </summary>
		private void ConfigureUI()
		{
			if (ComponentMode.PREVIEW_MODE == m_mode ||
				ComponentMode.OPEN_READONLY_MODE == m_mode ||
				!m_bIsLatestRev)
			{
				//the user shouldn't be able to edit anything in read only or preview modes
				m_txtItemNumber.ReadOnly = true;
				m_txtItemType.Visible = true;
				m_txtItemType.ReadOnly = true;
				m_txtItemTitle.ReadOnly = true;
				m_comboType.Visible = false;
				m_txtItemRevDescription.ReadOnly = true;
				m_txtItemRevUnit.Visible = true;
				m_txtItemRevUnit.ReadOnly = true;
				m_comboUnit.Visible = false;
				m_ItemRevThumbnail.Visible = true;
				m_txtItemRevState.ReadOnly = true;
				m_txtItemRevNumber.ReadOnly = true;
				m_txtLastUpdatedBy.ReadOnly = true;
				m_txtLastUpdateDateTime.ReadOnly = true;
			}
			else if (ComponentMode.EDIT_MODE == m_mode)
			{
				m_txtItemNumber.ReadOnly = true;
				//allow editing of title and description only
				m_txtItemTitle.ReadOnly = false;
				// Title and description are limited to 128 characters while editable.
				m_txtItemTitle.MaxLength = 128;
				m_txtItemRevDescription.MaxLength = 128;

				// setup item type pulldown
				m_txtItemType.Visible = false;
				m_comboType.Visible = true;
				List<string> categoryNames = new List<string>();
				foreach (EntityCategory category in m_itemTypesList)
				{
					categoryNames.Add(category.Name);
				}
				categoryNames.Sort();
				m_comboType.DataSource = categoryNames;

				m_txtItemRevDescription.ReadOnly = false;
				m_txtItemRevUnit.Visible = false;
				m_comboUnit.Visible = true;
				m_txtItemRevState.ReadOnly = true;
				m_txtItemRevNumber.ReadOnly = true;
				m_txtLastUpdatedBy.ReadOnly = true;
				m_txtLastUpdateDateTime.ReadOnly = true;
			}
			else if (ComponentMode.NEW_MODE == m_mode)
			{
				m_txtItemNumber.ReadOnly = true;
				//allow editing of title and description only
				m_txtItemTitle.ReadOnly = false;
				m_txtItemTitle.MaxLength = 128;
				m_txtItemRevDescription.MaxLength = 128;

				// setup item type pulldown
				m_txtItemType.Visible = false;
				m_comboType.Visible = true;
				List<string> categoryNames = new List<string>();
				foreach (EntityCategory category in m_itemTypesList)
				{
					categoryNames.Add(category.Name);
				}
				categoryNames.Sort();
				m_comboType.DataSource = categoryNames;

				m_txtItemRevDescription.ReadOnly = false;
				m_txtItemRevUnit.Visible = false;
				m_comboUnit.Visible = true;
				m_txtItemRevState.ReadOnly = true;
				m_txtItemRevNumber.ReadOnly = true;

				// A one-entry placeholder for the unit combo. Populate replaces it with the real
				// unit list, and the unit handler ignores it because it is a string rather than a
				// UnitOfMeasure.
				List<string> uom = new List<string>();
				uom.Add(Resource.IDS_EACH);
				m_comboUnit.DataSource = uom;
				m_txtLastUpdatedBy.ReadOnly = true;
				m_txtLastUpdateDateTime.ReadOnly = true;
            }
            // Applied in every mode. RefreshUDPControl later overrides the grid's read-only state
            // by mode when it runs.
            m_AssocFilesGridCtrl.Mode = m_mode;
            m_PropertiesGridCtrl.ReadOnly = !isLatestVersion;

            //Set DropDownStyle of combo boxes in UI to disable keyboard editing
            m_comboType.DropDownStyle = ComboBoxStyle.DropDownList;
            m_comboUnit.DropDownStyle = ComboBoxStyle.DropDownList;
		}

		/// <summary>
		/// The number box is read-only in every configured mode, so this fires on assignments from
		/// Populate and SetDisplayNumber. The null check skips changes made before a revision is
		/// held.
		/// </summary>
		private void m_txtItemNumber_TextChanged(object sender, EventArgs e)
		{
			TextBox tb = (TextBox)sender;
			if (m_ItemRevision != null)
			{
				m_ItemRevision.ItemRevision.ItemNumber = tb.Text;
				ShowTooltip(m_itemNumberTooltip, m_txtItemNumber);
				m_blnDirty = true;
				m_isSaved = false;
			}
		}

		/// <summary>
		/// Copies each title edit into the revision, updates the overflow tooltip and marks the
		/// form changed.
		/// </summary>
		private void m_txtItemTitle_TextChanged(object sender, EventArgs e)
		{
			TextBox tb = (TextBox)sender;
			if (m_ItemRevision != null)
			{
				m_ItemRevision.ItemRevision.Title = tb.Text;
				ShowTooltip(m_titleTooltip, m_txtItemTitle);
				m_blnDirty = true;
				m_isSaved = false;
			}
		}

		/// <summary>
		/// Finds the category whose name equals the selected text. The grid is rebuilt only if that
		/// category differs from the revision's current one or the grid has not been built yet. The
		/// rebuild adds the new category's property rows, stores the new category, in NEW_MODE sets
		/// the starting revision number, revalidates and marks the form changed.
		/// </summary>
		private void m_comboType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_ItemRevision != null)
			{
				try
				{
					EntityCategory selectedItemType = null;
					foreach (EntityCategory category in m_itemTypesList)
					{
						if (category.Name == (m_comboType.SelectedItem as string))
						{
							selectedItemType = category;
							break;
						}
					}

					if (m_ItemRevision.ItemRevision.CategoryId != selectedItemType.ID ||
					!m_propertyGridInitialized)
					{
						m_propertyGridInitialized = true;
						List<PropertyItem> propertyList;
						propertyList = new List<PropertyItem>();

						m_requiredPropDefHash.Clear();

						// Requests the ITEM property definitions for the chosen category. Each one
						// becomes a required id and a candidate row keyed by the revision's
						// IterationID, holding the definition's default value.
						GetPropertyDefinitions getPropDefsReq = new GetPropertyDefinitions(ConnectionManager.Instance.Connection, "ITEM");

						getPropDefsReq.CategoryFilter = selectedItemType;
						RequestRuntimeManager.Instance.RequestExecutor.Execute(getPropDefsReq);

						foreach (PropertyDefinition p in getPropDefsReq.Result.Values)
						{
							m_requiredPropDefHash.Add(p.Id, p);
							PropertyItem reqProp = new PropertyItem(m_ItemRevision.ItemRevision.IterationID, p, p.DefaultValue);
							propertyList.Add(reqProp);
						}


						List<PropertyItem> keepItems = new List<PropertyItem>();

						// In EDIT_MODE, rows are kept except those auto-added for the previous
						// category: rows {1,2,3} with 3 auto-added and new category {2,4} give
						// {1,2,4}. Otherwise only rows in the new category are kept: rows {1,2,3}
						// with new category {2,4} give {2,4}.
						if (m_mode == ComponentMode.EDIT_MODE)
						{
							// Go through all properites on item. We need to keep all
							// properties even if no entry exists in the given category.
							foreach (PropertyItem prop in m_PropertiesGridCtrl.PropertyItems)
							{
								if (!m_autoAddedPropDefs.Contains(prop.PropertyDefinitionID))
								{
									keepItems.Add(prop);
								}
							}
						}
						else
						{
							// Go through all properties on item.  Only keep what exists
							// in the new category.
							foreach (PropertyItem prop in m_PropertiesGridCtrl.PropertyItems)
							{
								bool IsKeepProperty = false;
								foreach (PropertyItem requiredProp in propertyList)
								{
									if (prop.PropertyDefinitionID == requiredProp.PropertyDefinitionID)
									{
										IsKeepProperty = true;
										break;
									}
								}

								// Keep the properties in the new category
								if (IsKeepProperty)
								{
									keepItems.Add(prop);
								}
							}
						}



						// The auto-added record describes only the latest category, so it is
						// cleared before being refilled.
						m_autoAddedPropDefs.Clear();
						// Add whatever we need from the new category.
						foreach (PropertyItem reqProp in propertyList)
						{
							bool IsSaveAsOriginalRequiredPropertyDefinition = false;
							// The check is against the grid's rows from before this rebuild.
							// Required ids that already had a row are not added again and are not
							// counted as auto-added.
							foreach (PropertyItem item in m_PropertiesGridCtrl.PropertyItems)
							{
								if (reqProp.PropertyDefinitionID == item.PropertyDefinitionID)
								{
									IsSaveAsOriginalRequiredPropertyDefinition = true;
									break;
								}
							}

							if (!IsSaveAsOriginalRequiredPropertyDefinition)
							{
								keepItems.Add(reqProp);
								m_autoAddedPropDefs.Add(reqProp.PropertyDefinitionID);
							}
						}


						m_PropertiesGridCtrl.PropertyItems = keepItems;

						m_ItemRevision.ItemRevision.CategoryId = (int)selectedItemType.ID;

						if (m_mode == ComponentMode.NEW_MODE)
						{
							// A new item takes its revision label from the start position of the
							// primary format in the category's default revision scheme.
							Connectivity.Request.Foundation.Currency.RevisionScheme scheme = FoundationRequestWrapper.GetDefaultRevisionOfCategory(selectedItemType);
							List<SchemeFormat> formats = FoundationRequestWrapper.GetSchemeFormatsOfRevision(scheme);

							foreach (SchemeFormat format in formats)
							{
								if (format.ID == scheme.PrimarySchmFormatID)
								{
									m_txtItemRevNumber.Text = format.SequenceValues[format.StartValueIndex];
									m_ItemRevision.ItemRevision.Revision = format.SequenceValues[format.StartValueIndex];
									break;
								}
							}
						}
						CheckAllConstraints();
						m_blnDirty = true;
						m_isSaved = false;
					}

				}
				catch (Exception generalException)
				{
					Autodesk.DataManagement.Client.Framework.Forms.Library.ShowError(generalException, null);
				}
			}
		}

		private void m_txtItemRevState_TextChanged(object sender, EventArgs e)
		{
		}

		private void m_txtItemRevNumber_TextChanged(object sender, EventArgs e)
		{
			TextBox tb = (TextBox)sender;
		}

		/// <summary>
		/// Copies each description edit into the revision, updates the overflow tooltip and marks
		/// the form changed.
		/// </summary>
		private void m_txtItemRevDescription_TextChanged(object sender, EventArgs e)
		{
			TextBox tb = (TextBox)sender;
			if (m_ItemRevision != null)
			{
				m_ItemRevision.ItemRevision.Description = tb.Text;
				ShowTooltip(m_descriptionTooltip, m_txtItemRevDescription);
				m_blnDirty = true;
				m_isSaved = false;
			}
		}

		/// <summary>
		/// Does nothing while Populate resets the unit list. Only a selected UnitOfMeasure is
		/// written back, as both its id and its UnitName.
		/// </summary>
		private void m_comboUnit_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboBox combo = (ComboBox)sender;

			if (this.m_ignoreSelectionChanged == false)	//see comment above in its declaration
			{
				if (m_ItemRevision != null && combo != null)
				{
					if (typeof(UnitOfMeasure) == combo.SelectedItem.GetType())
					{
						UnitOfMeasure uom = (UnitOfMeasure)combo.SelectedItem;
						if (uom != null)
						{
							m_ItemRevision.ItemRevision.UnitOfMeasureId = uom.Id;
							m_ItemRevision.ItemRevision.Unit = uom.UnitName;
							m_blnDirty = true;
							m_isSaved = false;
						}
					}
				}
			}

		}

		/// <summary>
		/// Passing null removes any error icon already shown on the box.
		/// </summary>
		private void SetErrorTooltip(TextBox textEdit, string errTip)
		{
			m_extendedErrorProvider.SetError(textEdit, errTip);
		}

		/// <summary>
		/// Validates the title or description box against its property definition. A definition not
		/// linked to the ITEM entity class is ignored. A definition that ItemUI.IsPropertyEditable
		/// rejects for the current content source makes the box read-only. A failed test shows the
		/// restriction message, plus a file-source warning when it applies, as an error on the box;
		/// a passed test clears the error.
		/// </summary>
		private void CheckConstraint(TextBox textBox)
		{
			bool restriction = false;
			string msg = string.Empty;

			PropertyDefinition pd = null;

			if (textBox.Name == m_txtItemTitle.Name)
			{
				pd = FoundationRequestWrapper.GetPropertyDefinition("Title(Item,CO)");
			}
			else if (textBox.Name == m_txtItemRevDescription.Name)
			{
				pd = FoundationRequestWrapper.GetPropertyDefinition("Description(Item,CO)");
			}

			if (pd != null)
			{
				if (pd.AssociatedEntityClasses.Find(
					delegate(Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.PropertyDefinitionToEntityClassAssociation match)
					{ return (match.EntityClass.Id == "ITEM"); }
				) == null)
					pd = null;
			}

			bool isFileSourceBased = (null != pd) && (!ItemUI.IsPropertyEditable(m_contentSourceProviderId, pd));

			// The |= only ever turns read-only on, so a box that ConfigureUI already locked stays
			// locked.
			textBox.ReadOnly |= isFileSourceBased;

			EntityCategory cat = FoundationRequestWrapper.GetCategoryFromId(m_ItemRevision.ItemRevision.CategoryId);
			if (pd != null && cat != null)
			{
				Connectivity.Request.Foundation.Requests.TestForConstraintViolation t = new TestForConstraintViolation(pd, cat, textBox.Text, true); //caller should check whether changes on dependency
																													 //also causes dependent properties' values
																													 //become invalid

				RequestRuntimeManager.Instance.RequestExecutor.Execute((t));


				if (t.Result.Result)
				{
					// A passed test may return an adjusted value. Writing it raises TextChanged,
					// which copies it into the revision and marks the form dirty.
					if (t.Result.ChangedValue != null)
						textBox.Text = t.Result.ChangedValue.ToString();

					restriction = false;
				}
				else
				{
					msg = t.Result.RestrictionMessage;
					restriction = true;
				}
			}

			if (restriction)
			{
				if (isFileSourceBased)
				{
					msg = msg + Environment.NewLine + Resource.IDS_WARN_PROPERTY_FILE_SOURCE;
				}
				SetErrorTooltip(textBox, msg);
			}
			else
			{
				SetErrorTooltip(textBox, null);
			}
		}

		/// <summary>
		/// Validates both text boxes and then every row of the property grid.
		/// </summary>
		private void CheckAllConstraints()
		{
			CheckConstraint(m_txtItemTitle);
			CheckConstraint(m_txtItemRevDescription);
			m_PropertiesGridCtrl.ValidateAllPropItems();
		}

		/// <summary>
		/// Validates only in modes where the title can be edited.
		/// </summary>
		private void m_txtItemTitle_Leave(object sender, EventArgs e)
		{
			if (m_mode == ComponentMode.EDIT_MODE || m_mode == ComponentMode.NEW_MODE)
				CheckConstraint(m_txtItemTitle);
		}

		private void m_txtItemRevDescription_Leave(object sender, EventArgs e)
		{
			if (m_mode == ComponentMode.EDIT_MODE || m_mode == ComponentMode.NEW_MODE)
				CheckConstraint(m_txtItemRevDescription);
		}

		/// <summary>
		/// Sets the grid's validity, error text and operation flags for a row. Deleting a required
		/// id is refused. Undoing is refused for a required id that is missing from the saved
		/// properties, except in NEW_MODE or when it was added by hand or automatically. Everything
		/// else gets the server constraint test.
		/// </summary>
		private void PropertiesGridCtrl_ValidateProperty(object sender, EventArgs e)
		{
			Connectivity.Explorer.Framework.ValidatePropertyEventArgs args = e as Connectivity.Explorer.Framework.ValidatePropertyEventArgs;
			if (args.State == PropertyState.PropertyItemDelete)
			{
				if (m_requiredPropDefHash.ContainsKey(args.Property.PropertyDefinitionID))
				{
					args.ErrorText = Resource.IDS_CONSTRAINT_DELETE_REQUIRED_PROPERTY;
					args.Valid = false;
					args.Operation = ValidateOperation.SetTooltip | ValidateOperation.DoNotSetToolTipError;
					args.ErrorColumnIndex = 0;
				}
				else
				{
					// Reset any error to be empty...
					args.ErrorText = string.Empty;
					args.Valid = true;
					args.Operation = ValidateOperation.SetTooltip | ValidateOperation.DoNotSetToolTipError;
					args.ErrorColumnIndex = 0;
				}

				return;
			}
			else if (args.State == PropertyState.PropertyItemUndoChanges)
			{
				// Undo is refused only if the id is missing from the saved property set and none
				// of the exemptions apply.
				List<ItemProperty> propertyList = m_itemProperties.GetPropertyList();
				bool foundProp = false;

				foreach (ItemProperty i in propertyList)
				{
					if (i.PropertyItem.PropertyDefinitionID == args.Property.PropertyDefinitionID)
					{
						foundProp = true;
						break;
					}
				}

				if (!foundProp && m_requiredPropDefHash.ContainsKey(args.Property.PropertyDefinitionID) &&
					m_mode != ComponentMode.NEW_MODE &&
					!m_manuallyAddedPropDefs.Contains(args.Property.PropertyDefinitionID) &&
					!m_autoAddedPropDefs.Contains(args.Property.PropertyDefinitionID))
				{
					args.ErrorText = Resource.IDS_CONSTRAINT_DELETE_REQUIRED_PROPERTY;
					args.Valid = false;
					args.Operation = ValidateOperation.SetTooltip | ValidateOperation.DoNotSetToolTipError;
					args.ErrorColumnIndex = 0;
					return;
				}
			}

			Connectivity.Request.Foundation.Currency.PropertyDefinitionDictionary propDefDictionary = FoundationRequestWrapper.GetPropertyDefinitions("ITEM");
			PropertyDefinition pd = null;
			if (propDefDictionary.ContainsKey(args.Property.PropertyDefinitionID))
			{
				pd = propDefDictionary[args.Property.PropertyDefinitionID];
			}

			// Determine if the property is file source based and therefore
			// read only.
			bool isFileSourceBased = true;
			if (pd != null)
			{
				isFileSourceBased = !ItemUI.IsPropertyEditable(m_contentSourceProviderId, pd);
			}

			bool restriction = false;
			string msg = string.Empty;

			if (isFileSourceBased)
			{
				args.Operation |= ValidateOperation.ReadOnly;
			}

			EntityCategory cat = FoundationRequestWrapper.GetCategoryFromId(m_ItemRevision.ItemRevision.CategoryId);

			if (pd != null && cat != null)
			{
				// The server may adjust the value only for an editable property that has just been
				// changed and only outside preview.
				bool bCalleeAdjustment = !isFileSourceBased && m_mode != ComponentMode.PREVIEW_MODE && args.State == PropertyState.PropertyItemChanged;
				Connectivity.Request.Foundation.Requests.TestForConstraintViolation t = new TestForConstraintViolation(pd, cat, args.Property.Value, bCalleeAdjustment); //caller should check whether changes on dependency also causes dependent properties' values become invalid

				RequestRuntimeManager.Instance.RequestExecutor.Execute(t);


				if (t.Result.Result)
				{
					// An adjusted value is written back and flagged Changed, and it also counts as
					// a restriction, so the row ends with Valid false and the tooltip flag set.
					if (t.Result.ChangedValue != null)
					{
						args.Property.Value = t.Result.ChangedValue.ToString();
						args.Operation |= ValidateOperation.Changed;
						restriction = true;
					}
				}
				else
				{
					msg = t.Result.RestrictionMessage;
					restriction = true;
				}
			}

			// In EDIT_MODE a read-only row always carries the file-source warning, after any
			// restriction message.
			if (m_mode == ComponentMode.EDIT_MODE && (args.Operation & ValidateOperation.ReadOnly) != 0)
			{
				if (msg.Length > 0)
				{
					msg += Environment.NewLine;
				}

				msg += Resource.IDS_WARN_PROPERTY_FILE_SOURCE;
			}

			args.Valid = !restriction;
			if (restriction)
				args.Operation |= ValidateOperation.SetTooltip;

			args.ErrorText = msg;
		}


		/// <summary>
		/// Any attachment link change marks the form as changed.
		/// </summary>
		private void m_AssocFilesGridCtrl_FileLinkChangedEvent(object sender, EventArgs eventArgs)
		{
			m_isSaved = false;
			m_blnDirty = true;
		}

		/// <summary>
		/// Leave has not fired for a box that still has focus, so its constraint check is run here
		/// directly. Focus is then moved from the property grid to its parent, taking it away from
		/// any cell editor.
		/// </summary>
		public void SaveChanges()
		{
			if (m_txtItemTitle.ContainsFocus)
			{
				m_txtItemTitle_Leave(m_txtItemTitle, null);
			}

			if (m_txtItemRevDescription.ContainsFocus)
			{
				m_txtItemRevDescription_Leave(m_txtItemRevDescription, null);
			}

			if (m_PropertiesGridCtrl.ContainsFocus)
			{
				if (m_PropertiesGridCtrl.Parent != null)
				{
					m_PropertiesGridCtrl.Parent.Focus();
				}
			}
		}

		#region Print/PrintPreview Methods

		/// <summary>
		/// Draws a value in the value column and wraps it. Characters are trimmed one at a time
		/// until the line measures at most MAX_TEXT_WIDTH. When the line was cut and its last two
		/// kept characters match [A-z], a hyphen is added. Each drawn line advances ypos by the
		/// font height plus LINE_SPACING, and the loop continues with the remaining text.
		/// </summary>
		void PrintTextValue(string text, ref int ypos, BrickGraphics gr)
		{
			Rectangle rec = new Rectangle((LABEL_WIDTH + 1), ypos, TEXT_WIDTH, (gr.Font.Height + LINE_SPACING));
			string substr = text;
			do
			{
				SizeF size = gr.MeasureString(substr);
				if (size.Width > MAX_TEXT_WIDTH)
				{
					substr = substr.Substring(0, (substr.Length - 1));
				}
				else
				{
					char[] c = { ' ' };
					Regex DetectChar = new Regex("[A-z]");

					// The regex is tested against text before the kept part is removed, so both
					// indexes refer to the last two characters of the current line.
					if (substr.Length < text.Length &&
						DetectChar.IsMatch(text.Substring((substr.Length - 1), 1)) &&
						DetectChar.IsMatch(text.Substring((substr.Length - 2), 1)))
					{
						text = text.Remove(0, substr.Length);
						substr = substr + "-";
					}
					else
					{
						text = text.Remove(0, substr.Length);
					}
					// Leading spaces are dropped only from the drawn line; an empty value still
					// draws one blank line and advances ypos.
					substr = substr.TrimStart(c);
					gr.DrawString(substr, m_fontColor, rec, BorderSide.None);
					ypos = ypos + gr.Font.Height + LINE_SPACING;
					substr = text;
					rec = new Rectangle((LABEL_WIDTH + 1), ypos, TEXT_WIDTH, (gr.Font.Height + LINE_SPACING));
				}

			} while (text.Length > 0);
		}


		/// <summary>
		/// Draws the grid's visible columns as a bordered header row on the header colour, then
		/// every row below it, with each column at its on-screen VisibleWidth. colNum holds the y
		/// of the current row. ypos is read but not advanced, so callers have to move it past the
		/// grid themselves.
		/// </summary>
		void PrintColumns(DevExpress.XtraGrid.Views.Grid.GridView view, BrickGraphics gr, ref int ypos, bool wrapText)
		{
			// Draw the columns headers
			const BorderSide rectBorder = BorderSide.All;

			int xpos = 0;
			int colNum = 0;

			gr.BackColor = m_gridHeaderColor;
			Rectangle rect = new Rectangle();

			foreach (DevExpress.XtraGrid.Columns.GridColumn col in view.VisibleColumns)
			{
				rect = new Rectangle(xpos, ypos, col.VisibleWidth, gr.Font.Height);
				gr.DrawString(col.Caption, m_fontColor, rect, rectBorder);
				xpos += col.VisibleWidth;
			}

			colNum = ypos + gr.Font.Height;
			gr.BackColor = m_backgroundColor;
			Image img = null;
			string val = null;

			// Draw cell values
			for (int rowNum = 0; rowNum < view.RowCount; rowNum++)
			{
				xpos = 0;
				int colHeight = gr.Font.Height;

				// Pre-pass to see if we need to course correct the height of the cell.
				if (wrapText)
				{
					foreach (DevExpress.XtraGrid.Columns.GridColumn col in view.VisibleColumns)
					{
						object cellVal = view.GetRowCellValue(rowNum, col);
						if (cellVal is Image)
						{
							img = cellVal as Image;

							colHeight = (img.Height > colHeight) ? img.Height : colHeight;
						}
						else
						{
							val = cellVal.ToString();
							SizeF tmpSize = gr.MeasureString(val);

							int multiple = (Convert.ToInt32(tmpSize.Width) / col.VisibleWidth) + 1;

							if (multiple > 1)
							{
								colHeight = (((gr.Font.Height + 3) * multiple) > colHeight) ? ((gr.Font.Height + 3) * multiple) : colHeight;
							}
						}
					}
				}

				foreach (DevExpress.XtraGrid.Columns.GridColumn col in view.VisibleColumns)
				{
					object cellVal = view.GetRowCellValue(rowNum, col);

					if (cellVal is Image)
					{
						Image image = cellVal as Image;
						rect = new Rectangle(xpos, colNum, col.VisibleWidth, colHeight);
						gr.DrawImage(image, rect);
					}
					else
					{
						val = cellVal.ToString();
						rect = new Rectangle(xpos, colNum, col.VisibleWidth, colHeight);
						gr.DrawString(val, m_fontColor, rect, rectBorder);
					}

					xpos += col.VisibleWidth;
				}

				colNum += colHeight;
			}
		}

		/// <summary>
		/// Draws the number label and the item number in the bold header font at the top of the
		/// page.
		/// </summary>
		private void PrintTitle(BrickGraphics gr)
		{
			Rectangle rec = new Rectangle(0, 0, LABEL_WIDTH, (gr.Font.Height + 2));
			string lbl = m_lblNumber.Text;
			string text = m_txtItemNumber.Text;
			gr.DrawString(lbl, m_fontColor, rec, BorderSide.None);
			rec = new Rectangle((LABEL_WIDTH + 1), 0, TEXT_WIDTH, (gr.Font.Height + 2));
			gr.DrawString(text, m_fontColor, rec, BorderSide.None);
		}
		/// <summary>
		/// Prints the type, title, description, unit, state, revision, last-updated-by and
		/// last-updated rows below ypos. Type and unit come from the combo selection when there is
		/// one and from the text box otherwise. Every row except type is advanced by
		/// PrintTextValue, so long values push later rows down.
		/// </summary>
		private void PrintGeneralInfo(BrickGraphics gr, ref int ypos)
		{
			Rectangle rec = new Rectangle(0, ypos, LABEL_WIDTH, (gr.Font.Height + 2));
			string lbl = m_lblType.Text;
			string strval = null;
			
			if (m_comboType != null && m_comboType.SelectedItem != null)
			{
				strval = m_comboType.SelectedItem.ToString();
			}
			else
			{
				strval = m_txtItemType.Text;
			}

			gr.DrawString(lbl, m_fontColor, rec, BorderSide.None);
			rec = new Rectangle((LABEL_WIDTH + 1), ypos, TEXT_WIDTH, (gr.Font.Height + 2));
			gr.DrawString(strval, m_fontColor, rec, BorderSide.None);

			ypos = ypos + gr.Font.Height + 2;
			rec = new Rectangle(0, ypos, LABEL_WIDTH, (gr.Font.Height + 2));
			lbl = m_lblTitle.Text;
			strval = m_txtItemTitle.Text;
			gr.DrawString(lbl, m_fontColor, rec, BorderSide.None);
			PrintTextValue(strval, ref ypos, gr);
			
			rec = new Rectangle(0, ypos, LABEL_WIDTH, (gr.Font.Height + 2));
			lbl = m_lblDescription.Text;
			gr.DrawString(lbl, m_fontColor, rec, BorderSide.None);
			strval = m_txtItemRevDescription.Text;
			PrintTextValue(strval, ref ypos, gr);
			
			rec = new Rectangle(0, ypos, LABEL_WIDTH, (gr.Font.Height + LINE_SPACING));
			lbl = m_lblUnit.Text;
			
			if (m_comboUnit != null && m_comboUnit.SelectedItem != null)
			{
				strval = m_comboUnit.SelectedItem.ToString();
			}
			else
			{
				strval = m_txtItemRevUnit.Text;
			}
			gr.DrawString(lbl, m_fontColor, rec, BorderSide.None);
			PrintTextValue(strval, ref ypos, gr);
			
			rec = new Rectangle(0, ypos, LABEL_WIDTH, (gr.Font.Height + 2));
			lbl = m_lblState.Text;
			strval = m_txtItemRevState.Text;
			gr.DrawString(lbl, m_fontColor, rec, BorderSide.None);
			PrintTextValue(strval, ref ypos, gr);
			
			rec = new Rectangle(0, ypos, LABEL_WIDTH, (gr.Font.Height + 2));
			lbl = m_lblRevision.Text;
			strval = m_txtItemRevNumber.Text;
			gr.DrawString(lbl, m_fontColor, rec, BorderSide.None);
			PrintTextValue(strval, ref ypos, gr);
			
			rec = new Rectangle(0, ypos, LABEL_WIDTH, (gr.Font.Height + 2));
			lbl = m_lblLastUpdatedBy.Text;
			strval = m_txtLastUpdatedBy.Text;
			gr.DrawString(lbl, m_fontColor, rec, BorderSide.None);
			PrintTextValue(strval, ref ypos, gr);
			
			rec = new Rectangle(0, ypos, LABEL_WIDTH, (gr.Font.Height + 2));
			lbl = m_lblLastUpdated.Text;
			strval = m_txtLastUpdateDateTime.Text;
			gr.DrawString(lbl, m_fontColor, rec, BorderSide.None);
			PrintTextValue(strval, ref ypos, gr);
		}

		/// <summary>
		/// The label is drawn at the incoming ypos, and the image starts two line heights lower at
		/// its natural pixel size. ypos ends below the image.
		/// </summary>
		private void DrawThumbnail(BrickGraphics gr, ref int ypos)
		{
			Rectangle rec = new Rectangle(0, ypos, LABEL_WIDTH, (gr.Font.Height + LINE_SPACING));
			ypos = ypos + gr.Font.Height + LINE_SPACING;
			string lbl = Resource.IDS_THUMBNAIL_NAME;
			gr.DrawString(lbl, m_fontColor, rec, BorderSide.None);
			ypos = ypos + gr.Font.Height + LINE_SPACING;
			
			gr.DrawImage(m_ItemRevThumbnail.Image, new RectangleF(0, ypos, m_ItemRevThumbnail.Image.Width, m_ItemRevThumbnail.Image.Height), BorderSide.None, gr.BackColor);
			ypos = ypos + m_ItemRevThumbnail.Image.Height;
		}

		/// <summary>
		/// Prints the attached-files grid unwrapped, then the properties grid with wrapping. The
		/// space below the first grid is estimated from the view's on-screen RowHeight times
		/// RowCount, plus SECTION_SPACING. The properties grid is printed last, so its height is
		/// not added to ypos.
		/// </summary>
		private void DrawGrids(BrickGraphics gr, ref int ypos)
		{
			// Associated Files Grid
			Rectangle rec = new Rectangle(0, ypos, LABEL_WIDTH, (gr.Font.Height + 2));
			string lbl = m_lblAssocFiles.Text;
			gr.DrawString(lbl, m_fontColor, rec, BorderSide.None);
			
			ypos = ypos + gr.Font.Height + 2;
			DevExpress.XtraGrid.Views.Grid.GridView view = m_AssocFilesGridCtrl.View;
			PrintColumns(view, gr, ref ypos, false);
			gr.BackColor = m_backgroundColor;
			ypos = ypos + ((view.RowHeight * view.RowCount) + 1) + SECTION_SPACING;
			
			// Property Grid
			rec = new Rectangle(0, ypos, LABEL_WIDTH, (gr.Font.Height + 2));
			lbl = m_lblProperties.Text;
			gr.DrawString(lbl, m_fontColor, rec, BorderSide.None);
			ypos = ypos + gr.Font.Height + 2;
			view = m_PropertiesGridCtrl.View;
			PrintColumns(view, gr, ref ypos, true);
		}

		/// <summary>
		/// Builds the whole page between Begin and End on the given printing system: title in the
		/// bold header font, then general fields, thumbnail and grids in the regular font, each
		/// section SECTION_SPACING below the previous one.
		/// </summary>
		void CreateView(DevExpress.XtraPrinting.PrintingSystem ps)
		{
			BrickGraphics gr = ps.Graph;
			ps.Begin();

			gr.StringFormat = new BrickStringFormat(StringAlignment.Near, StringAlignment.Near);

			gr.BackColor = m_backgroundColor;

			// Header (Title)
			gr.Font = new Font(FONT_NAME, HEADER_FONT_SIZE, FontStyle.Bold);
			PrintTitle(gr);

			// General Information
			gr.Font = new Font(FONT_NAME, REGULAR_FONT_SIZE, FontStyle.Regular);
			// The first field row starts one regular line plus LINE_SPACING and SECTION_SPACING
			// below the top of the page.
			int ypos = (gr.Font.Height + LINE_SPACING + SECTION_SPACING);
			PrintGeneralInfo(gr, ref ypos);

			// Item thumbnail image
			ypos = ypos + SECTION_SPACING;
			DrawThumbnail(gr, ref ypos);

			// Associated Files / Item Properties
			ypos = ypos + SECTION_SPACING;
			DrawGrids(gr, ref ypos);

			ps.End();
		}

		/// <summary>
		/// Uses the shared printing system from PrintManager, so every build replaces the document
		/// it holds before the preview form opens.
		/// </summary>
		public void PrintPreview()
		{
			// Show the print preview...
			DevExpress.XtraPrinting.PrintingSystem ps = PrintManager.Instance.PrintingSystem;
			CreateView(ps);
			ps.PreviewFormEx.Show();
		}

		/// <summary>
		/// The dialog choice is set on the shared printing system before the page is built and
		/// printed.
		/// </summary>
		public void Print(bool show_dialog)
		{
			// Print...
			PrintManager.Instance.PrintingSystem.ShowDialog = show_dialog;
			DevExpress.XtraPrinting.PrintingSystem ps = PrintManager.Instance.PrintingSystem;
			CreateView(ps);
			ps.Print();
		}

		#endregion Print/PrintPreview Methods

		public bool IsEnabled(CommandProviderSet.ProviderType pt)
		{
			return true;
		}
	}
}
