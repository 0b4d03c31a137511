// The Items settings tab of the administration dialog (Admin/ItemPropertyPage) as the client
// shell stand-in opens it, its dialogs driven as an administrator would, read back from the vault.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Connectivity.Client;
using Connectivity.Explorer.Item.Admin;
using Connectivity.Services.Item;
using Connectivity.Services.LifeCyclesAndRevisions;
using ExplorerHost;
using Xunit;

namespace Client.Tests.ItemsC
{
    /// <summary>
    /// Opens the Items page of the administration dialog. It then works units, revision sequences,
    /// lifecycles, watermarks, enablement and ERP queue settings through their dialogs, and reads
    /// each result back through the item services or the vault.
    /// </summary>
    public class AdminTabTests
    {
        /// <summary>
        /// Opens administration at the page named by its type. After pumping messages, Single
        /// requires exactly one such page in the dialog.
        /// </summary>
        static ItemPropertyPage OpenPage(Host host)
        {
            Form settings = host.Form.ShowAdministration(typeof(ItemPropertyPage).Name);
            Application.DoEvents();
            return Ui.All(settings).OfType<ItemPropertyPage>().Single();
        }

        [Fact]
        public void UnitsAndFamiliesAreAddedAndAnEmptyNameIsRefused()
        {
            Ui.Run("AdminUnits", host =>
            {
                ItemPropertyPage page = OpenPage(host);
                // Any message box the dialogs raise is answered with OK.
                Ui.AnswerMessages(DialogResult.OK);
                string emptyNameError = null;
                // The handlers follow the order the dialogs open: the units list, the unit dialog
                // from its New button, then the family dialog from New Family.
                using (new Dialogs(
                    units =>
                    {
                        Ui.Click(units, "m_newButton");
                        Ui.Click(units, "m_newFamilyButton");
                        units.DialogResult = DialogResult.OK;
                    },
                    unit =>
                    {
                        // OK with an empty name sets an error on the name box and leaves the
                        // dialog open.
                        Ui.Click(unit, "m_btnOk");
                        emptyNameError = Ui.Get<ErrorProvider>(unit, "m_errProv").GetError(Ui.Get<Control>(unit, "m_txtName"));
                        Assert.Equal(DialogResult.None, unit.DialogResult);
                        Ui.Type(unit, "m_txtName", "Foot");
                        Ui.Type(unit, "m_txtSymbol", "ft");
                        // Picks "m" as the base unit, with a multiplier of 4. The stored
                        // conversion factor is checked to be 0.25, that is 1/4, to six places.
                        Ui.Get<ComboBox>(unit, "m_addUintSelectBaseUnitComboBox").SelectedItem = "m";
                        Ui.Type(unit, "m_txtMultiplier", "4");
                        Ui.Click(unit, "m_btnOk");
                    },
                    family =>
                    {
                        Ui.Type(family, "m_familyNameTextBox", "Mass");
                        Ui.Type(family, "m_baseUnitNameTextBox", "Kilogram");
                        Ui.Type(family, "m_baseSymbolNameTextBox", "kg");
                        Ui.Click(family, "m_okButton");
                    }))
                {
                    // The handlers stay in force only while the click that opens the dialogs runs
                    // inside the using block.
                    Ui.Click(Ui.Get<Control>(page, "m_unitSettingsControl"), "m_settingsButton");
                }

                Assert.False(string.IsNullOrEmpty(emptyNameError));
                var units = ItemServices.Instance.GetAllUnitsOfMeasure(host.Connection);
                UnitOfMeasure meter = units.Single(u => u.UnitName == "Meter");
                UnitOfMeasure foot = units.Single(u => u.UnitName == "Foot");
                // Foot's base unit is the Meter unit that the "m" choice stands for.
                Assert.Equal(meter.Id, foot.BaseUnitOfMeasureId);
                Assert.Equal(0.25, foot.ConversionFactor, 6);
                // Adding the family created Kilogram as a base unit with the abbreviation "kg".
                UnitOfMeasure kilogram = units.Single(u => u.UnitName == "Kilogram");
                Assert.True(kilogram.IsBaseUnit);
                Assert.Equal("kg", kilogram.Abbreviation);
            });
        }

        [Fact]
        public void RevisionSequenceIsAddedFromAFileAndANameIsRequired()
        {
            Ui.Run("AdminRevisions", host =>
            {
                string file = Path.GetTempFileName();
                // The lines are P1, a padded P2, a blank line and P3. The expected labels P1, P2,
                // P3 show that labels are trimmed and blank lines dropped.
                File.WriteAllLines(file, new[] { "P1", " P2 ", "", "P3" });
                List<string> shown = Ui.AnswerMessages(DialogResult.OK);
                using (new Dialogs(sequence =>
                {
                    Ui.Type(sequence, "m_fileNameText", file);
                    // OK with a file but no name shows exactly one message and keeps the dialog
                    // open.
                    Ui.Click(sequence, "m_okButton");
                    Assert.Single(shown);
                    Assert.Equal(DialogResult.None, sequence.DialogResult);
                    Ui.Type(sequence, "m_nameText", "Prototype");
                    Ui.Click(sequence, "m_okButton");
                }))
                {
                    Ui.Click(Ui.Get<Control>(OpenPage(host), "m_itemOptionsControl"), "m_addButton");
                }
                // The file was read while the dialog ran, so it can be deleted once the using
                // block ends.
                File.Delete(file);

                Assert.Contains("Prototype", ItemServices.Instance.GetRevisionSchemes(host.Connection).Select(s => s.Name));
                // The labels are read back from the vault itself, opened anew by name.
                Assert.Equal(new[] { "P1", "P2", "P3" }, VaultStore.Open("localhost", "AdminRevisions").RevisionSchemes.Single(s => s.Name == "Prototype").Labels);
            });
        }

