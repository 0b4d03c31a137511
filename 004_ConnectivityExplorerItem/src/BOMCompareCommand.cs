/*
 * Turns a comparison of an item revision's BOM against another revision on or off for the active
 * edit/create form. When the button is up, OnExecute looks up the editor's current value in the
 * form's EffectiveRevisions dictionary. It passes the revision found, with the form's compare date
 * and type, to the BOM control and the diff navigator, and shows the navigator. When the button is
 * down, it clears both and hides the navigator. OnUpdate runs when the button is refreshed and
 * resets m_down and m_compareToRev from the visible BOM control's compare mode, so the next
 * OnExecute takes the right branch.
 */
using System;
using DevExpress.XtraBars;
using Connectivity.Explorer.Framework;
using Connectivity.Services.Item;
using static Connectivity.Services.Item.BOMLinkAndRevisions;

namespace Connectivity.Explorer.Item
{
    public class BOMCompareCommand : ExplorerCommand
    {
        #region Member Variables
        /// <summary>
        /// Bar editor whose EditValue is the key of the revision chosen for comparison; OnExecute
        /// reads it with no null check, so it must be set through the constructor or Editor first.
        /// </summary>
        private BarEditItem m_edit;
        /// <summary>
        /// Revision currently being compared to, or null when no comparison is active; OnUpdate
        /// uses it to decide whether the button shows as checked.
        /// </summary>
        private ItemRevision m_compareToRev;
        /// <summary>
        /// Toggle state of the button: false means the next OnExecute starts a comparison, true
        /// means it ends one.
        /// </summary>
        private bool m_down;
        #endregion

        #region Constructor
        public BOMCompareCommand() : base()
        {
            m_down = false;
        }
        public BOMCompareCommand(BarEditItem edit) : base()
        {
            m_edit = edit;
            m_down = false;
        }
        #endregion

        #region Properties
        /// <summary>
        /// BarEditItem to interact with the UI.
        /// </summary>
        public BarEditItem Editor
        {
            set { m_edit = value; }
        }
        #endregion

        #region ExplorerCommand Members
        /// <summary>
        /// Method invoked when the user selects Compare
        /// </summary>
        /// <param name="context"></param>
        public override void OnExecute(ExplorerCommandContext context)
        {
            // Any other active control makes the command do nothing.
            EditCreateForm.EditCreateFormControlObject formControlObject = context.ActiveControl as EditCreateForm.EditCreateFormControlObject;
            
            if (formControlObject == null)
            {
                return;
            }
            
            EditCreateForm editCreateForm = formControlObject.Control as EditCreateForm;
            
            if (editCreateForm == null)
            {
                return;
            }
            // These defaults are only used when clearing a comparison, where the date and type
            // passed with a null revision come from here rather than from the form.
            DateTime compareChangedDate = DateTime.Now;
            
            BOMType compareType = BOMType.ENGINEERING;
            try
            {
                
                // A key missing from EffectiveRevisions still flips m_down to true below; the next
                // OnUpdate then sees m_compareToRev as null and resets m_down to false.
                if (!m_down)
                {
                    //Get the selected item rev from the dictionary.
                    
                    if (editCreateForm.EffectiveRevisions.ContainsKey(m_edit.EditValue.ToString()))
                    {
                        
                        m_compareToRev = editCreateForm.EffectiveRevisions[m_edit.EditValue.ToString()];
                        compareChangedDate = editCreateForm.CompareDate;
                        compareType = editCreateForm.CompareType;
                        
                        if (m_compareToRev != null)
                        {
                            editCreateForm.TabControl.BomControl.SetCompareToItemRev(m_compareToRev, compareChangedDate, compareType);
                            editCreateForm.TabControl.BomDiffNavigator.SetCompareToItemRev(m_compareToRev);
                            // The navigator is shown only after both controls have the revision.
                            editCreateForm.TabControl.SetBomDiffNavVisibility(true);
                        }
                    }
                }
                else
                {
                    
                    m_compareToRev = null;
                    editCreateForm.TabControl.SetBomDiffNavVisibility(false);
                    
                    editCreateForm.TabControl.BomControl.SetCompareToItemRev(null, compareChangedDate, compareType);
                    editCreateForm.TabControl.BomDiffNavigator.SetCompareToItemRev(null);
                }
                // Runs only when no exception was thrown; after a failure the toggle stays where
                // it was.
                m_down = !m_down;
            }
            catch (Exception exception)
            {
                // On failure the exception is reported and any partial comparison is undone, but
                // the navigator's visibility is left unchanged.
                ItemRestrictionUtility.HandleException(exception, (int)ProductOperations.BOMCompare);
                m_compareToRev = null;
                editCreateForm.TabControl.BomControl.SetCompareToItemRev(null, compareChangedDate, compareType);
                editCreateForm.TabControl.BomDiffNavigator.SetCompareToItemRev(null);
            }      
        }

        /// <summary>
        /// This method is invoked when the UI for the command need to be updated.
        /// Allow the command to be enabled only for the Bom Tab.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="commandState"></param>
        public override void OnUpdate(ExplorerCommandContext context, ref CommandState commandState)
        {
            // Starts disabled and unchecked, so every early return below leaves the button greyed
            // out.
            commandState.Visible = true;
            commandState.Enabled = false;
            commandState.Checked = false;
            EditCreateForm.EditCreateFormControlObject formControlObject = context.ActiveControl as EditCreateForm.EditCreateFormControlObject;
            if (formControlObject == null)
            {
                return;
            }
            EditCreateForm editCreateForm = formControlObject.Control as EditCreateForm;
            
            if (editCreateForm == null)
            {
                return;
            }
            // The button is enabled only while the BOM tab is showing an existing revision, not
            // while a new item is being created.
            ItemRevBomControl bomControl = editCreateForm.TabControl.VisibleControl as ItemRevBomControl;
            
            if (bomControl != null && bomControl.ItemRevision != null && editCreateForm.Mode != ComponentMode.NEW_MODE)
            {
                if (m_compareToRev != null)
                {
                    // The BOM control can leave compare mode without going through OnExecute; the
                    // else branch then drops the stale revision so the button pops up.
                    if (bomControl.CompareMode) //Indicates that we are in compare mode
                    {
                        commandState.Enabled = true;
                        commandState.Checked = true;
                        m_down = true;
                    }
                    else
                    {
                        m_compareToRev = null;
                        commandState.Enabled = true;
                        commandState.Checked = false;
                        m_down = false;
                    }
                }
                else
                {
                    commandState.Enabled = true;
                    commandState.Checked = false;
                    m_down = false;
                }
            }
            else
            {
                commandState.Enabled = false;
                commandState.Checked = false;
                m_down = false;
            }
        }
        #endregion
    }
}
