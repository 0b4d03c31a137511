/*
 * Reads and writes the Security section of the XML: Group elements first, then User elements, each
 * with authentication, vault access, roles and parent-group memberships. Import skips the whole
 * element when it is empty or Security is absent from ctx.Inclusions, and creates only the groups
 * and users not already found by name. Memberships are gathered in a MembershipList and committed
 * after each list is read, so a group can name a parent defined later in the file. Export
 * snapshots users and all groups except Everyone through UserGroupContext and finds each entry's
 * parents by searching every group's member lists. A bad entry is reported to the output buffer
 * and skipped.
 */
using System;
using Connectivity.Core.Objects;
using Connectivity.Core.Security;
using System.Collections.Generic;
using System.Xml;
using VaultBCP.Vault;
using System.Linq;

namespace VaultBCP.Serialization
{
    internal class Security
    {
        // This class is used during import to maintain the users/roles and parent groups.
        // Because we don't know groups membership until the end of the import
        // we build up a list of what needs to be added and then add it at the end.
        internal class MembershipList
        {
            /// <summary>
            /// Maps each parent group name to the ids of members to add to it; a child with several
            /// parents appears in several lists.
            /// </summary>
            private Dictionary<string, List<long>> membershipList = new Dictionary<string, List<long>>();

            /// <summary>
            /// A group name repeated in groups adds the same child id to that list twice.
            /// </summary>
            public void AddMember(long childId, ICollection<string> groups)
            {
                foreach (string groupName in groups)
                {
                    if (!membershipList.ContainsKey(groupName))
                        membershipList.Add(groupName, new List<long>());
                    membershipList[groupName].Add(childId);
                }
            }

            /// <summary>
            /// areUsers chooses whether the ids are added as users or as groups; an unresolvable
            /// group name is reported and its whole id list is skipped.
            /// </summary>
            public void CommitMemberships(Context ctx, bool areUsers)
            {
                foreach (KeyValuePair<string, List<long>> kvp in membershipList)
                {
                    // Names are resolved here, not when members are added, so groups created later
                    // in the same import can be targets.
                    Group toGroup = ctx.Groups.Lookup(kvp.Key);
                    if (toGroup == null)
                    {
                        ctx.addToOutputBuffer("ERROR: Invalid groups name: " + kvp.Key);
                        continue;
                    }
                    if (areUsers)
                        ImportUtil.AddUsersToGroup(ctx, toGroup, kvp.Value);
                    else
                        ImportUtil.AddGroupsToGroup(ctx, toGroup, kvp.Value);
                }
            }
        }

        // Container for all users and groups in the vault
        internal class UserGroupContext
        {
            public readonly Context Context;
            public readonly ICollection<UserInfo> Users;
            public readonly ICollection<GroupInfo> Groups;

            public UserGroupContext(Context ctx)
            {
                Context = ctx;

                // Loads info for every user in ctx, whose roles, vaults and names the export then
                // writes.
                Users = ctx.AdminService.GetUserInfos(ctx.Users.Values.Select((ug) => ug.Id).ToArray()).Cast<UserInfo>().ToArray();
                // Excluding Everyone means it is neither exported as a group nor listed as
                // anyone's parent.
                Groups = ctx.AdminService.GetGroupInfos(ctx.Groups.Values.Select((ug) => ug.Id).ToArray()).Cast<GroupInfo>().Where(
                    (grpinfo) => grpinfo.Group.SystemName != "Everyone").ToArray();
            }

            /// <summary>
            /// Scans each group's direct user list for a matching Id, so only direct membership is
            /// reported and the cost grows with groups times members.
            /// </summary>
            public IEnumerable<GroupInfo> GetParentGroups(User myUser)
            {
                return Groups.Where(
                    delegate(GroupInfo grp)
                    {
                        return grp.Users.Cast<User>().Any((cur) => cur.Id == myUser.Id); 
                    });
            }