        [Fact]
        public void LifecycleTransitionActionDisplayNameAndSecurityAreSaved()
        {
            Ui.Run("AdminLifecycles", host =>
            {
                Control lifecycles = Ui.Get<Control>(OpenPage(host), "m_lifeCycleSettingsControl");
                LifeCycleDefEx reviewToRelease = null;
                using (new Dialogs(
                    transitions =>
                    {
                        var view = Ui.Get<DevExpress.XtraGrid.Views.Grid.GridView>(transitions, "m_lifecycleStateGridView");
                        // Single throws unless exactly one transition runs from In Review to
                        // Released.
                        int row = Enumerable.Range(0, view.RowCount).Single(r => ((LifeCycleDefEx)view.GetRow(r)).FromState == "In Review"
                            && ((LifeCycleDefEx)view.GetRow(r)).ToState == "Released");
                        // The row object is kept so its state ids can be used after the dialog has
                        // closed.
                        reviewToRelease = (LifeCycleDefEx)view.GetRow(row);
                        // Focusing and selecting the row makes Edit act on this transition.
                        view.FocusedRowHandle = row;
                        view.SelectRow(row);
                        Ui.Click(transitions, "m_editButton");
                        transitions.DialogResult = DialogResult.OK;
                    },
                    edit =>
                    {
                        var view = Ui.Get<DevExpress.XtraGrid.Views.Grid.GridView>(edit, "m_lifecycleStateGridView");
                        var actions = Ui.Get<List<ILifeCycleAction>>(edit, "m_actions");
                        // Sets the Action cell of the edit grid's first row by the name of the
                        // action whose Id is 16.
                        Ui.EditCell(view, 0, "Action", actions.Single(a => a.Id == 16L).Name, Ui.Get<Button>(edit, "m_okButton"));
                        Ui.Click(edit, "m_okButton");
                    }))
                {
                    Ui.Click(lifecycles, "m_settingsButton");
                }
                // The saved action for that transition is the one with Id 16.
                Assert.Equal(16L, ItemServices.Instance.GetLifeCycleTransitionAction(host.Connection, reviewToRelease.FromStateId, reviewToRelease.ToStateId));

                using (new Dialogs(names =>
                {
                    var view = Ui.Get<DevExpress.XtraGrid.Views.Grid.GridView>(names, "m_gridView");
                    Button ok = Ui.Get<Button>(names, "m_okButton");
                    int row = Enumerable.Range(0, view.RowCount).Single(r => ((RealNameDisplayNamePair)view.GetRow(r)).RealName == "Released");
                    // The name "in review" is not taken; the cell keeps "Released". It differs
                    // only in case from the existing In Review state.
                    Ui.EditCell(view, row, "DisplayName", "in review", ok);
                    Assert.Equal("Released", view.GetRowCellValue(row, "DisplayName"));
                    // The name "Approved" is taken and is read back as Name for the definition
                    // whose DefaultName is Released.
                    Ui.EditCell(view, row, "DisplayName", "Approved", ok);
                    ok.PerformClick();
                }))
                {
                    Ui.Click(lifecycles, "m_displayNames");
                }
                Assert.Equal("Approved", ItemServices.Instance.GetLifeCycleDefinitions(host.Connection).Single(d => d.DefaultName == "Released").Name);

                using (new Dialogs(security =>
                {
                    Ui.Get<CheckBox>(security, "m_enforceLockingCheckBox").Checked = true;
                    // Single requires one ListView in the security dialog; checking Administrator
                    // adds it to the list.
                    ListView users = Ui.All(security).OfType<ListView>().Single();
                    users.Items.Cast<ListViewItem>().Single(i => i.Text == "Administrator").Checked = true;
                    Ui.Click(security, "m_okBtn");
                }))
                {
                    Ui.Click(lifecycles, "m_securityBtn");
                }
                Assert.True(ItemServices.Instance.GetUseACLForItemLifeCycleStates(host.Connection));
                // The saved list has exactly one entry, Administrator's.
                Assert.Equal("Administrator", ItemServices.Instance.GetItemLifeCycleStatesACL(host.Connection).Aces.Single().UserGroupName);
            });
        }

