// 005's ERP import and export wizards, opened by 004's ImportFromERPCommand and ExportToERPCommand in
// the client shell stand-in, over files made here and the client stand-in's in-memory vault.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Connectivity.WebServices;
using Connectivity.Client;
using Connectivity.Explorer.Package.ImportExport.Forms;
using Connectivity.Services.Item;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ExplorerHost;
using Xunit;
using BOMItemInfo = Connectivity.Explorer.Package.ImportExport.Objects.BOMItemInfo;
using ItemInfo = Connectivity.Explorer.Package.ImportExport.Objects.ItemInfo;
using R = Connectivity.Explorer.Package.ImportExport.Resource;

namespace Client.Tests.Erp
{
    /// <summary>
    /// Each test writes its input files to a temporary folder, fills a named vault store and starts
    /// a host over it, scripts the wizard pages with WizardScript (Next, On, When and Dialog steps)
    /// and runs an item command. The host is stopped in a finally block, and the store captured
    /// while filling is checked only after that.
    /// </summary>
    public class ErpWizardTests
    {
        /// <summary>
        /// All tests share this folder, so a file with the same name is overwritten on each run.
        /// </summary>
        static readonly string s_folder = Path.Combine(Path.GetTempPath(), "ErpWizardTests");

        /// <summary>
        /// Creates the folder when missing and overwrites any file of that name, then returns the
        /// full path that the tests type into the wizards' path boxes.
        /// </summary>
        static string WriteFile(string name, string text)
        {
            Directory.CreateDirectory(s_folder);
            string path = Path.Combine(s_folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        static Host Start(string vault, Action<VaultStore> fill)
        {
            // The store is filled before the host is built, and the host gets the same vault name
            // through --vault, so the test's items and data systems are there when the host
            // starts.
            fill(VaultStore.Open("localhost", vault));
            Host host = new Host(Options.Parse(new[] { "--vault", vault }));
            host.Start();
            // Background work reports back to this test's window thread (Mono's own context posts to the process's first one).
            WindowsFormsSynchronizationContext.AutoInstall = false;
            // AutoInstall is off before this, so creating or showing controls later does not
            // replace this context with the Windows Forms one.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new Client.Tests.ItemsC.WindowThread(host.Form));
            host.Form.Show();
            // Pumping messages before and after the assertion lets the shown form finish pending
            // work; the assertion fails the test early if the item master location is not there.
            Application.DoEvents();
            Assert.NotNull(host.Form.FindLocation("IDS_ITEM_MASTER"));
            Application.DoEvents();
            return host;
        }

        static void Stop(Host host)
        {
            // The host is disposed before its form, and both are called from finally blocks, so a
            // failing script still closes the window.
            host.Dispose();
            host.Form.Dispose();
        }

        /// <summary>Drops a column of the file list (as its drag carries it: name and row) on a row of a list.</summary>
        static void Drop(ListView target, string rowText, string column, int columnIndex)
        {
            // First throws when no row has this text, so a renamed property fails at the drop
            // rather than later.
            ListViewItem row = target.Items.Cast<ListViewItem>().First(i => i.Text == rowText);
            Rectangle b = row.Bounds;
            // DragEventArgs carries screen coordinates, so the row's centre is converted from the
            // list's client space.
            Point p = target.PointToScreen(new Point(b.Left + b.Width / 2, b.Top + b.Height / 2));
            // The data is the column's header text and index joined by a colon; for example, "Part
            // No" at index 1 gives "Part No:1".
            DragEventArgs e = new DragEventArgs(new DataObject(column + ":" + columnIndex), 0, p.X, p.Y, DragDropEffects.All, DragDropEffects.Move);
            // OnDragDrop is protected, so it is invoked through reflection to raise DragDrop
            // without a real mouse drag.
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, new object[] { e });
        }

        static void DoubleClick(TreeList tree, TreeListNode node)
        {
            // The node is focused first, so a handler working on the focused node sees the node
            // that was clicked.
            tree.FocusedNode = node;
            Rectangle b = node.Bounds;
            // The mouse point is 4 pixels inside the node's left edge and halfway down its height;
            // OnDoubleClick is protected, hence the reflection.
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(tree, new object[] { new MouseEventArgs(MouseButtons.Left, 2, b.Left + 4, b.Top + b.Height / 2, 0) });
        }

        static void Finish()
        {
            // Takes the first visible wizard button whose text matches the cancel button style's
            // text; First throws if there is none, so calling this on the wrong page fails the
            // test.
            Button finish = WizardScript.All(WizardScript.Wizard).OfType<Button>().First(x => x.Visible && x.Text == WizardScript.Wizard.CancelButtonStyle.Text);
            finish.PerformClick();
        }

        static ItemRevision Tip(VaultStore store, string number)
        {
            // Single throws when there are zero or several tip iterations for the number, so an
            // import that made a duplicate item fails here.
            return store.ItemIterations.Single(i => i.IsTip && i.ItemNumber == number);
        }

        static string[] Bom(VaultStore store, string number)
        {
            // Each child of the tip iteration is written as number, " x" and usage; for example, a
            // link to 100002 with usage 6 gives "100002 x6". Sorting makes the assertions
            // independent of link order.
            return store.BomLinks.Where(l => l.ParentItemIterationID == Tip(store, number).IterationID)
                .Select(l => store.FindIteration(l.ChildItemIterationID).ItemNumber + " x" + l.Usage).OrderBy(s => s).ToArray();
        }

        /// <summary>The mapping the import wizard saves and loads by default: none yet.</summary>
        static void ForgetImportMapping()
        {
            // Deleting the saved file makes the mapping page start with nothing mapped, so the
            // drops below build the whole mapping.
            File.Delete(Connectivity.Common.UserPreferences.GetStorageRoot(true) + R.Import_UserPreference_FileName);
        }

        static WizardScript MapAndImport(WizardScript script, string file, bool parentLayout, bool drag)
        {
            // The page steps run in the order they are chained: source, then file, then mapping,
            // then preview, and the results page is ended with Finish.
            return script
                .Next(R.ImportSpecifySourceStep)
                .On(R.ImportSpecifyFileStep, page =>
                {
                    // Index 1 is picked for a .txt file and index 0 otherwise, matching the
                    // tab-delimited and comma-separated files the tests write.
                    WizardScript.Find<ListBox>(page, "m_importSpecifyFileListBox").SelectedIndex = file.EndsWith(".txt") ? 1 : 0;
                    // The parent radio button is for files that name each row's parent, and the
                    // level radio button is for files with level numbers.
                    WizardScript.Find<RadioButton>(page, parentLayout ? "m_importSpecifyFileParentRadioButton" : "m_importSpecifyFileLevelRadioButton").Checked = true;
                    WizardScript.Find<TextBox>(page, "m_importSpecifyFilePathTextBox").Text = file;
                })
                .Next(R.ImportSpecifyFileStep)
                .On(R.ImportSpecifyMappingStep, page =>
                {
                    // Without drops the page keeps the mapping the wizard loaded; the second
                    // import of the parent-layout test relies on the mapping saved by the first
                    // import.
                    if (!drag)
                        return;
                    ListView properties = WizardScript.Find<ListView>(page, "m_importSpecifyMappingPSListView");
                    // Column indexes count from 0 in the header row; in "Parent,Part No,Name,Qty",
                    // Part No is 1 and Name is 2.
                    Drop(properties, "Number", "Part No", 1);
                    Drop(properties, "Title(Item,CO)", "Name", 2);
                })
                .Next(R.ImportSpecifyMappingStep)
                .Next(R.ImportPreviewResultsStep)
                .When(() => WizardScript.Wizard.CurrentPageTitle == R.ViewResultsStep, Finish);
        }

        [Fact]
        public void ImportOfALevelFileMapsColumnsResolvesAConflictCommitsAndSummarizes()
        {
            // The mapping is built only from the drops below, not from a mapping saved by an
            // earlier run.
            ForgetImportMapping();
            // The impeller's unit Box is the conflict resolved below, and 100002 already exists as
            // "Bolt M8x20", so the Name column retitles it.
            string file = WriteFile("pump-level.csv",
                "Level,Part No,Name,Qty,Unit\r\n1,300001,Pump Assembly,1,Each\r\n1.1,300002,Pump Housing,1,Each\r\n1.2,300003,Impeller,2,Box\r\n1.3,100002,Bolt M8x20 zinc,6,Each\r\n");
            WizardScript.OnUiThread(() =>
            {
                VaultStore store = null;
                // The fill callback keeps the store, so the assertions can read it after the host
                // is stopped.
                Host host = Start("ErpImportLevel", s =>
                {
                    store = s;
                    // This item is already present before the import, so the import must update it
                    // rather than create it.
                    s.AddItem("100002", "Bolt M8x20", "Hex bolt", "Part", "Each", null);
                    s.AddDataSystem("ERP Files", SystemTargetType.BOTH_IMPORT_EXPORT, MessagingSystemType.FILE_BASED, true);
                });
                // The summary is read inside the script because the wizard must still be open
                // while the results page is shown.
                string html = null;
                try
                {
                    new WizardScript()
                        .Next(R.ImportSpecifySourceStep, page => Assert.Equal("ERP Files", WizardScript.Find<ListBox>(page, "m_importSpecifySourceSelesystemListBox").SelectedItem))
                        .On(R.ImportSpecifyFileStep, page => WizardScript.Find<TextBox>(page, "m_importSpecifyFilePathTextBox").Text = file)
                        .Next(R.ImportSpecifyFileStep)
                        .On(R.ImportSpecifyMappingStep, page =>
                        {
                            ListView properties = WizardScript.Find<ListView>(page, "m_importSpecifyMappingPSListView");
                            Drop(properties, "Number", "Part No", 1);
                            Drop(properties, "Title(Item,CO)", "Name", 2);
                        })
                        .Next(R.ImportSpecifyMappingStep)
                        .When(() => WizardScript.Wizard.CurrentPageTitle == R.ImportPreviewResultsStep && !WizardScript.Wizard.NextButtonStyle.Enabled
                            && WizardScript.Find<TreeList>(WizardScript.Wizard.CurrentPage, "m_importPreviewResultsTreeList").Nodes.Count == 1, () =>
                        {
                            // This runs once the preview shows a single root and Next is disabled,
                            // which is the state the test expects before the conflict is resolved.
                            TreeList tree = WizardScript.Find<TreeList>(WizardScript.Wizard.CurrentPage, "m_importPreviewResultsTreeList");
                            TreeListNode pump = tree.Nodes[0];
                            // The children appear in file row order: 1.1, 1.2, 1.3.
                            Assert.Equal(new[] { "300002", "300003", "100002" }, pump.Nodes.Cast<TreeListNode>().Select(n => n.GetValue(0)).ToArray());
                            // Index 1 is the impeller (300003), the row whose unit Box opens the
                            // conflict form.
                            DoubleClick(tree, pump.Nodes[1]);
                        })
                        .Dialog<ConflictResolutionForm>(form =>
                        {
                            // The form shows the unit read from the file before it is replaced
                            // with Each.
                            Assert.Equal("Box", WizardScript.Find<TextBox>(form, "m_conflictResolutionUOMDesTextBox").Text);
                            WizardScript.Find<ComboBox>(form, "m_conflictResolutionUOMReplaceComboBox").SelectedItem = "Each";
                            WizardScript.Find<Button>(form, "m_conflictResolutionDoneButton").PerformClick();
                        })
                        .Next(R.ImportPreviewResultsStep)
                        .When(() => WizardScript.Wizard.CurrentPageTitle == R.ViewResultsStep
                            && !string.IsNullOrEmpty(((ImportItemsWizard)WizardScript.Wizard.DataModel).WizardSummary.TempHtmlFilePath), () =>
                        {
                            // The condition waited for the summary path to be set, so the file
                            // exists when it is read here; Finish comes after the read.
                            html = File.ReadAllText(((ImportItemsWizard)WizardScript.Wizard.DataModel).WizardSummary.TempHtmlFilePath);
                            Finish();
                        })
                        .Run(host, "Item.ImportFromERP");
                }
                finally
                {
                    // The host is stopped before the asserts, so a failing assert still leaves no
                    // window open.
                    Stop(host);
                }
                // The file's quantities become link usages: the bolt's 6, the housing's 1 and the
                // impeller's 2, sorted by Bom.
                Assert.Equal(new[] { "100002 x6", "300002 x1", "300003 x2" }, Bom(store, "300001"));
                Assert.Equal("Each", Tip(store, "300003").Unit);
                Assert.Equal("Bolt M8x20 zinc", Tip(store, "100002").Title);
                // Version 2 shows that the existing bolt got a new version instead of a second
                // item.
                Assert.Equal(2, Tip(store, "100002").VersionNumber);
                // The summary names the item whose conflict was resolved.
                Assert.Contains("300003", html);
            });
        }
    
        [Fact]
        public void ImportOfParentLayoutAndTabDelimitedFilesWithTheSavedMapping()
        {
            // Clearing the saved mapping lets the first import save the mapping that the second
            // import reuses.
            ForgetImportMapping();
            // The root row's Parent cell is empty, and the rail and the corner name 300010 as
            // their parent.
            string parent = WriteFile("frame-parent.csv", "Parent,Part No,Name,Qty\r\n,300010,Frame Kit,1\r\n300010,300011,Rail,4\r\n300010,300012,Corner,4\r\n");
            // Level numbers here are plain 1 and 2, and cells are separated by tabs.
            string tab = WriteFile("valve-level.txt", "Level\tPart No\tName\tQty\r\n1\t300020\tValve Kit\t1\r\n2\t300021\tValve Seat\t2\r\n");
            WizardScript.OnUiThread(() =>
            {
                VaultStore store = null;
                Host host = Start("ErpImportParent", s =>
                {
                    store = s;
                    s.AddDataSystem("ERP Files", SystemTargetType.BOTH_IMPORT_EXPORT, MessagingSystemType.FILE_BASED, true);
                });
                try
                {
                    // Both imports run one after the other on the same host; only the first one
                    // drags the columns.
                    MapAndImport(new WizardScript(), parent, true, true).Run(host, "Item.ImportFromERP");
                    MapAndImport(new WizardScript(), tab, false, false).Run(host, "Item.ImportFromERP");
                }
                finally
                {
                    Stop(host);
                }
                // Each file builds its own BOM, with usages taken from the Qty column.
                Assert.Equal(new[] { "300011 x4", "300012 x4" }, Bom(store, "300010"));
                Assert.Equal(new[] { "300021 x2" }, Bom(store, "300020"));
                Assert.Equal("Valve Seat", Tip(store, "300021").Title);
            });
        }

        [Fact]
        public void ImportRefusesALinkSystemAndListsTheJobsWaitingInAQueue()
        {
            WizardScript.OnUiThread(() =>
            {
                Host host = Start("ErpImportQueue", s =>
                {
                    // A TCP/IP system that can only import; the script selects it first and
                    // expects a refusal message.
                    s.AddDataSystem("ERP Link", SystemTargetType.IMPORT, MessagingSystemType.TCP_IP, false);
                    // A queue system holding one package; its nested Item elements give a parent
                    // and a child for the preview.
                    s.AddImportPackage(s.AddDataSystem("ERP Queue", SystemTargetType.BOTH_IMPORT_EXPORT, MessagingSystemType.MSMQ, true), "ORDER-7.XML",
                        System.Text.Encoding.UTF8.GetBytes("<Package><Item Number=\"400001\" Title=\"Pump\"><Item Number=\"400002\" Title=\"Impeller\"/></Item></Package>"));
                });
                string[] jobs = null, details = null;
                System.Collections.Generic.List<string> messages;
                try
                {
                    // The two On steps on the source page select the link system, then the queue
                    // system; the messages shown during the run are returned by Run.
                    messages = new WizardScript()
                        .On(R.ImportSpecifySourceStep, page => WizardScript.Find<ListBox>(page, "m_importSpecifySourceSelesystemListBox").SelectedItem = "ERP Link")
                        .On(R.ImportSpecifySourceStep, page => WizardScript.Find<ListBox>(page, "m_importSpecifySourceSelesystemListBox").SelectedItem = "ERP Queue")
                        .Next(R.ImportSpecifySourceStep)
                        .Next(R.ImportSpecifyJobStep, page =>
                        {
                            // The job list and the detail list are copied while the job page is
                            // shown, because the wizard closes before the asserts.
                            jobs = WizardScript.Find<ListBox>(page, "m_importSpecifyJobListBox").Items.Cast<string>().ToArray();
                            details = WizardScript.Find<ListBox>(page, "m_importSpecifyJobDetailListBox").Items.Cast<string>().ToArray();
                        })
                        .When(() => WizardScript.Wizard.CurrentPageTitle == R.ImportPreviewResultsStep && WizardScript.Wizard.BackButtonStyle.Enabled, () => WizardScript.Wizard.Close())
                        .Run(host, "Item.ImportFromERP");
                }
                finally
                {
                    Stop(host);
                }
                // The queue holds one job, listed by its package name.
                Assert.Equal(new[] { "Package ORDER-7.XML" }, jobs);
                // The detail lines include one that ends with the package content page for this
                // package name.
                Assert.Contains(details, d => d.EndsWith("PackageContent.aspx?uid=ORDER-7.XML"));
                // TCP/IP is refused when chosen; the package of a queue's job is previewed, then its import is refused as the code says.
                Assert.Equal(2, messages.Count(m => m.Contains(R.Exception_UnSupportedMessagingSystemType)));
            });
        }

        /// <summary>Imports the file with Part No and Name mapped, resolves the conflict of the pump's child at
        /// <paramref name="child"/> in the conflict form, and reads the preview's items past <paramref name="skip"/>.</summary>
        static string[] ImportResolvingOneConflict(string hostName, string file, int child, Action<ConflictResolutionForm> resolve, int skip, Func<ItemInfo, string> read)
        {
            // The result stays null if the preview step never runs.
            string[] items = null;
            WizardScript.OnUiThread(() =>
            {
                // Only a file-based system is added, so the source page has a single system to
                // pick.
                Host host = Start(hostName, s => s.AddDataSystem("ERP Files", SystemTargetType.BOTH_IMPORT_EXPORT, MessagingSystemType.FILE_BASED, true));
                try
                {
                    new WizardScript()
                        .Next(R.ImportSpecifySourceStep)
                        .On(R.ImportSpecifyFileStep, page => WizardScript.Find<TextBox>(page, "m_importSpecifyFilePathTextBox").Text = file)
                        .Next(R.ImportSpecifyFileStep)
                        .On(R.ImportSpecifyMappingStep, page =>
                        {
                            ListView properties = WizardScript.Find<ListView>(page, "m_importSpecifyMappingPSListView");
                            Drop(properties, "Number", "Part No", 1);
                            Drop(properties, "Title(Item,CO)", "Name", 2);
                        })
                        .Next(R.ImportSpecifyMappingStep)
                        .When(() => WizardScript.Wizard.CurrentPageTitle == R.ImportPreviewResultsStep
                            && WizardScript.Find<TreeList>(WizardScript.Wizard.CurrentPage, "m_importPreviewResultsTreeList").Nodes.Count == 1, () =>
                        {
                            TreeListNode pump = WizardScript.Find<TreeList>(WizardScript.Wizard.CurrentPage, "m_importPreviewResultsTreeList").Nodes[0];
                            // The child index picks which of the pump's rows opens the conflict
                            // form.
                            DoubleClick(WizardScript.Find<TreeList>(WizardScript.Wizard.CurrentPage, "m_importPreviewResultsTreeList"), pump.Nodes[child]);
                        })
                        .Dialog<ConflictResolutionForm>(form =>
                        {
                            // The test's own choices are applied first, then Done closes the form.
                            resolve(form);
                            WizardScript.Find<Button>(form, "m_conflictResolutionDoneButton").PerformClick();
                        })
                        .On(R.ImportPreviewResultsStep, page =>
                        {
                            // The item list is read while the preview is still shown, skipping the
                            // leading entries; the wizard is then closed from the preview page.
                            items = ((ImportItemsWizard)WizardScript.Wizard.DataModel).ItemInfoList.Skip(skip).Select(read).ToArray();
                            WizardScript.Wizard.Close();
                        })
                        .Run(host, "Item.ImportFromERP");
                }
                finally
                {
                    Stop(host);
                }
            });
            return items;
        }

        [Fact]
        public void ImportRollsBackTheUnitOfAnItemTheServerStillRefuses()
        {
            ForgetImportMapping();
            // The housing has the unit Box and the type Gadget, and the impeller has the unit Box
            // and no type.
            string file = WriteFile("gadget-level.csv",
                "Level,Part No,Name,Qty,Unit,Type\r\n1,300001,Pump Assembly,1,Each,\r\n1.1,300002,Pump Housing,1,Box,Gadget\r\n1.2,300003,Impeller,2,Box,\r\n");
            // Each for every item in Box: the housing's type stays unknown, so the server refuses it and its unit is rolled back.
            string[] units = ImportResolvingOneConflict("ErpImportRollback", file, 1, form =>
            {
                WizardScript.Find<ComboBox>(form, "m_conflictResolutionUOMReplaceComboBox").SelectedItem = "Each";
                WizardScript.Find<CheckBox>(form, "m_conflictResolutionUOMCheckBox").Checked = true;
            }, 1, i => i.Number + " " + i.UoM);
            // After skipping one entry of the item list, the remaining entries are the pump, the
            // housing and the impeller in file order.
            Assert.Equal(new[] { "300001 Each", "300002 Box", "300003 Each" }, units);
        }

        [Fact]
        public void ImportGivesTheChosenTypeToEveryItemOfTheUnknownType()
        {
            ForgetImportMapping();
            // Both children have the type Gadget, so resolving one of them with the check box set
            // changes both.
            string file = WriteFile("gadget-types.csv",
                "Level,Part No,Name,Qty,Unit,Type\r\n1,300001,Pump Assembly,1,Each,\r\n1.1,300002,Pump Housing,1,Each,Gadget\r\n1.2,300003,Impeller,2,Each,Gadget\r\n");
            // A type whose system name differs from the name the list shows.
            string[] types = ImportResolvingOneConflict("ErpImportTypes", file, 0, form =>
            {
                WizardScript.Find<ComboBox>(form, "m_conflictResolutionTypeReplaceComboBox").SelectedItem = "Electrical Project";
                WizardScript.Find<CheckBox>(form, "m_conflictResolutionTypeCheckBox").Checked = true;
            }, 2, i => i.Number + " " + i.Type);
            Assert.Equal(new[] { "300002 Electrical Project", "300003 Electrical Project" }, types);
        }

        /// <summary>Drops an item of the attribute list below the rows of the export file's list, as its drag ends there.</summary>
        static void DropAttribute(Control page, string attribute)
        {
            ListView attributes = WizardScript.Find<ListView>(page, "m_exportSpecifyAttributsListView");
            ListView file = WizardScript.Find<ListView>(page, "m_exportSpecifyAttributsFileListView");
            // The point is 4 pixels from the left and 2 pixels above the bottom of the file list,
            // below its rows, so each drop ends up after the attributes dropped before it.
            Point p = file.PointToScreen(new Point(4, file.ClientSize.Height - 2));
            // Unlike Drop, the data object carries the attribute's ListViewItem itself.
            DragEventArgs e = new DragEventArgs(new DataObject(attributes.Items.Cast<ListViewItem>().First(i => i.Text == attribute)), 0, p.X, p.Y,
                DragDropEffects.All, DragDropEffects.Move);
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(file, new object[] { e });
        }

        /// <summary>On the export's first page once the revisions and their BOM are shown.</summary>
        static bool ItemsShown()
        {
            // Used as a When condition, so a step waits until the items page has loaded its tree.
            return WizardScript.Wizard.CurrentPageTitle == R.ExportSpecifyItemsStep
                && WizardScript.Find<TreeList>(WizardScript.Wizard.CurrentPage, "m_exportSpecifyItemsTreeList").Nodes.Count > 0;
        }

        [Fact]
        public void ExportOfARevisionAndItsBomToAFileAndToAQueueWithTheSummaryMailed()
        {
            // The old file is deleted, so the lines read at the end come from this run only.
            string file = Path.Combine(s_folder, "frame-export.csv");
            Directory.CreateDirectory(s_folder);
            File.Delete(file);
            WizardScript.OnUiThread(() =>
            {
                VaultStore store = null;
                string[] rows = null;
                System.Collections.Generic.List<string> refused = null;
                Host host = Start("ErpExport", s =>
                {
                    store = s;
                    ItemRevision frame = s.AddItem("500001", "Frame", "Welded frame", "Assembly", "Each", null);
                    ItemRevision rail = s.AddItem("500002", "Rail", "Steel rail", "Part", "Meter", null);
                    ItemRevision bolt = s.AddItem("500003", "Bolt", "Hex bolt", "Part", "Each", null);
                    s.AddBomLink(frame.IterationID, rail.IterationID, 4);
                    s.AddBomLink(frame.IterationID, bolt.IterationID, 8);
                    // All three revisions are released, so the first two runs can export the whole
                    // BOM.
                    foreach (ItemRevision r in new[] { frame, rail, bolt })
                        r.LifecycleID = VaultStore.ReleasedStateId;
                    s.AddDataSystem("ERP Files", SystemTargetType.BOTH_IMPORT_EXPORT, MessagingSystemType.FILE_BASED, true);
                    // A queue system that can only export; it is picked by name in the second run.
                    s.AddDataSystem("ERP Queue", SystemTargetType.EXPORT, MessagingSystemType.MSMQ, false);
                    // The outgoing queue path, checked on the sent message at the end.
                    s.MsmqSettings.OutQueue = @".\private$\vault_out";
                });
                try
                {
                    // The frame is selected before the command runs, so the wizard starts with it
                    // and its BOM.
                    host.Select("500001");
                    new WizardScript()
                        .When(ItemsShown, () => WizardScript.Wizard.Next())
                        .Next(R.ExportSpecifyTargetStep)
                        .On(R.ExportSpecifyFileStep, page => WizardScript.Find<TextBox>(page, "m_exportSpecifyFileFilePathTextBox").Text = file)
                        .Next(R.ExportSpecifyFileStep)
                        .On(R.ExportSpecifyAttributsStep, page =>
                        {
                            // The drop order sets the order of the file's columns after the BOM
                            // level column.
                            DropAttribute(page, "Number");
                            DropAttribute(page, "Title(Item,CO)");
                            DropAttribute(page, R.Attribute_DisplayName_Quantity);
                        })
                        .Next(R.ExportSpecifyAttributsStep)
                        .On(R.ViewResultsStep, page => WizardScript.Find<Button>(page, "m_viewResultSendButton").PerformClick())
                        .Dialog<SendEmail>(mail =>
                        {
                            WizardScript.Find<TextBox>(mail, "m_mailTotextBox").Text = "buyer@example.com";
                            WizardScript.Find<Button>(mail, "m_okButton").PerformClick();
                        })
                        .On(R.ViewResultsStep, page => Finish())
                        .Run(host, "Item.ExportToERP");
                    // The second run sends the same BOM to the queue system instead of a file.
                    new WizardScript()
                        .When(ItemsShown, () => WizardScript.Wizard.Next())
                        .On(R.ExportSpecifyTargetStep, page => WizardScript.Find<ListBox>(page, "m_exportSpecifyTargetSelesystemListBox").SelectedItem = "ERP Queue")
                        .Next(R.ExportSpecifyTargetStep)
                        .On(R.ViewResultsStep, page => Finish())
                        .Run(host, "Item.ExportToERP");
                    // The frame back in work: its released rows are refused too (their parent is not exported), so nothing can be exported.
                    Tip(store, "500001").LifecycleID = VaultStore.WorkInProgressStateId;
                    // The messages of the third run are kept to check the refusal.
                    refused = new WizardScript()
                        .When(ItemsShown, () =>
                        {
                            // The root node comes first, then its children, matching the order of
                            // the expected rows.
                            TreeListNode top = WizardScript.Find<TreeList>(WizardScript.Wizard.CurrentPage, "m_exportSpecifyItemsTreeList").Nodes[0];
                            // Each row reads the status column and the restriction of its BOM
                            // entry; for example, the work-in-progress frame gives "DISABLE
                            // ExportWIP".
                            rows = new[] { top }.Concat(top.Nodes.Cast<TreeListNode>()).Select(n => n.GetValue("status") + " " + ((BOMItemInfo)n.Tag).RestrictionStatus).ToArray();
                            // Next is refused, so the items page stays and the second When step
                            // closes the wizard.
                            WizardScript.Wizard.Next();
                        })
                        .When(ItemsShown, () => WizardScript.Wizard.Close())
                        .Run(host, "Item.ExportToERP");
                }
                finally
                {
                    Stop(host);
                }
                Assert.Equal(new[] { "DISABLE ExportWIP", "DISABLE ExportParentNotExported", "DISABLE ExportParentNotExported" }, rows);
                Assert.Equal(new[] { R.Message_ExportItemSelectNodeItem }, refused);
                // Only the first run wrote this file; the queue run adds a message to the store
                // instead.
                string[] lines = File.ReadAllLines(file);
                // The mapped columns in the order dropped, after the BOM column; the type and unit the export adds when unmapped.
                Assert.Equal("Item_BOMIndicator_Level,Number,\"Title(Item,CO)\",Attribute_DisplayName_Quantity,DataPSFriendName_4,DataPSFriendName_5", lines[0]);
                // Level indexes follow the BOM: 1 for the frame, then 1.1 and 1.2 for its
                // children, with usages 4 and 8 as quantities and the frame's own quantity 1.
                Assert.Equal(new[] { "1,500001,Frame,1,General,Each", "1.1,500002,Rail,4,General,Meter", "1.2,500003,Bolt,8,General,Each" }, lines.Skip(1).ToArray());
                // Single fails if the send button mailed more than once or not at all.
                SentEmail mail = store.SentEmails.Single();
                Assert.Equal("buyer@example.com", mail.To);
                Assert.Contains(mail.Attachments, a => a.StartsWith("frame-export.csv"));
                // Single shows that exactly one message went out, the queue run's.
                ErpMessage sent = store.ErpMessages.Single();
                Assert.Equal(@".\private$\vault_out", sent.Queue);
                // The stored package of the sent message includes the rail's number.
                Assert.Contains("Number=\"500002\"", System.Text.Encoding.UTF8.GetString(store.Packages[sent.PackageName]));
            });
        }
        /// <summary>The released frame of the export tests with its rail (4) and bolts (8), and a file-based system.</summary>
        static void FillFrame(VaultStore s)
        {
            // The same frame, rail and bolt as in the export test, without the queue system.
            ItemRevision frame = s.AddItem("500001", "Frame", "Welded frame", "Assembly", "Each", null);
            ItemRevision rail = s.AddItem("500002", "Rail", "Steel rail", "Part", "Meter", null);
            ItemRevision bolt = s.AddItem("500003", "Bolt", "Hex bolt", "Part", "Each", null);
            s.AddBomLink(frame.IterationID, rail.IterationID, 4);
            s.AddBomLink(frame.IterationID, bolt.IterationID, 8);
            foreach (ItemRevision r in new[] { frame, rail, bolt })
                r.LifecycleID = VaultStore.ReleasedStateId;
            s.AddDataSystem("ERP Files", SystemTargetType.BOTH_IMPORT_EXPORT, MessagingSystemType.FILE_BASED, true);
        }

        [Fact]
        public void ExportAsksBeforeOverwritingTheFileThatAFormatSwitchNames()
        {
            Directory.CreateDirectory(s_folder);
            // The .csv file is deleted and a .txt file with the same name is written, so only the
            // tab-delimited format's file name exists.
            string csv = Path.Combine(s_folder, "frame-switch.csv");
            File.Delete(csv);
            File.WriteAllText(Path.ChangeExtension(csv, ".txt"), "kept");
            WizardScript.OnUiThread(() =>
            {
                // FillFrame gives the released frame BOM and a file-based system.
                Host host = Start("ErpExportSwitch", FillFrame);
                System.Collections.Generic.List<string> messages;
                try
                {
                    // The frame is selected first, so the items page has a tree and ItemsShown
                    // becomes true.
                    host.Select("500001");
                    // The path is set as the save dialog sets it (no question from the page), then the tab-delimited format renames it to the existing file.
                    messages = new WizardScript()
                        .When(ItemsShown, () => WizardScript.Wizard.Next())
                        .Next(R.ExportSpecifyTargetStep)
                        .On(R.ExportSpecifyFileStep, page => WizardScript.Find<TextBox>(page, "m_exportSpecifyFileFilePathTextBox").Text = csv)
                        .Next(R.ExportSpecifyFileStep, page => WizardScript.Find<ListBox>(page, "m_exportSpecifyFileListBox").SelectedIndex = 1)
                        .On(R.ExportSpecifyAttributsStep, page => WizardScript.Wizard.Close())
                        .Run(host, "Item.ExportToERP");
                }
                finally
                {
                    // The host is stopped before the refusal check, so a failing assert still
                    // closes the window.
                    Stop(host);
                }
                // The notification appears because selecting the tab-delimited format points the
                // path at the existing .txt file.
                Assert.Contains(R.Message_FileExist_Notification, messages);
            });
        }
    }
}