            /// <summary>
            /// Same scan over each group's direct child groups.
            /// </summary>
            public IEnumerable<GroupInfo> GetParentGroups(Group myGroup)
            {
                return Groups.Where(
                    delegate(GroupInfo grp)
                    {
                        return grp.Groups.Cast<Group>().Any((cur) => cur.Id == myGroup.Id);
                    });
            }
        }

        public static void Import(XmlReader reader, Context ctx)
        {
            if (reader.IsEmptyElement || ((ctx.Inclusions & Inclusions.Security) == 0))
            {
                // Skip consumes the whole Security element, so the reader ends past it whether or
                // not the section is processed.
                reader.Skip();
                return;
            }

            reader.ReadStartElement("Security");

            // Order matters: the file holds Group elements before User elements, and user parents
            // are checked against groups that ImportGroups may have just created.
            ImportGroups(reader, ctx);
            ImportUsers(reader, ctx);

            reader.ReadEndElement();
            // Raised only when the section was actually read.
            ctx.OnProcessSecurity();
        }

        public static void Export(XmlWriter writer, Context ctx)
        {
            if ((ctx.Inclusions & Inclusions.Security) == 0)
                return;

            // Built once before writing so groups and users come from the same snapshot.
            UserGroupContext ugContext = new UserGroupContext(ctx);
            writer.WriteStartElement("Security");

            ExportGroups(writer, ugContext);
            ExportUsers(writer, ugContext);

            writer.WriteEndElement();
            ctx.OnProcessSecurity();
        }

        // Groups are imported with a Name, Email and Active settings
        // Within each group is a list of parent groups
        //     <Group Name="MyGroup" Email="email@example.net">
        //       <InGroup Name="SomeOtherGroup"/>
        //     </Group>
        private static void ImportGroups(XmlReader reader, Context ctx)
        {
            MembershipList groupMembership = new MembershipList();
            // IsStartElement stops at the first element not named Group, which is left for
            // ImportUsers.
            while (reader.IsStartElement("Group"))
            {
                // Extract the information about the group
                string groupName = reader.GetAttribute("Name");
                string groupEmail = reader.GetAttribute("Email") ?? string.Empty;
                // A missing Active means true; XmlConvert.ToBoolean also accepts 1 and 0 and
                // throws on any other text.
                bool groupActive = XmlConvert.ToBoolean(reader.GetAttribute("Active") ?? "true");
                // Attributes are read while the reader is still on the Group start tag, before
                // ReadStartElement moves into its content.
                AuthType? groupAuthType = ReadAuthType(reader, ctx);
                ICollection<KnowledgeVault> groupVaults = ReadVaultAccess(reader, ctx);
                ICollection<Role> groupRoles;
                ICollection<string> groupParents;
                // A self-closing Group has no roles and no parents, and Skip moves to the next
                // sibling.
                if (reader.IsEmptyElement)
                {
                    groupRoles = new Role[] { };
                    groupParents = new string[] { };
                    reader.Skip();
                }
                else
                {
                    // InRole elements must come before InGroup elements, since each reader stops
                    // at the first element of another name.
                    reader.ReadStartElement("Group");
                    groupRoles = ImportRoles(reader, ctx);
                    groupParents = ImportParents(reader, ctx, false);
                    reader.ReadEndElement();
                }

                // Checks happen after the element is consumed, so continue leaves the reader on
                // the next sibling.
                if (string.IsNullOrEmpty(groupName))
                {
                    ctx.addToOutputBuffer("ERROR: Missing group name");
                    continue;
                }
                if (!groupAuthType.HasValue)
                {
                    ctx.addToOutputBuffer("ERROR: Invalid authentication for group: " + groupName);
                    continue;
                }
                if (groupVaults == null)
                {
                    ctx.addToOutputBuffer("ERROR: Invalid vault access for group: " + groupName);
                    continue;
                }
                if (groupRoles == null)
                {
                    ctx.addToOutputBuffer("ERROR: Invalid roles for group: " + groupName);
                    continue;
                }
                if (groupParents == null)
                {
                    ctx.addToOutputBuffer("ERROR: Invalid group membership for group: " + groupName);
                    continue;
                }

                // Create the group if it doesn't already exist
                Group myGroup = ctx.Groups.Lookup(groupName);
                if (myGroup == null)
                    myGroup = ImportUtil.AddGroup(ctx, groupName, groupEmail, groupActive, groupAuthType.Value, groupRoles, groupVaults);
                // If AddGroup returns null, that entry's memberships are dropped.
                if (myGroup != null)
                    groupMembership.AddMember(myGroup.Id, groupParents);
            }

            // Make sure all the groups have their membership defined
            groupMembership.CommitMemberships(ctx, false);
        }

