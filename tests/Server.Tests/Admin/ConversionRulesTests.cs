using System.Collections;
using System.Collections.Generic;
using Connectivity.Web.Services.Objects;
using Xunit;
using Core = Connectivity.Core.Objects;
using V16 = Connectivity.Web.Services.Objects.v16;
using V17 = Connectivity.Web.Services.Objects.v17;

namespace Server.Tests.Admin
{
    /// <summary>The rules the wire objects of every service follow when they convert to and from the
    /// server core: empty and null lists, null entries and objects, enums by number.</summary>
    public class ConversionRulesTests
    {
        [Fact]
        public void EmptyAndNullListsGiveNullOrEmptyAsEachConverterSays()
        {
            Assert.Null(V16.User.ToArray(null));
            Assert.Null(V16.User.ToArray(new ArrayList()));
            Assert.Null(V16.AccessPermission.ToSrvSideArray(new V16.AccessPermission[0]));
            Assert.Empty(V16.ACE.ToSrvSideArray(null));
            Assert.Empty(V16.PropertyConstraint.ToSrvObjList(null));
            // Custom entity definitions: an empty list is an empty array, not null.
            Assert.Empty(V17.CustomEntityDef.ToArray(new List<Core.CustomEntityDef>()));
        }

        [Fact]
        public void NullObjectsThrowAndNullEntriesKeepTheirPlace()
        {
            Assert.Throws<XmlSerializeException>(() => new V16.User((Core.User)null));
            Assert.Throws<XmlSerializeException>(() => V16.User.ToArray(new ArrayList { new Core.User { Name = "a" }, null }));
            V17.ACL[] acls = V17.ACL.ToClientSideArray(new ArrayList { null, new Core.ACL { Id = 4, Entries = new List<Core.ACE>() } });
            Assert.Null(acls[0]);
            Assert.Equal(4, acls[1].m_aclId);
            // A null core definition gives a default one with id -1.
            Assert.Equal(-1, new V17.CustomEntityDef(null).m_id);
        }

        [Fact]
        public void EnumsCrossByNumber()
        {
            V16.PropertyDefinition wire = new V16.PropertyDefinition { m_ID = 3, m_displayName = "Date", m_systemName = "d", m_dataType = V16.DataType.DateTime };
            Core.PropertyDefinition core = V16.PropertyDefinition.ToSrvObj(wire);
            Assert.Equal(Connectivity.Core.Enums.DataType.DateTime, core.DataType);
            Assert.Equal(V16.DataType.DateTime, new V16.PropertyDefinition(core).m_dataType);
            Assert.Equal(new[] { Connectivity.Core.Behaviors.Objects.BehaviorAssignmentType.Disabled, Connectivity.Core.Behaviors.Objects.BehaviorAssignmentType.Default },
                V16.BehaviorClassAssignment.BehaviorAssignTypesToDaObjects(new[] { V16.BehaviorAssignmentType.Disabled, V16.BehaviorAssignmentType.Default }));
            Assert.Equal(V16.AuthTyp.ActiveDir, new V16.User(new Core.User { AuthenticationType = Core.AuthType.Windows }).m_authtype);
            // A content source's abilities follow its providers, not a number.
            Assert.Equal(V16.SupportedMappingDirection.Write, new V16.ContentSource(new Core.ContentSource { WriteProviderClass = "w",
                ReadSupportedSources = new List<string>(), WriteSupportedSources = new List<string>() }).m_suppAbilities);
        }
    }
}
