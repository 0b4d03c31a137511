/*
 * Shows the outcome of purging item versions as a two-column list: each item revision's item
 * number beside the long value paired with it, or a single placeholder row when nothing was
 * purged. The caller builds the form, which creates its controls in InitializeComponent, then
 * assigns PurgedResult to fill the list. Clicking a column header re-sorts the rows by that
 * column, and the buttons close the dialog or open help.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Document;
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// ResultForm to show produced result from Purge Item Version command
    /// 
    /// </summary>
    public class PurgeItemResultForm : ExplorerDialog
    {
        private IContainer components;
        private Label label1;
        private ColumnHeader m_itemNumberColumnHeader;
        private ColumnHeader m_versionsColumnHeader;
        private Button m_closeButton;
        private Button m_helpButton;
        private ListView m_resultListView;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PurgeItemResultForm() : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the result of the purge item version operation.
        /// </summary>
        /// <value>The result of the purge operation.</value>
        public Dictionary<ItemRevision, long> PurgedResult
        {
            set
            {
                // Suspending repaint while rows are added lets the list redraw once, at EndUpdate,
                // instead of after every row.
                m_resultListView.BeginUpdate();
                // The setter only appends rows and never clears the list, so assigning it twice
                // shows both sets.
                if ( value.Count > 0 )
                {
                    foreach ( ItemRevision item in value.Keys )
                    {
                        ListViewItem lvi = new ListViewItem( item.ItemNumber );       //get item number from the predicate result
                        // The dictionary value, for example 3, becomes the second column's text
                        // "3".
                        lvi.SubItems.Add( value [ item ].ToString() );                //get versions from the predicate result
                        m_resultListView.Items.Add( lvi );
                    }
                }
                else
                {
                    // An empty dictionary still yields one row: the resource message sits in the
                    // first column and the versions column stays blank.
                    ListViewItem lvi = new ListViewItem( Resource.IDS_ITEM_PURGE_NO_ITEM_VERSIONS );
                    m_resultListView.Items.Add( lvi );
                }
                m_resultListView.EndUpdate();
            }
        }

        /// <summary>
        /// Handles the ColumnClick event of the m_resultListView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.ColumnClickEventArgs"/> instance containing the event data.</param>
        private void m_resultListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Setting ListViewItemSorter makes the ListView re-sort at once. The Sorting value set
            // in InitializeComponent keeps the order ascending.
            ListViewUtils.ListViewItemTextComparer sorter =
                new ListViewUtils.ListViewItemTextComparer( e.Column );
            m_resultListView.ListViewItemSorter = sorter;
        }

        /// <summary>
        /// Enter and Esc also close the dialog, because this button is both AcceptButton and
        /// CancelButton and returns DialogResult.Cancel.
        /// </summary>
        private void m_closeButton_Click( object sender, EventArgs e )
        {
            this.Close();
        }

        /// <summary>
        /// Handles the Click event of the m_helpButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void m_helpButton_Click( object sender, EventArgs e )
        {
            ShowHelp();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// m_helpProviderDialog is not created here and comes from ExplorerDialog. The help
        /// keyword, navigator and show-help flags are read from this form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager( typeof( PurgeItemResultForm ) );
            this.label1 = new Label();
            this.m_resultListView = new ListView();
            this.m_itemNumberColumnHeader = new ColumnHeader();
            this.m_versionsColumnHeader = new ColumnHeader();
            this.m_closeButton = new Button();
            this.m_helpButton = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources( this.label1, "label1" );
            this.label1.Name = "label1";
            // 
            // m_resultListView
            // 
            resources.ApplyResources( this.m_resultListView, "m_resultListView" );
            this.m_resultListView.Columns.AddRange( new ColumnHeader[] {
                this.m_itemNumberColumnHeader,
                this.m_versionsColumnHeader } );
            this.m_resultListView.FullRowSelect = true;
            this.m_resultListView.GridLines = true;
            this.m_resultListView.Name = "m_resultListView";
            this.m_resultListView.Sorting = SortOrder.Ascending;
            this.m_resultListView.UseCompatibleStateImageBehavior = false;
            this.m_resultListView.View = View.Details;
            this.m_resultListView.ColumnClick += new ColumnClickEventHandler( this.m_resultListView_ColumnClick );
            // 
            // m_itemNumberColumnHeader
            // 
            resources.ApplyResources( this.m_itemNumberColumnHeader, "m_itemNumberColumnHeader" );
            // 
            // m_versionsColumnHeader
            // 
            resources.ApplyResources( this.m_versionsColumnHeader, "m_versionsColumnHeader" );
            // 
            // m_closeButton
            // 
            resources.ApplyResources( this.m_closeButton, "m_closeButton" );
            this.m_closeButton.DialogResult = DialogResult.Cancel;
            this.m_closeButton.Name = "m_closeButton";
            this.m_closeButton.UseVisualStyleBackColor = true;
            this.m_closeButton.Click += new EventHandler( this.m_closeButton_Click );
            // 
            // m_helpButton
            // 
            resources.ApplyResources( this.m_helpButton, "m_helpButton" );
            this.m_helpButton.Name = "m_helpButton";
            this.m_helpProviderDialog.SetShowHelp( this.m_helpButton, (bool)resources.GetObject( "m_helpButton.ShowHelp" ) );
            this.m_helpButton.UseVisualStyleBackColor = true;
            this.m_helpButton.Click += new EventHandler( this.m_helpButton_Click );
            // 
            // PurgeItemResultForm
            // 
            this.AcceptButton = this.m_closeButton;
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.m_closeButton;
            this.Controls.Add( this.m_helpButton );
            this.Controls.Add( this.m_closeButton );
            this.Controls.Add( this.m_resultListView );
            this.Controls.Add( this.label1 );
            this.HelpKeyword = "ID_PURGEITEM.htm";
            this.m_helpProviderDialog.SetHelpKeyword( this, resources.GetString( "$this.HelpKeyword" ) );
            this.m_helpProviderDialog.SetHelpNavigator( this, (HelpNavigator)resources.GetObject( "$this.HelpNavigator" ) );
            this.Name = "PurgeItemResultForm";
            this.m_helpProviderDialog.SetShowHelp( this, (bool)resources.GetObject( "$this.ShowHelp" ) );
            this.ResumeLayout( false );
            this.PerformLayout();
        }
    }
}