        [Fact]
        public void CustomWatermarkIsTurnedOnAndTooLongATextCannotBeConfirmed()
        {
            Ui.Run("AdminWatermarks", host =>
            {
                Control watermarks = Ui.Get<Control>(OpenPage(host), "m_dwfWatermarkControl");
                Ui.Get<CheckBox>(watermarks, "m_enableWaterMarkCheckBox").Checked = true;
                // Checking the box saves at once; this is read back before any dialog opens.
                Assert.True(ItemServices.Instance.GetEnableDWFWatermarking(host.Connection));
                using (new Dialogs(customize =>
                {
                    Ui.Get<RadioButton>(customize, "m_itemCustomWatermarkRadioButton").Checked = true;
                    // A 41-character custom text leaves Done disabled. The 12-character text then
                    // enables it.
                    Ui.Type(customize, "m_itemCustomWatermarkTextBox", new string('X', 41));
                    Assert.False(Ui.Get<Button>(customize, "m_buttonDone").Enabled);
                    Ui.Type(customize, "m_itemCustomWatermarkTextBox", "CONFIDENTIAL");
                    Ui.Click(customize, "m_buttonDone");
                }))
                {
                    Ui.Click(watermarks, "m_configureButton");
                }
                WatermarkingParameter custom = ItemServices.Instance.GetDWFCustomWatermarkDefinition(host.Connection);
                Assert.True(custom.Active);
                // The custom watermark is active and holds the single text entered.
                Assert.Equal(new[] { "CONFIDENTIAL" }, custom.FreeTextArray);
            });
        }

        [Fact]
        public void ItemsAreTurnedOffAndChangeOrdersFollowTheOverrideRule()
        {
            Ui.Run("AdminEnablement", host =>
            {
                using (new Dialogs(enablement =>
                {
                    // Turns on the item override and sets both items and change orders to No. The
                    // change-order override is then found checked.
                    Ui.Get<CheckBox>(enablement, "itemOverrideCheckBox").Checked = true;
                    Ui.Get<RadioButton>(enablement, "itemNoRadioButton").Checked = true;
                    Ui.Get<RadioButton>(enablement, "coNoRadioButton").Checked = true;
                    Assert.True(Ui.Get<CheckBox>(enablement, "coOverrideCheckBox").Checked);
                    Ui.Click(enablement, "closeButton");
                }))
                {
                    Ui.Click(Ui.Get<Control>(OpenPage(host), "itemEnablementControl1"), "m_settingsButton");
                }
                ItemAndCOEnable saved = ItemServices.Instance.GetEnablementConfiguration(host.Connection);
                Assert.False(saved.ItemEnable);
                Assert.False(saved.ChangeOrderEnable);
                Assert.True(saved.ChangeOrderOverride);
                // The client's enablement cache also shows items off, without the shell being
                // restarted.
                Assert.False(Connectivity.Explorer.Document.ItemCOUIEnablementCache.Instance.ItemEnabled);
            });
        }

        [Fact]
        public void ErpQueueSettingsAreTestedAndSavedAndUnequalPasswordsAreRefused()
        {
            // The queues are set in the vault before the shell starts. The saved InQueue "in"
            // shows the dialog kept them.
            VaultStore.Open("localhost", "AdminErp").MsmqSettings = new Autodesk.Connectivity.WebServices.MSMQSettings { InQueue = "in", OutQueue = "out" };
            Ui.Run("AdminErp", host =>
            {
                List<string> boxes = new List<string>();
                // The handlers follow the order the dialogs open: the ERP dialog, the box for the
                // mismatched confirmation, then the box from the second test.
                using (new Dialogs(
                    erp =>
                    {
                        Ui.Type(erp, "m_machineNameTextEdit", "erp-host");
                        Ui.Type(erp, "m_userNameTextEdit", "erpuser");
                        Ui.Type(erp, "m_passwordTextEdit", "secret");
                        // The first test with a confirmation that does not match shows the
                        // mismatch box. After the correction, the second test shows the result
                        // box.
                        Ui.Type(erp, "m_confirmPasswordTextEdit", "secrte");
                        Ui.Click(erp, "m_testQueueButton");
                        Ui.Type(erp, "m_confirmPasswordTextEdit", "secret");
                        Ui.Click(erp, "m_testQueueButton");
                        Ui.Click(erp, "m_okButton");
                    },
                    mismatch => { boxes.Add(mismatch.Text); mismatch.Close(); },
                    tested => { boxes.Add(tested.Text); tested.Close(); }))
                {
                    // The shell command opens the ERP dialog directly, without going through the
                    // administration page.
                    Assert.True(host.Form.RunCommand("Item.ErpIntegration"));
                }
                Assert.Equal(2, boxes.Count);
                // Two boxes with different titles show the mismatch and the test result were
                // reported separately.
                Assert.NotEqual(boxes[0], boxes[1]);
                var saved = Connectivity.Proxies.Package.PackageServiceMethods.GetMSMQConfiguration(host.Connection);
                Assert.Equal("erp-host", saved.MachName);
                Assert.Equal("erpuser", saved.User);
                // The saved password is not the text that was typed.
                Assert.NotEqual("secret", saved.Pass);
                Assert.Equal("in", saved.InQueue);
            });
        }
    }
}
