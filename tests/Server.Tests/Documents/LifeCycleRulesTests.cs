/*
 * Exercises life cycle state changes in this process against a fresh InProcessVault, using one
 * Release definition with three states: WIP, Review and Released. The constructor builds the
 * definition and makes it the files' default, so each file starts in WIP. Each test adds only the
 * transitions it needs and asks FileLifecycleService or the VaultPro FolderService for state
 * changes. Refusal turns a refused change into its EncodableException code, and Tip rereads the
 * latest version so that checks see the state after each change.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using Connectivity.Core.Behaviors.BusinessLogic;
using Connectivity.Core.Behaviors.Objects;
using Connectivity.Core.Exceptions;
using Connectivity.Core.Objects;
using Connectivity.Core.Services;
using Connectivity.Document.Objects;
using Connectivity.Document.Services;
using Connectivity.VaultPro.Document.Services;
using Xunit;
using File = Connectivity.Document.Objects.File;
using FolderService = Connectivity.Document.Services.FolderService;

namespace Server.Tests.Documents
{
    /// <summary>The rules of a life cycle state change (the server core's engine with 009's actions, as the server loads
    /// them from vaultpro.serviceextensions.xml): transitions, their security and conditions, and 009's enforcement of the
    /// states of child files and folders, in process.</summary>
    [Collection("in-process vault")]
    public class LifeCycleRulesTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own data folder and
        /// life cycle definition. The collection keeps these tests from running in parallel.
        /// </summary>
        readonly InProcessVault vault = new InProcessVault();
        readonly FileLifecycleService files = new FileLifecycleService();
        readonly Connectivity.VaultPro.Document.Services.FolderService folders = new Connectivity.VaultPro.Document.Services.FolderService();
        readonly LifeCycleBL lifeCycles = new LifeCycleBL();
        readonly long def, wip, review, released;

        public LifeCycleRulesTests()
        {
            LifeCycleService service = new LifeCycleService();
            def = service.AddLifeCycleDefinition("Release", "Release", "").Id;
            wip = service.AddLifeCycleState(def, "WIP", "Work in Progress", "", true, false, null, null, false, RestrictPurgeOptionEnum.NoRestrictions).Id;
            review = service.AddLifeCycleState(def, "Review", "Review", "", false, false, null, null, false, RestrictPurgeOptionEnum.NoRestrictions).Id;
            // Released is the only state created with true just before the purge option. The tests
            // below expect items in it to be consumable and items in Review not.
            released = service.AddLifeCycleState(def, "Released", "Released", "", false, false, null, null, true, RestrictPurgeOptionEnum.NoRestrictions).Id;
            // The files' default life cycle: a file is in its default state from its first version.
            new BehaviorService().SetEntityClassBehaviorAssignmentTypes("FILE", "LifeCycle", new[] { def }, new[] { BehaviorAssignmentType.Default }, false);
        }

        /// <summary>
        /// Adds a transition with security off and no lists or conditions, so only the enforcement,
        /// bump and sync options vary; returns its id.
        /// </summary>
        long Transition(long from, long to, EnforceChildStateEnum child = EnforceChildStateEnum.None, EnforceContentStateEnum content = EnforceContentStateEnum.None,
            BumpRevisionEnum bump = BumpRevisionEnum.None, JobSyncPropEnum sync = JobSyncPropEnum.None)
        {
            return lifeCycles.AddLifeCycleStateTransition(from, to, child, content, bump, sync, false, null, null, null).Id;
        }

        /// <summary>A new file (in the life cycle's default state); with a child, the file refers to it.</summary>
        File AddFile(Folder folder, string name, File child = null)
        {
            // The file's name also serves as its text content. With a child, the file gets a
            // Dependency association to the child's version id.
            return vault.AddFile(folder, name, name, child == null ? null : new[] { new FileAssociationParam(child.IterationId, AssociationTypeEnum.Dependency, "", "r", "", "") });
        }

        /// <summary>
        /// Runs the change, requires an EncodableException or subclass to be thrown, and returns
        /// its Code.
        /// </summary>
        static int Refusal(Action change) { return Assert.ThrowsAny<EncodableException>(change).Code; }

        File Tip(File file) { return new FileService().GetLatestFileByMasterId(file.MasterId); }

        [Fact]
        public void OnlyATransitionLeadsToAStateAndItsSecurityAndConditionsMustAllowIt()
        {
            Folder folder = vault.AddFolder("F");
            File file = AddFile(folder, "a.ipt");
            // No transition from WIP to Released exists yet, so the change is refused, and the
            // refusal leaves the file not checked out.
            Assert.Equal(3203, Refusal(() => files.UpdateFileLifeCycleStates(new[] { file.MasterId }, new[] { released }, "")));
            Assert.False(Tip(file).CheckedOut);

            // The transition is added with security on and the signed-in administrator's user id 1
            // in the second list. With that, the change to Review is refused, and the transition
            // is not among those allowed for the current user.
            long toReview = lifeCycles.AddLifeCycleStateTransition(wip, review, EnforceChildStateEnum.None, EnforceContentStateEnum.None, BumpRevisionEnum.None,
                JobSyncPropEnum.None, true, new long[0], new long[] { 1 }, null).Id;
            Assert.Equal(3204, Refusal(() => files.UpdateFileLifeCycleStates(new[] { file.MasterId }, new[] { review }, "")));
            Assert.DoesNotContain(toReview, files.GetAllowedFileLifeCycleStateTransitionIdsForCurrentUser());

            // Moving id 1 to the first list lifts the security refusal. The condition on property
            // definition 7 then refuses the change until the file has a matching value.
            lifeCycles.UpdateLifeCycleStateTransition(toReview, BumpRevisionEnum.None, JobSyncPropEnum.None, EnforceChildStateEnum.None, EnforceContentStateEnum.None,
                true, new long[] { 1 }, new long[0], new[] { new Condition(7, ConditionOperators.EqualTo, "Steel", QueryOption.NONE) });
            Assert.Equal(3205, Refusal(() => files.UpdateFileLifeCycleStates(new[] { file.MasterId }, new[] { review }, "")));
            // The value set is "steel" while the condition names "Steel", and the test expects the
            // change to pass.
            vault.SetProperty(Tip(file), 7, "steel");
            File inReview = (File)files.UpdateFileLifeCycleStates(new[] { file.MasterId }, new[] { review }, "")[0];
            Assert.Equal(new object[] { review, "Review", false }, new object[] { inReview.FileLifeCycleInfo.LifeCycleStateId, inReview.FileLifeCycleInfo.LifeCycleStateName, inReview.FileLifeCycleInfo.Consumable });
        }

        [Fact]
        public void AFileIsReleasedOnlyWithTheFilesItRefersToAndItsPropertiesAreSyncedChildFirst()
        {
            // Child-specific enforcement lets the parent reach Released only together with the
            // files it refers to. PropOnly sync queues property sync jobs.
            Transition(wip, released, EnforceChildStateEnum.Child_Specific, sync: JobSyncPropEnum.PropOnly);
            Folder folder = vault.AddFolder("F");
            File child = AddFile(folder, "child.ipt");
            File parent = AddFile(folder, "parent.iam", child);
            // Taken before any change, so the job query below sees only the jobs this test queues.
            DateTime start = DateTime.UtcNow;
            Assert.Equal(Connectivity.Core.Behaviors.Util.LifecycleRestrictionCodes.OBJECT_DEPENDENCY, Refusal(() => files.UpdateFileLifeCycleStates(new[] { parent.MasterId }, new[] { released }, "")));

            // Releasing parent and child in one call passes even though the parent is listed
            // first. The queued jobs are expected child (.ipt) first, then parent (.iam).
            ArrayList both = files.UpdateFileLifeCycleStates(new[] { parent.MasterId, child.MasterId }, new[] { released, released }, "");
            Assert.All(both.Cast<File>(), f => Assert.True(f.FileLifeCycleInfo.Consumable));
            Assert.Equal(new[] { "Autodesk.Vault.SyncProperties.ipt", "Autodesk.Vault.SyncProperties.iam" },
                new JobService().GetJobsByDate(100, start).Cast<ClientJob>().Select(j => j.Type));
        }

        [Fact]
        public void AFolderIsReleasedOnlyWhenItsChildFoldersAndFilesAre()
        {
            // Content enforcement Any adds to child enforcement, so a folder also needs its files
            // to be consumable.
            Transition(wip, released, EnforceChildStateEnum.Child_Specific, EnforceContentStateEnum.Any);
            Folder parent = vault.AddFolder("P");
            Folder child = vault.Folders.AddFolder("C", parent.FolderId, false);
            // Both folders are put on the same definition in WIP, since files get the definition
            // by default but folders don't.
            folders.UpdateFolderLifeCycleDefinitions(new[] { parent.FolderId, child.FolderId }, new[] { def, def }, new[] { wip, wip }, "");
            Assert.Equal(Connectivity.Core.Behaviors.Util.LifecycleRestrictionCodes.INCOMPATIBLE_CHILD_STATE,
                Refusal(() => folders.UpdateFolderLifeCycleStates(new[] { parent.FolderId }, new[] { released }, "")));

            File file = AddFile(child, "c.ipt");
            // The child folder now holds a WIP file, so it can't be released even though it has no
            // subfolders. Releasing the file first and then both folders in one call succeeds.
            Assert.Equal(Connectivity.Core.Behaviors.Util.LifecycleRestrictionCodes.FOLDER_CONTAINS_NON_CONSUMABLE_FILE_VERSION,
                Refusal(() => folders.UpdateFolderLifeCycleStates(new[] { child.FolderId }, new[] { released }, "")));
            files.UpdateFileLifeCycleStates(new[] { file.MasterId }, new[] { released }, "");
            folders.UpdateFolderLifeCycleStates(new[] { parent.FolderId, child.FolderId }, new[] { released, released }, "");
            Assert.True(vault.Folders.GetFolderById(parent.FolderId).LifeCycleInfo.Consumable);
        }

        [Fact]
        public void ATransitionThatBumpsTheRevisionGivesTheNextLabel()
        {
            RevisionService revisions = new RevisionService();
            // A revision scheme whose primary labels run A, B, C; its single definition's id is
            // used.
            long scheme = revisions.AddRevisionInfo("Std", "", '.', "Alpha", new[] { "A", "B", "C" }, 0).Definitions.Single().Id;
            Transition(wip, released);
            // Only the way back from Released to WIP bumps the primary revision.
            Transition(released, wip, bump: BumpRevisionEnum.Primary);
            File file = AddFile(vault.AddFolder("F"), "a.ipt");
            File revised = (File)new FileRevisionService().UpdateRevisionDefinitionAndNumbers(new[] { Tip(file).IterationId }, new[] { scheme }, new[] { "A" }, "")[0];
            files.UpdateFileLifeCycleStates(new[] { file.MasterId }, new[] { released }, "");
            File reopened = (File)files.UpdateFileLifeCycleStates(new[] { file.MasterId }, new[] { wip }, "")[0];
            // The file is given label A before the round trip. After going to Released and back to
            // WIP, it is expected at B, the next label.
            Assert.Equal(new[] { "A", "B" }, new[] { revised.FileRevisionInfo.RevisionLabel, reopened.FileRevisionInfo.RevisionLabel });
        }
    }
}
