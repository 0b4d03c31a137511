/*
 * Drives a DevExpress TreeList that shows a bill of materials of item revisions, adding behaviour
 * on top of TreeListDriver according to the ComponentMode passed in. The constructor wires tree
 * events to private handlers that restyle cells, choose node images, decide whether editors may
 * open, and re-raise key, mouse, selection and cell-change events with this driver as sender. In
 * ITEM_STATE_DEP_MODE each property cell is run through a TestForConstraintViolation request after
 * population and after every edit. Failures go into a per-node, per-column message table that
 * OnCustomDrawCell turns into error icons. Callers set the write-only flags (DiffIndex,
 * IsComparing, IsLatestRev, BomTreeStage, HasValidateError) before edits or repaints, because the
 * handlers read them on every event.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

using Connectivity.Application.VaultBase;
using Connectivity.Common;
using Connectivity.Explorer.Framework;
using Connectivity.Explorer.Document;
using Connectivity.Explorer.Foundation;
using Connectivity.Request.Foundation.Currency;
using Connectivity.Request.Foundation.Requests;
using Connectivity.Request.Runtime;
using Connectivity.Services.Item;

namespace Connectivity.Explorer.Item
{
    /// <summary>
    /// Tree driver whose styling, images, editing rules and validation all branch on the
    /// ComponentMode fixed at construction; the mode cannot be changed afterwards.
    /// </summary>
    public class BomTreeDriver : TreeListDriver
    {
        /// <summary>
        /// The mode decides which handler branches run for the driver's whole life. The property
        /// provider supplies the PropertyDefinition looked up by column field name for constraint
        /// tests, editability checks and editor creation.
        /// </summary>
        public BomTreeDriver(TreeList treeList, string contextName, PropertyProvider propertyProvider, ComponentMode mode)
            : base(treeList, contextName)
        {
            m_propertyProvider = propertyProvider;
            m_mode = mode;
            // Each tree event goes to a private handler first, so mode-specific work
            // (re-validation, image choice, focus handling) runs before the matching public event
            // is raised to subscribers.
            m_treeList.CellValueChanged += new CellValueChangedEventHandler(m_treeList_CellValueChanged);
            m_treeList.GetSelectImage += new GetSelectImageEventHandler(m_treeList_GetSelectImage);
            m_treeList.KeyDown += new KeyEventHandler(m_treeList_KeyDown);
            m_treeList.SelectionChanged += new EventHandler(m_treeList_SelectionChanged);
            m_treeList.MouseUp += new MouseEventHandler(m_treeList_MouseUp);
            m_treeList.MouseMove += new MouseEventHandler(OnTreeListMouseMove);
            // The customizer hook is attached only when m_customizer is a BomTreeCustomizer; any
            // other customizer type never reaches OnCustomizerApplied, so the Thumbnail column
            // keeps its sort option.
            BomTreeCustomizer customizer = m_customizer as BomTreeCustomizer;
            if (customizer != null)
            {
                customizer.CustomizerApplied += new EventHandler(OnCustomizerApplied);
            }
            // Explorer object menus are turned off for this tree.
            this.EnableExplorerObjectMenus = false;
        }

        /// <summary>
        /// Builds the BOM-specific customizer and forwards its visible-column changes to the base
        /// handler, so the base driver still sees column changes made through it.
        /// </summary>
        public override BaseDevExpressCustomizer CreateCustomizer(string contextName)
        {
            BomTreeCustomizer customizer = new BomTreeCustomizer(m_treeList, contextName);
            customizer.VisibleColumnsChanged += new BaseDevExpressCustomizer.VisibleColumnsChangedEventHandler(base.customizer_VisibleColumnsChanged);
            return customizer;
        }

        /// <summary>
        /// With DefaultToolTips true (its default) the base tooltip is used. Otherwise, in
        /// ITEM_STATE_DEP_MODE, a constraint message for the cell is tried first and the base
        /// tooltip is only the fallback when that message is null.
        /// </summary>
        protected override string GetToolTip(TreeListColumn column, TreeListNode node)
        {
            if (DefaultToolTips)
            {
                m_toolTip = base.GetToolTip(column, node);
            }
            else
            {
                if (ComponentMode.ITEM_STATE_DEP_MODE == m_mode)
                {
                    // Computing the constraint tooltip runs a constraint request for this cell
                    // and, when the request returns a changed value, may also write that value
                    // into the cell.
                    m_toolTip = GetConstraintTooltip(column, node);
                    ToolTip = m_toolTip;
                }

                // if no constraint tooltip specified, get the default
                if (m_toolTip == null)
                {
                    m_toolTip = base.GetToolTip(column, node);
                }
            }
            
            return m_toolTip;
        }
        
        /// <summary>
        /// Chooses between plain base tooltips (true) and constraint-aware tooltips (false);
        /// GetToolTip reads it on every call.
        /// </summary>
        public bool DefaultToolTips
        {
            set { m_defaultToolTips = value; }
            get { return m_defaultToolTips; }
        }

        public string ToolTip
        {
            set { m_toolTip = value; }
        }
        
        /// <summary>
        /// Index of the diff entry currently being viewed; OnGetCustomNodeCellStyle adds a yellow
        /// background to nodes whose own DiffIndex matches it. It starts at -1.
        /// </summary>
        public int DiffIndex
        {
            set { m_diffIndex = value; }
        }
        
        /// <summary>
        /// While true, OnShowingEditor refuses every editor in EDIT_MODE and NEW_MODE.
        /// </summary>
        public bool IsComparing
        {
            set { m_bComparing = value; }
        }
        
        /// <summary>
        /// Starts false, so in EDIT_MODE and NEW_MODE no cell can be edited until a caller sets
        /// this to true.
        /// </summary>
        public bool IsLatestRev
        {
            set { m_bIsLatestRev = value; }
        }

        /// <summary>
        /// Returns the system name of the content source provider behind the revision's first
        /// primary file association, memoized per revision in m_providersMap. A revision with no
        /// primary files, or whose provider request returns null, is cached as the empty string.
        /// Later calls then skip the server round trip and ItemUI.IsPropertyEditable receives ""
        /// for it.
        /// </summary>
        private string getProviderId(ItemRevision revision)
        {
            string id = string.Empty;
            if (m_providersMap.ContainsKey(revision))
            {
                id = m_providersMap[revision];
            }
            else
            {
                // Only the first primary file association is consulted, so for a revision with
                // several primary files, files[0] alone decides the provider.
                List<FileAssociation> files = revision.GetFileAssociations(ConnectionManager.Instance.Connection, FileAssociation.AssociationType.Primary);
                //If there were files
                if (files.Count > 0)
                {
                    ContentSourceProvider rawProvider = Connectivity.Explorer.Document.RequestWrapper.GetContentSourceProviderRequestWrapper(files[0].FileIterationID);

                    if (rawProvider != null)
                    {
                        id = rawProvider.SystemName;
                    }
                }
                // The result is cached even when it is empty, so a failed lookup is not retried
                // for the same revision object while this driver lives.
                m_providersMap[revision] = id;
            }
            return id;
        }

        /// <summary>
        /// Produces the tooltip text for one cell in dependency mode. It returns null for a missing
        /// node, a non-item node, a column with no definition or an internal property, a missing
        /// category, a passing test, or any exception. A failing test yields the restriction
        /// message, with a read-only warning appended when the property cannot be edited.
        /// </summary>
        private string GetConstraintTooltip( TreeListColumn column, TreeListNode node)
        {
            if (node == null)
            {
                return null;
            }
            string constraintMessage = null;

            // get the column and the node
            ItemUIObject item = node.Tag as ItemUIObject;
            PropertyDefinition propDef = m_propertyProvider.Definitions[column.FieldName];
            if (item == null
                || propDef == null
                || propDef.IsInternal)
            {
                // bad arguments. Just return the default
                return constraintMessage;
            }

            // Everything below is best effort. Any exception from the category lookup, provider
            // lookup or request execution leaves constraintMessage at whatever it held, so the
            // caller falls back to the base tooltip when it is still null.
            try
            {
                // we're looking for any restrictions for this particular property on this particular node.
                Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.EntityCategory category = FoundationRequestWrapper.GetCategoryFromId(item.ItemRevision.ItemRevision.CategoryId);
                if (category == null)
                {
                    return constraintMessage;
                }
                
                // The property counts as read-only when ItemUI.IsPropertyEditable rejects it for
                // this revision's content source provider. Expressions are requested from the
                // constraint test only for editable properties in dependency mode.
                bool readOnly = !ItemUI.IsPropertyEditable(getProviderId(item.ItemRevision.ItemRevision), propDef);
                bool showExpressions = !readOnly && (m_mode == ComponentMode.ITEM_STATE_DEP_MODE);

                TestForConstraintViolation tfc = new TestForConstraintViolation(propDef, category, node.GetValue(column.FieldName), showExpressions);
                RequestRuntimeManager.Instance.RequestExecutor.Execute(tfc);
                // A failed test gives the message to show. A passed test that returns a
                // ChangedValue writes that value back into the cell as a string, so merely
                // hovering a cell can change its content.
                if (!tfc.Result.Result)
                {
                    constraintMessage = tfc.Result.RestrictionMessage;
                }
                else if (tfc.Result.ChangedValue != null)
                {
                    node.SetValue(column.FieldName, tfc.Result.ChangedValue.ToString());
                }
                


                // append the readonly warning
                if (constraintMessage != null)
                {
                    // warn about readonly status
                    if (readOnly)
                    {
                        // The read-only warning is appended on a new line, and only to an existing
                        // restriction message; a passing read-only cell gets no tooltip from here.
                        constraintMessage += Environment.NewLine + Resource.IDS_WARN_PROPERTY_FILE_SOURCE;
                    }
                }
            }
            catch
            {
                // best effort. Just return the default
            }

            return constraintMessage;
        }

        /// <summary>
        /// Stored only; no member shown here reads m_contextMenuProvider.
        /// </summary>
        public IContextMenuProvider ContextMenu
        {
            set { m_contextMenuProvider = value; }
        }

        /// <summary>
        /// While true, OnTreeListMouseMove returns at once, so no drag can begin.
        /// </summary>
        public bool HasValidateError
        {
            set { m_hasValidateError = value; }
        }

        //
        // Event Handling
        //
        
        public delegate void CellValueChangedHandler(BomTreeDriver sender, CellValueChangedEventArgs e);
        /// <summary>
        /// Re-raised from the tree's CellValueChanged after dependency-mode re-validation, so
        /// subscribers see the cell's error state already updated.
        /// </summary>
        public event CellValueChangedHandler CellValueChanged;

        public delegate void BomTreeKeyEventHandler(BomTreeDriver sender, KeyEventArgs e);
        /// <summary>
        /// Mirrors the tree's KeyDown with the driver as sender; a handler can set e.Handled on the
        /// shared args.
        /// </summary>
        public event BomTreeKeyEventHandler KeyDown;

        public delegate void MouseUpEventHandler(object sender, MouseEventArgs e);
        /// <summary>
        /// Raised after the right-click override logic in m_treeList_MouseUp, so subscribers that
        /// open context menus see the overridden selection.
        /// </summary>
        public event MouseUpEventHandler MouseUp;

        public delegate void SelectionChangedEventHandler(object sender, System.EventArgs e);
        public event SelectionChangedEventHandler SelectionChanged;

        /// <summary>
        /// Set the current stage of the BOM
        /// </summary>
        public int BomTreeStage
        {
            // Only stage 0 allows editing in ITEM_STATE_DEP_MODE; any other value makes
            // OnShowingEditor cancel every editor in that mode.
            set { m_bomTreeStage = value; }
        }

        /// <summary>
        /// In dependency mode, the edited node's previous column errors are cleared before all its
        /// columns are re-tested. Without the clear, a message for a value that now passes would
        /// stay stored and keep showing its error icon.
        /// </summary>
        private  void m_treeList_CellValueChanged(Object sender, CellValueChangedEventArgs e)
        {
            if (m_mode == ComponentMode.ITEM_STATE_DEP_MODE)
            {
                ClearNodeColumnErrors(e.Node);
                CheckSingleNode(e.Node);
   
            }
            if (this.CellValueChanged != null)
            {
                CellValueChanged(this, e);
            }
        }
        
        /// <summary>
        /// Picks each node's image from the mode. NEW_MODE and dependency mode always use the plain
        /// item-state image. ADD_FROM_CO_MODE maps the revision's AddToCO value to one of three
        /// images and leaves the image untouched for other values. Every other mode maps the node's
        /// diff state to added, deleted, properties-changed or plain images.
        /// </summary>
        private void m_treeList_GetSelectImage(Object sender, GetSelectImageEventArgs e)
        {
            if (ComponentMode.NEW_MODE == m_mode ||
                ComponentMode.ITEM_STATE_DEP_MODE == m_mode)
            {
                e.NodeImageIndex = m_imageInfoList.GetImageIndex(Connectivity.Application.VaultBase.VaultImages.ImageIds16.ItemState);
            }
            else if (ComponentMode.ADD_FROM_CO_MODE == m_mode)
            {
               
                TreeListNode node = e.Node;
                ItemUIObject itemUI = node.Tag as ItemUIObject;
                if (itemUI != null)
                {
                    ItemRevision iRev = itemUI.ItemRevision.ItemRevision;

                    if (iRev != null)
                    {
                        if (iRev.AddToCO == ItemRevision.AddToCOTypes.OnlyAdd)
                        {
                            e.NodeImageIndex = m_imageInfoList.GetImageIndex(Connectivity.Application.VaultBase.VaultImages.ImageIds16.ImageList_1);
                        }
                        else if (iRev.AddToCO == ItemRevision.AddToCOTypes.OnlyRemove)
                        {
                            e.NodeImageIndex = m_imageInfoList.GetImageIndex(Connectivity.Application.VaultBase.VaultImages.ImageIds16.ImageList_2);
                        }
                        else if (iRev.AddToCO == ItemRevision.AddToCOTypes.AdddAndRemove)
                        {
                            e.NodeImageIndex = m_imageInfoList.GetImageIndex(Connectivity.Application.VaultBase.VaultImages.ImageIds16.ImageList_4);
                        }
                    }
                }
            }
            else
            {
                TreeListNode node = e.Node;
                ItemUIObject itemUI = node.Tag as ItemUIObject;
                if (itemUI != null)
                {
                    ItemUIObject.ItemUIDiffStates diffState = itemUI.DiffState;
                    if (ItemUIObject.ItemUIDiffStates.ADDED == diffState)
                    {
                        e.NodeImageIndex = m_imageInfoList.GetImageIndex(Connectivity.Application.VaultBase.VaultImages.ImageIds16.ItemState_Add);
                    }
                    else if (ItemUIObject.ItemUIDiffStates.DELETED == diffState)
                    {
                        e.NodeImageIndex = m_imageInfoList.GetImageIndex(Connectivity.Application.VaultBase.VaultImages.ImageIds16.ItemState_Delete);
                    }
                    else if (ItemUIObject.ItemUIDiffStates.PROPCHANGED == diffState)
                    {
                        e.NodeImageIndex = m_imageInfoList.GetImageIndex(Connectivity.Application.VaultBase.VaultImages.ImageIds16.ItemState_Properties);
                    }
                    else
                    {
                        e.NodeImageIndex = m_imageInfoList.GetImageIndex(Connectivity.Application.VaultBase.VaultImages.ImageIds16.ItemState);
                    }
                }
            }
        }

        /// <summary>
        /// Forwards key presses; the driver adds nothing of its own.
        /// </summary>
        private void m_treeList_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.KeyDown != null)
            {
                KeyDown(this, e);
            }
        }

        private void m_treeList_SelectionChanged(object sender, EventArgs e)
        {            
            if (this.SelectionChanged != null)
            {
                SelectionChanged(this, e);
            }
        }
               
       /// <summary>
       /// Mouse-up first gives the tree focus if neither it nor a child editor has it. On a right
       /// click over a node's cell or expand button, a node outside the current selection becomes
       /// the focused-node override and the selection-set override. Status updates then describe
       /// the right-clicked item, not the focused one.
       /// </summary>
       private void m_treeList_MouseUp(object sender, MouseEventArgs e)
       {
          if (!m_treeList.Focused && !m_treeList.HasFocus)
          {
             m_treeList.Focus();
          }

          Point point = new Point(e.X, e.Y);
          // Hit info is computed from client coordinates before the point is converted to screen
          // coordinates for the right-click branch.
          TreeListHitInfo tli = m_treeList.CalcHitInfo(point);

            if(e.Button == System.Windows.Forms.MouseButtons.Right)
            { 
                point = m_treeList.PointToScreen(point);

                // if the item that we are right clicking on is a Node (not a blank area)
                // then set it up so that when the SelectionSet triggers the status strip to update, it uses this object instead of 
                // the one in the FocusedNode
                if (tli.HitInfoType == HitInfoType.Button || tli.HitInfoType == HitInfoType.Cell)
                {
                    IExplorerObject eo = TreeListDriver.GetExplorerObjectFromNode(tli.Node);
                    if (eo != null)
                    {
                        // A right click on a node that is already selected leaves the selection
                        // alone, so a multi-selection survives a right click on one of its
                        // members.
                        bool isItemSelected = m_treeList.Selection.Contains(tli.Node);
                        if (!isItemSelected)
                        {
                            this.OverrideFocusedNode = tli.Node;

                            m_overrideObject = eo;
                            if (SelectionSet != null)
                            {
                                SelectionSet.OverrideSelection = m_overrideObject;
                            }
                        }
                    }
                }
            }

            // MouseUp is raised for every button, after any override has been set.
            if (MouseUp != null)
            {
                MouseUp(this, e);
            }
        }
 
        /// <summary>
        /// In dependency mode, an unselected node is grayed when its revision status shares no bit
        /// with Commited. A selected node, or one whose status includes Commited, keeps its normal
        /// colour.
        /// </summary>
        protected override void OnGetCustomNodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
        {
            if (ComponentMode.ITEM_STATE_DEP_MODE == m_mode)
            {
                TreeListNode node = e.Node;
                ItemUIObject itemUI = node.Tag as ItemUIObject;
                if (itemUI != null)
                {
                    // The statuses are combined and tested with bitwise AND, so more statuses can
                    // be OR-ed into this mask to exempt them from graying.
                    ItemRevision.RevisionStatus restrictedStatuses = ItemRevision.RevisionStatus.Commited;
                    
                    // if the item isn't selected and its revision status is not one of these statuses,
                    // color the item gray
                    if ((!m_treeList.Selection.Contains(e.Node))
                        && ((restrictedStatuses & itemUI.ItemRevision.ItemRevision.Status) == 0))
                    {
                        e.Appearance.ForeColor = Color.Gray;
                    }
                }
            }
            else if (ComponentMode.EDIT_MODE == m_mode ||
                     ComponentMode.OPEN_READONLY_MODE == m_mode)
            {
                TreeListNode node = e.Node;
                ItemUIObject itemUI = node.Tag as ItemUIObject;
                if (itemUI != null)
                {
                    ItemUIObject.ItemUIDiffStates diffState = itemUI.DiffState;
                    if (ItemUIObject.ItemUIDiffStates.ADDED == diffState)
                    {
                        if (m_diffIndex == itemUI.DiffIndex)
                        {
                            e.Appearance.ForeColor = Color.Blue;
                            e.Appearance.BackColor = Color.Yellow;
                        }
                        else
                        {
                            e.Appearance.ForeColor = Color.Blue;
                        }
                    }
                    else if (ItemUIObject.ItemUIDiffStates.DELETED == diffState)
                    {
                        if (m_diffIndex == itemUI.DiffIndex)
                        {
                            e.Appearance.ForeColor = Color.Red;
                            e.Appearance.BackColor = Color.Yellow;
                            e.Appearance.Font = Connectivity.Common.FontUtils.CreateDerivativeFont(m_treeList.Font, m_treeList.Font.SizeInPoints, FontStyle.Strikeout);
                        }
                        else
                        {
                            e.Appearance.ForeColor = Color.Red;
                            e.Appearance.Font = Connectivity.Common.FontUtils.CreateDerivativeFont(m_treeList.Font, m_treeList.Font.SizeInPoints, FontStyle.Strikeout);
                        }
                    }
                    else if (ItemUIObject.ItemUIDiffStates.PROPCHANGED == diffState)
                    {
                        // For PROPCHANGED only the cells whose field has a compare-to value are
                        // highlighted, so unchanged properties of the same node keep their normal
                        // look.
                        if (itemUI.GetCompareToValue(e.Column.FieldName) != null)
                        {
                            if (m_diffIndex == itemUI.DiffIndex)
                            {
                                e.Appearance.ForeColor = Color.Blue;
                                e.Appearance.BackColor = Color.Yellow;
                                e.Appearance.Font = Connectivity.Common.FontUtils.CreateDerivativeFont(m_treeList.Font, m_treeList.Font.SizeInPoints, FontStyle.Bold);
                            }
                            else
                            {
                                e.Appearance.ForeColor = Color.Blue;
                                e.Appearance.Font = Connectivity.Common.FontUtils.CreateDerivativeFont(m_treeList.Font, m_treeList.Font.SizeInPoints, FontStyle.Bold);
                            }
                        }
                    }
                }
            }

            // Static items show their quantity in italics in every mode. The base handler runs
            // after all of these settings.
            if (e.Column.FieldName == "ItemQty{Internal}")
            {
                TreeListNode node = e.Node;
                if (node != null)
                {
                    ItemUIObject itemUI = node.Tag as ItemUIObject;
                    if (itemUI != null && itemUI.IsStatic)
                    {
                        e.Appearance.Font = Connectivity.Common.FontUtils.CreateDerivativeFont(m_treeList.Font, m_treeList.Font.SizeInPoints, FontStyle.Italic);
                    }
                }
            }

            base.OnGetCustomNodeCellStyle(sender, e);
        }


        /* subclass callback for ShowingEditor event */
        protected override void OnShowingEditor(object sender, CancelEventArgs e)
        {
            // Dependency mode cancels by default and reopens the editor only at stage 0, for a
            // node whose revision status is exactly Commited or WorkInProgress and whose focused
            // column's property is editable for that revision's provider.
            if (ComponentMode.ITEM_STATE_DEP_MODE == m_mode)
            {
                e.Cancel = true; // cancel all edits unless we're on a node that is editable for this mode
                
                if ( m_bomTreeStage == 0)
                {
                    TreeList treeList = sender as TreeList;
                    TreeListNode node = treeList.FocusedNode;
                    ItemUIObject ui = node.Tag as ItemUIObject;
                    if (ui != null
                        && (ui.ItemRevision.ItemRevision.Status == ItemRevision.RevisionStatus.Commited || 
                            ui.ItemRevision.ItemRevision.Status == ItemRevision.RevisionStatus.WorkInProgress))
                    {
                        TreeListColumn col = treeList.FocusedColumn;
                        PropertyDefinition propDef = m_propertyProvider.Definitions[col.FieldName];
                        e.Cancel = !ItemUI.IsPropertyEditable(getProviderId(ui.ItemRevision.ItemRevision), propDef);
                    }
                }
            }
            else if (ComponentMode.EDIT_MODE == m_mode ||
                     ComponentMode.NEW_MODE == m_mode)
            {
                // EDIT_MODE and NEW_MODE reject editing while comparing or when the revision is
                // not the latest. Past those checks, only the direct children of a root node
                // (Level 1, roots being Level 0) may be edited. Example: a grandchild at Level 2
                // is cancelled.
                if (m_bComparing)
                {
                    // Comparing files is read-only mode
                    e.Cancel = true;
                    return;
                }
               if(!m_bIsLatestRev)
               {
                     e.Cancel = true;
                    return;
                }
               
                TreeList treeList = sender as TreeList;
                TreeListNode node = treeList.FocusedNode;
                int level = node.Level;

                if (1 != level)
                {
                    // Only root level changeable
                    e.Cancel = true;
                    return;
                }
            }
            else if (ComponentMode.OPEN_READONLY_MODE == m_mode ||
                     ComponentMode.PREVIEW_MODE == m_mode)
            {
                e.Cancel = true;
                return;
            }
            else if (ComponentMode.ADD_FROM_CO_MODE == m_mode)
            {
                // In ADD_FROM_CO_MODE, revisions controlled by a change order cannot be edited;
                // other nodes keep whatever Cancel value the event arrived with, and the base
                // handler is skipped.
                TreeList treeList = sender as TreeList;
                TreeListNode node = treeList.FocusedNode;
                ItemUIObject itemUI = node.Tag as ItemUIObject;
                if (itemUI != null)
                {
                    ItemRevision iRevision = itemUI.ItemRevision.ItemRevision;
                    if (iRevision.ControlledByChangeOrder)
                    {
                        e.Cancel = true;
                    }
                }
                return;
            }
            else
            {
                // Only modes not handled above defer to the base driver's editing rules.
                base.OnShowingEditor(sender, e);
            }
        }

        #region Drag&Drop support

        /// <summary>
        /// m_dragDrop prevents subscribing the drag handlers twice when EnableDragDrop is called
        /// repeatedly. Without it, each handler would run once per extra call.
        /// </summary>
        public void EnableDragDrop()
        {
            m_treeList.AllowDrop = true;
            if (!m_dragDrop)
            {
                m_treeList.DragEnter += new DragEventHandler(OnDragEnter);
                m_treeList.DragDrop += new DragEventHandler(OnDragDrop);
                m_treeList.DragOver += new DragEventHandler(OnDragOver);
            }
            m_dragDrop = true;
        }

        /// <summary>
        /// Removal uses newly created delegates; C# delegate equality compares target and method,
        /// so these remove the handlers added in EnableDragDrop.
        /// </summary>
        public void DisableDragDrop()
        {
            m_treeList.AllowDrop = false;
            if (m_dragDrop)
            {
                m_treeList.DragEnter -= new DragEventHandler(OnDragEnter);
                m_treeList.DragDrop -= new DragEventHandler(OnDragDrop);
                m_treeList.DragOver -= new DragEventHandler(OnDragOver);
            }
            m_dragDrop = false;
        }

        /// <summary>
        /// A drag starts only when drag and drop is enabled, no validation error is flagged, and
        /// the left button is held over a cell of a read-only column. Plain hovering (no button)
        /// returns early.
        /// </summary>
        private void OnTreeListMouseMove(object sender, MouseEventArgs e)
        {
            if (m_hasValidateError)
            {
                // Do not do drag/drop if has validation error
                return;
            }

            Point point = new Point(e.X, e.Y);
            TreeListHitInfo tli = m_treeList.CalcHitInfo(point);
            if (null == tli || e.Button == System.Windows.Forms.MouseButtons.None)
            {
                return;
            }

            TreeListColumn col = tli.Column;
            if (m_dragDrop &&
                tli.HitInfoType == HitInfoType.Cell &&
                e.Button == MouseButtons.Left &&
                col != null &&
                col.ReadOnly)
            {
                // The payload is the focused node, not the node under the pointer; OnDragDrop
                // reads it back as a TreeListNode from the data object.
                TreeListNode node = m_treeList.FocusedNode;
                
                m_dragDropInProgress = true;
                m_treeList.DoDragDrop(node, DragDropEffects.Move);
            }
        }

        /// <summary>
        /// The Move effect is shown only over cells of Level 1 nodes, and only when OnDragEnter
        /// judged the dragged node valid. Elsewhere over a cell the effect is None. Outside cells
        /// the previous effect is left unchanged.
        /// </summary>
        protected void OnDragOver(object sender, DragEventArgs e)
        {
            Point point = m_treeList.PointToClient(new Point(e.X, e.Y));
            TreeListHitInfo tli = m_treeList.CalcHitInfo(point);
            if (null == tli)
            {
                return;
            }

            if (tli.HitInfoType == HitInfoType.Cell)
            {
                TreeListNode node = (TreeListNode)tli.Node;
                //make sure item is on the 2nd level (i.e. top level node), since the bom items aren't sorted

                if (node.Level == 1 && m_validDragStart)
                {
                    e.Effect = DragDropEffects.Move;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        /// <summary>
        /// Moves the dragged node to the position of the node it is dropped on. Dropping a node
        /// onto itself, or data without a TreeListNode, does nothing. Example: dragging the node at
        /// index 4 onto the node at index 1 gives the dragged node index 1 among its siblings.
        /// </summary>
        protected void OnDragDrop(object sender, DragEventArgs e)
        {
            Point point = m_treeList.PointToClient(new Point(e.X, e.Y));
            TreeListHitInfo tli = m_treeList.CalcHitInfo(point);
            IDataObject data = e.Data;
            TreeListNode firstNode = (TreeListNode)data.GetData(typeof(TreeListNode));
            TreeListNode secondNode = tli.Node;
            if (firstNode == null || firstNode.Equals(secondNode))
            {
                return;

            }
            //merely setting their indices doesn't seem to work, so take the following measures
            int i = m_treeList.GetNodeIndex(secondNode);
            //NEED TO USE THE FOLLOWING, otherwise, no drop takes place when you drop over an existing folder w/ children
            m_treeList.ClearSorting();                 //must clear presort (e.g. if dragging onto the node labeled "Folder" which was previously sorted by "Type")

            // Sorting was cleared just before this call so the new index takes effect.
            m_treeList.SetNodeIndex(firstNode, i);

        }

        /// <summary>
        /// Validity is fixed once, when the drag enters the tree, from the focused node's level.
        /// OnDragOver then reuses m_validDragStart for every hover position.
        /// </summary>
        protected void OnDragEnter(object sender, DragEventArgs e)
        {
            TreeListNode node = m_treeList.FocusedNode;
       
            if (node.Level == 1) // only top level items can be dragged
            {
                e.Effect = DragDropEffects.Move;
                m_validDragStart = true;
            }
            else
            {
                e.Effect = DragDropEffects.None;
                m_validDragStart = false;
            }
        }
        #endregion

        /// <summary>
        /// Three columns are drawn by hand: ControlledByChangeOrder and Equivalence draw a badge
        /// when the value matches the localized true string, ignoring case, and
        /// NumManualAttachments draws an attachment icon for a non-zero count. Empty or false
        /// values clear the text instead. Each custom-drawn cell sets e.Handled so the default text
        /// is not drawn over the badge.
        /// </summary>
        protected override void OnCustomDrawCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            try
            {
                // The true/false strings are localized resources trimmed of spaces, so the
                // comparison matches the cell text as the grid shows it, not a .NET Boolean
                // literal.
                string trueStr = Resource.IDS_BOOLVALUE_TRUE.Trim();
                string falseStr = Resource.IDS_BOOLVALUE_FALSE.Trim();

                if (e.Column.FieldName == "ControlledByChangeOrder")
                {
                    Image controlledImage = FrameworkImages.GetImage(FrameworkImages.ImageIds16.ItemStateAddCtrl);

                    // The cell background is filled first because e.Handled suppresses the default
                    // painting that would otherwise clear the cell.
                    e.Graphics.FillRectangle(new SolidBrush(e.Appearance.GetBackColor()), new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
                    if (StringUtils.IsNullOrEmpty(e.CellText) || String.Compare(e.CellValue.ToString(), falseStr, true) == 0)
                    {
                        e.CellText = null;
                    }
                    else if (String.Compare(e.CellValue.ToString(), trueStr, true) == 0)
                    {
                        e.Graphics.DrawImage(controlledImage, e.Bounds.X, e.Bounds.Y);
                    }
                    //Don't draw the default representation.
                    e.Handled = true;
                }

                if (e.Column.FieldName == "Equivalence")
                {
                    Image equivalenceImage = FrameworkImages.GetImage(FrameworkImages.ImageIds16.ObjectStateEquivalenceBadge);

                    e.Graphics.FillRectangle(new SolidBrush(e.Appearance.GetBackColor()), new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
                    if (StringUtils.IsNullOrEmpty(e.CellText) || String.Compare(e.CellValue.ToString(), falseStr, true) == 0)
                    {
                        e.CellText = null;
                    }
                    else if (String.Compare(e.CellValue.ToString(), trueStr, true) == 0)
                    {
                        e.Graphics.DrawImage(equivalenceImage, e.Bounds.X, e.Bounds.Y);
                    }
                    //Don't draw the default representation.
                    e.Handled = true;
                }
                else if (e.Column.FieldName == "NumManualAttachments")
                {
                    Image attachmentImage = FrameworkImages.GetImage(FrameworkImages.ImageIds16.AttachmentOpen);

                    e.Graphics.FillRectangle(new SolidBrush(e.Appearance.GetBackColor()), new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
                    // A count of zero shows a blank cell and any other count shows only the icon,
                    // never the number. Text that is not an integer makes Convert.ToInt32 throw,
                    // and the catch below ends drawing for that cell.
                    if (StringUtils.IsNullOrEmpty(e.CellText) || Convert.ToInt32(e.CellText) == 0)
                    {
                        e.CellText = null;
                    }
                    else
                    {
                        e.Graphics.DrawImage(attachmentImage, e.Bounds.X, e.Bounds.Y);
                    }
                    //Don't draw the default representation.
                    e.Handled = true;
                }
                else
                {
                    // In dependency mode, after base drawing, a stored column error for this node
                    // turns on the editor's error icon, with the message as its hover text, and
                    // paints the cell text red. The view info is recalculated so the icon is laid
                    // out within the cell bounds.
                    base.OnCustomDrawCell(sender, e);

                    // add the error icon if there a restriction error on the column
                    if (m_mode == ComponentMode.ITEM_STATE_DEP_MODE)
                    {
                        string msg = GetColumnError(e.Node, e.Column);
                        if (msg != null && msg != string.Empty)
                        {
                            e.EditViewInfo.ErrorIconText = msg;
                            e.EditViewInfo.ShowErrorIcon = true;
                            e.EditViewInfo.ReCalcViewInfo(e.Graphics,
                                                System.Windows.Forms.MouseButtons.None,
                                                 m_treeList.PointToClient(Control.MousePosition),
                                                         e.EditViewInfo.Bounds);

                            e.Appearance.ForeColor = Color.Red;
                        }
                    }
                }	
               
            }
            catch (Exception )
            {
            }
        }

        /// <summary>
        /// Do the client-side property validation processing 
        /// for the node and details
        /// </summary>
        /// <param name="node">Node to validate</param>
        /// <param name="includeChildren">Validate child nodes?</param>
        private void ValidateNodeProperties(TreeListNode node, bool includeChildren)
        {
            // Does nothing outside dependency mode, so calling it in other modes records no
            // errors.
            if (m_mode != ComponentMode.ITEM_STATE_DEP_MODE)
            {
                return;
            }

            // apply constraints to all columns on this node
            CheckSingleNode(node);

            // recursively do all subnodes
            if (includeChildren)
            {
                // Depth-first recursion over child nodes; the depth of the recursion equals the
                // depth of the tree.
                for (int iter = 0; iter < node.Nodes.Count; iter++)
                {
                    TreeListNode child = node.Nodes[iter];
                    ValidateNodeProperties(child, includeChildren);
                }
            }
        }


        /// <summary>
        /// Tests every column of the node against its constraints. It skips columns with no
        /// definition, internal properties, and revisions whose category cannot be found. A failure
        /// records the restriction message for that cell. A pass with a ChangedValue writes the
        /// value back into the cell. This method never removes an existing error, so callers clear
        /// errors first.
        /// </summary>
        private void CheckSingleNode(TreeListNode node)
        {
            ItemUIObject itemUI = node.Tag as ItemUIObject;
            // apply constraints to all columns on this node
            for (int iColumnIdx = 0; iColumnIdx < m_treeList.Columns.Count; iColumnIdx++)
            {
                TreeListColumn column = m_treeList.Columns[iColumnIdx];
                PropertyDefinition propDef = m_propertyProvider.Definitions[column.FieldName];
                // The category is looked up again for each column even though it depends only on
                // the node's revision.
                Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.EntityCategory category = FoundationRequestWrapper.GetCategoryFromId(itemUI.ItemRevision.ItemRevision.CategoryId);

                if (propDef != null && !propDef.IsInternal && category != null)
                {
                    ItemUIObject ui = node.Tag as ItemUIObject;

                    // we're looking for any restrictions for this particular property on this particular node.
                    bool readOnly = !ItemUI.IsPropertyEditable(getProviderId(ui.ItemRevision.ItemRevision), propDef);
                    bool showExpressions = !readOnly && (m_mode == ComponentMode.ITEM_STATE_DEP_MODE);

                    // test constraints
                    TestForConstraintViolation tfc = new TestForConstraintViolation(propDef, category, node[column], showExpressions);
                    RequestRuntimeManager.Instance.RequestExecutor.Execute(tfc);
                    if (!tfc.Result.Result)
                    {
                        // set the message to this column                        
                        SetColumnError(node, column, tfc.Result.RestrictionMessage);
                    }
                    else if (tfc.Result.ChangedValue != null)
                    {
                        node[column] = tfc.Result.ChangedValue.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Clears every stored error before re-validating, so messages for values that now pass do
        /// not survive, then walks each root node together with its whole subtree.
        /// </summary>
        private void ValidateAllProperties()
        {
            ClearColumnErrors();
            for (int iter = 0; iter < m_treeList.Nodes.Count; iter++)
            {
                ValidateNodeProperties(m_treeList.Nodes[iter], true);
            }
        }



        /// <summary>
        /// Records one message per node and column; a second message for the same cell replaces the
        /// first. Null nodes, null columns and empty messages are ignored, so an empty string
        /// cannot be used to clear an error.
        /// </summary>
        public virtual void SetColumnError(TreeListNode node, TreeListColumn column, string msg)
        {
            if (node == null || column == null || msg == null || msg == string.Empty)
            {
                return;
            }

            Dictionary<TreeListColumn, string> colMsgHash = null;
            m_columnMsgHash.TryGetValue(node, out colMsgHash);
            if (colMsgHash == null)
            {
                colMsgHash = new Dictionary<TreeListColumn, string>();
            }
            // The inner dictionary is stored back under the node even when it already existed; the
            // write is needed only for a newly created one.
            m_columnMsgHash[node] = colMsgHash;
            colMsgHash[column] = msg;
        }

        /// <summary>
        /// Clear all the column error messages
        /// </summary>
        public void ClearColumnErrors()
        {
            m_columnMsgHash.Clear();
        }

        /// <summary>
        /// Empties the node's message table but keeps its entry, so GetColumnError still finds the
        /// node and returns the empty string for each column.
        /// </summary>
        public void ClearNodeColumnErrors(TreeListNode node)
        {
            if(m_columnMsgHash.ContainsKey(node))
                m_columnMsgHash[node].Clear();
        }

        /// <summary>
        /// Returns the empty string, never null, when the node or column has no recorded error;
        /// OnCustomDrawCell treats both as no error.
        /// </summary>
        protected virtual string GetColumnError(TreeListNode node, TreeListColumn column)
        {
            string msg = string.Empty;
            Dictionary<TreeListColumn, string> colMsgHash = null;
            m_columnMsgHash.TryGetValue(node, out colMsgHash);
            if (colMsgHash != null && colMsgHash.ContainsKey(column))
            {
                msg = colMsgHash[column];
            }
            return msg;
        }

		/// <summary>
		/// Runs after the background property retrieval has filled the tree. In dependency mode it
		/// validates the whole tree once, so cells are flagged before the user edits anything.
		/// </summary>
		protected override void FinalizePopulate(PropertyRetrievalBackgroundWorker sender)
		{
			base.FinalizePopulate (sender);
			// validate the current list of values based on item change order contexts
			if ( m_mode == ComponentMode.ITEM_STATE_DEP_MODE)
			{
			    ValidateAllProperties ();
			}
		}


        /// <summary>
        /// Runs each time the customizer applies column settings, so the Thumbnail column loses
        /// sorting again even if the applied layout re-enabled it. The field name match is
        /// case-sensitive and stops at the first match.
        /// </summary>
        private void OnCustomizerApplied(object sender, EventArgs e)
        {
            // Make sure the "Thumbnail" column is not sortable.
            foreach (TreeListColumn column in m_treeList.Columns)
            {
                if (string.Compare(column.FieldName, "Thumbnail", false) == 0)
                {
                    column.OptionsColumn.AllowSort = false;
                    break;
                }
            }
        }

        /// <summary>
        /// Chooses an in-place editor for a property. An editor from the customizer state wins.
        /// Otherwise non-UDP properties get null. UDPs with a value list get a combo box limited to
        /// that list, which takes precedence over data type. Timestamps get a date editor, Booleans
        /// a check box, and anything else a text box.
        /// </summary>
        private RepositoryItem CreateRepositoryItem(string propKey)
        {
            RepositoryItem reItem = m_customizer.State.CreateUIElement(propKey) as RepositoryItem;
            if (reItem != null)
            {
                return reItem;
            }

            PropertyDefinition propDef = m_propertyProvider.Definitions[propKey];

            if (!BomGridDriver.IsUDP(propDef))
            {
                return null;
            }

            if (propDef.ValueList != null && propDef.ValueList.Count > 0)
            {
                RepositoryItemComboBox reComboBox = new RepositoryItemComboBox();
                // DisableTextEditor restricts input to choosing an item, so users cannot type
                // values outside the property's value list.
                reComboBox.TextEditStyle = TextEditStyles.DisableTextEditor;
                for (int j = 0; j < propDef.ValueList.Count; j++)
                {
                    reComboBox.Items.Add(propDef.ValueList[j]);
                }
                return reComboBox;
            }

            if (propDef.DataType == PropertyDefinition.EDataType.Timestamp)
            {
                return new RepositoryItemDateEdit();
            }

            if (propDef.DataType == PropertyDefinition.EDataType.Boolean)
            {
                return new RepositoryItemCheckEdit();
            }
            
            // Default UDP type
            return new RepositoryItemTextEdit();
        }

        /// <summary>
        /// True by default, so constraint tooltips appear only after a caller sets DefaultToolTips
        /// to false.
        /// </summary>
        private bool m_defaultToolTips = true;
        private string m_toolTip;
        private int m_diffIndex = -1;
        private bool m_bComparing = false;
        /// <summary>
        /// Set through IsLatestRev; its false default blocks edits in EDIT_MODE and NEW_MODE until
        /// a caller sets it.
        /// </summary>
        private bool m_bIsLatestRev = false;
        private int m_bomTreeStage = 0;
        private bool m_hasValidateError = false;
        /// <summary>
        /// Provider system names keyed by ItemRevision, filled by getProviderId. Entries are never
        /// removed while the driver lives.
        /// </summary>
        private Dictionary<ItemRevision, string> m_providersMap = new Dictionary<ItemRevision, string>();
        /// <summary>
        /// Per-node, per-column restriction messages for dependency mode; written by
        /// SetColumnError, read by GetColumnError and cleared wholesale by ClearColumnErrors.
        /// </summary>
        private Dictionary<TreeListNode, Dictionary<TreeListColumn, string>> m_columnMsgHash = new Dictionary<TreeListNode, Dictionary<TreeListColumn, string>>();
		/// <summary>
		/// Nothing shown here reads or writes this lookup.
		/// </summary>
		private Dictionary<int, List<PropertyConstraint>> m_itemType2ConstraintsLookup = new Dictionary<int, List<PropertyConstraint>> ();
        private IContextMenuProvider m_contextMenuProvider;
        private PropertyProvider m_propertyProvider;
        private ComponentMode m_mode;

        #region Drag&Drop variables

        // Drag And Drop fail-safe logic
        protected bool m_dragDrop;
        /// <summary>
        /// Set to true when a drag starts; no member shown here reads it or resets it.
        /// </summary>
        protected bool m_dragDropInProgress;
        /// <summary>
        /// Decided by OnDragEnter from the focused node's level and read by OnDragOver to allow the
        /// Move effect.
        /// </summary>
        private bool m_validDragStart;
        #endregion
    }
}