        // Users are imported with a Name, FirstName, LastName, Email and Active settings
        // Within each user is a list of parent groups
        //     <User Name="MyUser" Email="email@example.net">
        //       <InGroup Name="SomeGroup"/>
        //     </User>
        private static void ImportUsers(XmlReader reader, Context ctx)
        {
            MembershipList userMembership = new MembershipList();
            while (reader.IsStartElement("User"))
            {
                // Extract the information about the user
                string UserName = reader.GetAttribute("Name");
                // Password defaults to empty, and the export never writes one.
                string Password = reader.GetAttribute("Password") ?? string.Empty;
                string FirstName = reader.GetAttribute("FirstName") ?? string.Empty;
                string LastName = reader.GetAttribute("LastName") ?? string.Empty;
                string Email = reader.GetAttribute("Email") ?? string.Empty;
                bool Active = XmlConvert.ToBoolean(reader.GetAttribute("Active") ?? "true");
                AuthType? UserAuthType = ReadAuthType(reader, ctx);
                ICollection<KnowledgeVault> UserVaults = ReadVaultAccess(reader, ctx);
                ICollection<Role> UserRoles;
                ICollection<string> UserParents;
                if (reader.IsEmptyElement)
                {
                    UserRoles = new Role[] { };
                    UserParents = new string[] { };
                    reader.Skip();
                }
                else
                {
                    reader.ReadStartElement("User");
                    UserRoles = ImportRoles(reader, ctx);
                    // Users pass true because all groups are already in place; an unknown parent
                    // rejects the user.
                    UserParents = ImportParents(reader, ctx, true);
                    reader.ReadEndElement();
                }

                if (string.IsNullOrEmpty(UserName))
                {
                    ctx.addToOutputBuffer("ERROR: Missing group name");
                    continue;
                }
                if (!UserAuthType.HasValue)
                {
                    ctx.addToOutputBuffer("ERROR: Invalid authentication for user: " + UserName);
                    continue;
                }
                if (UserVaults == null)
                {
                    ctx.addToOutputBuffer("ERROR: Invalid vault access for user: " + UserName);
                    continue;
                }
                if (UserRoles == null)
                {
                    ctx.addToOutputBuffer("ERROR: Invalid roles for user: " + UserName);
                    continue;
                }
                if (UserParents == null)
                {
                    ctx.addToOutputBuffer("ERROR: Invalid group membership for user: " + UserName);
                    continue;
                }

                // Create the user if it doesn't already exist
                User myUser = ctx.Users.Lookup(UserName);
                // An existing user is left unchanged apart from the memberships added below.
                if (myUser == null)
                    myUser = ImportUtil.AddUser(ctx, UserName, Password, FirstName, LastName, Email, Active, UserAuthType.Value, UserRoles, UserVaults);
                if (myUser != null)
                    userMembership.AddMember(myUser.Id, UserParents);
            }

            // Make sure all the users have their membership defined
            userMembership.CommitMemberships(ctx, true);
        }

