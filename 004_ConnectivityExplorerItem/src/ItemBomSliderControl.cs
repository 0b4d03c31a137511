/*
 * A user control that fills a revision slider with a "latest" entry and then the effective
 * revisions in reverse list order, and raises SelectedEffRevChanged when the user picks an entry.
 * Callers set EffectiveRevCollection, LatestRevision and Mode, then call Populate. The constructor
 * wires the slider's selection event to a handler that passes the chosen revision, its effective
 * date and whether the latest entry was picked. Both paths show a wait cursor and report
 * exceptions through Library.ShowError.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Connectivity.Common.Utils;
using Autodesk.DataManagement.Client.Framework.Forms;

namespace Connectivity.Explorer.Item
{
	public class ItemBomSliderControl : UserControl
	{
		private Label				m_labelRevision;
		private Services.Item.EffectiveRevisionCollection m_effectiveRevisionCollection;
		private GeneralSlider		m_revSlider;
		private Services.Item.BOMEffectiveRevision m_latestRev;
		/// <summary>
		/// Passed to the slider only inside Populate, so a change made afterwards has no effect
		/// until Populate runs again.
		/// </summary>
		private bool m_mode = false;

		private System.ComponentModel.Container components = null;

		public ItemBomSliderControl()
		{
			InitializeComponent();

			// Register a handler when an item in the view was selected
			m_revSlider.SelectItemChanged += new SelectItemChangeHandler(m_revSlider_SelectItemChanged);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ItemBomSliderControl));
			this.m_labelRevision = new System.Windows.Forms.Label();
			this.m_revSlider = new GeneralSlider();
			this.SuspendLayout();
			// 
			// m_labelRevision
			// 
			resources.ApplyResources(this.m_labelRevision, "m_labelRevision");
			this.m_labelRevision.Name = "m_labelRevision";
			// 
			// m_revSlider
			// 
			resources.ApplyResources(this.m_revSlider, "m_revSlider");
			this.m_revSlider.Name = "m_revSlider";
			// 
			// ItemBomSliderControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_revSlider);
			this.Controls.Add(this.m_labelRevision);
			this.Name = "ItemBomSliderControl";
			this.ResumeLayout(false);
		}

		#endregion

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Event actions

		public event SelectedEffRevChangedHandler				SelectedEffRevChanged;

		#endregion

		#region Properties

		public Services.Item.EffectiveRevisionCollection EffectiveRevCollection
		{
			get { return m_effectiveRevisionCollection; }
			set { m_effectiveRevisionCollection = value; }
		}

		public Services.Item.BOMEffectiveRevision LatestRevision
		{
			get { return m_latestRev; }
			set { m_latestRev = value; }
		}

		#endregion

		#region Public functions
		
		/// <summary>
		/// Select the specified revision from the slider.
		/// </summary>
		public void SelectRevision(Services.Item.BOMEffectiveRevision ber)
		{
			// The slider entry is found by the revision's display text, and a null ber throws
			// here.
			m_revSlider.selectRev(ber.RevisionDisplay);
		}
		
		/// <summary>
		/// The selected index in the slider.
		/// </summary>
		public int SelectedIndex
		{
			get { return m_revSlider.SelectedIndex; }
		}

		/// <summary>
		/// Whether this control is in bom compare or where used,
		/// true for bom compare,false for where used,
		/// default is false.
		/// </summary>
		public bool Mode
		{
			get { return m_mode; }
			set { m_mode = value; }
		}

		/// <summary>
		/// Populates the effective revision into the slider control.
		/// </summary>
		public void Populate()
		{
			using( CurrentCursorChanger cc = new CurrentCursorChanger( System.Windows.Forms.Cursors.WaitCursor ))
			{
				try
				{
					// Clearing first lets Populate be called again without appending duplicate
					// entries.
					m_revSlider.Items.Clear();

					GeneralSliderItem generalSliderItem = null;
					bool activeFlag = true;
					// When a collection is present, LatestRevision must be set, because the loop
					// reads its ItemIterationId and a null value throws into the catch below.
					Services.Item.BOMEffectiveRevision effectiveRevision = LatestRevision;

					if (null!=EffectiveRevCollection)
					{
						foreach (Services.Item.BOMEffectiveRevision eRev in EffectiveRevCollection.EffectiveRevisions)
						{
							// If the iteration ids match, the latest entry uses that collection
							// object and is created with the flag false. When several match, the
							// last one wins. For example, with a latest id of 7 and revisions 5
							// and 7, the entry holds revision 7. With no match, it keeps
							// LatestRevision and the flag stays true.
							if (eRev.ItemIterationId == LatestRevision.ItemIterationId)
							{
								activeFlag = false;
								effectiveRevision  = eRev;
							}
						}

						generalSliderItem = new GeneralSliderItem (Resource.IDS_BOM_REVISION_LATEST, activeFlag);
						generalSliderItem.Value = effectiveRevision;
						m_revSlider.Items.Add(generalSliderItem);

						// Reverses the collection's own list in place for display, then
						// restores its original order once the items have been added.
						EffectiveRevCollection.EffectiveRevisions.Reverse();
						try
						{
							foreach (Services.Item.BOMEffectiveRevision eRev in EffectiveRevCollection.EffectiveRevisions)
							{
								generalSliderItem = new GeneralSliderItem (eRev.RevisionDisplay);
								generalSliderItem.Value = eRev;
								m_revSlider.Items.Add(generalSliderItem);
							}
						}
						finally
						{
							EffectiveRevCollection.EffectiveRevisions.Reverse();
						}
					}
					else
					{
						// With no collection, the latest entry is the only item and its flag is
						// false.
						activeFlag = false;
						generalSliderItem = new GeneralSliderItem (Resource.IDS_BOM_REVISION_LATEST, activeFlag);
						generalSliderItem.Value = effectiveRevision;
						m_revSlider.Items.Add(generalSliderItem);
					}

					m_revSlider.Mode = m_mode;

					// This runs last, so the slider is initialized with its mode set and every
					// item already added.
					m_revSlider.InitializeGeneralSliderControl();
				}
				catch (Exception e)
				{
					Library.ShowError( e, null );
				}
			}
		}

		#endregion

		#region Event handlers

		private void m_revSlider_SelectItemChanged(object sender, GeneralSliderItem selectItem)
		{
			using( CurrentCursorChanger cc = new CurrentCursorChanger( Cursors.WaitCursor ) )
			{
				try
				{
					// A Value of another type gives null here, and reading EffectiveDate then
					// lands in the catch below.
					Services.Item.BOMEffectiveRevision eRev = selectItem.Value as Services.Item.BOMEffectiveRevision;

					DateTime date = eRev.EffectiveDate;

					// The flag is true when the picked item's display name equals the latest
					// label.
					SelectValueChangedEventArgs args = new SelectValueChangedEventArgs( eRev, date, selectItem.DisplayName == Resource.IDS_BOM_REVISION_LATEST );

					// With no subscribers the selection is silently ignored.
					if( SelectedEffRevChanged != null )
						SelectedEffRevChanged( this, args );
				}
				catch(Exception ex)
				{
					Library.ShowError( ex, null );
				}
			}
		}

		#endregion
	}
}