        private static void ExportGroups(XmlWriter writer, UserGroupContext ugContext)
        {
            foreach (GroupInfo groupinfo in ugContext.Groups)
            {
                writer.WriteStartElement("Group");
                writer.WriteAttributeString("Name", groupinfo.Group.Name);
                if (!string.IsNullOrEmpty(groupinfo.Group.EmailDL))
                    writer.WriteAttributeString("Email", groupinfo.Group.EmailDL);
                // Active is written only when false, matching the import default of true.
                if (!groupinfo.Group.IsActive)
                    writer.WriteAttributeString("Active", XmlConvert.ToString(groupinfo.Group.IsActive));
                WriteAuthType(writer, groupinfo.Group.AuthenticationType);
                WriteVaultAccess(writer, ugContext, groupinfo.Vaults);
                // Roles are written before parents because ImportRoles and ImportParents read them
                // in that order.
                ExportRoles(writer, groupinfo.Roles.Cast<Role>());
                ExportParents(writer, ugContext.GetParentGroups(groupinfo.Group));
                writer.WriteEndElement(); // Group
            }
        }

        private static void ExportUsers(XmlWriter writer, UserGroupContext ugContext)
        {
            foreach (UserInfo userinfo in ugContext.Users)
            {
                writer.WriteStartElement("User");
                // Only the attributes ImportUsers reads are written; empty names and email are
                // omitted and import turns them back into empty strings.
                writer.WriteAttributeString("Name", userinfo.User.Name);
                if (!string.IsNullOrEmpty(userinfo.User.FirstName))
                    writer.WriteAttributeString("FirstName", userinfo.User.FirstName);
                if (!string.IsNullOrEmpty(userinfo.User.LastName))
                    writer.WriteAttributeString("LastName", userinfo.User.LastName);
                if (!string.IsNullOrEmpty(userinfo.User.Email))
                    writer.WriteAttributeString("Email", userinfo.User.Email);
                if (!userinfo.User.IsActive)
                    writer.WriteAttributeString("Active", XmlConvert.ToString(userinfo.User.IsActive));
                WriteAuthType(writer, userinfo.User.AuthenticationType);
                WriteVaultAccess(writer, ugContext, userinfo.Vaults);
                ExportRoles(writer, userinfo.Roles.Cast<Role>());
                ExportParents(writer, ugContext.GetParentGroups(userinfo.User));
                writer.WriteEndElement(); // User
            }
        }

        // Reads the vault access level.
        // all vaults implies all of the vaults that VaultBCP is connected to.
        // If no access level is specified, only the current vault is used.
        private static ICollection<KnowledgeVault> ReadVaultAccess(XmlReader reader, Context ctx)
        {
            // Without an Access attribute the entry gets only the vault the current principal is
            // connected to.
            KnowledgeVault currentVault = SystemPrincipal.CurrentPrincipal.KnowledgeVault;
            string access = reader.GetAttribute("Access") ?? "ThisVault";
            switch (access)
            {
                // AllVaults expands to every vault in ctx.Vaults at import time.
                case "AllVaults": return ctx.Vaults;
                case "ThisVault": return new KnowledgeVault[] { currentVault };
                case "NoVaults": return new KnowledgeVault[] { };
                default: ctx.addToOutputBuffer(string.Format("ERROR: Unknown vault access type: '{0}'", access));
                    return null;    // errors return a null list
            }
        }

        // Writes the vault access level optimizing for the cases where the
        // user has access to all vaults or it only has access to this vault
        private static void WriteVaultAccess(XmlWriter writer, UserGroupContext ctx, System.Collections.ArrayList ugvaults)
        {
            KnowledgeVault currentVault = SystemPrincipal.CurrentPrincipal.KnowledgeVault;
            // Only counts are compared: with 3 known vaults, holding 3 writes AllVaults; holding 2
            // including the current vault writes nothing, which import reads as ThisVault; holding
            // 2 without the current vault writes NoVaults.
            if (ugvaults.Count == ctx.Context.Vaults.Count)
                writer.WriteAttributeString("Access", "AllVaults");
            else if (ugvaults.Cast<KnowledgeVault>().Any((v) => v.Id == currentVault.Id))
                return;
            else
                writer.WriteAttributeString("Access", "NoVaults");
        }

        // Reads the authentication type, which is either Windows or Vault.
        // There is no way for external authentication to be specified right now.
        private static AuthType? ReadAuthType(XmlReader reader, Context ctx)
        {
            // Unlike the other attributes, Authentication has no default, so its absence rejects
            // the entry.
            string authType = reader.GetAttribute("Authentication");
            if (authType == null)
            {
                ctx.addToOutputBuffer("ERROR: Missing authentication type");
                return null;
            }

            switch (authType)
            {
                case "Windows": return AuthType.Windows;
                case "Vault": return AuthType.Vault;
                default: ctx.addToOutputBuffer(string.Format("ERROR: Unknown authentication type: '{0}'", authType));
                    return null;    // errors return null
            }
        }

        // Writes out the authentication type into the XML file
        private static void WriteAuthType(XmlWriter writer, AuthType authType)
        {
            // Any non-Windows type is written as Vault, the only other value ReadAuthType accepts.
            if (authType == AuthType.Windows)
                writer.WriteAttributeString("Authentication", "Windows");
            else
                writer.WriteAttributeString("Authentication", "Vault");
        }

        // This attempts to read in roles. It is okay for the list to be empty
        // but if we encounter an error null will be returned.
        private static ICollection<Role> ImportRoles(XmlReader reader, Context ctx)
        {
            List<Role> roles = new List<Role>();
            // The loop keeps going after an error so every InRole is consumed and every bad name
            // reported; once roles is null it stays null.
            while (reader.IsStartElement("InRole"))
            {
                string roleName = reader.GetAttribute("Name");
                // Skip runs before validation so that continue still advances the reader past the
                // element.
                reader.Skip();
                if (string.IsNullOrEmpty(roleName))
                {
                    ctx.addToOutputBuffer("ERROR: Missing role name");
                    roles = null;
                    continue;
                }
                // Roles are only looked up, never created, so each must already exist in
                // ctx.Roles.
                Role theRole = ctx.Roles.Lookup(roleName);
                if (theRole == null)
                {
                    ctx.addToOutputBuffer("ERROR: Invalid role name: " + roleName);
                    roles = null;
                }
                else if (roles != null)
                    roles.Add(theRole);
            }
            return roles;
        }
        
        // This attempts to read in the parent groups. If validateGroups is true
        // then the actual groups are confirmed, otherwise they are checked later
        // when the memberships are committed. Users are imported after groups,
        // so their parent groups already exist.
        // It is okay for the list to be empty but will return null if not found.
        private static ICollection<string> ImportParents(XmlReader reader, Context ctx, bool validateGroups)
        {
            // As with roles, one bad name makes the result null but the remaining InGroup elements
            // are still read.
            List<string> ugs = new List<string>();
            while (reader.IsStartElement("InGroup"))
            {
                string groupName = reader.GetAttribute("Name");
                reader.Skip();
                if (string.IsNullOrEmpty(groupName))
                {
                    ctx.addToOutputBuffer("ERROR: Missing parent group name");
                    ugs = null;
                    continue;
                }
                // Groups pass false because a parent may appear later in the file; such names are
                // checked when the memberships are committed.
                if (validateGroups)
                {
                    Group theGroup = ctx.Groups.Lookup(groupName);
                    if (theGroup == null)
                    {
                        ctx.addToOutputBuffer("ERROR: Invalid groups name: " + groupName);
                        ugs = null;
                        continue;
                    }
                }
                if (ugs != null)
                    ugs.Add(groupName);
            }
            return ugs;
        }

        private static void ExportRoles(XmlWriter writer, IEnumerable<Role> roles)
        {
            // Each role becomes an empty InRole element, which ImportRoles reads by its Name
            // attribute alone.
            foreach (Role role in roles)
            {
                writer.WriteStartElement("InRole");
                writer.WriteAttributeString("Name", role.Name);
                writer.WriteEndElement();   // InRole
            }
        }

        private static void ExportParents(XmlWriter writer, IEnumerable<GroupInfo> groups)
        {
            // Parents are written by name, so import resolves them by name and not by id.
            foreach (GroupInfo parent in groups)
            {
                writer.WriteStartElement("InGroup");
                writer.WriteAttributeString("Name", parent.Group.Name);
                writer.WriteEndElement();   // InGroup
            }
        }
    }
}
